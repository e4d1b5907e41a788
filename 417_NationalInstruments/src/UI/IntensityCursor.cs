/*
 * Wraps an intensity-graph cursor element behind a public cursor API. Each property, move method
 * and event forwards to the underlying IntensityCursorElement, after a disposed check and, for
 * positions and value-based moves, a call to ValidateCursor that checks the plot, axis and owner
 * links. The element's own move and draw events are caught by private handlers, repackaged as
 * intensity-specific event args, and raised through the On... methods under the same keys the
 * public event accessors register with. Before-events copy the Cancel flag back to the element so
 * subscribers can veto a move or draw. Dispose unhooks the four element handlers that the
 * constructor attached.
 */
namespace NationalInstruments.UI
{
    using NationalInstruments.Restricted;
    using NationalInstruments.UI.Converters;
    using NationalInstruments.UI.Internal;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;

    /// <summary>
    /// The public face of an intensity cursor; all state lives in the element returned by
    /// CreateElement, and this class only validates arguments, translates types and relays events.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.IntensityCursorDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"), TypeConverter(typeof(IntensityCursorConverter)), DebuggerDisplay(@"\{XPosition={XPosition} YPosition={YPosition}}")]
    public class IntensityCursor : Cursor, ICloneable
    {
        /// <summary>
        /// Chains to the parameterless constructor first, so the element handlers are attached
        /// before the plot is assigned; a null plot throws instead of leaving the cursor unbound.
        /// </summary>
        public IntensityCursor(IntensityPlot plot) : this()
        {
            if (plot == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("plot");
            }
            this.Plot = plot;
        }

        /// <summary>
        /// Subscribes to the element's move and draw events so they can be re-raised as this
        /// cursor's public events; Dispose removes exactly these four subscriptions.
        /// </summary>
        public IntensityCursor()
        {
            IntensityCursorElement.BeforeMove += new ControlElementCursorMoveEventHandler(this.HandleBeforeMove);
            IntensityCursorElement.AfterMove += new ControlElementCursorMoveEventHandler(this.HandleAfterMove);
            IntensityCursorElement.BeforeDraw += new ControlElementDrawEventHandler(this.HandleBeforeDraw);
            IntensityCursorElement.AfterDraw += new ControlElementDrawEventHandler(this.HandleAfterDraw);
        }
        
