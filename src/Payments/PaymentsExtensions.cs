/*
 * Maps currencies to signs and enums to lower snake-case analytics strings; all three analytics
 * methods share one regex helper, so renaming an enum member changes the string sent.
 */
using System;
using System.Text.RegularExpressions;

namespace Monetization.Payments
{
    public static class PaymentsExtensions
    {
        public static string ToCurrencySign(this Currency currency)
        {
            switch (currency)
            {
                case Currency.Usd:
                    return "$";
                case Currency.Euro:
                    return "€";
                default:
                    // Any currency other than Usd and Euro throws instead of returning a sign.
                    throw new ArgumentOutOfRangeException(nameof(currency), currency, null);
            }
        }

        /// <summary>
        /// The analytics strings are the enum names in snake case, e.g. "full_block_main_menu_discount_button".
        /// </summary>
        public static string ToAnalyticsString(this MegaPackPurchaseFormSource source) => ToSnakeCase(source);

        public static string ToAnalyticsString(this OfferwallTunnel tunnel) => ToSnakeCase(tunnel);

        public static string ToUserBehaviorAnalyticsString(this OfferType offerType) => ToSnakeCase(offerType);

        private static string ToSnakeCase(Enum value)
        {
            // An underscore goes only between a lowercase letter or digit and a capital:
            // KingLevelForms becomes king_level_forms, while a run of capitals stays joined.
            return Regex.Replace(value.ToString(), "(?<=[a-z0-9])(?=[A-Z])", "_").ToLowerInvariant();
        }
    }
}
