/*
 * A user control that shows a string in a text element styled as a hyperlink. The text is
 * underlined and shows a hand cursor while the mouse is over it, and goes back to plain text with
 * an arrow cursor when the mouse leaves. A left mouse press marks the event handled and passes it
 * on to any subscribers of the Click event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;

namespace NationalInstruments.SourceModel.Shell
{
    public partial class HyperlinkButton : UserControl
    {
        public static readonly DependencyProperty HyperlinkContentProperty;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static HyperlinkButton()
        {
            // No metadata is given, so the property has no default value and no change callback.
            HyperlinkContentProperty = DependencyProperty.Register("HyperlinkContent",
                typeof(string), typeof(FrameworkElement), null);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="HyperlinkButton"/> class.
        /// </summary>
        public HyperlinkButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the User Interface String used on the tab.
        /// </summary>
        public string HyperlinkContent
        {
            get
            {
                // Returns null until a value has been set.
                return (string)GetValue(HyperlinkContentProperty);
            }

            set
            {
                SetValue(HyperlinkContentProperty, value);
            }
        }

        public static readonly RoutedEvent ClickEvent;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification="TODO")]
        public event RoutedEventHandler Click;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        void OnMouseEnter(object sender, MouseEventArgs e)
        {
            hyperlinkContentText.TextDecorations = TextDecorations.Underline;
            hyperlinkContentText.Cursor = Cursors.Hand;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Setting null clears the underline and leaves the text without decorations.
            hyperlinkContentText.TextDecorations = null;
            hyperlinkContentText.Cursor = Cursors.Arrow;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops the press from bubbling up to parent elements.
            e.Handled = true;
            if (this.Click != null)
            {
                // Subscribers receive the original mouse arguments, with this control as the
                // sender.
                this.Click(this, e);
            }
        }
    }
}