        /// <summary>
        /// Handlers are stored in the base event list under the element's before-move key, the same
        /// key OnBeforeMove raises with, so the add, remove and raise sides must keep using one
        /// key.
        /// </summary>
        [Category("Action"), Description("Occurs before the cursor moves.")]
        public event BeforeMoveIntensityCursorEventHandler BeforeMove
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
        /// Uses the shared control-element before-draw key; OnBeforeDraw raises under the same key.
        /// </summary>
        [Category("Appearance"), Description("Occurs before the cursor is drawn.")]
        public event BeforeDrawIntensityCursorEventHandler BeforeDraw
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
        /// Keyed by the element's after-move key, matched by OnAfterMove.
        /// </summary>
        [Description("Occurs after the cursor moves."), Category("Action")]
        public event AfterMoveIntensityCursorEventHandler AfterMove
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
        /// Keyed by the shared after-draw key, matched by OnAfterDraw.
        /// </summary>
        [Category("Appearance"), Description("Occurs after the cursor is drawn.")]
        public event AfterDrawIntensityCursorEventHandler AfterDraw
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
        /// Detaches the element handlers only when disposing and only once, then always passes the
        /// call to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The lock and the IsDisposed test together keep two Dispose calls from both
                // running the unsubscribe block.
                lock (this)
                {
                    if (!base.IsDisposed)
                    {
                        this.IntensityCursorElement.BeforeMove -= new ControlElementCursorMoveEventHandler(this.HandleBeforeMove);
                        this.IntensityCursorElement.AfterMove -= new ControlElementCursorMoveEventHandler(this.HandleAfterMove);
                        this.IntensityCursorElement.BeforeDraw -= new ControlElementDrawEventHandler(this.HandleBeforeDraw);
                        this.IntensityCursorElement.AfterDraw -= new ControlElementDrawEventHandler(this.HandleAfterDraw);
                    }
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds a fresh cursor, whose constructor wires its own handlers, then has this element
        /// copy its state into the new cursor's element; handlers subscribed to this cursor's
        /// public events are not added to the clone by this method.
        /// </summary>
        public virtual object Clone()
        {
            base.ThrowExceptionIfDisposed();
            IntensityCursor cursor = new IntensityCursor();
            this.IntensityCursorElement.Clone(cursor.IntensityCursorElement);
            return cursor;
        }

        /// <summary>
        /// Factory used by the base class to create the backing element; it passes this cursor so
        /// the element can map back through its Object property, as the event handlers do.
        /// </summary>
        internal override NationalInstruments.Restricted.ControlElement CreateElement()
        {
            return new IntensityCursorElement(this);
        }

        /// <summary>
        /// Checks are skipped while the element is initializing, and an unbound cursor (no plot)
        /// passes silently. The axis null checks come before the axis owner comparisons because
        /// those comparisons read XAxis.Owner and YAxis.Owner.
        /// </summary>
        internal override void ValidateCursor()
        {
            if (!IntensityCursorElement.IsInitializing)
            {
                if (this.Plot == null)
                {
                    return;
                }
                // A cursor not yet attached to an owner skips this check, so only a cursor and
                // plot that sit in different owners fail here.
                if ((Owner != null) && (this.Plot.Owner != Owner))
                {
                    throw NationalInstruments.UI.Internal.ExceptionBuilder.CursorPlotOwnerMisMatch();
                }
                if (this.Plot.XAxis == null)
                {
                    throw NationalInstruments.UI.Internal.ExceptionBuilder.CursorPlotXAxisNull();
                }
                if (this.Plot.YAxis == null)
                {
                    throw NationalInstruments.UI.Internal.ExceptionBuilder.CursorPlotYAxisNull();
                }
                if (this.Plot.Owner != this.Plot.XAxis.Owner)
                {
                    throw NationalInstruments.UI.Internal.ExceptionBuilder.CursorPlotXAxisOwnerMisMatch();
                }
                if (this.Plot.Owner != this.Plot.YAxis.Owner)
                {
                    throw NationalInstruments.UI.Internal.ExceptionBuilder.CursorPlotYAxisOwnerMisMatch();
                }
            }
        }
        
        [Description("The plot that the cursor is associated with."), Category("Behavior"), TypeConverter(typeof(IntensityCursorIntensityPlotConverter)), DefaultValue((string)null)]
        public IntensityPlot Plot
        {
            // Reads the element-level plot and maps it back to its public object; if that object
            // is not an IntensityPlot, the cast yields null.
            get
            {
                base.ThrowExceptionIfDisposed();
                if (this.IntensityCursorElement.Plot == null)
                {
                    return null;
                }
                return (this.IntensityCursorElement.Plot.Object as IntensityPlot);
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                // Stores the plot's element, not the plot; a null value, or a plot whose element
                // is not an IntensityPlotElement, clears the association.
                this.IntensityCursorElement.Plot = (value == null) ? null : (value.Element as IntensityPlotElement);
            }
        }
        
        /// <summary>
        /// Reset pattern for the Plot property. It picks the owner's first plot when the owner is
        /// an intensity graph and that first entry is an IntensityPlot. Otherwise it falls back to
        /// the element's stored default.
        /// </summary>
        private void ResetPlot()
        {
            IIntensityGraph owner = Owner as IIntensityGraph;
            System.Collections.IList plotCollection = (owner != null) ? owner.GetPlotCollection() : null;
            // Each condition guards the next: an owner that is not an IIntensityGraph, a null or
            // empty collection, or a first item of another type all lead to the default branch.
            if (((owner != null) && (plotCollection != null)) && ((plotCollection.Count > 0) && (plotCollection[0] is IntensityPlot)))
            {
                this.Plot = (IntensityPlot) plotCollection[0];
            }
            else
            {
                this.IntensityCursorElement.ResetValue(XYCursorElement.PropertyPlot);
            }
        }
        
        [Category("Behavior"), DefaultValue((double) 5.0), Description("The x coordinate of the cursor.")]
        public double XPosition
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.IntensityCursorElement.XPosition;
            }
            // NaN is rejected before ValidateCursor runs. Infinite values are not filtered here
            // and reach the element as given.
            set
            {
                base.ThrowExceptionIfDisposed();
                if (double.IsNaN(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
                }
                this.ValidateCursor();
                this.IntensityCursorElement.XPosition = value;
            }
        }
        
