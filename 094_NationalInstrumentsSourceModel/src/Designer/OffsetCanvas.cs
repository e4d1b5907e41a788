using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A canvas with automatically updating offset.
    /// </summary>
    public class OffsetCanvas : Panel
    {
        /// <summary>
        /// An attached property for specifying the left offset of a element.
        /// </summary>
        public static readonly DependencyProperty LeftProperty =
            DependencyProperty.RegisterAttached("Left", typeof(double), typeof(OffsetCanvas),
            new FrameworkPropertyMetadata(double.NaN, OnPositionChanged));

        /// <summary>
        /// An attached property for specifying the top offset of a UI element.
        /// </summary>
		public static readonly DependencyProperty TopProperty =
			DependencyProperty.RegisterAttached("Top", typeof(double), typeof(OffsetCanvas),
			new FrameworkPropertyMetadata(double.NaN, OnPositionChanged));

        /// <summary>
        /// Occurs when the <see cref="P:OffsetCanvas.Offset"/> property value changes.
        /// </summary>
    	public event EventHandler<OffsetChangedEventsArgs> OffsetChanged;

        /// <summary>
        /// Gets the left edge position of the specified element.
        /// </summary>
        /// <param name="element">Target element, must not be <c>null</c>.</param>
        /// <returns>The current <see cref="P:OffsetCanvas.Left"/> property value, or <c>Double.NaN</c>, 
        /// that is the default value of the property, if not set.</returns>
        public static double GetLeft(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            return (double)element.GetValue(LeftProperty);
        }

        /// <summary>
        /// Sets the left edge position of the specified element.
        /// </summary>
        /// <param name="element">Target element, must not be <c>null</c>.</param>
        /// <param name="length">The value to set as <see cref="P:OffsetCanvas.Left"/> property value.</param>
        public static void SetLeft(DependencyObject element, double length)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            element.SetValue(LeftProperty, length);
        }

        /// <summary>
        /// Gets the top edge position of the specified element.
        /// </summary>
        /// <param name="element">Target element, must not be <c>null</c>.</param>
        /// <returns>The current <see cref="P:OffsetCanvas.Top"/> property value, or <c>Double.NaN</c>, 
        /// that is the default value of the property, if not set.</returns>
        public static double GetTop(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            return (double)element.GetValue(TopProperty);
        }

        /// <summary>
        /// Sets the top edge position of the specified element.
        /// </summary>
        /// <param name="element">Target element, must not be <c>null</c>.</param>
        /// <param name="length">The value to set as <see cref="P:OffsetCanvas.Top"/> property value.</param>
        public static void SetTop(DependencyObject element, double length)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            element.SetValue(TopProperty, length);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OffsetCanvas"/> class.
        /// </summary>
        public OffsetCanvas() 
        {
            // Auto offset starts enabled and not suspended, with no padding, so the first measure
            // shifts content to its top-left item.
            _autoOffsetEnabled = true;
            _suspendAutoOffset = false;
        	OffsetPadding = new Thickness(0);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the automatic offset is enabled.
        /// </summary>
        public bool AutoOffsetEnabled
        {
            get { return _autoOffsetEnabled; }
            set { _autoOffsetEnabled = value; }
        }

		/// <summary>
		/// Gets or sets the offset padding thickness.
		/// </summary>
		public Thickness OffsetPadding { get; set; }

        /// <summary>
        /// Adds an adjustment to the current offset.
        /// This is a "penetrating" method that circumvents the need for performing an auto offset.
        /// Therefore, using this method sets the offset directly.
        /// </summary>
        /// <param name="offsetAdjust">The amount added to the current X and Y offsets.</param>
        public void AddOffset(Point offsetAdjust)
        {
            // This offset is written directly and bypasses measuring; a later auto-offset measure
            // that finds a different top-left point will replace it.
            var newOffset = _offset;
            newOffset.X += offsetAdjust.X;
            newOffset.Y += offsetAdjust.Y;

            var oldOffset = _offset;
            
            //need to round value since assigning to canvas.Left or canvas.Top will round before
            //positioning. We need to ensure our internal offset matches
            _offset.X = Math.Round(newOffset.X);
            _offset.Y = Math.Round(newOffset.Y);

            OnOffsetChanged(new OffsetChangedEventsArgs(oldOffset, _offset, true));
             
            InvalidateMeasure();
            InvalidateArrange();
            // UpdateLayout runs layout synchronously so positions reflect the new offset before
            // this method returns.
            UpdateLayout();
        }

        /// <summary>
        /// Gets the current offset.
        /// </summary>
        public Point Offset { get { return _offset; } }

        /// <summary>
        /// Enables or disables auto offset.
        /// </summary>
        /// <param name="enable">A value indicating whether to enable auto offset.</param>
        public void EnableAutoOffset(bool enable)
        {
            // Disabling resets the offset to zero, so content returns to its raw Left and Top
            // positions; enabling leaves it for the next measure to recompute.
            if (enable != _autoOffsetEnabled)
            {
                _autoOffsetEnabled = enable;
                if (!_autoOffsetEnabled)
                {
                    _offset = new Point(0, 0);
                    ResetMeasuredOffset();
                }
                InvalidateMeasure();
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Turns on or off the AutoOffset.
        /// Useful for situations where you are editing a single item that is further left or up than the left
        /// most or top most of all of them (e.g.: a wire).  Using this, it won't appear  to be "jumping" to the edge.
        /// </summary>
        /// <param name="suspend">Whether to suspend AutoOffset.</param>
        public void SuspendAutoOffset(bool suspend)
        {
            if (_suspendAutoOffset != suspend)
            {
                _suspendAutoOffset = suspend;
                // Suspending keeps the current offset frozen while, for instance, a wire is
                // edited; only resuming invalidates, so the offset catches up once editing ends.
                if (!_suspendAutoOffset)
                {
                    InvalidateMeasure();
                    InvalidateArrange();
                }
            }
        }

        /// <summary>
        /// Invoked when Left or Top are changed.
        /// </summary>
        /// <param name="d">Must not be null.</param>
        /// <param name="e">Ref.</param>
        private static void OnPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as UIElement;
            if (element != null)
            {
                // Only a direct OffsetCanvas parent or one reached through a chain of
                // ContentPresenters is found; any other wrapper means the canvas is not
                // invalidated by this change.
                var offsetCanvas = VisualTreeWalker.GetParent(element).Visual as OffsetCanvas;
                if (offsetCanvas != null)
                {
                    offsetCanvas.InvalidateArrange();
                }
                else
                {
                    //item may be wrapped in a ContentPresenter which is in turn wrapped in a container and then Offset.  
                    //this search allows us to go up to two levels and  see if an OffsetCanvas is in the chain and invalidate arrange.
                    //this is necessary for  items that get moved by drag and drop in an ItemsControl and influence the offset 
                    //computation without the manual intervention of code.
                    var presenter = VisualTreeWalker.GetParent(element).Visual as ContentPresenter;
                    // The loop climbs while the parent is a ContentPresenter, invalidating any
                    // OffsetCanvas it meets; it stops at the first non-presenter ancestor.
                    while (presenter != null)
                    {
                        // The same parent is fetched twice, once tested as an OffsetCanvas and
                        // once as a ContentPresenter; only one of the casts can succeed.
                        offsetCanvas = VisualTreeWalker.GetParent(presenter).Visual as OffsetCanvas;
                        presenter = VisualTreeWalker.GetParent(presenter).Visual as ContentPresenter;
                        if (offsetCanvas != null)
                        {
                            offsetCanvas.InvalidateArrange();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="E:OffsetChanged"/> event.
        /// </summary>
        /// <param name="args">The <see cref="NationalInstruments.SourceModel.Designer.OffsetChangedEventsArgs"/> instance containing the event data.</param>
        protected virtual void OnOffsetChanged(OffsetChangedEventsArgs args)
        {
            // The handler may be null when nothing is subscribed.
            if (OffsetChanged != null)
            {
                OffsetChanged(this, args);
            }
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="T:OffsetCanvas"/> derived class.
        /// </summary>
        /// <param name="constraint">The available size that the parent element can give to the child elements. Can be specified
        /// as infinite size in either dimension, meaning that the parent element wants to size to content.</param>
        /// <returns>The size that the <see cref="T:OffsetCanvas"/> derived class determines it needs during layout, based on
        /// its calculations of child element sizes</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        protected override Size MeasureOverride(Size constraint)
        {
            Point oldOffset = _offset;
            Point newOffset = _offset;

            if (_autoOffsetEnabled && !_suspendAutoOffset)
            {
                // Starting at positive infinity lets the first positioned child set the minimum;
                // if no child has a usable Left or Top, the infinity survives and is reset to 0
                // below.
                newOffset.X = double.PositiveInfinity;
                newOffset.Y = double.PositiveInfinity;
            }
            Size measureSize = new Size(double.PositiveInfinity, double.PositiveInfinity);

            // With no children the offset is forced to 0 even when auto offset is disabled or
            // suspended, so an empty canvas never keeps a stale shift.
            if (Children.Count == 0)
            {
                newOffset.X = 0;
                newOffset.Y = 0;
            }
            foreach (UIElement element in Children)
            {
                if (element != null)
                {
                    element.Measure(measureSize);
                    if (_autoOffsetEnabled && !_suspendAutoOffset)
                    {
                        double elementLeft = GetLeft(element);
                        // Wires are skipped so that a wire reaching further left or up than any
                        // node does not drag the whole surface along with it.
                        if (!(element is WireControl) && !double.IsInfinity(elementLeft) && !double.IsNaN(elementLeft))
                        {
                           if (elementLeft - OffsetPadding.Left < newOffset.X)
                            {
                                newOffset.X = elementLeft - OffsetPadding.Left;
                            }
                        }
                        double elementTop = GetTop(element);
                        if (!(element is WireControl) && !double.IsInfinity(elementTop) && !double.IsNaN(elementTop))
                        {
                            if (elementTop - OffsetPadding.Top < newOffset.Y)
                            {
                                newOffset.Y = elementTop - OffsetPadding.Top;
                            }
                        }
                    }
                }
            }

            // A child whose Left is NaN or infinite never lowers the minimum, so only an
            // all-unpositioned set lands here.
            if (double.IsInfinity(newOffset.X) || double.IsNaN(newOffset.X))
            {
                newOffset.X = 0;
            }
            if (double.IsInfinity(newOffset.Y) || double.IsNaN(newOffset.Y))
            {
                newOffset.Y = 0;
            }

            //Round the offset's new values
            newOffset.X = Math.Round(newOffset.X);
            newOffset.Y = Math.Round(newOffset.Y);
            
            // The computed offset is compared before negation, so a measure that finds the same
            // top-left-most point as last time posts nothing; ResetMeasuredOffset sets it to NaN,
            // and since NaN never equals itself the next comparison always differs and forces a
            // recompute.
            if (_autoOffsetEnabled && !_suspendAutoOffset && newOffset != _computedOffset)
            {
                _computedOffset = newOffset;

                //remember to make sure to increase the offset given the input is negative
                newOffset.X = -newOffset.X;
                newOffset.Y = -newOffset.Y;

                if (oldOffset != newOffset)
                {
                    _pendingOffsetChange = true;
                    _pendingOldOffset = oldOffset;
                    _pendingNewOffset = newOffset;
                    // The change is posted rather than applied here because raising OffsetChanged
                    // and invalidating layout from inside MeasureOverride would re-enter layout;
                    // ProcessPendingOffsetChanges applies it after the current pass, and repeated
                    // measures before then just overwrite the pending values.
                    Dispatcher.BeginInvoke(() => ProcessPendingOffsetChanges());
                }
            }
            // The panel always reports zero desired size; children are measured with infinite
            // space so each keeps its own natural DesiredSize, which is what ArrangeOverride uses.
            return default(Size);
        }

        /// <summary>
        /// Gets a value indicating whether the control has a pening offset change
        /// </summary>
        internal bool PendingOffsetChange
        {
            get { return _pendingOffsetChange; }
        }

        /// <summary>
        /// Processes the penidng offset changes.
        /// </summary>
        public void ProcessPendingOffsetChanges()
        {
            // Several posted callbacks may arrive for one change; only the first does work, and
            // the flag is cleared before TrimOffset so a re-entrant call returns at once.
            if (!_pendingOffsetChange)
            {
                return;
            }

            _pendingOffsetChange = false;

            // Filter through the offset logic in a derived class to make 
            // sure we don't violate any fixed point on the surface.
            Point ensuredOffset = TrimOffset(_pendingOldOffset,
                _pendingNewOffset);

            // Record the amount of offset trimmed, so that
            // we can apply it at arranging time, and nothing else
            // should consider it
            _trimmedOffset.X = _pendingNewOffset.X - ensuredOffset.X;
            _trimmedOffset.Y = _pendingNewOffset.Y - ensuredOffset.Y;

            //need to round value since assigning to canvas.Left or canvas.Top will round before
            //positioning. We need to ensure our internal offset matches
            double ensuredX = Math.Round(ensuredOffset.X);
            double ensuredY = Math.Round(ensuredOffset.Y);


            _offset = new Point(ensuredX, ensuredY);

            // The event is raised only for a real change; AddOffset, by contrast, always raises it
            // and marks its arguments with true.
            if (_pendingOldOffset != _offset)
            {
                OnOffsetChanged(new OffsetChangedEventsArgs
                    (_pendingOldOffset, _offset, false));
            }

            InvalidateMeasure();
            InvalidateArrange();
        }

        /// <summary>
        /// Calculates a new offset based on the provided old offset and new offset when a offset change is required by the automatic offset framework. Provides subclasses the opportunity to factor in external constraints when sizing the canvas.
        /// </summary>
        /// <param name="oldOffset">The last computed offset value.</param>
        /// <param name="newOffset">The new computed offset value.</param>
        /// <returns>The final computed offset value.</returns>
        protected virtual Point TrimOffset(Point oldOffset, Point newOffset)
        {
            return newOffset;
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for the <see cref="T:OffsetCanvas"/> derived class.
        /// </summary>
        /// <param name="arrangeSize">The final area within the parent that the <see cref="T:OffsetCanvas"/> derived class should use to arrange itself and its children.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            foreach (UIElement element in Children)
            {
                if (element != null)
                {
                    double x = 0;
                    double y = 0;

                    double left = GetLeft(element);
                    // A missing Left or Top places the element at 0 before shifting, whereas
                    // measuring ignores such elements when choosing the offset.
                    if (!double.IsNaN(left))
                    {
                        x = left;
                    }

                    double top = GetTop(element);
                    if (!double.IsNaN(top))
                    {
                        y = top;
                    }

                    //move the elements position according to the offset
                    x += _offset.X;
                    y += _offset.Y;

                    // Elements are placed at their desired size, not clipped to the arrange size,
                    // so content may extend past the panel.
                    element.Arrange(new Rect(new Point(x, y), element.DesiredSize));
                }
            }
            return arrangeSize;
        }

        /// <summary>
        /// Resets the computed offset so it is recomputed on the next measure.  Used when suspending automic offset to force an arrange.
        /// </summary>
        internal void ResetMeasuredOffset()
        {
            // NaN can never equal any computed offset, guaranteeing the next enabled measure posts
            // a change check.
            _computedOffset = new Point(double.NaN, double.NaN);
        }

        private Point _offset;
        private Point _trimmedOffset;
        private bool _autoOffsetEnabled;
        private bool _suspendAutoOffset;
        private Point _computedOffset;
        private bool _pendingOffsetChange;
        private Point _pendingOldOffset;
        private Point _pendingNewOffset;

    
    }
}
