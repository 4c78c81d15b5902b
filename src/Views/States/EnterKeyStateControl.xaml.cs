using System.Windows.Controls;

namespace Monetization.Views.States
{
    /// <summary>
    /// Interaction logic for EnterKeyStateControl.xaml
    /// </summary>
    public partial class EnterKeyStateControl : UserControl
    {
        /// <summary>
        /// Loads the XAML layout; there is no other logic in this control.
        /// </summary>
        public EnterKeyStateControl()
        {
            InitializeComponent();
        }
    }
}
