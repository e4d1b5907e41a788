using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Silverlight version of the MessageBoxDialog. The main text
    /// and secondary text are used to fill the main panel. 
    /// The button texts OK/No/Cancel are customized. For example,
    /// OK      -> Yes
    /// No      -> No
    /// Cancel  -> Cancel
    /// Two-state dialog is the default, users can get a three-state
    /// dialog by setting the NoButtonText property.
    /// </summary>
    public partial class MessageBoxDialog : ChildWindow
    {
        /// <summary>
        /// Creates an instance of the MessageBoxDialog. This is also the general
        /// constructor created by the XAML designer
        /// </summary>
        public MessageBoxDialog()
        {
            // Must run first, because the NoButtonText and CancelButtonText callbacks use the
            // named buttons created here.
            InitializeComponent();
            // Starts false. Only OKButton_Click sets it, so closing by No, by Cancel or by the
            // window's own close leaves it false.
            this.ClosedWithOKButton = false;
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
        /// Identified the Main Text dependency property
        /// </summary>
        public static readonly DependencyProperty MainTextProperty =
            DependencyProperty.Register("MainText", typeof(string), typeof(MessageBoxDialog), null);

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
        /// Identified the Secondary Text dependency property
        /// </summary>
        public static readonly DependencyProperty SecondaryTextProperty =
            DependencyProperty.Register("SecondaryText", typeof(string), typeof(MessageBoxDialog), null);

        /// <summary>
        /// Gets or sets the details text. The details text is for more information than
        /// the rest of the other text properties.
        /// </summary>
        public string Details
        {
            get { return (string)GetValue(DetailsProperty); }
            set { SetValue(DetailsProperty, value); }
        }

        /// <summary>
        /// Identified the details text dependency property
        /// </summary>
        public static readonly DependencyProperty DetailsProperty =
            DependencyProperty.Register("Details", typeof(string), typeof(MessageBoxDialog), null);

        /// <summary>
        /// Gets a value indicating whether the the MessageBoxDialog was
        /// closed by the OK button.
        /// </summary>
        public bool ClosedWithOKButton
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the OK button text.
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
            DependencyProperty.Register("OKButtonText", typeof(string), typeof(MessageBoxDialog), new PropertyMetadata(StringLibrary.OKButtonText));

        /// <summary>
        /// Gets or sets the No button text. If NoButtonText is empty or null the
        /// button will be hidden.
        /// </summary>
        public string NoButtonText
        {
            get { return (string)GetValue(NoButtonTextProperty); }
            set { SetValue(NoButtonTextProperty, value); }
        }

        /// <summary>
        /// Identifies the NoButtonText dependency property.
        /// </summary>
        public static readonly DependencyProperty NoButtonTextProperty =
            DependencyProperty.Register("NoButtonText", typeof(string), typeof(MessageBoxDialog), new PropertyMetadata(String.Empty, new PropertyChangedCallback(OnNoButtonTextPropertyChanged)));

        /// <summary>
        /// Changed callbacks fire only when the value actually changes. The button therefore stays
        /// at the XAML default of Collapsed until a non-empty text is set.
        /// </summary>
        private static void OnNoButtonTextPropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
            MessageBoxDialog dialog = (MessageBoxDialog)sender;

            // A null or empty text hides the button. Any other text shows it, including
            // whitespace.
            if (String.IsNullOrEmpty(e.NewValue as string))
            {
                dialog.NoButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                dialog.NoButton.Visibility = Visibility.Visible;
            }
        }

        private void NoButton_Click(object sender, RoutedEventArgs e)
        {
            // No closes with the same DialogResult as OK. Callers tell the two apart only by
            // ClosedWithOKButton, which stays false here.
            this.DialogResult = true; //"No" is treated as an "OK" value
        }

        /// <summary>
        /// Gets or sets the Cancel button text. If CancelButtonText is empty or null the
        /// button will be hidden.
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
            DependencyProperty.Register("CancelButtonText", typeof(string), typeof(MessageBoxDialog), new PropertyMetadata(String.Empty, new PropertyChangedCallback(OnCancelButtonTextPropertyChanged)));

        /// <summary>
        /// As with NoButtonText, the default empty text leaves the button collapsed, which makes
        /// the dialog a single-button dialog unless a text is set.
        /// </summary>
        private static void OnCancelButtonTextPropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
            MessageBoxDialog dialog = (MessageBoxDialog)sender;

            if (String.IsNullOrEmpty(e.NewValue as string))
            {
                dialog.CancelButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                dialog.CancelButton.Visibility = Visibility.Visible;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.ClosedWithOKButton = true;
            // ClosedWithOKButton is set before DialogResult, because setting DialogResult closes
            // the window, and handlers run on close then see the final value.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel is the only button that closes with false.
            this.DialogResult = false;
        }
    }
}
