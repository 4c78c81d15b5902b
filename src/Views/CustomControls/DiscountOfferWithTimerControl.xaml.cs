/*
 * Code-behind whose constructor only loads the XAML layout of this offer view and adds no handlers
 * or state of its own.
 */
using System.Windows.Controls;

namespace Monetization.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for DiscountOfferWithTimerControl.xaml
    /// </summary>
    public partial class DiscountOfferWithTimerControl : UserControl
    {
        public DiscountOfferWithTimerControl()
        {
            this.InitializeComponent();
        }
    }
}
