/*
 * Chooses the four coloured text pieces of a holiday sale banner from a language code and
 * HolidayCalendar.IsBlackFriday. The constructor does all the work in one switch, and the parts
 * are read-only afterwards, so a new instance is needed to reflect a changed language or holiday
 * state. When IsBlackFriday is false, every case yields the Cyber Monday wording. Colours follow
 * the words rather than their positions: the holiday name, the sale phrase, the discount and the
 * version phrase each keep their own colour pair wherever a language places them.
 */
using Common.Monetization;

namespace Monetization.Views.CustomControls
{
    public class GiraffeHolidayTranslations
    {
        /// <summary>
        /// Every switch case sets all four parts, so none is left null after construction.
        /// </summary>
        public ColoredText FirstTitlePart { get; }
        public ColoredText SecondTitlePart { get; }
        public ColoredText FirstOfferPart { get; }
        public ColoredText SecondOfferPart { get; }

        public GiraffeHolidayTranslations(string lng, HolidayCalendar holidayCalendar)
        {
            // A null code also lands in default, since a switch on a null string matches no case
            // label.
            switch (lng)
            {
                // Example: with IsBlackFriday true this gives "Black Friday" in #FFCC00, "BIG
                // SALE" in #C43333, "50% OFF" in #C43333 and "on lifetime version" in #FFFFFF.
                case "en":
                    //english
                    FirstTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Black Friday", "#FFCC00") : new ColoredText("Mega Sale", "#FE5DCF");
                    SecondTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("BIG SALE", "#C43333") : new ColoredText("Сyber Monday", "#FFFFFF");
                    // The discount line is #C43333 on Black Friday and #00FFDE otherwise; the
                    // version line is #FFFFFF or #BFBEDE.
                    FirstOfferPart = new ColoredText("50% OFF", holidayCalendar.IsBlackFriday ? "#C43333" : "#00FFDE");
                    SecondOfferPart = new ColoredText("on lifetime version", holidayCalendar.IsBlackFriday ? "#FFFFFF" : "#BFBEDE");
                    break;
                // French puts the sale phrase first and the holiday name second, so the title
                // colours swap places compared with English; Italian, Spanish and br use the same
                // order.
                case "fr":
                    //french
                    FirstTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("GRANDE VENTE du", "#C43333") : new ColoredText("Méga vente du", "#FE5DCF");
                    SecondTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Black Friday", "#FFCC00") : new ColoredText("Cyber \u200B\u200B\u200B\u200BMonday", "#FFFFFF");
                    FirstOfferPart = new ColoredText("50% de rabais", holidayCalendar.IsBlackFriday ? "#C43333" : "#00FFDE");
                    SecondOfferPart = new ColoredText("sur la version à vie", holidayCalendar.IsBlackFriday ? "#FFFFFF" : "#BFBEDE");
                    break;
                // German keeps the English words, but outside Black Friday it shows Cyber Monday
                // first and Mega Sale second, each still in its own colour.
                case "de":
                    //german
                    FirstTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Black Friday", "#FFCC00") : new ColoredText("Сyber Monday", "#FFFFFF");
                    SecondTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("BIG SALE", "#C43333") : new ColoredText("Mega Sale", "#FE5DCF");
                    FirstOfferPart = new ColoredText("50% Rabatt", holidayCalendar.IsBlackFriday ? "#C43333" : "#00FFDE");
                    SecondOfferPart = new ColoredText("auf die lebenslange Version", holidayCalendar.IsBlackFriday ? "#FFFFFF" : "#BFBEDE");
                    break;
                case "it":
                    //italian
                    FirstTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("GRANDE SALDO del", "#C43333") : new ColoredText("Mega Saldi del", "#FE5DCF");
                    SecondTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Black Friday", "#FFCC00") : new ColoredText("Сyber Monday", "#FFFFFF");
                    FirstOfferPart = new ColoredText("50% di sconto", holidayCalendar.IsBlackFriday ? "#C43333" : "#00FFDE");
                    SecondOfferPart = new ColoredText("sulla versione illimitata", holidayCalendar.IsBlackFriday ? "#FFFFFF" : "#BFBEDE");
                    break;
                case "es":
                    //spanish
                    FirstTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Gran oferta del", "#C43333") : new ColoredText("Mega oferta de", "#FE5DCF");
                    SecondTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Black Friday", "#FFCC00") : new ColoredText("Сyber Monday", "#FFFFFF");
                    FirstOfferPart = new ColoredText("50% de descuento!", holidayCalendar.IsBlackFriday ? "#C43333" : "#00FFDE");
                    SecondOfferPart = new ColoredText("La versión ilimitada", holidayCalendar.IsBlackFriday ? "#FFFFFF" : "#BFBEDE");
                    break;
                // The code "br" selects the Portuguese texts; a culture reaches this case only if
                // LanguageMapper returns exactly "br".
                case "br":
                    //portuguese
                    FirstTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Ótima oferta da", "#C43333") : new ColoredText("Mega oferta da", "#FE5DCF");
                    SecondTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Black Friday", "#FFCC00") : new ColoredText("Cyber \u200B\u200B\u200B\u200BMonday", "#FFFFFF");
                    FirstOfferPart = new ColoredText("50% de desconto", holidayCalendar.IsBlackFriday ? "#C43333" : "#00FFDE");
                    SecondOfferPart = new ColoredText("na versão ilimitada", holidayCalendar.IsBlackFriday ? "#FFFFFF" : "#BFBEDE");
                    break;
                case "ru":
                    //russian
                    FirstTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Черная Пятница", "#FFCC00") : new ColoredText("Распродажа", "#FE5DCF");
                    SecondTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Распродажа", "#C43333") : new ColoredText("Киберпонедельник", "#FFFFFF");
                    FirstOfferPart = new ColoredText("Скидка 50%", holidayCalendar.IsBlackFriday ? "#C43333" : "#00FFDE");
                    SecondOfferPart = new ColoredText("на безлимитную версию", holidayCalendar.IsBlackFriday ? "#FFFFFF" : "#BFBEDE");
                    break;
                // Japanese swaps the offer parts: the first carries the version phrase in white or
                // #BFBEDE, and the second carries the discount in #C43333 or #00FFDE.
                case "ja":
                    //japanese
                    FirstTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("ブラックフライデー", "#FFCC00") : new ColoredText("サイバーマンデー", "#FFFFFF");
                    // Both branches use the same text and differ only in colour.
                    SecondTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("ビッグセール", "#C43333") : new ColoredText("ビッグセール", "#FE5DCF");
                    FirstOfferPart = new ColoredText("無制限版", holidayCalendar.IsBlackFriday ? "#FFFFFF" : "#BFBEDE");
                    SecondOfferPart = new ColoredText("50％割引", holidayCalendar.IsBlackFriday ? "#C43333" : "#00FFDE");
                    break;
                // Any other code gets the same texts and colours as the English case.
                default:
                    FirstTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("Black Friday", "#FFCC00") : new ColoredText("Mega Sale", "#FE5DCF");
                    SecondTitlePart = holidayCalendar.IsBlackFriday ? new ColoredText("BIG SALE", "#C43333") : new ColoredText("Сyber Monday", "#FFFFFF");
                    FirstOfferPart = new ColoredText("50% OFF", holidayCalendar.IsBlackFriday ? "#C43333" : "#00FFDE");
                    SecondOfferPart = new ColoredText("on lifetime version", holidayCalendar.IsBlackFriday ? "#FFFFFF" : "#BFBEDE");
                    break;
            }
        }
    }
}
