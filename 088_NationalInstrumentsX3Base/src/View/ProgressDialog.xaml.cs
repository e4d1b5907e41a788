using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// A progress bar overlay with an optional status text
    /// </summary>
    public partial class ProgressDialog : UserControl
    {
        /// <summary>
        /// The status text shown under the progress bar; the text is hidden when it is empty
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ProgressDialog), 
            new PropertyMetadata(null, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
                                       {
                                          // The callback is registered on ProgressDialog, so s is
                                          // always one.
                                          ProgressDialog control = (s as ProgressDialog);
                                          control._progressBarStatus.Text = control.Text;
                                          // Null, empty or whitespace-only text hides the status
                                          // line, leaving only the bar.
                                          control._progressBarStatus.Visibility = (string.IsNullOrWhiteSpace(control.Text)) ? Visibility.Collapsed : Visibility.Visible;
                                       }));
        /// <summary>
        /// True if the background is to be opaque
        /// </summary>
        public static readonly DependencyProperty OpaqueBackgroundProperty = DependencyProperty.Register("OpaqueBackground", typeof(bool), typeof(ProgressDialog), 
            new PropertyMetadata(false, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
                                        {
                                           ProgressDialog control = (ProgressDialog) s;
                                           // The same grey is used either way, only the alpha
                                           // changes: 0xff when opaque, 0x80 otherwise. False
                                           // matches the XAML default #80B8B8B8, and the callback
                                           // runs only when the value changes.
                                           control._progressBarGrid.Background = ((bool) e.NewValue) ? new SolidColorBrush(new Color { A = 0xff, R = 0xb8, G = 0xb8, B = 0xb8 }) : new SolidColorBrush(new Color { A = 0x80, R = 0xb8, G = 0xb8, B = 0xb8 });
                                        }));

        /// <summary>
        /// Gets or sets the progress dialog's text
        /// </summary>
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set {SetValue(TextProperty, value);}
        }

        /// <summary>
        /// Gets or sets the dialog's opaque setting
        /// </summary>
        public bool OpaqueBackground
        {
            get { return (bool) GetValue(OpaqueBackgroundProperty); }
            set {SetValue(OpaqueBackgroundProperty, value);}
        }

        /// <summary>
        /// Instantiates the progress bar user control
        /// </summary>
        public ProgressDialog()
        {
            InitializeComponent();
        }
    }
}
