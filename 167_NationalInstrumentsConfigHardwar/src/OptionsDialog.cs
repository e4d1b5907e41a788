using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Represents a simple dialog which contains a main message and two radio buttons for options along with
    /// OK and Cancel buttons.
    /// </summary>
    public partial class OptionsDialog : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsDialog"/> class.
        /// </summary>
        public OptionsDialog()
        {
            this.InitializeComponent();
            // Matches Option01 being checked in the XAML, so the value is 1 even if no Checked
            // event reaches the handler.
            this.SelectedOption = 1;
        }

        /// <summary>
        /// Gets or sets the currently selected option.
        /// </summary>
        public int SelectedOption
        {
            // A plain property with no change notification. It is meant to be read after the
            // dialog closes, and it is never validated beyond the values 1 and 2.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the main text. The main text is the bolder larger text
        /// positioned in the center of the dialog.
        /// </summary>
        public string MainText
        {
            get { return (string)GetValue(MainTextProperty); }
            set { SetValue(MainTextProperty, value); }
        }

        /// <summary>
        /// Identifies the MainText dependency property.
        /// </summary>
        public static readonly DependencyProperty MainTextProperty =
            DependencyProperty.Register("MainText", typeof(string), typeof(OptionsDialog), null);

        /// <summary>
        /// Gets or sets the secondary text. The secondary text is smaller text
        /// placed underneath the main text in the main information panel for the
        /// dialog.
        /// </summary>
        public string SecondaryText
        {
            get { return (string)GetValue(SecondaryTextProperty); }
            set { SetValue(SecondaryTextProperty, value); }
        }

        /// <summary>
        /// Identifies the SecondaryText depdendency property
        /// </summary>
        public static readonly DependencyProperty SecondaryTextProperty =
            DependencyProperty.Register("SecondaryText", typeof(string), typeof(OptionsDialog), null);

        /// <summary>
        /// Gets or sets the text for option 1.
        /// </summary>
        public string Option1Text
        {
            get { return (string)GetValue(Option1TextProperty); }
            set { SetValue(Option1TextProperty, value); }
        }

        /// <summary>
        /// Identifies the Option1Text dependency property.
        /// </summary>
        public static readonly DependencyProperty Option1TextProperty =
            DependencyProperty.Register("Option1Text", typeof(string), typeof(OptionsDialog), null);

        /// <summary>
        /// Gets or sets the text for option 2.
        /// </summary>
        public string Option2Text
        {
            get { return (string)GetValue(Option2TextProperty); }
            set { SetValue(Option2TextProperty, value); }
        }

        /// <summary>
        /// Identifies the Option2Text dependency property.
        /// </summary>
        public static readonly DependencyProperty Option2TextProperty =
            DependencyProperty.Register("Option2Text", typeof(string), typeof(OptionsDialog), null);

        /// <summary>
        /// Gets or sets the content text of the ok button.
        /// </summary>
        public string OKButtonText
        {
            get { return (string)GetValue(OKButtonTextProperty); }
            set { SetValue(OKButtonTextProperty, value); }
        }

        /// <summary>
        /// Identifies the OKButtonText dependency property.
        /// </summary>
        public static readonly DependencyProperty OKButtonTextProperty =
            DependencyProperty.Register("OKButtonText", typeof(string), typeof(OptionsDialog), new PropertyMetadata(StringLibrary.OKButtonText));
        
        /// <summary>
        /// Gets or sets the content text of the cancel button. If no text is specified,
        /// the button will not be shown (so the dialog will only be in an OK or accept state
        /// but not Cancel/reject state).
        /// </summary>
        public string CancelButtonText
        {
            get { return (string)GetValue(CancelButtonTextProperty); }
            set { SetValue(CancelButtonTextProperty, value); }
        }

        /// <summary>
        /// Identifies the CancelButtonText dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelButtonTextProperty =
            DependencyProperty.Register("CancelButtonText", typeof(string), typeof(OptionsDialog), new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnCancelButtonTextPropertyChanged)));

        /// <summary>
        /// Changed callbacks fire only on an actual change, so with the default empty text the
        /// button stays collapsed and the dialog can only be accepted.
        /// </summary>
        private static void OnCancelButtonTextPropertyChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            OptionsDialog optionsDialog = (OptionsDialog)sender;

            // A null or empty text hides the button. Any other text, including whitespace, shows
            // it.
            if (string.IsNullOrEmpty(e.NewValue as string))
            {
                optionsDialog.CancelButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                optionsDialog.CancelButton.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Handles the Checked event of the RadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The sender is cast to RadioButton from OriginalSource. A source of another type is
            // ignored and the selection is left unchanged.
            RadioButton radioButton = e.OriginalSource as RadioButton;
            if (radioButton != null)
            {
                // Only the button named Option01 maps to 1. Every other radio button wired to this
                // handler maps to 2, so a renamed first option would report 2.
                if (radioButton.Name.Equals("Option01"))
                {
                    this.SelectedOption = 1;
                    return;
                }

                this.SelectedOption = 2;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // OK and Cancel are distinguished only by DialogResult. SelectedOption keeps its value
            // whichever button closes the dialog.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
