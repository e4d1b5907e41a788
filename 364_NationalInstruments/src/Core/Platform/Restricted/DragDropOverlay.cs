using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Windows.Input;
using NationalInstruments.Core.Platform.Restricted;
using System.Windows.Media;

namespace NationalInstruments.Core.Platform.Restricted
{
    /// <summary>   
    /// Defines an epoxy over the entire visual tree that allows interaction between drag/drop and
    /// the system cursor.
    /// </summary>
    public class DragDropOverlay : Panel
    {
        /// <summary>  
        /// Defines the dependency property that holds the DragDropOverlay.  Attach
        /// a DragDropOverlay to the root of a visual tree in order to enable drag-and-drop.
        /// </summary>
        public static readonly DependencyProperty DragDropOverlayProperty = DependencyProperty.RegisterAttached("DragDropOverlay",
            typeof(DragDropOverlay), typeof(DragDropOverlay),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        /// <summary>  
        /// Initializes a new instance of the <see cref="DragDropOverlay"/> class.
        /// </summary>
        public DragDropOverlay()
        {
            // The image is not hit-testable so that mouse events keep reaching the overlay while
            // the custom cursor sits under the pointer.
            CustomCursor = new Image()
            {
                IsHitTestVisible = false,
                Cursor = Cursors.None,
                Width = 16,
                Height = 16,
                CacheMode = new BitmapCache()
            };

            // The cursor image is adorned over the root visual, so the positions handed to the
            // adorner are measured relative to that element.
            _customCursorAdorner = new ContentAdorner(UIHelpers.RootVisual, CustomCursor);
            
            // Marking the overlay as a hit-test overlay lets it sit above the whole tree and
            // receive input while routing.
            UIHelpers.SetHitTestOverlay(this, true);
            _noDropImageSource = ResourceHelpers.LoadBitmapImage(this, "Shell/Images/DragDrop_None.png");
        }

        /// <summary>   
        /// Gets the drag-drop overlay associated with the given visual.  The routing overlay is a shared
        /// invisible element that provides a system level cursor.  Normally, this is only needed for drag-drop
        /// interactions.
        /// </summary>
        /// <param name="visual">Visual or Element to search for the overlay.</param>
        /// <returns>Element with the overlay attached or null if not found.</returns>
        public static DragDropOverlay GetDragDropOverlay(DependencyObject visual)
        {
            // The overlay is found through the pseudo-inherited attached property, so any element
            // below the root that carries it can locate the shared instance.
            return (DragDropOverlay)UIElementHelpers.GetPseudoInheritedValue(visual, DragDropOverlayProperty);
        }

        /// <summary>   
        /// Begins the overlay.  This method causes the overlay to begin routing mouse commands through the
        /// drag and drop system.
        /// </summary>
        /// <param name="dragComplete">Callback that is called when the drag operation is complete.</param>
        internal void BeginRouting(Action<DragDropEffects> dragComplete)
        {
            // This callback is invoked with None only if EndRouting runs before some other code
            // clears it.
            _dragComplete = dragComplete;
            // A transparent background is needed for the panel to be hit-tested; EndRouting sets
            // it back to null so that input passes through again.
            Background = new SolidColorBrush(Colors.Transparent);
            MouseEnter += DragDropCanvas_MouseEnter;
            MouseLeave += DragDropCanvas_MouseLeave;
            MouseLeftButtonDown += DragDropCanvas_MouseLeftButtonDown;
            MouseLeftButtonUp += DragDropCanvas_MouseLeftButtonUp;
            MouseMove += DragDropCanvas_MouseMove;
            // Passing true as the last argument means Escape is seen even after another element
            // has marked the key event handled.
            UIHelpers.RootVisual.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(HandleKeyDown), true);

            // Cursor is set to None before ShowCursor is called, so ShowCursor takes its
            // custom-cursor path and removes any adorner or child left over from an earlier
            // routing.
            Cursor = Cursors.None;
            ShowCursor(Cursors.Arrow);
            // Capturing the mouse keeps moves and button releases coming to the overlay while the
            // pointer is outside it.
            CaptureMouse();

            // The timer exists only between BeginRouting and EndRouting, and IsRouting depends on
            // that.
            _moveTimer = new System.Windows.Threading.DispatcherTimer();
            _moveTimer.Interval = UIHelpers.FrameRateTimerSpan;
            _moveTimer.Tick += MoveTimer_TickHandler;
            _moveTimer.Start();
        }

