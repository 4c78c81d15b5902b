/*
 * View whose code-behind loads its XAML and declares four attached properties, PriceTitle,
 * StrikeoutPrice, PriceVisibility and PriceImage, that markup can set on child elements to carry
 * price details for the layout. They are registered with this class as owner, so they are distinct
 * from the same-named properties on OfferStateControl; a value set through one is not read through
 * the other.
 */
using System.Windows;
using System.Windows.Controls;

namespace Monetization.Views.States
{
    /// <summary>
    /// Interaction logic for CustomizableTwoOfferStateControl.xaml
    /// </summary>
    public partial class CustomizableTwoOfferStateControl : UserControl
    {
        /// <summary>
        /// PriceTitle defaults to an empty string, while StrikeoutPrice and PriceImage default to
        /// null and PriceVisibility to false.
        /// </summary>
        public static readonly DependencyProperty PriceTitleProperty = DependencyProperty.RegisterAttached(
            "PriceTitle", typeof(string), typeof(CustomizableTwoOfferStateControl), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty StrikeoutPriceProperty = DependencyProperty.RegisterAttached(
            "StrikeoutPrice", typeof(string), typeof(CustomizableTwoOfferStateControl), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty PriceVisibilityProperty = DependencyProperty.RegisterAttached(
            "PriceVisibility", typeof(bool), typeof(CustomizableTwoOfferStateControl), new PropertyMetadata(default(bool)));

        public static readonly DependencyProperty PriceImageProperty = DependencyProperty.RegisterAttached(
            "PriceImage", typeof(string), typeof(CustomizableTwoOfferStateControl), new PropertyMetadata(default(string)));


        /// <summary>
        /// The PriceTitle accessors take any DependencyObject, while the other three pairs take
        /// UIElement, which limits where XAML can attach those three.
        /// </summary>
        public static string GetPriceTitle(DependencyObject obj)
        {
            return (string)obj.GetValue(PriceTitleProperty);
        }

        public static void SetPriceTitle(DependencyObject obj, string value)
        {
            obj.SetValue(PriceTitleProperty, value);
        }

        public static string GetStrikeoutPrice(UIElement element)
        {
            return (string)element.GetValue(StrikeoutPriceProperty);
        }

        public static void SetStrikeoutPrice(UIElement element, string value)
        {
            element.SetValue(StrikeoutPriceProperty, value);
        }

        /// <summary>
        /// A plain bool rather than a Visibility value, so markup that binds it to an element's
        /// Visibility needs a converter.
        /// </summary>
        public static bool GetPriceVisibility(UIElement element)
        {
            return (bool)element.GetValue(PriceVisibilityProperty);
        }

        public static void SetPriceVisibility(UIElement element, bool value)
        {
            element.SetValue(PriceVisibilityProperty, value);
        }

        public static string GetPriceImage(UIElement element)
        {
            return (string)element.GetValue(PriceImageProperty);
        }

        public static void SetPriceImage(UIElement element, string value)
        {
            element.SetValue(PriceImageProperty, value);
        }

        public CustomizableTwoOfferStateControl()
        {
            InitializeComponent();
        }
    }
}
