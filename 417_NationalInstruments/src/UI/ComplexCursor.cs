/*
 * ComplexCursor is a public cursor for a complex-valued graph plot, and it does its work through a
 * ComplexCursorElement that it fetches from base.Element. Each property and move method checks
 * that the cursor is not disposed, validates its input, and then forwards to the element. The
 * constructor attaches four private handlers to the element's move and draw events. Each handler
 * rebuilds the element's arguments as ComplexCursor-specific ones, raises the matching public
 * event through the base event list and, for the Before events, copies Cancel back so subscribers
 * can veto. Dispose detaches the same four handlers. A ComplexDouble position maps its real part
 * to the element's X coordinate and its imaginary part to Y.
 */
namespace NationalInstruments.UI
{
    using NationalInstruments;
    using NationalInstruments.Restricted;
    using NationalInstruments.UI.Converters;
    using NationalInstruments.UI.Internal;
    using System;
    using System.Collections;
    using System.CodeDom;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;

    /// <summary>
    /// The attributes attach a design-time designer and a type converter, which govern how the
    /// cursor appears and is edited in a designer.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.ComplexCursorDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"), TypeConverter(typeof(ComplexCursorConverter))]
    public class ComplexCursor : Cursor, ICloneable
    {
        /// <summary>
        /// Handlers are stored in the base event list under the key the element uses for its move
        /// events, and OnAfterMove raises them after the element reports a completed move.
        /// </summary>
        [Category("Action"), Description("Occurs after the cursor moves.")]
        public event AfterMoveComplexCursorEventHandler AfterMove
        {
            add
            {
                base.AddEventHandler(XYCursorElement.EventAfterMove, value);
            }
            remove
            {
                base.RemoveEventHandler(XYCursorElement.EventAfterMove, value);
            }
        }

        /// <summary>
        /// Raised by OnAfterDraw with bounds that have already been shifted into the drawing
        /// surface's current coordinate space.
        /// </summary>
        [Description("Occurs after the cursor is drawn."), Category("Appearance")]
        public event AfterDrawComplexCursorEventHandler AfterDraw
        {
            add
            {
                base.AddEventHandler(ControlElement.EventAfterDraw, value);
            }
            remove
            {
                base.RemoveEventHandler(ControlElement.EventAfterDraw, value);
            }
        }

        /// <summary>
        /// Subscribers receive the proposed position and may set Cancel, which is written back to
        /// the element's arguments so the move can be stopped.
        /// </summary>
        [Category("Action"), Description("Occurs before the cursor moves.")]
        public event BeforeMoveComplexCursorEventHandler BeforeMove
        {
            add
            {
                base.AddEventHandler(XYCursorElement.EventBeforeMove, value);
            }
            remove
            {
                base.RemoveEventHandler(XYCursorElement.EventBeforeMove, value);
            }
        }

        /// <summary>
        /// As with BeforeMove, a Cancel set here is copied back to the element's draw arguments.
        /// </summary>
        [Description("Occurs before the cursor is drawn."), Category("Appearance")]
        public event BeforeDrawComplexCursorEventHandler BeforeDraw
        {
            add
            {
                base.AddEventHandler(ControlElement.EventBeforeDraw, value);
            }
            remove
            {
                base.RemoveEventHandler(ControlElement.EventBeforeDraw, value);
            }
        }

        /// <summary>
        /// The element must exist by this point, because the property below casts base.Element.
        /// These subscriptions are the only path from element events to this object's public
        /// events.
        /// </summary>
        public ComplexCursor()
        {
            ComplexCursorElement.BeforeMove += new ControlElementCursorMoveEventHandler(this.OnElementBeforeMove);
            ComplexCursorElement.AfterMove += new ControlElementCursorMoveEventHandler(this.OnElementAfterMove);
            ComplexCursorElement.BeforeDraw += new ControlElementDrawEventHandler(this.OnElementBeforeDraw);
            ComplexCursorElement.AfterDraw += new ControlElementDrawEventHandler(this.OnElementAfterDraw);
        }

        /// <summary>
        /// A null plot is rejected here, while the Plot setter itself accepts null to detach the
        /// cursor.
        /// </summary>
        public ComplexCursor(ComplexPlot plot) : this()
        {
            if (plot == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("plot");
            }
            this.Plot = plot;
        }

