/*
 * Base for view models that raises PropertyChanged, taking the property name from the calling
 * member through CallerMemberName when none is passed.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Monetization.ViewModels {
    public abstract class ViewModelBase : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
