/*
 * Event data that carries a key string, set once in the constructor and read-only afterwards.
 */
using System;

namespace Monetization.ViewModels
{
    public class EnterKeyClickedEventArgs : EventArgs
    {
        public EnterKeyClickedEventArgs(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