        /// <summary>
        /// The element serves as the IPropertyValueFilterService only when the base lookup finds
        /// nothing, so a service from the base always takes precedence.
        /// </summary>
        protected override object GetService(Type service)
        {
            object result = base.GetService(service);
            if (result == null && service == typeof(IPropertyValueFilterService))
            {
                result = base.Element;
            }
            return result;
        }

        /// <summary>
        /// The `as` cast yields null if the element is of some other type.
        /// </summary>
        private ComplexCursorElement ComplexCursorElement
        {
            get
            {
                return base.Element as ComplexCursorElement;
            }
        }

        [Description("The plot that the cursor is associated with."), Category("Behavior"), DefaultValue((string)null), TypeConverter(typeof(ComplexCursorComplexPlotConverter))]
        public ComplexPlot Plot
        {
            // The element holds a plot element rather than the plot, so the getter maps back
            // through its Object. The result is null both when no plot is set and when that object
            // is not a ComplexPlot.
            get
            {
                base.ThrowExceptionIfDisposed();
                if (ComplexCursorElement.Plot == null)
                {
                    return null;
                }
                return ComplexCursorElement.Plot.Object as ComplexPlot;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                // A plot whose element is not a ComplexPlotElement is stored as no plot.
                ComplexCursorElement.Plot = (value != null) ? (value.Element as ComplexPlotElement) : null;
            }
        }

        /// <summary>
        /// Follows the ComponentModel Reset naming convention. If the owner is a complex graph
        /// whose first plot is a ComplexPlot, the cursor attaches to that plot; otherwise the plot
        /// property returns to its default. For example, an owner with plots [A, B] gives Plot = A,
        /// and an empty collection or a non-graph owner gives the reset.
        /// </summary>
        private void ResetPlot()
        {
            IComplexGraph graph = base.Owner as IComplexGraph;
            IList plots = (graph != null) ? graph.GetPlotCollection() : null;
            if (graph != null && plots != null && plots.Count > 0 && plots[0] is ComplexPlot)
            {
                this.Plot = (ComplexPlot)plots[0];
                return;
            }
            ComplexCursorElement.ResetValue(XYCursorElement.PropertyPlot);
        }

