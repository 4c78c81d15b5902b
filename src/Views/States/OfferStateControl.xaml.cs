/*
 * Counterpart of CustomizableTwoOfferStateControl with the same four attached properties, defaults
 * and accessors, but owned by this class, so markup has to prefix them with OfferStateControl to
 * reach these registrations.
 */
using System.Windows;
using System.Windows.Controls;

namespace Monetization.Views.States
{
    /// <summary>
    /// Interaction logic for OfferStateControl.xaml
    /// </summary>
    public partial class OfferStateControl : UserControl
    {
        /// <summary>
        /// Registered through RegisterAttached, so any element in markup can hold its own
        /// PriceTitle; an element that never sets it reads the empty-string default rather than
        /// null.
        /// </summary>
        public static readonly DependencyProperty PriceTitleProperty = DependencyProperty.RegisterAttached(
            "PriceTitle", typeof(string), typeof(OfferStateControl), new PropertyMetadata(string.Empty));

        /// <summary>
        /// StrikeoutPrice reads as null on any element where it was never set.
        /// </summary>
        public static readonly DependencyProperty StrikeoutPriceProperty = DependencyProperty.RegisterAttached(
            "StrikeoutPrice", typeof(string), typeof(OfferStateControl), new PropertyMetadata(default(string)));

        /// <summary>
        /// False when unset; because it is a bool, binding it to Visibility needs a converter.
        /// </summary>
        public static readonly DependencyProperty PriceVisibilityProperty = DependencyProperty.RegisterAttached(
            "PriceVisibility", typeof(bool), typeof(OfferStateControl), new PropertyMetadata(default(bool)));

        public static readonly DependencyProperty PriceImageProperty = DependencyProperty.RegisterAttached(
            "PriceImage", typeof(string), typeof(OfferStateControl), new PropertyMetadata(default(string)));


        /// <summary>
        /// XAML reads and writes the attached values through these static Get/Set pairs; the
        /// PriceTitle pair accepts any DependencyObject, the rest only UIElement.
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

        /// <summary>
        /// Only loads the XAML; the attached property values come from markup or bindings.
        /// </summary>
        public OfferStateControl()
        {
            InitializeComponent();
        }       
    }
}
