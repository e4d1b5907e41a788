/*
 * A graph cursor for several plots that holds styling for a filled rectangle and a thumb as WPF
 * dependency properties, and reports when a drag starts and ends through events. DragStarted is
 * raised when the base cursor asks for the drag start screen position. DragCompleted is raised on
 * every left-button release over the cursor. Both events pass null arguments. Only changes to the
 * thumb brush or thumb visibility ask the renderer to redraw; the other properties register no
 * change callback.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Restricted.Analysis.Design
{
    internal class CursorWithRectangle : NationalInstruments.Controls.MultiPlotCursor
    {
        #region Constructor
        public CursorWithRectangle()
        {
           // The preview (tunneling) form of the event reaches this handler before child elements
           // of the cursor can mark the release handled.
           this.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(OnGraphParentMouseLeftButtonUp);
        }
        #endregion

        #region Public Properties

        public RectangleOrientationSelector   RectangleOrientation
        {
            get { return (RectangleOrientationSelector)GetValue(RectangleOrientationProperty); }
            set { SetValue(RectangleOrientationProperty, value);}
        }

        public SolidColorBrush              RectangleFillBrush
        {
            get { return (SolidColorBrush)GetValue(RectangleFillBrushProperty); }
            set { SetValue(RectangleFillBrushProperty, value);}
        }

        public SolidColorBrush              ThumbFillBrush
        {
            get { return (SolidColorBrush)GetValue(ThumbFillBrushProperty); }
            set { SetValue(ThumbFillBrushProperty, value);}
        }

        public Visibility                   ThumbVisibility
        {
            get { return (Visibility)GetValue(ThumbVisibilityProperty); }
            set { SetValue(ThumbVisibilityProperty, value);}
        }

        public ThumbShapeSelector           ThumbShape
        {
            get { return (ThumbShapeSelector)GetValue(ThumbShapeProperty); }
            set { SetValue(ThumbShapeProperty, value);}
        }
        
        /// <summary>
        /// Bounds used by ValidateRelativeValue, in data units of the cursor's axis.
        /// </summary>
        public Range<double> Range
        {
            get { return (Range<double>)GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }

        #endregion

        /// <summary>
        /// The rectangle fills toward plus infinity unless set otherwise.
        /// </summary>
        public static readonly DependencyProperty RectangleOrientationProperty =
            DependencyProperty.Register("RectangleOrientation", typeof(RectangleOrientationSelector), typeof(CursorWithRectangle), new PropertyMetadata(RectangleOrientationSelector.FillTowardPlusInfinity));

        public static readonly DependencyProperty RectangleFillBrushProperty =
            DependencyProperty.Register("RectangleFillBrush", typeof(SolidColorBrush), typeof(CursorWithRectangle), new PropertyMetadata(null));

        public static readonly DependencyProperty ThumbFillBrushProperty =
            DependencyProperty.Register("ThumbFillBrush", typeof(SolidColorBrush), typeof(CursorWithRectangle), new PropertyMetadata(null, OnVisualPropertyChanged));

        public static readonly DependencyProperty ThumbShapeProperty =
            DependencyProperty.Register("ThumbShape", typeof(ThumbShapeSelector), typeof(CursorWithRectangle), new PropertyMetadata(ThumbShapeSelector.Rectangle));

        public static readonly DependencyProperty ThumbVisibilityProperty =
            DependencyProperty.Register("ThumbVisibility", typeof(Visibility), typeof(CursorWithRectangle), new PropertyMetadata(Visibility.Visible, OnVisualPropertyChanged));

        /// <summary>
        /// The default is the type's default value and no change callback is registered, so a new
        /// range takes effect only the next time ValidateRelativeValue runs.
        /// </summary>
        public static readonly DependencyProperty RangeProperty =
            DependencyProperty.Register("Range", typeof(Range<double>), typeof(CursorWithRectangle), new PropertyMetadata(default(Range<double>)));

        private const double ThumbLength = 55.0;
        private const double ThumbSmallLength = 25.0;

        private void OnGraphParentMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Raise DragCompleted on every mouse up so that a drag is always reported as finished,
            // also when the cursor is released at a position where it does not snap.
            if (DragCompleted != null)
            {
                // Handlers receive null event arguments and must not read them.
                DragCompleted(this, null);
            }
        }

        /// <summary>
        /// Shared callback for ThumbFillBrush and ThumbVisibility; it requests a visual-change
        /// render on the cursor whose property changed.
        /// </summary>
        private static void OnVisualPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (args.NewValue != args.OldValue)
            {
                ((CursorWithRectangle)obj).OnInvalidated(NationalInstruments.Controls.Rendering.RenderInvalidatedEventArgs.VisualChange);
            }
        }
        
        /// <summary>
        /// Clamps a relative axis position into Range after mapping Range's limits to relative
        /// positions on the same axis. For example, with limits mapping to 0.2 and 0.8, a target of
        /// 0.9 gives Min(0.9, 0.8) = 0.8 and then Max(0.8, 0.2) = 0.8.
        /// </summary>
        private double ValidateRelativeValue(double targetValue)
        {
            // Without a parent graph there is no axis to convert against, and an empty range sets
            // no limits, so the target passes through unchanged.
            if (!HasParent || Range.IsEmpty)
            {
                return targetValue;
            }
            else
            {
                // The limits are converted on ActualAxis, the same axis the relative target is
                // expected to lie on.
                double relativeMaximum = GraphParent.DataToRelative(ActualAxis, Range.Maximum);
                double relativeMinimum = GraphParent.DataToRelative(ActualAxis, Range.Minimum);
                return Math.Max(Math.Min(targetValue, relativeMaximum), relativeMinimum);
            }
        }

#pragma warning disable 0618
        private static Buffer<double> SamplesToBuffer(IEnumerable<double> samples, params Trait[] traits)
        {
#pragma warning restore 0618
            Buffer<double> buffer = BufferPool.Default.GetBuffer(samples, Unit.None);
            buffer.Traits.UnionWith(traits);
            return buffer;
        }

        public event DragStartedEventHandler DragStarted;
        public event EventHandler DragMove;
        public event DragCompletedEventHandler DragCompleted;

        /// <summary>
        /// Raises DragStarted first and then returns the mouse position unchanged, so the drag
        /// begins exactly where the button was pressed.
        /// </summary>
        protected override Point GetCursorDragStartScreenPosition(Point mouseScreenStartPosition, object context)
        {
            if (DragStarted != null)
            {
                DragStarted(this, null);
            }
            return mouseScreenStartPosition;
        }
    }
}
