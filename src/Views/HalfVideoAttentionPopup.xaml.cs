using System.Windows;
using Dravoto.CustomControls;

namespace Monetization.Views
{
    /// <summary>
    /// Interaction logic for HalfVideoAttentionPopup.xaml
    /// </summary>
	public partial class HalfVideoAttentionPopup : NonRectWindow
	{
        public HalfVideoAttentionPopup()
		{
			InitializeComponent();
            // The style is looked up after InitializeComponent, so it is applied over the
            // XAML-defined window.
            Style = TryFindResource("MyWindowStyle") as Style;
        }
    }
}
