/*
 * Three-button modal prompt on BaseWindow: the constructor shows the message, and each button
 * stores its choice in Result before calling Close, so code reacting to the close can read the
 * answer.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.Core
{
    public partial class YesNoCancelDialog : BaseWindow
    {
         
        public YesNoCancelDialog (string message)
        {
            InitializeComponent();
            // Result stays Cancel until a button sets another value.
            Result = MessageBoxResult.Cancel;
            description.Text = message;
        }
        

        public MessageBoxResult Result { get; private set; }

        private void OnYesClick(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            Close();
        }

        private void OnNoClick(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            Close();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            Close();
        }

       
    }
}
