/*
 * Pairs a display string with a colour parsed once, at construction, from a hex string.
 */
using System.Windows.Media;

namespace Monetization.Views.CustomControls
{
    public class ColoredText
    {
        public string Text { get; }
        public Color Color { get; }

        public ColoredText(string text, string hexColor)
        {
            Text = text;
            // A string that ColorConverter cannot parse throws here.
            Color = (Color)ColorConverter.ConvertFromString(hexColor);
        }
    }
}
