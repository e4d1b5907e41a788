namespace NationalInstruments.SourceModel.Shell
{
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel.Designer;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Provides an overlay area can contain a popup. This popup window will be constrained
    /// to the overlay area.
    /// </summary>
    public partial class PopupOverlay : Canvas
    {
        /// <summary>
        /// Gets or sets the CustomTopProperty of the PopupOverlay.
        /// </summary>
        public double CustomTop
        {
            get { return (double)GetValue(CustomTopProperty); }
            set { SetValue(CustomTopProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CustomLeftProperty of the PopupOverlay.
        /// </summary>
        public double CustomLeft
        {
            get { return (double)GetValue(CustomLeftProperty); }
            set { SetValue(CustomLeftProperty, value); }
        }

        /// <summary>
        /// CustomTop and CustomLeft both use this callback. It re-lays out only while open, because
        /// LayoutPopup reads _popupElement, which is null after ClosePopup.
        /// </summary>
        private static void OnCustomTopChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PopupOverlay popupOverlay = d as PopupOverlay;
            if (popupOverlay != null && popupOverlay.IsOpen)
            {
                popupOverlay.LayoutPopup();
            }
        }
        /// <summary>
        /// The popup closed event.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries",
            "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event EventHandler PopupClosed;

        private UIElement _popupElement;
        private Placement _placement;
        private FrameworkElement _relativeTo;

        /// <summary>
        /// Creates a new popup overlay.
        /// </summary>
        public PopupOverlay()
        {
            InitializeComponent();
            MouseLeftButtonDown += PopupOverlay_MouseLeftButtonDown;
            MouseLeftButtonUp += PopupOverlay_MouseLeftButtonUp;

            // Background must be set in order for hit-testing to work. This is true
            // as of WPF 3.5SP1. If this is ever changed in a future release, the 
            // line below can destroyed.
            Background = new SolidColorBrush(Colors.Transparent);
            VisualTreeWalker.SetHitTestOverlay(this, true);
            // The overlay ignores input while no popup is shown, so clicks reach the content
            // beneath it. ShowPopup turns hit testing on and ClosePopup turns it off again.
            IsHitTestVisible = false;
        }

        /// <summary>
        /// Gets a value indicating whether the popup is open.
        /// </summary>
        bool IsOpen
        {
            // Open means the canvas has any children. ClosePopup removes all of them at once.
            get { return Children.Count != 0; }
        }

        /// <summary>
        /// Shows a popup window relative to the given relativeTo element.
        /// </summary>
        /// <param name="popup">The content of the popup window.</param>
        /// <param name="relativeTo">The framework element to attach to.</param>
        /// <param name="preferredPlacement">
        /// The popup's preferred placement. This placement may be modified depending
        /// on how much space is available. 
        /// </param>
        public void ShowPopup(UIElement popup, UIElement relativeTo, Placement preferredPlacement)
            {
                // Hit testing is enabled before the popup is added, so the overlay can receive the
                // click that dismisses it.
                IsHitTestVisible = true;
            _placement = preferredPlacement;
            _relativeTo = relativeTo as FrameworkElement;

            _popupElement = popup;
                // The popup is added to the canvas before LayoutPopup sets its Canvas.Left and
                // Canvas.Top.
                Children.Add(popup);
           AdornerPopupPanel adornerPopup = popup as AdornerPopupPanel;
                if (adornerPopup != null)
                {
                    adornerPopup.CloseButtonClicked += AdornerPopup_CloseButtonClicked;
                }
            LayoutPopup();
        }

        /// <summary>
        /// Event is triggered when the close button on the custom UI is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdornerPopup_CloseButtonClicked(object sender, RoutedEventArgs e)
        {
            AdornerPopupPanel adornerPopup = sender as AdornerPopupPanel;
            if (adornerPopup != null)
                {
                    // Unsubscribing before closing keeps a panel that is shown again from calling
                    // this handler twice.
                    adornerPopup.CloseButtonClicked -= AdornerPopup_CloseButtonClicked;
                }
            ClosePopup();
        }

        /// <summary>
        /// Closes the popup.
        /// </summary>
        public void ClosePopup()
            {
                if (IsOpen)
                {
                    AdornerPopupPanel adornerPopup = _popupElement as AdornerPopupPanel;
                    if (adornerPopup != null)
                    {
                        adornerPopup.CloseButtonClicked -= AdornerPopup_CloseButtonClicked;
                    }
                    _popupElement = null;
                    Children.Clear();
                IsHitTestVisible = false;
                    // The event is raised only when a popup was actually open. Calling ClosePopup
                    // while closed does nothing.
                    if (PopupClosed != null)
                    {
                        PopupClosed(this, EventArgs.Empty);
                    }
                }
            
            }

        /// <summary>
        /// Layout the popup, given the preferred placement and the size of the relativeTo element.
        /// </summary>
        void LayoutPopup()
        {
            // The popup must be a FrameworkElement, or this cast throws. The computed position is
            // discarded for CustomPlacement.
            Point relativePosition = UIHelpers.GetPreferredRelativePosition((FrameworkElement)_popupElement, this, _relativeTo, _placement);

            if (_placement == Placement.CustomPlacement)
            {
                // CustomLeft and CustomTop are offsets from the target's top-left corner in
                // overlay coordinates. A target at (100, 40) with CustomLeft 10 and CustomTop -5
                // puts the popup at (110, 35).
                var targetRect = UIHelpers.GetVisualBoundingRect(_relativeTo, this);
                relativePosition = new Point(
                    targetRect.Left + CustomLeft,
                    targetRect.Top + CustomTop);
            }

            _popupElement.SetValue(Canvas.LeftProperty, relativePosition.X);
            _popupElement.SetValue(Canvas.TopProperty, relativePosition.Y);
        }

        bool _mouseDown;
        void PopupOverlay_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _mouseDown = e.OriginalSource == this;
        }

        /// <summary>
        /// The popup closes only when the button goes down and up on this overlay. A press that
        /// started elsewhere and is released here does not close it.
        /// </summary>
        void PopupOverlay_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_mouseDown)
            {
                _mouseDown = false;

                ClosePopup();
            }
        }

        /// <summary>
        /// Identifies the CustomTop dependency property.
        /// </summary>
        public static readonly DependencyProperty CustomTopProperty =
            DependencyProperty.Register("CustomTop", typeof(double), typeof(PopupOverlay),
            new PropertyMetadata(OnCustomTopChanged));

        /// <summary>
        /// Identifies the CustomLeft dependency property.
        /// </summary>
        public static readonly DependencyProperty CustomLeftProperty =
            DependencyProperty.Register("CustomLeft", typeof(double), typeof(PopupOverlay),
            new PropertyMetadata(OnCustomTopChanged));
    }
}
