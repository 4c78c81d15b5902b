/*
 * Base user control that exposes one bindable ICommand dependency property for derived views to
 * invoke.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Monetization.Views.CustomControls
{
    public class EmailAddressControlBase : UserControl
    {
        /// <summary>
        /// Defaults to null, so derived controls have to allow for an unbound command; the CLR
        /// wrapper below only reads and writes this property.
        /// </summary>
        public static readonly DependencyProperty InputFieldGotFocusCommandProperty = DependencyProperty.Register(
            "InputFieldGotFocusCommand", typeof(ICommand), typeof(EmailAddressControlBase), new PropertyMetadata(default(ICommand)));

        public ICommand InputFieldGotFocusCommand
        {
            get { return (ICommand)this.GetValue(InputFieldGotFocusCommandProperty); }
            set { this.SetValue(InputFieldGotFocusCommandProperty, value); }
        }
    }
}
