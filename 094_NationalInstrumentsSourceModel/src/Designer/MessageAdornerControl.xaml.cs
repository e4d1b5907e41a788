using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// User control that will display a message icon.
    /// </summary>
    public partial class MessageAdornerControl : UserControl
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="MessageAdornerControl"/> class.
        /// </summary>
        public MessageAdornerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the severity of the <see cref="Message"/>.
        /// </summary>
        /// <param name="severity"><see cref="MessageSeverity"/> enum</param>
        public void SetSeverity(MessageSeverity severity)
        {
            // Any other severity leaves the colours set last, or the XAML defaults if none were
            // set yet.
            switch (severity)
            {
                case MessageSeverity.Error:
                    _background.Fill = Brushes.Red;
                    _background.Stroke = Brushes.Red;
                    _foreground.Foreground = Brushes.White;
                    break;

                // Information and Warning look the same, with black text on yellow to match the
                // converter.
                case MessageSeverity.Information:
                case MessageSeverity.Warning:
                    _background.Fill = Brushes.Yellow;
                    _background.Stroke = Brushes.DarkGray;
                    _foreground.Foreground = Brushes.Black;
                    break;
            }
        }
    }
}
