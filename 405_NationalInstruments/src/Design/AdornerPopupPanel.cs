using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// This control layouts a panel for a popup.
    /// </summary>
    [TemplatePart(Name = "PART_closeButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_title", Type = typeof(TextBlock))]
    public class AdornerPopupPanel : ContentControl
    {
        private Button _closeButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdornerPopupPanel"/> class.
        /// </summary>
        public AdornerPopupPanel()
        {
            DefaultStyleKey = typeof(AdornerPopupPanel);
            Style = ColorHelpers.GetThemeStyle(typeof(AdornerPopupPanel));
            Loaded += AdornerPopupPanel_Loaded;
            MouseLeftButtonDown += HandleMouseLeftButtonDown;

            // Since we're never rotated or active for tearoff, setting this to ClearType
            // will make the text consistent with the rest of the designer.
            RenderOptions.SetClearTypeHint(this, ClearTypeHint.Enabled);
        }

        /// <summary>
        /// Clamps the panel so its right edge does not run past the window; a NaN or infinite
        /// Canvas.Left means no position was set and is left alone.
        /// </summary>
        private void AdornerPopupPanel_Loaded(object sender, RoutedEventArgs e)
        {
            var mainWindow = VisualTreeWalker.FindAncestorOfType<Window>(this);
            var xLocation = (double)GetValue(Canvas.LeftProperty);
            if (!xLocation.IsNanOrInfinity()
                && (xLocation + ActualWidth) > mainWindow.ActualWidth)
            {
                // If the panel is wider than the window this gives a negative left coordinate.
                SetValue(Canvas.LeftProperty, mainWindow.ActualWidth - ActualWidth);
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return GetValue(TitleProperty) as string; }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Marks left clicks handled so they stop bubbling out of the panel into the surface
        /// beneath it.
        /// </summary>
        private static void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// The title property
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(AdornerPopupPanel), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Overrides items from the base class.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template part is optional; a template without it simply leaves the panel with no
            // close handler.
            _closeButton = (Button)GetTemplateChild("PART_closeButton");
            if (_closeButton != null)
            {
                _closeButton.Click += HandleCloseButtonClick;
            }
        }

        /// <summary>
        /// Occurs when close button is clicked.
        /// </summary>
        public event RoutedEventHandler CloseButtonClicked;

        /// <summary>
        /// Forwards the button as sender rather than the panel, so subscribers see the close button
        /// as the source.
        /// </summary>
        private void HandleCloseButtonClick(object sender, RoutedEventArgs e)
        {
            if (CloseButtonClicked != null)
            {
                CloseButtonClicked(sender, e);
            }
        }
    }
}