        private void MoveTimer_TickHandler(object sender, EventArgs e)
        {
            // Only the latest mouse move of each frame is translated, so a burst of moves costs
            // one drag-drop update per tick.
            if(_lastUIPosition != null)
            {
                DoMoveTimerTick(_lastMoveSender, _lastUIPosition);
                _lastUIPosition = null;
                _lastMoveSender = null;
            }
        }

        internal void DoMoveTimerTick(object sender, UIPosition position)
        {
            // A move that arrives after EndRouting has cleared the timer is ignored.
            if (_moveTimer != null)
            {
                UpdateEffect(DragDrop.TranslateMouseMove(sender, position), position);
            }
        }

        /// <summary>  
        /// Ends the overlay.  This method prevents drag and drop actions from anywhere else.
        /// </summary>
        internal void EndRouting()
        {
            if (_dragComplete != null)
            {
                _dragComplete(DragDropEffects.None);
                _dragComplete = null;
            }

            MouseEnter -= DragDropCanvas_MouseEnter;
            MouseLeave -= DragDropCanvas_MouseLeave;
            MouseLeftButtonDown -= DragDropCanvas_MouseLeftButtonDown;
            MouseLeftButtonUp -= DragDropCanvas_MouseLeftButtonUp;
            MouseMove -= DragDropCanvas_MouseMove;

            // The handler can only be removed because a new delegate over the same instance method
            // compares equal to the one that was added.
            UIHelpers.RootVisual.RemoveHandler(UIElement.KeyDownEvent, new KeyEventHandler(HandleKeyDown));
            Background = null;
            // Resetting to Arrow here also removes the custom cursor image while the overlay is
            // still in its showing state.
            ShowCursor(Cursors.Arrow);
            ReleaseMouseCapture();

            if (_moveTimer != null)
            {
                _moveTimer.Stop();
                _moveTimer = null;
            }
        }

        private bool ShowingCustomCursor
        {
            get { return Cursor == Cursors.None; }
        }

        private bool IsRouting
        {
            get { return _moveTimer != null; }
        }

        internal void OnMouseLeftButtonUp(object sender, UIPosition mousePosition)
        {
            // Finish the drag operation and get the effect
            DragDropEffects effect = DragDrop.TranslateMouseLeftButtonUp(sender, mousePosition);

            // Manage the visibility of the icon based on the effect
            UpdateEffect(effect, mousePosition);
        }

        internal void OnMouseLeftButtonDown(object sender, UIPosition mousePosition)
        {
            DragDropEffects effect = DragDrop.TranslateMouseLeftButtonDown(sender, mousePosition);

            // Manage the visibility of the icon based on the effect
            UpdateEffect(effect, mousePosition);
        }

        internal void OnMouseLeave(object sender, UIPosition mousePosition)
        {
            DragDropEffects effect = DragDrop.TranslateMouseLeave(sender, mousePosition);

            // Manage the visibility of the icon based on the effect
            UpdateEffect(effect, mousePosition);
            // Called after UpdateEffect so that the system arrow is shown once the pointer has
            // left, overriding any custom cursor.
            ShowCursor(Cursors.Arrow);
        }

        internal void OnMouseEnter(object sender, UIPosition mousePosition)
        {
            DragDropEffects effect = DragDrop.TranslateMouseEnter(sender, mousePosition);

            // Manage the visibility of the icon based on the effect
            UpdateEffect(effect, mousePosition);

            CustomCursor.Visibility = Visibility.Visible;
        }

