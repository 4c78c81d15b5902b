using System.Windows.Controls;

namespace Monetization.Views.CustomControls
{
    /// <summary>
    /// The text box that CardTextBoxWithHint builds on; it adds nothing to TextBox.
    /// </summary>
    public class TextBoxWithHint : TextBox
    {
    }
}
