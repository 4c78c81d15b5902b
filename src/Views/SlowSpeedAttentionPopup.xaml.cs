using System.Windows;
using Dravoto.CustomControls;

namespace Monetization.Views
{
    /// <summary>
    /// Interaction logic for SlowSpeedAttentionPopup.xaml
    /// </summary>
	public partial class SlowSpeedAttentionPopup : NonRectWindow
	{
        public SlowSpeedAttentionPopup()
        {
            InitializeComponent();
            // A null lookup result clears Style instead of failing.
            Style = TryFindResource("MyWindowStyle") as Style;
        }
    }
}
