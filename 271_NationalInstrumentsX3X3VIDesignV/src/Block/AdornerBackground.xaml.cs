using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.X3.X3VI.Design.View.Block
{
    /// <summary>
    /// Provides a frame for an adorner with a header and a body
    /// </summary>
    public partial class AdornerBackground : UserControl
    {
        /// <summary>
        /// The hide header dependency property.
        /// </summary>
        public static readonly DependencyProperty HideHeaderProperty = DependencyProperty.Register("HideHeader", typeof(bool), typeof(AdornerBackground), new PropertyMetadata(false, HideHeaderUpdate));

        /// <summary>
        /// Gets or sets a value indicating whether the header should be hidden.
        /// </summary>
        public bool HideHeader
        {
            get { return (bool)GetValue(HideHeaderProperty); }
            set { SetValue(HideHeaderProperty, value); }
        }

        /// <summary>
        /// Collapsing the header grid releases its Auto row, so the body fills the whole frame.
        /// </summary>
        private static void HideHeaderUpdate(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var bg = (AdornerBackground)d;
            // The header starts visible, matching the default of false; the callback runs only on
            // change.
            bg.HeaderGrid.Visibility = (bool)e.NewValue ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// The body content dependency property.
        /// </summary>
        public static readonly DependencyProperty BodyContentProperty = DependencyProperty.Register("BodyContent", typeof(FrameworkElement), typeof(AdornerBackground), new PropertyMetadata(UpdateBodyContent));

        /// <summary>
        /// Gets or sets body content.
        /// </summary>
        /// <value>
        /// Content for the body of the control.
        /// </value>
        public FrameworkElement BodyContent
        {
            get { return (FrameworkElement)GetValue(BodyContentProperty); }
            set { SetValue(BodyContentProperty, value); }
        }

        /// <summary>
        /// The element is placed directly as content, so it may have only this one visual parent at
        /// a time.
        /// </summary>
        private static void UpdateBodyContent(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var bg = (AdornerBackground)d;
            bg.BodyContentControl.Content = e.NewValue;
        }

        /// <summary>
        /// The header content dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register("HeaderContent", typeof(FrameworkElement), typeof(AdornerBackground), new PropertyMetadata(UpdateHeaderContent));

        /// <summary>
        /// Gets or sets header content.
        /// </summary>
        /// <value>
        /// Content for the header site.
        /// </value>
        public FrameworkElement HeaderContent
        {
            get { return (FrameworkElement)GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }

        /// <summary>
        /// Header content is swapped in place, and hiding the header leaves its content attached.
        /// </summary>
        private static void UpdateHeaderContent(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var bg = (AdornerBackground)d;
            bg.HeaderContentControl.Content = e.NewValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdornerBackground"/> class.
        /// </summary>
        public AdornerBackground()
        {
            InitializeComponent();
        }
    }
}
