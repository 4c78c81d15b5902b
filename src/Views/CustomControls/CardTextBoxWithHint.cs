/*
 * Text box with hint for card entry that swallows Insert and, unless IgnoreSpace is cleared, Space
 * before its base key handling runs. The text change and text input overrides pass their base
 * calls to UpdateTextField as a delegate.
 */
using System;
using System.Windows.Input;

namespace Monetization.Views.CustomControls
{
    public class CardTextBoxWithHint : TextBoxWithHint
    {
        /// <summary>
        /// True by default, so Space presses are swallowed unless this is set to false.
        /// </summary>
        public bool IgnoreSpace { get; set; } = true;

        public CardTextBoxWithHint() { }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Insert || (e.Key == Key.Space && IgnoreSpace))
            {
                e.Handled = true;
            }

            base.OnPreviewKeyDown(e);
        }

        protected override void OnTextChanged(System.Windows.Controls.TextChangedEventArgs e)
        {
            UpdateTextField(() => base.OnTextChanged(e));
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            UpdateTextField(() => base.OnTextInput(e));
        }

        private void UpdateTextField(Action action)
        {
        }
    }
}
