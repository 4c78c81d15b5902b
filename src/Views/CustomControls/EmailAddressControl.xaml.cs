/*
 * Email entry view that forwards focus on its EmailTextBox to the InputFieldGotFocusCommand
 * inherited from EmailAddressControlBase.
 */
using System.Windows;

namespace Monetization.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for EmailAddressControl.xaml
    /// </summary>
    public partial class EmailAddressControl : EmailAddressControlBase
    {
        public EmailAddressControl()
        {
            InitializeComponent();

            this.EmailTextBox.GotFocus += OnInputFieldGotFocus;
        }

        private void OnInputFieldGotFocus(object sender, RoutedEventArgs e)
        {
            // Runs with a null parameter, and does nothing while no command is bound.
            this.InputFieldGotFocusCommand?.Execute(null);
        }
    }
}
