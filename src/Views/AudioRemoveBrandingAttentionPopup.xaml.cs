using System.Windows;
using Dravoto.CustomControls;

namespace Monetization.Views
{
    /// <summary>
    /// Interaction logic for AudioRemoveBrandingAttentionPopup.xaml
    /// </summary>
	public partial class AudioRemoveBrandingAttentionPopup : NonRectWindow
	{
        public AudioRemoveBrandingAttentionPopup()
        {
            InitializeComponent();
            // A missing "MyWindowStyle" resource leaves Style null rather than throwing.
            Style = TryFindResource("MyWindowStyle") as Style;
        }
    }
}
