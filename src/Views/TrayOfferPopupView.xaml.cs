/*
 * A topmost notification popup placed in the bottom-right corner of the primary display's work
 * area, 10 pixels in from each edge. When FoundlingBuildConfigToggle is on, it narrows the window
 * and its inner controls and replaces the title text and icon.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Common.Views;
using Dravoto.CustomControls;
using Monetization.ViewModels;
using Toggling;

namespace Monetization.Views
{
	public partial class TrayOfferPopupView : Window, INotificationView
	{
		private readonly int _widthMargin = 10;
		private readonly int _heightMargin = 10;

		public TrayOfferPopupView()
		{
			InitializeComponent();
            
			var screenRect = SystemParameters.WorkArea;

			// Example: a work area at Left 0, Width 1920 and a window of Width 300 gives Left
			// 1610. Adding the work area's Left and Top handles a taskbar docked at the left or
			// top.
			Left = screenRect.Width - Width - _widthMargin + SystemParameters.WorkArea.Left;
			Top = screenRect.Height - Height - _heightMargin + SystemParameters.WorkArea.Top;
			Topmost = true;

			if (Configuration.IsEnabled<FoundlingBuildConfigToggle>())
            {
                Width = 219;
                // Left is worked out again from the new width, so the popup stays in the corner.
                Left = screenRect.Width - Width - _widthMargin + SystemParameters.WorkArea.Left;

                // The inner border and button shrink with the window so they fit its new width.
                MainBorder.Width = 209;
                SpeedUpButton.Width = 178;

                TitleLabel.Content = "Sample Clip Saver";
                TitleImage.Source = new BitmapImage(new Uri("../Images/ic-small-fvd.png", UriKind.Relative));
            }
		}
	}
}
