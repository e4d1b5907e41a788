/*
 * Code-behind for a serial-instrument identify window. It binds the given view model, closes
 * itself when that model reports a successful operation, and filters typed and pasted text so only
 * input that parses as an unsigned 32-bit integer reaches the text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Visa.SystemDesign.SystemDiagram;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    internal partial class VisaIdentifySerialInstrumentDialog : BaseWindow
    {
        public VisaIdentifySerialInstrumentDialog(object model)
        {
            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            DataContext = model;

            ((VisaIdentifySerialInstrumentViewModel)model).OperationComplete += (s, e) =>
            {
                var args = e as VisaOperationCompleteEventArgs;
                if (args != null && args.Result)
                    Close();
            };
        }

        private void TextInputHandler(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled stops the typed text from being inserted.
            e.Handled = !IsDigitsOnly(e.Text);
        }

        private void TextPastingHandler(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string pasteText = (string)e.DataObject.GetData(typeof(string));
                if (!IsDigitsOnly(pasteText))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                // Pastes that carry no string data are always refused.
                e.CancelCommand();
            }
        }

        private bool IsDigitsOnly(string text)
        {
            UInt32 num;
            // TryParse also enforces the UInt32 range, so an all-digit value such as 5000000000 is
            // rejected.
            return UInt32.TryParse(text, out num);
        }
    }
}
