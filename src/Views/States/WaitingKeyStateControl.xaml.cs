/*
 * WPF code-behind whose constructor only loads the control's XAML-defined content through
 * InitializeComponent and adds no logic.
 */
using System.Windows.Controls;

namespace Monetization.Views.States
{
    /// <summary>
    /// Interaction logic for WaitingKeyStateControl.xaml
    /// </summary>
    public partial class WaitingKeyStateControl : UserControl
    {
        public WaitingKeyStateControl()
        {
            InitializeComponent();
        }
    }
}