        /// <summary>
        /// Private Reset methods like this are picked up by name through the component model's
        /// designer reset convention, so renaming one breaks the designer's Reset command for its
        /// property.
        /// </summary>
        private void ResetXPosition()
        {
            this.IntensityCursorElement.ResetValue(XYCursorElement.PropertyXPosition);
        }
        
        [Category("Behavior"), DefaultValue((double) 5.0), Description("The y coordinate of the cursor.")]
        public double YPosition
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.IntensityCursorElement.YPosition;
            }
            // Same order as XPosition: dispose check, NaN rejection, then plot and axis validation
            // before the element is updated.
            set
            {
                base.ThrowExceptionIfDisposed();
                if (double.IsNaN(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
                }
                this.ValidateCursor();
                this.IntensityCursorElement.YPosition = value;
            }
        }
        
        private void ResetYPosition()
        {
            this.IntensityCursorElement.ResetValue(XYCursorElement.PropertyYPosition);
        }
        
        [Description("The format of the x data value in the cursor label."), Category("Appearance"), AmbientValue((string)null)]
        public FormatString LabelXFormat
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.IntensityCursorElement.LabelXFormat;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                this.IntensityCursorElement.LabelXFormat = value;
            }
        }
        
        /// <summary>
        /// Matched by name to LabelXFormat so designers serialize the property only when the
        /// element reports a non-default value.
        /// </summary>
        private bool ShouldSerializeLabelXFormat()
        {
            return this.IntensityCursorElement.ShouldSerializeValue(XYCursorElement.PropertyLabelXFormat);
        }
        
        private void ResetLabelXFormat()
        {
            this.IntensityCursorElement.ResetValue(XYCursorElement.PropertyLabelXFormat);
        }
        
        [Description("The format of the y data value in the cursor label."), Category("Appearance"), AmbientValue((string)null)]
        public FormatString LabelYFormat
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.IntensityCursorElement.LabelYFormat;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                this.IntensityCursorElement.LabelYFormat = value;
            }
        }
        
        private bool ShouldSerializeLabelYFormat()
        {
            return this.IntensityCursorElement.ShouldSerializeValue(XYCursorElement.PropertyLabelYFormat);
        }
        
        private void ResetLabelYFormat()
        {
            this.IntensityCursorElement.ResetValue(XYCursorElement.PropertyLabelYFormat);
        }
        
        [AmbientValue((string)null), Description("The format of the z data value in the cursor label."), Category("Appearance")]
        public FormatString LabelZFormat
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.IntensityCursorElement.LabelZFormat;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                this.IntensityCursorElement.LabelZFormat = value;
            }
        }
        
        /// <summary>
        /// Unlike the X and Y formats, the Z format uses a property key defined on
        /// IntensityCursorElement rather than on XYCursorElement.
        /// </summary>
        private bool ShouldSerializeLabelZFormat()
        {
            return this.IntensityCursorElement.ShouldSerializeValue(IntensityCursorElement.PropertyLabelZFormat);
        }
        
        private void ResetLabelZFormat()
        {
            this.IntensityCursorElement.ResetValue(IntensityCursorElement.PropertyLabelZFormat);
        }
        
        [Description("Specifies which label coordinates are displayed."), Category("Appearance")]
        public IntensityCursorLabelDisplay LabelDisplay
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.IntensityCursorElement.LabelDisplay;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                // Enum.IsDefined rejects any integer cast to the enum that is not a named member,
                // for example (IntensityCursorLabelDisplay)999.
                if (!Enum.IsDefined(typeof(IntensityCursorLabelDisplay), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof(IntensityCursorLabelDisplay));
                }
                this.IntensityCursorElement.LabelDisplay = value;
            }
        }
        
        private bool ShouldSerializeLabelDisplay()
        {
            return this.IntensityCursorElement.ShouldSerializeValue(XYCursorElement.PropertyLabelDisplay);
        }
        
        private void ResetLabelDisplay()
        {
            this.IntensityCursorElement.ResetValue(XYCursorElement.PropertyLabelDisplay);
        }
        
        /// <summary>
        /// Delegates to the element; both out values come straight from it with no extra range
        /// checks here.
        /// </summary>
        public void GetCurrentIndexes(out int xIndex, out int yIndex)
        {
            base.ThrowExceptionIfDisposed();
            this.IntensityCursorElement.GetCurrentIndexes(out xIndex, out yIndex);
        }
        
        /// <summary>
        /// Validation runs before the NaN checks, so a bad plot or axis setup is reported even when
        /// an argument is also NaN. The final false argument is passed to the element's XY move
        /// unchanged.
        /// </summary>
        public void MoveCursor(double xValue, double yValue)
        {
            base.ThrowExceptionIfDisposed();
            this.ValidateCursor();
            if (double.IsNaN(xValue))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("xValue");
            }
            if (double.IsNaN(yValue))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("yValue");
            }
            this.IntensityCursorElement.MoveCursorXY(xValue, yValue, false);
        }
        
        /// <summary>
        /// When the element reports that index moves are not possible, the call does nothing and
        /// raises no error.
        /// </summary>
        public void MoveCursor(int xIndex, int yIndex)
        {
            base.ThrowExceptionIfDisposed();
            if (this.IntensityCursorElement.CanMoveByIndex())
            {
                // Valid indexes are 0 through HistoryCountX minus 1; with HistoryCountX of 10,
                // xIndex 9 is accepted and xIndex 10 throws.
                if ((xIndex < 0) || (xIndex >= this.Plot.HistoryCountX))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("xIndex");
                }
                if ((yIndex < 0) || (yIndex >= this.Plot.HistoryCountY))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("yIndex");
                }
                this.IntensityCursorElement.MoveCursor(xIndex, yIndex);
            }
        }

        /// <summary>
        /// Steps one point toward lower x indexes; same result rules as the counted overload.
        /// </summary>
        public bool MovePreviousX()
        {
            return this.MovePreviousX(1);
        }

        /// <summary>
        /// The CanMoveByIndex test comes before argument validation, so a zero or negative count
        /// returns false instead of throwing whenever index moves are unavailable.
        /// </summary>
        public bool MovePreviousX(int pointCount)
        {
            base.ThrowExceptionIfDisposed();
            if (!this.IntensityCursorElement.CanMoveByIndex())
            {
                return false;
            }
            if (pointCount <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("pointCount");
            }
            // The count is known to be positive here, so negating it cannot overflow; a count of 3
            // becomes a signed step of -3. The element's return value tells the caller whether the
            // move happened.
            return this.IntensityCursorElement.MoveCursorByIndexX(-pointCount);
        }

        public bool MoveNextX()
        {
            return this.MoveNextX(1);
        }

        /// <summary>
        /// Mirrors MovePreviousX, passing the positive count as the step, so 3 moves three points
        /// forward.
        /// </summary>
        public bool MoveNextX(int pointCount)
        {
            base.ThrowExceptionIfDisposed();
            if (!this.IntensityCursorElement.CanMoveByIndex())
            {
                return false;
            }
            if (pointCount <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("pointCount");
            }
            return this.IntensityCursorElement.MoveCursorByIndexX(pointCount);
        }
        
        public bool MovePreviousY()
        {
            return this.MovePreviousY(1);
        }

        /// <summary>
        /// Same order and rules as MovePreviousX, applied to the y index.
        /// </summary>
        public bool MovePreviousY(int pointCount)
        {
            base.ThrowExceptionIfDisposed();
            if (!this.IntensityCursorElement.CanMoveByIndex())
            {
                return false;
            }
            if (pointCount <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("pointCount");
            }
            return this.IntensityCursorElement.MoveCursorByIndexY(-pointCount);
        }

        public bool MoveNextY()
        {
            return this.MoveNextY(1);
        }

        /// <summary>
        /// Same order and rules as MoveNextX, applied to the y index.
        /// </summary>
        public bool MoveNextY(int pointCount)
        {
            base.ThrowExceptionIfDisposed();
            if (!this.IntensityCursorElement.CanMoveByIndex())
            {
                return false;
            }
            if (pointCount <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("pointCount");
            }
            return this.IntensityCursorElement.MoveCursorByIndexY(pointCount);
        }
        
        /// <summary>
        /// Raises under the before-move key used by the BeforeMove accessor; an override that skips
        /// the base call stops BeforeMove subscribers from being notified.
        /// </summary>
        protected virtual void OnBeforeMove(BeforeMoveIntensityCursorEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            base.RaiseEvent(XYCursorElement.EventBeforeMove, e);
        }

        /// <summary>
        /// Raises under the shared before-draw key, matching the BeforeDraw accessor.
        /// </summary>
        protected virtual void OnBeforeDraw(BeforeDrawIntensityCursorEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            base.RaiseEvent(ControlElement.EventBeforeDraw, e);
        }

        /// <summary>
        /// Raises under the after-move key, matching the AfterMove accessor.
        /// </summary>
        protected virtual void OnAfterMove(AfterMoveIntensityCursorEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            base.RaiseEvent(XYCursorElement.EventAfterMove, e);
        }

        /// <summary>
        /// Raises under the shared after-draw key, matching the AfterDraw accessor.
        /// </summary>
        protected virtual void OnAfterDraw(AfterDrawIntensityCursorEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            base.RaiseEvent(ControlElement.EventAfterDraw, e);
        }

        /// <summary>
        /// Converts an element draw notification into AfterDraw args for the cursor behind the
        /// event. It passes both the cursor bounds shifted into the graphics' translated space and
        /// the element's own bounds.
        /// </summary>
        private void HandleAfterDraw(object sender, ControlElementDrawEventArgs e)
        {
            IntensityCursor element = e.Element.Object as IntensityCursor;
            System.Drawing.Rectangle bounds = element.GetBounds();
            // Graphics.Transform hands back a new Matrix each time it is read, so it is disposed
            // once its offsets have been read.
            using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
            {
                // Subtracting the translation re-bases the bounds onto the current origin. For
                // example, bounds at (100, 50) under an offset of (20, 10) become (80, 40). The
                // float offsets are truncated toward zero by the int casts.
                bounds.Offset(-((int) transform.OffsetX), -((int) transform.OffsetY));
            }
            AfterDrawIntensityCursorEventArgs e2 = new AfterDrawIntensityCursorEventArgs(element, bounds, e.Graphics, e.Bounds);
            this.OnAfterDraw(e2);
        }

        /// <summary>
        /// Reads the position from the cursor after the move instead of from the element args, so
        /// subscribers see the value as it now stands, plus the action that caused the move.
        /// </summary>
        private void HandleAfterMove(object sender, ControlElementCursorMoveEventArgs e)
        {
            IntensityCursor element = e.Element.Object as IntensityCursor;
            AfterMoveIntensityCursorEventArgs e2 = new AfterMoveIntensityCursorEventArgs(element, element.XPosition, element.YPosition, e.Action);
            this.OnAfterMove(e2);
        }

        /// <summary>
        /// Builds the same shifted bounds as HandleAfterDraw and also carries the element's
        /// incoming Cancel flag into the public args.
        /// </summary>
        private void HandleBeforeDraw(object sender, ControlElementDrawEventArgs e)
        {
            IntensityCursor element = e.Element.Object as IntensityCursor;
            System.Drawing.Rectangle bounds = element.GetBounds();
            using (System.Drawing.Drawing2D.Matrix transform = e.Graphics.Transform)
            {
                bounds.Offset(-((int) transform.OffsetX), -((int) transform.OffsetY));
            }
            BeforeDrawIntensityCursorEventArgs e2 = new BeforeDrawIntensityCursorEventArgs(element, bounds, e.Graphics, e.Bounds, e.Cancel);
            this.OnBeforeDraw(e2);
            // Copying Cancel back lets a BeforeDraw subscriber stop the element from drawing.
            e.Cancel = e2.Cancel;
        }

        /// <summary>
        /// Passes the proposed position and the target plot to subscribers. A null element plot
        /// becomes a null IntensityPlot instead of failing.
        /// </summary>
        private void HandleBeforeMove(object sender, ControlElementCursorMoveEventArgs e)
        {
            BeforeMoveIntensityCursorEventArgs e2 = new BeforeMoveIntensityCursorEventArgs(e.Element.Object as IntensityCursor, (e.Plot != null) ? (e.Plot.Object as IntensityPlot) : null, e.XPosition, e.YPosition, e.Action, e.Cancel);
            this.OnBeforeMove(e2);
            // Returning the subscriber's Cancel value is what lets BeforeMove veto the move.
            e.Cancel = e2.Cancel;
        }

        /// <summary>
        /// Typed view of the base Element. Every member above goes through it, and it is null if
        /// the base element is some other type.
        /// </summary>
        private NationalInstruments.UI.Internal.IntensityCursorElement IntensityCursorElement
        {
            get
            {
                return (Element as NationalInstruments.UI.Internal.IntensityCursorElement);
            }
        }
    }
}
