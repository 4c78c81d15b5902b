/*
 * Code-behind whose constructor only loads the XAML layout of this offer view and adds no logic of
 * its own.
 */
using System.Windows.Controls;

namespace Monetization.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for DiscountOfferControl.xaml
    /// </summary>
    public partial class DiscountOfferControl : UserControl
    {
        public DiscountOfferControl()
        {
            InitializeComponent();
        }
    }
}
