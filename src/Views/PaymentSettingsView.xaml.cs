/*
 * Loads the window's XAML and applies "MyWindowStyle" when found. Button_Click closes the window
 * through the base AnimatedClose.
 */
using System.Windows;
using Dravoto.CustomControls;

namespace Monetization.Views
{
	public partial class PaymentSettingsView : NonRectWindow
	{
		public PaymentSettingsView()
		{
			InitializeComponent();
			Style = TryFindResource("MyWindowStyle") as Style;
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
            AnimatedClose();
		}
	}
}
