// Stand-in for the maker's common library: a command over delegates, with no WPF CommandManager.
using System;
using System.Windows.Input;

namespace Common.Commands {
	public class DelegateCommand : ICommand {
		private readonly Action _execute;
		private readonly Func<bool> _canExecute;

		public DelegateCommand(Action execute, Func<bool> canExecute = null) {
			_execute = execute;
			_canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter) {
			return _canExecute == null || _canExecute();
		}

		public void Execute(object parameter) {
			if (CanExecute(parameter)) {
				_execute();
			}
		}

		public void RaiseCanExecuteChanged() {
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
