using System.Windows.Controls;

namespace Monetization.Views.States
{
    /// <summary>
    /// Interaction logic for KingLevelStateControl.xaml
    /// </summary>
    public partial class KingLevelStateControl : UserControl
    {
        /// <summary>
        /// Loads the XAML layout; there is no other logic in this control.
        /// </summary>
        public KingLevelStateControl()
        {
            InitializeComponent();
        }
    }
}
