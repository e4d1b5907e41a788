/*
 * Shows one configuration popup at a time on a canvas that sits over the window, places it against
 * a target element, and removes it when it is closed in code or clicked away from. ShowPopup
 * closes any popup already shown, stores the placement inputs, adds the popup as the only child,
 * hooks a root-level left-click handler and lays it out. LayoutPopup runs again whenever the popup
 * resizes or a placement property changes. ClosePopup undoes these steps and raises PopupClosed
 * with the cancel flag, which ConfiguratorHelper uses to end or cancel its transaction.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.X3.Shared;
using System.Windows.Input;
using System;

namespace NationalInstruments.X3.Base.View.Popup
{
    /// <summary>
    /// Event args for a closed popup.
    /// </summary>
    public class PopupClosedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PopupClosedEventArgs(bool cancel)
        {
            // Carries the caller's choice through to PopupClosed handlers, where true means the
            // edited settings should not be kept.
            Cancel = cancel;
        }

        /// <summary>
        /// Whether the popup was cancelled.
        /// </summary>
        public bool Cancel { get; private set; }
    }

    /// <summary>
    /// X3PopupOverlay is a namescope canvas which has Popups as children.
    /// </summary>
	public partial class X3PopupOverlay : Canvas
	{
        /// <summary>
        /// Non-null exactly while a popup is a child of this canvas; IsOpen asserts this pairing.
        /// </summary>
        private FrameworkElement _popupElement;
        private Placement _placement;
        private FrameworkElement _relativeTo;
        /// <summary>
        /// The click that opened the popup, kept so the root-level click handler can ignore it
        /// once.
        /// </summary>
        private MouseButtonEventArgs _initialMouseLeftClick;

        /// <summary>
        /// Raised after the popup has been removed, so handlers already see the overlay as closed.
        /// </summary>
        public event EventHandler<PopupClosedEventArgs> PopupClosed;

        /// <summary>
        /// CustomTop, CustomLeft and PopupPositionAroundOrigin all share one change callback that
        /// re-lays out an open popup.
        /// </summary>
        public static readonly DependencyProperty CustomTopProperty = DependencyProperty.Register(
            "CustomTop", typeof(double), typeof(X3PopupOverlay), new PropertyMetadata(OnCustomTopChanged));

        public static readonly DependencyProperty CustomLeftProperty = DependencyProperty.Register(
            "CustomLeft", typeof(double), typeof(X3PopupOverlay), new PropertyMetadata(OnCustomTopChanged));

        #region public properties

        public double CustomTop
        {
            get { return (double)GetValue(CustomTopProperty); }
            set { SetValue(CustomTopProperty, value); }
        }
        public double CustomLeft
        { 
            get { return (double)GetValue(CustomLeftProperty); }
            set { SetValue(CustomLeftProperty, value); }
        }

        public PopupPositionAroundOrigin PopupPositionAroundOrigin
        {
            get { return (PopupPositionAroundOrigin)GetValue(PopupPositionAroundOriginProperty); }
            set { SetValue(PopupPositionAroundOriginProperty, value); }
        }

        #endregion

        public static readonly DependencyProperty PopupPositionAroundOriginProperty = DependencyProperty.Register(
            "PopupPositionAroundOrigin", typeof(PopupPositionAroundOrigin), typeof(X3PopupOverlay), new PropertyMetadata(OnCustomTopChanged));

        /// <summary>
        /// Lays out the popup again when a placement property changes.
        /// </summary>
        private static void OnCustomTopChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The properties are registered only on this type, so the cast always yields an
            // overlay.
            X3PopupOverlay overlay = d as X3PopupOverlay;
            // Skipped while nothing is shown, because LayoutPopup dereferences _popupElement.
            if (overlay._popupElement != null)
            {
                overlay.LayoutPopup();
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public X3PopupOverlay()
        {
            // Loads the partial class's XAML before the overlay is used.
            InitializeComponent();
            VisualTreeWalker.SetHitTestOverlay(this, true);
        }

        /// <summary>
        /// Checks if the collection is not empty.
        /// </summary>
	    private bool IsOpen
	    {
            get
            {
                // The XOR is true only when one side is empty and the other is not, which would
                // mean the child list and the field have drifted apart.
                X3Log.DebugLog.Assert(!(Children.Count == 0
                    ^ _popupElement == null), "Warning: One false, one true. Not ok.");
                return Children.Count != 0;
            }
	    }
        
        /// <summary>
        /// Show a popup -- makes a popup on the canvas.
        /// </summary>
        public void ShowPopup(FrameworkElement popup, UIElement relativeTo, Placement preferredPlacement, MouseButtonEventArgs initalMouseEventArgs)
        {
            // Closing first keeps a single popup; a previous one raises PopupClosed with cancel
            // false before the new one is stored.
            ClosePopup();

            _placement = preferredPlacement;

            _relativeTo = relativeTo as FrameworkElement;

            _initialMouseLeftClick = initalMouseEventArgs;

            _popupElement = popup;

            // if the popup resizes add event handler
            _popupElement.SizeChanged += _popupElement_SizeChanged;

            // Added before layout so the canvas positions reflect this element.
            Children.Add(popup);

            AddClickOffPopupHandler();

            // ActualWidth and ActualHeight may still be zero on this first pass; the SizeChanged
            // handler lays it out again once they are measured.
            LayoutPopup();
        }

        private void _popupElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            LayoutPopup();
        }

        /// <summary>
        /// Delete the children.
        /// </summary>
        public void ClosePopup()
        {
            ClosePopup(false);
        }

        /// <summary>
        /// Exit the popup with the ability to specify whether or not its cancelled.
        /// </summary>
        public void ClosePopup(bool cancel)
        {
            if (IsOpen)
            {
                // Lets the popup act on its current value before it is removed from the canvas.
                if (Children.Count > 0 && (Children[0]) is IPopupControlOnClosing)
                {
                    (Children[0] as IPopupControlOnClosing).OnClosing();
                }

                _initialMouseLeftClick = null;
                
                // if the popup is removed remove the event handler
                _popupElement.SizeChanged -= _popupElement_SizeChanged;

                _popupElement = null;

                // The handler is unhooked and the field cleared before raising PopupClosed, so a
                // handler that calls ClosePopup again finds IsOpen false and does nothing.
                Children.Clear();
                
                if (PopupClosed != null)
                {
                    PopupClosed(this, new PopupClosedEventArgs(cancel));
                }

                RemoveClickOffPopupHandler();
            }
        }
  
        private void LayoutPopup()
        {
            // Starts from the position the helper prefers for the placement; the switch below then
            // shifts it by the popup's size.
            var position = UIHelpers.GetPreferredRelativePosition(_popupElement, this, _relativeTo, _placement);

            // AbsoluteTopLeft ignores the preferred position and offsets from the target's bounds,
            // for example bounds at Left 100, Top 40 with CustomLeft 5 and CustomTop 10 give the
            // point (105, 50).
            if (_placement == Placement.AbsoluteTopLeft)
            {
                Rect visualBoundingRectRelativeTo = UIHelpers.GetVisualBoundingRect(_relativeTo, this);

                position = new Point(visualBoundingRectRelativeTo.Left + CustomLeft, visualBoundingRectRelativeTo.Top + CustomTop);
            }
                     
            // The enum names which side of the point the popup extends to, for example TopLeft
            // with a 80 by 30 popup at (200, 100) sets Left 120 and Top 70.
            switch (PopupPositionAroundOrigin)
            {
                case PopupPositionAroundOrigin.BottomRight:
                    _popupElement.SetValue(Canvas.LeftProperty, position.X);
                    _popupElement.SetValue(Canvas.TopProperty, position.Y);
                    break;

                case PopupPositionAroundOrigin.TopRight:
                    _popupElement.SetValue(Canvas.LeftProperty, position.X);
                    _popupElement.SetValue(Canvas.TopProperty, position.Y - _popupElement.ActualHeight);
                    break;

                case PopupPositionAroundOrigin.BottomLeft:
                    _popupElement.SetValue(Canvas.LeftProperty, position.X - _popupElement.ActualWidth);
                    _popupElement.SetValue(Canvas.TopProperty, position.Y);
                    break;

                case PopupPositionAroundOrigin.TopLeft:
                    _popupElement.SetValue(Canvas.LeftProperty, position.X - _popupElement.ActualWidth);
                    _popupElement.SetValue(Canvas.TopProperty, position.Y - _popupElement.ActualHeight);
                    break;

                case PopupPositionAroundOrigin.BottomCenter:
                    // Centres horizontally on the point; a width of 101 gives Math.Floor(50.5) =
                    // 50, so Left is X minus 50.
                    _popupElement.SetValue(Canvas.LeftProperty, position.X - Math.Floor(_popupElement.ActualWidth / 2));
                    _popupElement.SetValue(Canvas.TopProperty, position.Y);
                    break;

                case PopupPositionAroundOrigin.TopCenter:
                    _popupElement.SetValue(Canvas.LeftProperty, position.X);
                    _popupElement.SetValue(Canvas.TopProperty, position.Y - Math.Floor(_popupElement.ActualHeight / 2));
                    break;
                
                // Any other value behaves like BottomRight, with the popup's top-left corner on
                // the point.
                default:
                    _popupElement.SetValue(Canvas.LeftProperty, position.X);
                    _popupElement.SetValue(Canvas.TopProperty, position.Y);
                    break;
            }
        }

        /// <summary>
        /// Passing true receives clicks even after another handler has marked them handled, such as
        /// the opening click that ConfiguratorHelper marks handled.
        /// </summary>
        private void AddClickOffPopupHandler()
        {
            // MouseButtonEventHandler will clean up the popup if you click somewhere off while
            // the popup is up.
            UIHelpers.RootVisual.AddHandler(UIElement.MouseLeftButtonDownEvent,
                      new MouseButtonEventHandler(OnAnyLeftClick_ClosePopup), true);
        }

        /// <summary>
        /// Clearing the stored click here also covers a close that happens before that click
        /// reaches the root.
        /// </summary>
        private void RemoveClickOffPopupHandler()
        {
            _initialMouseLeftClick = null;
            // A new delegate over the same target and method compares equal, so this removes the
            // handler added in AddClickOffPopupHandler.
            UIHelpers.RootVisual.RemoveHandler(UIElement.MouseLeftButtonDownEvent,
                      new MouseButtonEventHandler(OnAnyLeftClick_ClosePopup));
        }

        private void OnAnyLeftClick_ClosePopup(object sender, MouseButtonEventArgs e)
        {
            // Compares by reference, so only the exact event that opened the popup is skipped, and
            // only the first time it arrives.
            if (_initialMouseLeftClick != null && e == _initialMouseLeftClick)
            {
                _initialMouseLeftClick = null;
                return;
            }
            
            // Click off of the popup while it is annotating means destroy it.
            UIElement newClickTarget = PlatformSupport.GetVisualAboveTarget(e.OriginalSource as DependencyObject);

            // Closes only for clicks that land outside the popup yet still inside the root visual;
            // clicks inside the popup or outside the root leave it open.
            if (newClickTarget != null
                && !PlatformSupport.IsAncestorOf(_popupElement, newClickTarget)
                && PlatformSupport.IsAncestorOf(UIHelpers.RootVisual, newClickTarget))
            {
                ClosePopup();
            }
        }
    }
}
