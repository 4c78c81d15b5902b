/*
 * Loads the popup's XAML and applies "MyWindowStyle", or null if not found.
 */
using System.Windows;
using Dravoto.CustomControls;

namespace Monetization.Views
{
	public partial class VideoDurationConstraintPopupView : NonRectWindow
	{
		public VideoDurationConstraintPopupView()
		{
			InitializeComponent();

			Style = TryFindResource("MyWindowStyle") as Style;
		}
	}
}
