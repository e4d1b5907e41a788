using System.Windows;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Interaction logic for MessageBoxDialog.xaml
    /// </summary>
    public partial class MessageBoxDialog : Window
    {
        /// <summary>
        /// Identifies the MainText dependency property.
        /// </summary>
        public static readonly DependencyProperty MainTextProperty = DependencyProperty.Register(
            "MainText", typeof(string), typeof(MessageBoxDialog), null);

        /// <summary>
        /// Identifies the SecondaryText dependency property.
        /// </summary>
        public static readonly DependencyProperty SecondaryTextProperty = DependencyProperty.Register(
            "SecondaryText", typeof(string), typeof(MessageBoxDialog), null);

        /// <summary>
        /// Identifies the Details dependency property.
        /// </summary>
        public static readonly DependencyProperty DetailsProperty = DependencyProperty.Register(
            "Details", typeof(string), typeof(MessageBoxDialog), null);

        /// <summary>
        /// Identifies the OKButtonText dependency property.
        /// </summary>
        public static readonly DependencyProperty OKButtonTextProperty = DependencyProperty.Register(
            "OKButtonText", typeof(string), typeof(MessageBoxDialog), new PropertyMetadata(StringLibrary.OKButtonText));

        /// <summary>
        /// Identifies the CancelButtonText dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelButtonTextProperty = DependencyProperty.Register(
            "CancelButtonText", typeof(string), typeof(MessageBoxDialog), new PropertyMetadata(string.Empty, OnCancelButtonTextPropertyChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxDialog"/> class.
        /// </summary>
        public MessageBoxDialog()
        {
            // Resizing is turned off after the window is initialized so that the setting is not
            // overridden by the XAML, which leaves ResizeMode at its default.
            this.InitializeComponent();
            this.ResizeMode = ResizeMode.NoResize;
        }

        /// <summary>
        /// Gets or sets the main text for this dialog.
        /// </summary>
        public string MainText
        {
            get
            {
                return (string)GetValue(MainTextProperty);
            }
            set
            {
                SetValue(MainTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the secondary text of this dialog.
        /// </summary>
        public string SecondaryText
        {
            get
            {
                return (string)GetValue(SecondaryTextProperty);
            }
            set
            {
                SetValue(SecondaryTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the details for this dialog.
        /// </summary>
        public string Details
        {
            get
            {
                return (string)GetValue(DetailsProperty);
            }
            set
            {
                SetValue(DetailsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text for the OK button.
        /// </summary>
        public string OKButtonText
        {
            get
            {
                return (string)GetValue(OKButtonTextProperty);
            }
            set
            {
                SetValue(OKButtonTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text for the Cancel button.
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                return (string)GetValue(CancelButtonTextProperty);
            }
            set
            {
                SetValue(CancelButtonTextProperty, value);
            }
        }

        private static void OnCancelButtonTextPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var window = (MessageBoxDialog)sender;
            var text = e.NewValue as string;
            // Both null and empty text hide the Cancel button, and any other text shows it. This
            // callback fires only on a change, which is why the XAML starts the button collapsed
            // to match the empty default.
            if (string.IsNullOrEmpty(text))
            {
                window.CancelButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                window.CancelButton.Visibility = Visibility.Visible;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window. It is valid only while the dialog was opened
            // with ShowDialog, and throws otherwise.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
