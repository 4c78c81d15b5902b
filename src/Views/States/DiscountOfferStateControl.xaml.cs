/*
 * WPF code-behind whose constructor only loads the control's XAML-defined content through
 * InitializeComponent, adding no logic of its own.
 */
using System.Windows.Controls;

namespace Monetization.Views.States
{
    /// <summary>
    /// Interaction logic for DiscountOfferStateControl.xaml
    /// </summary>
    public partial class DiscountOfferStateControl : UserControl
    {
        public DiscountOfferStateControl()
        {
            InitializeComponent();
        }
    }
}
