/*
 * Draws a resize frame over an image or button hosted in an AdornerParent and resizes that element
 * while a thumb is dragged. Show sizes the frame to the element's laid-out size and makes it
 * visible, and Hide collapses it again. During a drag, each mouse move changes the frame's size by
 * how far the pointer moved since the previous move. It then copies the new size to the adorned
 * element, to its inner images when it is a button, and to the parent. DragCompleted clears the
 * drag state and sets every size back to the element's actual layout size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public partial class Adorner : UserControl
    {
        /// <summary>
        /// Thumb being dragged; it is set only between DragStarted and DragCompleted, and MouseMove
        /// resizes only while it is set.
        /// </summary>
        private Thumb _draggedThumb;
        private AdornerParent _adornerParent;
        /// <summary>
        /// False until the first mouse move after construction or after a drag ends, so that first
        /// move only records a position instead of producing a delta from a stale point.
        /// </summary>
        private bool _lastMousePosInitialized;
        private Point _lastMousePos;

        /// <summary>
        /// Must be called before Show, Hide or any drag, since those dereference the stored parent;
        /// anything other than an Image or Button is rejected with ArgumentException and the
        /// previous parent is kept.
        /// </summary>
        public void SetAdornerParent(AdornerParent adornerParent)
        {
            // This should be an image or a button
            if (!(adornerParent.AdornedElement is Image) && !(adornerParent.AdornedElement is Button))
            {
                throw new ArgumentException("AdornedElement should be an IMAGE or BUTTON");
            }

            _adornerParent = adornerParent;
        }

        public Adorner()
        {
            this.InitializeComponent();

            _resizeBottomRightThumb.Cursor = Cursors.SizeNWSE;
        }

        public void Show()
        {
            var width = _adornerParent.AdornedElement.ActualWidth;
            var height = _adornerParent.AdornedElement.ActualHeight;

            this.Width = width;
            this.Height = height;
            _border.Width = width;
            _border.Height = height;
            _gridControl.Width = width;
            _gridControl.Height = height;
            _gridControl.HorizontalAlignment = HorizontalAlignment.Stretch;
            _gridControl.VerticalAlignment = VerticalAlignment.Stretch;

            // The adorned element stops receiving mouse input until Hide turns hit testing back
            // on.
            _adornerParent.AdornedElement.IsHitTestVisible = false;

            this.Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            _adornerParent.AdornedElement.IsHitTestVisible = true;
            this.Visibility = Visibility.Collapsed;
        }

        private void _thumb_MouseMove(object sender, MouseEventArgs e)
        {
            // The adorner is left- and top-aligned in its parent, so measuring the pointer
            // relative to it turns pointer movement directly into a change of width and height.
            var mousePos = e.GetPosition(this);

            if (!_lastMousePosInitialized)
            {
                _lastMousePos.X = mousePos.X;
                _lastMousePos.Y = mousePos.Y;
                _lastMousePosInitialized = true;
                return;
            }

            var delta = new Point(mousePos.X - _lastMousePos.X, mousePos.Y - _lastMousePos.Y);

            if (_draggedThumb != null)
            {
                var horizontalDelta = delta.X;
                var verticalDelta = delta.Y;

                // Clamps so the size never goes below zero: with Width 100 and a leftward move of
                // 130, horizontalDelta becomes -100 and Width ends at 0.
                if (this.Width + horizontalDelta < 0)
                {
                    horizontalDelta = -this.Width;
                }

                if (this.Height + verticalDelta < 0)
                {
                    verticalDelta = -this.Height;
                }

                this.Width += horizontalDelta;
                this.Height += verticalDelta;

                if (_adornerParent.AdornedElement != null)
                {
                    _adornerParent.AdornedElement.Width = this.Width;
                    _adornerParent.AdornedElement.Height = this.Height;
                    if (_adornerParent.AdornedElement is Button)
                    {
                        var buttonContent = ((Button)_adornerParent.AdornedElement).Content;
                        var scrollOverContent = buttonContent as ScrollOverControl;
                        if (scrollOverContent != null)
                        {
                            var image = (Image)scrollOverContent.MainUIElement;
                            // Inner images are kept 6 units smaller than the frame on each axis
                            // and never below 0, so a 100 by 40 frame gives 94 by 34 images.
                            image.Width = Math.Max(0, this.Width - 6);
                            image.Height = Math.Max(0, this.Height - 6);
                            var scrollOverImage = scrollOverContent.ScrollOverUIElement as Image;
                            if (scrollOverImage != null)
                            {
                                scrollOverImage.Width = Math.Max(
                                    0,
                                    this.Width - 6);
                                scrollOverImage.Height = Math.Max(
                                    0,
                                    this.Height - 6);
                            }
                        }
                    }
                    _border.Width = this.Width;
                    _border.Height = this.Height;
                    _gridControl.Width = this.Width;
                    _gridControl.Height = this.Height;
                    _adornerParent.Width = this.Width;
                    _adornerParent.Height = this.Height;
                }
            }

            // Updated on every move, whether dragging or not, so the next delta is measured from
            // this point.
            _lastMousePos.X = mousePos.X;
            _lastMousePos.Y = mousePos.Y;
        }

        private void _thumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            _draggedThumb = (Thumb)sender;
        }

        private void _thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            _draggedThumb = null;
            _lastMousePosInitialized = false;

            // After the drag, all sizes are re-read from the element's ActualWidth and
            // ActualHeight, so the size that layout actually gave the element becomes the frame's
            // size.
            var width = _adornerParent.AdornedElement.ActualWidth;
            var height = _adornerParent.AdornedElement.ActualHeight;

            this.Width = width;
            this.Height = height;
            _border.Width = width;
            _border.Height = height;
            _gridControl.Width = width;
            _gridControl.Height = height;
            _gridControl.HorizontalAlignment = HorizontalAlignment.Stretch;
            _gridControl.VerticalAlignment = VerticalAlignment.Stretch;
            _adornerParent.Width = width;
            _adornerParent.Height = height;
        }
    }
}
