/*
 * Common base for panels a parent view switches between: IsVisible is settable, and
 * INotifyPropertyChanged lets bindings follow it.
 */
using System.ComponentModel;
using Common.ViewModels;

namespace Monetization.ViewModels
{
    public interface IViewModelWithVisibility : IViewModelBase, INotifyPropertyChanged
    {
        bool IsVisible { get; set; }
    }
}
