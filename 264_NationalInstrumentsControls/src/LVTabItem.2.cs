using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Custom tab item that includes a header background and text color property.
    /// </summary>
    public class LVTabItem : TabItem
    {
        /// <summary>
        /// Modifies the unselected tab header background property.
        /// </summary>
        public static readonly DependencyProperty UnselectedBrushProperty = DependencyProperty.Register(
            "UnselectedBrush",
            typeof(Brush),
            typeof(LVTabItem),
            null);

        /// <summary>
        /// Modifies the tab header text color.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty = DependencyProperty.Register(
            "HeaderForeground",
            typeof(Brush),
            typeof(LVTabItem),
            new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        /// <summary>
        /// Initializes a new instance of the LVTabItem class.
        /// </summary>
        public LVTabItem()
        {
            // Selects the LVTabItem template, which is expected to bind to UnselectedBrush and
            // HeaderForeground.
            DefaultStyleKey = typeof(LVTabItem);
        }

        /// <summary>
        /// Gets or sets the tab header background when not selected.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public Brush UnselectedBrush
        {
            get { return (Brush)GetValue(UnselectedBrushProperty); }
            // LVTabControl sets this on every tab whenever its own UnselectedBrush changes, so a
            // value set here does not survive such a change.
            set { SetValue(UnselectedBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tab header text color.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public Brush HeaderForeground
        {
            get { return (Brush)GetValue(HeaderForegroundProperty); }
            // The default is black to match LVTabControl, and the control replaces this value
            // whenever its own HeaderForeground changes.
            set { SetValue(HeaderForegroundProperty, value); }
        }
    }
}
