/*
 * Window subclass whose constructor only loads its XAML-defined content.
 */
using Dravoto.CustomControls;

namespace Monetization.Views
{
	public partial class ExitOfferContainerView : NonRectWindow
	{
		public ExitOfferContainerView()
		{
			InitializeComponent();
		}
	}
}
