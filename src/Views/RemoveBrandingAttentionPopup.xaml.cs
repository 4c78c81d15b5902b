using System.Windows;
using Dravoto.CustomControls;

namespace Monetization.Views
{
    /// <summary>
    /// Interaction logic for RemoveBrandingAttentionPopup.xaml
    /// </summary>
	public partial class RemoveBrandingAttentionPopup : NonRectWindow
	{
        public RemoveBrandingAttentionPopup()
        {
            InitializeComponent();
            // TryFindResource returns null when the key is missing, and the cast then leaves Style
            // unset.
            Style = TryFindResource("MyWindowStyle") as Style;
        }
    }
}