        private void DragDropCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (ShowingCustomCursor)
            {
                // The image tracks the pointer on every move, even though the drag effect is only
                // updated on the timer.
                _customCursorAdorner.Position = e.GetPosition(_customCursorAdorner.AdornedElement);
            }

            _lastMoveSender = sender;
            // The sender is cast to FrameworkElement, so these handlers assume they are attached
            // only to the overlay panel.
            _lastUIPosition = new UIPosition((FrameworkElement)sender, e);
        }

        private void DragDropCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnMouseLeftButtonUp(sender, new UIPosition((FrameworkElement)sender, e));
            // The button events are marked handled so that elements underneath do not also act on
            // a click made during a drag.
            e.Handled = true;
        }

        private void DragDropCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnMouseLeftButtonDown(sender, new UIPosition((FrameworkElement)sender, e));
            e.Handled = true;
        }

        private void DragDropCanvas_MouseLeave(object sender, MouseEventArgs e)
        {
            OnMouseLeave(sender, new UIPosition((FrameworkElement)sender, e));
        }

        private void DragDropCanvas_MouseEnter(object sender, MouseEventArgs e)
        {
            OnMouseEnter(sender, new UIPosition((FrameworkElement)sender, e));
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    DragDrop.FinishDragDrop();
                    e.Handled = true;
                    break;
            }

        }

        private Image CustomCursor { get; set; }

        private void UpdateEffect(DragDropEffects effect, UIPosition position)
        {
            _customCursorAdorner.Position = position.GetPosition(_customCursorAdorner.AdornedElement);
            // An override cursor set on Mouse always takes priority over the no-drop image.
            if (Mouse.OverrideCursor == null)
            {
                if (effect == DragDropEffects.None)
                {
                    // Show the Invalid effect.    
                    ShowCustomCursor(_noDropImageSource);

                }
                else
                {
                    ShowCursor(Cursors.Arrow);
                }
            }
            else
            {
                ShowCustomCursor(Mouse.OverrideCursor);
            }
        }

        private void ShowCursor(Cursor cursor)
        {
            if (ShowingCustomCursor)
            {
                // Removal must go to the same place ShowCustomCursor added to, the adorner layer
                // when there is one and otherwise this panel's children.
                AdornerLayer l = AdornerLayer.GetAdornerLayer(this);

                // The root visual does not always have an AdornerLayer.  In those cases, we need to add the custom cursor as a child to 
                // this control.
                if (l != null)
                {
                    l.Remove(_customCursorAdorner);
                }
                else
                {
                    Children.Remove(CustomCursor);
                }
            }

            Cursor = cursor;
        }

        private void ShowCustomCursor(ImageSource imageSource)
        {
            // Outside routing no custom cursor is shown at all, so a late UpdateEffect cannot
            // leave an image on screen.
            if (IsRouting)
            {
                // The image is re-added only when it is not shown or its source changes, which
                // avoids adding the same adorner twice.
                if (!ShowingCustomCursor || CustomCursor.Source != imageSource)
                {
                    CustomCursor.Source = imageSource;
                    Cursor = Cursors.None;

                    AdornerLayer l = AdornerLayer.GetAdornerLayer(this);

                    // The root visual does not always have an AdornerLayer.  In those cases, we need to add the custom cursor as a child to 
                    // this control.
                    if (l != null)
                    {
                        // A z-index of 5 keeps the cursor above the other adorners in the layer.
                        Canvas.SetZIndex(_customCursorAdorner, 5);
                        l.Add(_customCursorAdorner);
                    }
                    else
                    {
                        Children.Add(CustomCursor);
                    }
                }
            }
        }

        // Callback that will be executed when the drag operation is complete
        private Action<DragDropEffects> _dragComplete;
        private DispatcherTimer _moveTimer;
        private ContentAdorner _customCursorAdorner;
        private ImageSource _noDropImageSource;
        private UIPosition _lastUIPosition;
        private object _lastMoveSender;
    }
}
