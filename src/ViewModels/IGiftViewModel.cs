/*
 * Reports that the user pressed continue on a gift screen, through a single parameterless event.
 */
using System;

namespace Monetization.ViewModels
{
    public interface IGiftViewModel
    {
        event Action ContinuePressed;
    }
}