        [Category("Behavior"), Editor("NationalInstruments.Internal.Design.WindowsForms.ComplexDoubleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)), DefaultValue(typeof(ComplexDouble), "(5,5)"), Description("The location of ComplexCursor.")]
        public ComplexDouble Position
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return ComplexCursorElement.Position;
            }
            set
            {
                // NaN is rejected separately for each part, so the exception names whichever part
                // failed, with the real part checked first.
                base.ThrowExceptionIfDisposed();
                if (double.IsNaN(value.Real))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value.Real");
                }
                if (double.IsNaN(value.Imaginary))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value.Imaginary");
                }
                // Validation runs before the assignment, so a plot, axis or owner mismatch throws
                // and leaves the stored position unchanged.
                this.ValidateCursor();
                ComplexCursorElement.Position = value;
            }
        }

        /// <summary>
        /// Position is kept in the element as separate X and Y properties, so both must be reset to
        /// restore the (5,5) default.
        /// </summary>
        private void ResetPosition()
        {
            ComplexCursorElement.ResetValue(XYCursorElement.PropertyXPosition);
            ComplexCursorElement.ResetValue(XYCursorElement.PropertyYPosition);
        }

        [Description("The format string that is used to format the ComplexCursor label."), Category("Appearance"), Editor("NationalInstruments.UI.Internal.Design.ComplexFormatStringEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        public string LabelFormatString
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return ComplexCursorElement.LabelFormatString;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                // The string is parsed as a complex data format before it is stored; a malformed
                // string throws and the previous format stays in place.
                if (!ComplexDataFormatter.TryParse(value))
                {
                    throw ExceptionBuilderBase.Format("ComplexCursor.LabelFormatString is not well formed");
                }
                ComplexCursorElement.LabelFormatString = value;
            }
        }

        /// <summary>
        /// Designer convention: the label format is serialized only when the element reports that
        /// its value should be.
        /// </summary>
        private bool ShouldSerializeLabelFormatString()
        {
            return ComplexCursorElement.ShouldSerializeValue(ComplexCursorElement.PropertyLabelFormatString);
        }

        private void ResetLabelFormatString()
        {
            ComplexCursorElement.ResetValue(ComplexCursorElement.PropertyLabelFormatString);
        }

        /// <summary>
        /// Does nothing while the element is initializing or while no plot is attached. Otherwise
        /// it checks, in order: that the plot shares this cursor's owner (only when the cursor has
        /// an owner), that both axes exist, and that each axis has the same owner as the plot. The
        /// first failure throws.
        /// </summary>
        internal override void ValidateCursor()
        {
            if (!ComplexCursorElement.IsInitializing)
            {
                if (this.Plot == null)
                {
                    return;
                }
                if (base.Owner != null && this.Plot.Owner != base.Owner)
                {
                    throw ExceptionBuilder.CursorPlotOwnerMisMatch();
                }
                if (this.Plot.XAxis == null)
                {
                    throw ExceptionBuilder.CursorPlotXAxisNull();
                }
                if (this.Plot.YAxis == null)
                {
                    throw ExceptionBuilder.CursorPlotYAxisNull();
                }
                if (this.Plot.Owner != this.Plot.YAxis.Owner)
                {
                    throw ExceptionBuilder.CursorPlotYAxisOwnerMisMatch();
                }
                if (this.Plot.Owner != this.Plot.XAxis.Owner)
                {
                    throw ExceptionBuilder.CursorPlotXAxisOwnerMisMatch();
                }
            }
        }

        /// <summary>
        /// The real part becomes the X coordinate and the imaginary part the Y coordinate in the
        /// element's move. Cursor validation happens before the NaN checks.
        /// </summary>
        public void MoveCursor(ComplexDouble complexDataValue)
        {
            base.ThrowExceptionIfDisposed();
            this.ValidateCursor();
            if (double.IsNaN(complexDataValue.Real))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("complexDataValue.Real");
            }
            if (double.IsNaN(complexDataValue.Imaginary))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("complexDataValue.Imaginary");
            }
            ComplexCursorElement.MoveCursorXY(complexDataValue.Real, complexDataValue.Imaginary, false);
        }

        /// <summary>
        /// When the element does not allow index-based moves, the call silently does nothing.
        /// Otherwise the index must lie in 0 to HistoryCount minus 1; with HistoryCount 10, indexes
        /// 0 through 9 are accepted.
        /// </summary>
        public void MoveCursor(int index)
        {
            base.ThrowExceptionIfDisposed();
            if (ComplexCursorElement.CanMoveByIndex())
            {
                if (index < 0 || index >= this.Plot.HistoryCount)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("index");
                }
                ComplexCursorElement.MoveCursor(index);
            }
        }

        /// <summary>
        /// Moves one point forward, with the same rules and result as MoveNext(1).
        /// </summary>
        public bool MoveNext()
        {
            return this.MoveNext(1);
        }

        /// <summary>
        /// Returns false without moving when index moves are not allowed. A count of zero or less
        /// throws, and the result comes from the element's index move.
        /// </summary>
        public bool MoveNext(int pointCount)
        {
            base.ThrowExceptionIfDisposed();
            if (ComplexCursorElement.CanMoveByIndex())
            {
                if (pointCount <= 0)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("pointCount");
                }
                return ComplexCursorElement.MoveCursorByIndex(pointCount);
            }
            return false;
        }

        public bool MovePrevious()
        {
            return this.MovePrevious(1);
        }

        /// <summary>
        /// The count is negated so the element steps backward; MovePrevious(3) passes -3.
        /// </summary>
        public bool MovePrevious(int pointCount)
        {
            base.ThrowExceptionIfDisposed();
            if (ComplexCursorElement.CanMoveByIndex())
            {
                if (pointCount <= 0)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("pointCount");
                }
                return ComplexCursorElement.MoveCursorByIndex(-pointCount);
            }
            return false;
        }

        /// <summary>
        /// The element computes the index, and this method only adds the disposal check.
        /// </summary>
        public int GetCurrentIndex()
        {
            base.ThrowExceptionIfDisposed();
            return ComplexCursorElement.GetCurrentIndex();
        }

        /// <summary>
        /// The element is constructed with a reference to this cursor.
        /// </summary>
        internal override ControlElement CreateElement()
        {
            return new ComplexCursorElement(this);
        }

        /// <summary>
        /// The handlers are removed only on an explicit dispose and only once, while IsDisposed is
        /// still false. Delegates created anew compare equal to the originals because they share
        /// target and method. Base disposal runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (this)
                {
                    if (!base.IsDisposed)
                    {
                        ComplexCursorElement.BeforeMove -= new ControlElementCursorMoveEventHandler(this.OnElementBeforeMove);
                        ComplexCursorElement.AfterMove -= new ControlElementCursorMoveEventHandler(this.OnElementAfterMove);
                        ComplexCursorElement.BeforeDraw -= new ControlElementDrawEventHandler(this.OnElementBeforeDraw);
                        ComplexCursorElement.AfterDraw -= new ControlElementDrawEventHandler(this.OnElementAfterDraw);
                    }
                }
            }
            base.Dispose(disposing);
        }

        public virtual object Clone()
        {
            base.ThrowExceptionIfDisposed();
            // The new cursor's constructor wires its own element handlers, and the element state
            // is then copied into that element.
            ComplexCursor clone = new ComplexCursor();
            ComplexCursorElement.Clone(clone.ComplexCursorElement);
            return clone;
        }

        private void OnElementBeforeMove(object sender, ControlElementCursorMoveEventArgs args)
        {
            // Converts the element's plot to its ComplexPlot, packs X and Y into a ComplexDouble,
            // and passes the element's current Cancel value as the starting value.
            BeforeMoveComplexCursorEventArgs e = new BeforeMoveComplexCursorEventArgs(args.Element.Object as ComplexCursor, (args.Plot != null) ? (args.Plot.Object as ComplexPlot) : null, new ComplexDouble(args.XPosition, args.YPosition), args.Action, args.Cancel);
            this.OnBeforeMove(e);
            args.Cancel = e.Cancel;
        }

        private void OnElementAfterMove(object sender, ControlElementCursorMoveEventArgs args)
        {
            ComplexCursor cursor = args.Element.Object as ComplexCursor;
            // The reported position is read back from the cursor after the move rather than taken
            // from the event coordinates.
            this.OnAfterMove(new AfterMoveComplexCursorEventArgs(cursor, cursor.Position, args.Action));
        }

        private void OnElementBeforeDraw(object sender, ControlElementDrawEventArgs args)
        {
            ComplexCursor cursor = args.Element.Object as ComplexCursor;
            // The bounds are shifted by the Graphics translation so that they are relative to the
            // current drawing origin. For example, bounds at (100,50) with an offset of (20,10)
            // become (80,40), and fractional offsets are truncated by the int cast.
            Rectangle bounds = cursor.GetBounds();
            // Graphics.Transform returns a new Matrix, which the using block disposes.
            using (var transform = args.Graphics.Transform)
            {
                bounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
            }
            BeforeDrawComplexCursorEventArgs e = new BeforeDrawComplexCursorEventArgs(cursor, bounds, args.Graphics, args.Bounds, args.Cancel);
            this.OnBeforeDraw(e);
            // Writing Cancel back lets a subscriber stop the element from drawing.
            args.Cancel = e.Cancel;
        }

        private void OnElementAfterDraw(object sender, ControlElementDrawEventArgs args)
        {
            ComplexCursor cursor = args.Element.Object as ComplexCursor;
            // Uses the same translation as the before-draw handler, so both events report bounds
            // in the same coordinate space.
            Rectangle bounds = cursor.GetBounds();
            using (var transform = args.Graphics.Transform)
            {
                bounds.Offset(-(int)transform.OffsetX, -(int)transform.OffsetY);
            }
            this.OnAfterDraw(new AfterDrawComplexCursorEventArgs(cursor, bounds, args.Graphics, args.Bounds));
        }

        /// <summary>
        /// Subclasses can override these methods to intercept an event, and calling base raises it
        /// to the handlers stored under the shared key. Each method throws once the cursor is
        /// disposed.
        /// </summary>
        protected virtual void OnAfterDraw(AfterDrawComplexCursorEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            base.RaiseEvent(ControlElement.EventAfterDraw, e);
        }

        protected virtual void OnAfterMove(AfterMoveComplexCursorEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            base.RaiseEvent(XYCursorElement.EventAfterMove, e);
        }

        protected virtual void OnBeforeDraw(BeforeDrawComplexCursorEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            base.RaiseEvent(ControlElement.EventBeforeDraw, e);
        }

        protected virtual void OnBeforeMove(BeforeMoveComplexCursorEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            base.RaiseEvent(XYCursorElement.EventBeforeMove, e);
        }
    }
}
