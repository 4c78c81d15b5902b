/*
 * Main window that swallows key presses in the key text box while the view model's AllowPressKey
 * is false.
 */
using System.Windows;
using System.Windows.Input;
using Dravoto.CustomControls;

using Monetization.ViewModels;

namespace Monetization.Views
{
	public partial class InstallPackWideMainView : AnimalWrappedWindow
	{
        public InstallPackWideMainView()
		{
			InitializeComponent();

		    EnterKeyStateControl.tbKey.PreviewKeyDown += TbKeyOnPreviewKeyDown;
		    // The same handler is attached to key-up, so both the press and the release are
		    // suppressed.
		    EnterKeyStateControl.tbKey.PreviewKeyUp += TbKeyOnPreviewKeyDown;
		}

	    private void TbKeyOnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs)
	    {
            var model = DataContext as IPackStateViewModel;

	        // Without an IPackStateViewModel DataContext, keys pass through.
	        if (model != null && !model.EnterKeyViewModel.AllowPressKey)
	        {
	            keyEventArgs.Handled = true;
	        }
	    }

	    private void AnimalWrappedWindow_Loaded(object sender, RoutedEventArgs e)
	    {

	    }
	}
}
