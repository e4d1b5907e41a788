/*
 * Graph is an abstract ASP.NET web control that exposes a GraphManager's plot-area appearance,
 * coordinate conversion and zoom/pan operations, and turns client-side interactions back into
 * those operations on the server. Most properties and methods check for disposal, validate their
 * arguments and then delegate to GraphManager, while manager events are re-raised to page
 * subscribers through the control's Events list. At render time the control registers a hidden
 * field and client scripts, and writes a Graph XML element describing bounds, colors, cursors and
 * the postback or callback script reference. Interaction data comes back either in that hidden
 * field on postback (LoadPostData) or as a callback argument (GetCallbackResult), and both paths
 * parse it in ProcessRemoteMethods, which dispatches each child element. Derived graphs supply
 * plots, interaction modes, edit ranges and extra remote methods through internal virtual hooks
 * that return empty defaults here.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.GraphDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    public abstract class Graph : ControlBase, IGraph
    {
        /// <summary>
        /// Held on the control rather than in GraphManager, so its serialization test compares
        /// directly against DefaultSelectionColor instead of using the manager's per-property
        /// tracking.
        /// </summary>
        private Color selectionColor;
        /// <summary>
        /// Created once in the constructor and never replaced; the property has only a getter, and
        /// the designer serializes the object's contents rather than the reference.
        /// </summary>
        private GraphWebInteractionMouseCursors interactionMouseCursors;
        /// <summary>
        /// Default size reported through DefaultWidth and DefaultHeight, giving a 272 by 168 pixel
        /// control when no size is set.
        /// </summary>
        private const int DefaultWidthPixels = 272;
        private const int DefaultHeightPixels = 168;
        /// <summary>
        /// Postback event argument used by GetServerCallbackReference when the browser can't make
        /// AJAX callbacks.
        /// </summary>
        private const string ZoomEventArgument = "Zoom";
        /// <summary>
        /// Serves both as the postback argument for plot-area clicks and as the element name that
        /// ProcessRemoteMethods matches to click data.
        /// </summary>
        private const string PlotAreaClickName = "PlotAreaClick";

        /// <summary>
        /// Every GraphManager access here goes through Manager, so Manager must already hold the
        /// GraphManager from CreateManager; the six subscriptions made here are removed in Dispose
        /// in reverse order.
        /// </summary>
        protected Graph()
        {
            selectionColor = DefaultSelectionColor;
            interactionMouseCursors = new GraphWebInteractionMouseCursors();
            // ZoomAroundPointInternal and ProcessZoomXY pass this flag to the manager, so turning
            // it off here applies to every zoom those paths request.
            GraphManager.ZoomAnimation = false;
            GraphManager.PlotsChanged += new CollectionChangeEventHandler(OnManagerPlotsChanged);
            GraphManager.BeforeDrawPlotArea += new ControlElementDrawEventHandler(OnManagerBeforeDrawPlotArea);
            GraphManager.AfterDrawPlotArea += new ControlElementDrawEventHandler(OnManagerAfterDrawPlotArea);
            GraphManager.Zoom += new ActionEventHandler(OnManagerZoom);
            GraphManager.ZoomPanUndone += new ActionEventHandler(OnManagerZoomPanUndone);
            GraphManager.ZoomPanReset += new ActionEventHandler(OnManagerZoomPanReset);
        }

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed test stops a second Dispose call from unsubscribing again; removing a
            // newly created delegate still works because delegates compare equal when they wrap
            // the same method on the same target.
            if (disposing && !IsDisposed)
            {
                GraphManager.ZoomPanReset -= new ActionEventHandler(OnManagerZoomPanReset);
                GraphManager.ZoomPanUndone -= new ActionEventHandler(OnManagerZoomPanUndone);
                GraphManager.Zoom -= new ActionEventHandler(OnManagerZoom);
                GraphManager.AfterDrawPlotArea -= new ControlElementDrawEventHandler(OnManagerAfterDrawPlotArea);
                GraphManager.BeforeDrawPlotArea -= new ControlElementDrawEventHandler(OnManagerBeforeDrawPlotArea);
                GraphManager.PlotsChanged -= new CollectionChangeEventHandler(OnManagerPlotsChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns only the runtime type name, so a derived class called MyGraph yields "MyGraph";
        /// throws once the control is disposed.
        /// </summary>
        public override string ToString()
        {
            ThrowExceptionIfDisposed();
            return string.Format(CultureInfo.CurrentCulture, "{0}", new object[] { GetType().Name });
        }

        [Description("The border style of the plot area.")]
        [Category("Appearance")]
        public Border PlotAreaBorder
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GraphManager.PlotAreaBorder;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The cast to object forces a reference comparison, so any overloaded == on Border
                // can't make a non-null value look null.
                if ((object)value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                GraphManager.PlotAreaBorder = value;
            }
        }

        /// <summary>
        /// The component model finds ShouldSerializeXxx and ResetXxx methods by name through
        /// reflection, so these private pairs drive designer serialization and the property grid's
        /// Reset command although nothing here calls them; each one defers to the manager's record
        /// of whether the property was set.
        /// </summary>
        private bool ShouldSerializePlotAreaBorder()
        {
            return GraphManager.ShouldSerializeValue(GraphManager.PropertyPlotAreaBorder);
        }

        private void ResetPlotAreaBorder()
        {
            GraphManager.ResetValue(GraphManager.PropertyPlotAreaBorder);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Rectangle PlotAreaBounds
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GraphManager.PlotAreaBounds;
            }
        }

        [Description("The color of the plot area of the graph.")]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color PlotAreaColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GraphManager.PlotAreaColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                GraphManager.PlotAreaColor = value;
            }
        }

        private bool ShouldSerializePlotAreaColor()
        {
            return GraphManager.ShouldSerializeValue(GraphManager.PropertyPlotAreaColor);
        }

        private void ResetPlotAreaColor()
        {
            GraphManager.ResetValue(GraphManager.PropertyPlotAreaColor);
        }

        /// <summary>
        /// Hidden from the property grid; Base64ImageConverter is the type converter used for the
        /// image value.
        /// </summary>
        [TypeConverter(typeof(Base64ImageConverter))]
        [Browsable(false)]
        public System.Drawing.Image PlotAreaImage
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GraphManager.PlotAreaImage;
            }
            set
            {
                ThrowExceptionIfDisposed();
                GraphManager.PlotAreaImage = value;
            }
        }

        private bool ShouldSerializePlotAreaImage()
        {
            return GraphManager.ShouldSerializeValue(GraphManager.PropertyPlotAreaImage);
        }

        private void ResetPlotAreaImage()
        {
            GraphManager.ResetValue(GraphManager.PropertyPlotAreaImage);
        }

        [Description("The alignment of the image that is displayed in the plot area of the graph.")]
        [Browsable(false)]
        [Category("Appearance")]
        [Editor("NationalInstruments.UI.Internal.Design.ImageAlignmentEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(UITypeEditor))]
        public ImageAlignment PlotAreaImageAlignment
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GraphManager.PlotAreaImageAlignment;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Enum.IsDefined rejects any number that isn't a declared member, so
                // (ImageAlignment)999 throws instead of reaching the manager.
                if (!Enum.IsDefined(typeof(ImageAlignment), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ImageAlignment));
                }
                GraphManager.PlotAreaImageAlignment = value;
            }
        }

        private bool ShouldSerializePlotAreaImageAlignment()
        {
            return GraphManager.ShouldSerializeValue(GraphManager.PropertyPlotAreaImageAlignment);
        }

        private void ResetPlotAreaImageAlignment()
        {
            GraphManager.ResetValue(GraphManager.PropertyPlotAreaImageAlignment);
        }

        [Description("The color of a selection in the graph.")]
        [Category("Appearance")]
        [TypeConverter(typeof(WebColorConverter))]
        public Color SelectionColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return selectionColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                selectionColor = value;
            }
        }

        private bool ShouldSerializeSelectionColor()
        {
            // Color.Equals also compares the color's name and kind, so a named color with the same
            // ARGB values as the default still counts as changed and is serialized.
            return !DefaultSelectionColor.Equals(SelectionColor);
        }

        private void ResetSelectionColor()
        {
            SelectionColor = DefaultSelectionColor;
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("The moue cursors used for different interactions with the graph controls.")]
        public GraphWebInteractionMouseCursors InteractionMouseCursors
        {
            // The same cursor object is returned on every call; callers change cursors by setting
            // its members, and WriteBehaviorData reads them at render time.
            get
            {
                ThrowExceptionIfDisposed();
                return interactionMouseCursors;
            }
        }

        [Themeable(false)]
        [Category("Behavior")]
        [Description("The factor to use to zoom around a point when zooming interactively.")]
        public float ZoomFactor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GraphManager.ZoomFactor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A NaN value passes this test because every comparison with NaN is false, so the
                // next test catches it; for example 0 throws ArgumentOutOfRange, while NaN and
                // positive infinity throw the NaN-or-infinity error.
                if (value <= 0f)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                }
                if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                GraphManager.ZoomFactor = value;
            }
        }

        private bool ShouldSerializeZoomFactor()
        {
            return GraphManager.ShouldSerializeValue(GraphManager.PropertyZoomFactor);
        }

        private void ResetZoomFactor()
        {
            GraphManager.ResetValue(GraphManager.PropertyZoomFactor);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets a value indicating the number of items on the interaction stack.")]
        [Browsable(false)]
        [Themeable(false)]
        public int InteractionHistoryCount
        {
            // Comes straight from the manager's interaction stack, which UndoZoomPan and
            // ResetZoomPan act on.
            get
            {
                ThrowExceptionIfDisposed();
                return GraphManager.InteractionHistoryCount;
            }
        }

        public void ClearData()
        {
            ThrowExceptionIfDisposed();
            GraphManager.ClearData();
        }

        public PointF PointToVirtual(Point point)
        {
            ThrowExceptionIfDisposed();
            return GraphManager.PointToVirtual(point);
        }

        public Point VirtualToPoint(PointF virtualPoint)
        {
            ThrowExceptionIfDisposed();
            return GraphManager.VirtualToPoint(virtualPoint);
        }

        public RectangleF RectangleToVirtual(Rectangle rectangle)
        {
            ThrowExceptionIfDisposed();
            return GraphManager.RectangleToVirtual(rectangle);
        }

        public RectangleF RectangleToVirtual(RectangleF rectangle)
        {
            ThrowExceptionIfDisposed();
            return GraphManager.RectangleToVirtual(rectangle);
        }

        public Rectangle VirtualToRectangle(RectangleF virtualRectangle)
        {
            ThrowExceptionIfDisposed();
            return GraphManager.VirtualToRectangle(virtualRectangle);
        }

        /// <summary>
        /// Only the factor is validated here; which point the zoom centers on is decided by the
        /// manager's single-argument overload.
        /// </summary>
        public void ZoomAroundPoint(float zoomFactor)
        {
            ThrowExceptionIfDisposed();
            if (zoomFactor <= 0f)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("zoomFactor");
            }
            if (float.IsNaN(zoomFactor) || float.IsNegativeInfinity(zoomFactor) || float.IsPositiveInfinity(zoomFactor))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("zoomFactor");
            }
            GraphManager.ZoomAroundPoint(zoomFactor);
        }

        /// <summary>
        /// Validation happens in ZoomAroundPointInternal; this overload tags the request as
        /// GraphAction.ZoomAroundPoint.
        /// </summary>
        public void ZoomAroundPoint(float zoomFactor, PointF virtualPoint)
        {
            ZoomAroundPointInternal(zoomFactor, virtualPoint, GraphAction.ZoomAroundPoint);
        }

        /// <summary>
        /// Shared by the public overload and ZoomAroundClientPoint, which differ only in the
        /// GraphAction tag; the current ZoomAnimation value is passed through each time.
        /// </summary>
        private void ZoomAroundPointInternal(float zoomFactor, PointF virtualPoint, GraphAction action)
        {
            ThrowExceptionIfDisposed();
            if (zoomFactor <= 0f)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("zoomFactor");
            }
            if (float.IsNaN(zoomFactor) || float.IsNegativeInfinity(zoomFactor) || float.IsPositiveInfinity(zoomFactor))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("zoomFactor");
            }
            GraphManager.ZoomAroundPoint(zoomFactor, virtualPoint, GraphManager.ZoomAnimation, action);
        }

        /// <summary>
        /// Checks run in order factor, virtualX, virtualY, so a request with a zero factor and an
        /// infinite X reports the factor; this overload then uses the manager's separate x/y method
        /// rather than ZoomAroundPointInternal.
        /// </summary>
        public void ZoomAroundPoint(float zoomFactor, float virtualX, float virtualY)
        {
            ThrowExceptionIfDisposed();
            if (zoomFactor <= 0f)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("zoomFactor");
            }
            if (float.IsNaN(zoomFactor) || float.IsNegativeInfinity(zoomFactor) || float.IsPositiveInfinity(zoomFactor))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("zoomFactor");
            }
            if (float.IsNaN(virtualX) || float.IsNegativeInfinity(virtualX) || float.IsPositiveInfinity(virtualX))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualX");
            }
            if (float.IsNaN(virtualY) || float.IsNegativeInfinity(virtualY) || float.IsPositiveInfinity(virtualY))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualY");
            }
            GraphManager.ZoomAroundPoint(zoomFactor, virtualX, virtualY);
        }

        public void ZoomXY(RectangleF virtualRectangle)
        {
            ThrowExceptionIfDisposed();
            GraphManager.ZoomXY(virtualRectangle);
        }

        /// <summary>
        /// Each value must be finite; zero or negative width and height are not rejected here and
        /// are passed on as given.
        /// </summary>
        public void ZoomXY(float virtualX, float virtualY, float virtualWidth, float virtualHeight)
        {
            ThrowExceptionIfDisposed();
            if (float.IsNaN(virtualX) || float.IsNegativeInfinity(virtualX) || float.IsPositiveInfinity(virtualX))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualX");
            }
            if (float.IsNaN(virtualY) || float.IsNegativeInfinity(virtualY) || float.IsPositiveInfinity(virtualY))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualY");
            }
            if (float.IsNaN(virtualWidth) || float.IsNegativeInfinity(virtualWidth) || float.IsPositiveInfinity(virtualWidth))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualWidth");
            }
            if (float.IsNaN(virtualHeight) || float.IsNegativeInfinity(virtualHeight) || float.IsPositiveInfinity(virtualHeight))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("virtualHeight");
            }
            GraphManager.ZoomXY(virtualX, virtualY, virtualWidth, virtualHeight);
        }

        /// <summary>
        /// Both factors must be finite; zero and negative values are allowed through to the
        /// manager.
        /// </summary>
        public void PanXY(float xFactor, float yFactor)
        {
            ThrowExceptionIfDisposed();
            if (float.IsNaN(xFactor) || float.IsNegativeInfinity(xFactor) || float.IsPositiveInfinity(xFactor))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("xFactor");
            }
            if (float.IsNaN(yFactor) || float.IsNegativeInfinity(yFactor) || float.IsPositiveInfinity(yFactor))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("yFactor");
            }
            GraphManager.PanXY(xFactor, yFactor);
        }

        /// <summary>
        /// Tags the undo as Programmatic, while client requests use Keyboard; if the manager raises
        /// ZoomPanUndone, page subscribers receive it through OnManagerZoomPanUndone.
        /// </summary>
        public void UndoZoomPan()
        {
            ThrowExceptionIfDisposed();
            UndoZoomPanInternal(GraphAction.Programmatic);
        }

        private void UndoZoomPanInternal(GraphAction action)
        {
            ThrowExceptionIfDisposed();
            GraphManager.UndoZoomPan(action);
        }

        /// <summary>
        /// No disposal check is needed here because ResetZoomPanInternal performs it before calling
        /// the manager.
        /// </summary>
        public void ResetZoomPan()
        {
            ResetZoomPanInternal(GraphAction.Programmatic);
        }

        private void ResetZoomPanInternal(GraphAction action)
        {
            ThrowExceptionIfDisposed();
            GraphManager.ResetZoomPan(action);
        }

        /// <summary>
        /// The three drawing methods reject null args and wrap the public ComponentDrawArgs in
        /// ComponentDrawArgsInternal before passing them to the manager.
        /// </summary>
        public void DrawPlotAreaImage(ComponentDrawArgs args)
        {
            ThrowExceptionIfDisposed();
            if (args == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("args");
            }
            GraphManager.DrawPlotAreaImage(new ComponentDrawArgsInternal(args));
        }

        public void DrawGridLines(ComponentDrawArgs args)
        {
            ThrowExceptionIfDisposed();
            if (args == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("args");
            }
            GraphManager.DrawGridLines(new ComponentDrawArgsInternal(args));
        }

        public void DrawPlotAreaComponents(ComponentDrawArgs args)
        {
            ThrowExceptionIfDisposed();
            if (args == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("args");
            }
            GraphManager.DrawPlotAreaComponents(new ComponentDrawArgsInternal(args));
        }

        /// <summary>
        /// Explicit interface implementation that routes IGraph callers to the same collection
        /// derived classes return from GetPlotCollectionInternal.
        /// </summary>
        IList IGraph.GetPlotCollection()
        {
            return GetPlotCollection();
        }

        protected IList GetPlotCollection()
        {
            return GetPlotCollectionInternal();
        }

        /// <summary>
        /// The base returns null after the disposal check, so a graph type that doesn't override
        /// this exposes no plot collection through GetPlotCollection or IGraph.
        /// </summary>
        internal virtual IList GetPlotCollectionInternal()
        {
            ThrowExceptionIfDisposed();
            return null;
        }

        /// <summary>
        /// Events[key] gives the combined delegate for that key or null; the key is the manager's
        /// constant, matching the one the Zoom event accessors use, so handlers added there are
        /// found here. Overrides should call the base to keep subscribers notified.
        /// </summary>
        protected virtual void OnZoom(ActionEventArgs e)
        {
            ThrowExceptionIfDisposed();
            ActionEventHandler handler = Events[GraphManager.EventZoom] as ActionEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnZoomPanReset(ActionEventArgs e)
        {
            ThrowExceptionIfDisposed();
            ActionEventHandler handler = Events[GraphManager.EventZoomPanReset] as ActionEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnZoomPanUndone(ActionEventArgs e)
        {
            ThrowExceptionIfDisposed();
            ActionEventHandler handler = Events[GraphManager.EventZoomPanUndone] as ActionEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Uses the control's own PlotAreaClickEventKey because the manager has no click event; it
        /// is raised only from ProcessPlotAreaClick.
        /// </summary>
        protected virtual void OnPlotAreaClick(ClickEventArgs e)
        {
            ThrowExceptionIfDisposed();
            ClickEventHandler handler = Events[PlotAreaClickEventKey] as ClickEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnPlotsChanged(CollectionChangeEventArgs e)
        {
            ThrowExceptionIfDisposed();
            // Uses the shared RaiseCollectionChanged helper with the manager's plots key, the same
            // key the PlotsChanged accessors register under.
            RaiseCollectionChanged(e, GraphManager.EventPlotsChanged);
        }

        protected virtual void OnBeforeDrawPlotArea(BeforeDrawEventArgs e)
        {
            ThrowExceptionIfDisposed();
            BeforeDrawEventHandler handler = Events[GraphManager.EventBeforeDrawPlotArea] as BeforeDrawEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnAfterDrawPlotArea(AfterDrawEventArgs e)
        {
            ThrowExceptionIfDisposed();
            AfterDrawEventHandler handler = Events[GraphManager.EventAfterDrawPlotArea] as AfterDrawEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnManagerPlotsChanged(object sender, CollectionChangeEventArgs e)
        {
            // Replaces the internal element with its wrapped Object and keeps the Action, so page
            // subscribers see the plot object rather than a ControlElement.
            OnPlotsChanged(new CollectionChangeEventArgs(e.Action, (e.Element as ControlElement).Object));
        }

        /// <summary>
        /// No disposal check here; nothing happens when no handler is registered under eventKey.
        /// </summary>
        internal void RaiseCollectionChanged(CollectionChangeEventArgs e, object eventKey)
        {
            CollectionChangeEventHandler handler = Events[eventKey] as CollectionChangeEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Builds public args seeded with the manager's current Cancel, runs the handlers, then
        /// copies Cancel back, so a handler that sets Cancel to true reaches the manager's args;
        /// the cast shows BeforeDrawEventArgs derives from CancelEventArgs.
        /// </summary>
        private void OnManagerBeforeDrawPlotArea(object sender, ControlElementDrawEventArgs e)
        {
            BeforeDrawEventArgs args = CreateBeforeDrawEventArgs(e);
            OnBeforeDrawPlotArea(args);
            e.Cancel = ((CancelEventArgs)args).Cancel;
        }

        private static BeforeDrawEventArgs CreateBeforeDrawEventArgs(ControlElementDrawEventArgs e)
        {
            return new BeforeDrawEventArgs(e.Graphics, e.Bounds, e.Cancel);
        }

        /// <summary>
        /// After-draw args carry no cancel flag, so the translation runs one way only.
        /// </summary>
        private void OnManagerAfterDrawPlotArea(object sender, ControlElementDrawEventArgs e)
        {
            OnAfterDrawPlotArea(CreateAfterDrawEventArgs(e));
        }

        private static AfterDrawEventArgs CreateAfterDrawEventArgs(ControlElementDrawEventArgs e)
        {
            return new AfterDrawEventArgs(e.Graphics, e.Bounds);
        }

        /// <summary>
        /// These three forwarders pass the manager's ActionEventArgs instance unchanged; only the
        /// sender changes, becoming this control when the OnXxx methods invoke the handlers.
        /// </summary>
        private void OnManagerZoom(object sender, ActionEventArgs e)
        {
            OnZoom(e);
        }

        private void OnManagerZoomPanUndone(object sender, ActionEventArgs e)
        {
            OnZoomPanUndone(e);
        }

        private void OnManagerZoomPanReset(object sender, ActionEventArgs e)
        {
            OnZoomPanReset(e);
        }

        [Category("Action")]
        [Description("Occurs when a the mouse is clicked within the bounds of the plot area on the client.")]
        public event ClickEventHandler PlotAreaClick
        {
            // Click handlers are stored under the private key that OnPlotAreaClick looks up.
            add
            {
                AddEventHandler(PlotAreaClickEventKey, value);
            }
            remove
            {
                RemoveEventHandler(PlotAreaClickEventKey, value);
            }
        }

        [Description("Occurs before the plot area is drawn.")]
        [Category("Behavior")]
        public event CollectionChangeEventHandler PlotsChanged
        {
            // Each public event below stores its handlers under the manager's key for that event,
            // which is the key its matching OnXxx method reads back.
            add
            {
                AddEventHandler(GraphManager.EventPlotsChanged, value);
            }
            remove
            {
                RemoveEventHandler(GraphManager.EventPlotsChanged, value);
            }
        }

        [Category("Appearance")]
        [Description("Occurs before the plot area is drawn.")]
        public event BeforeDrawEventHandler BeforeDrawPlotArea
        {
            add
            {
                AddEventHandler(GraphManager.EventBeforeDrawPlotArea, value);
            }
            remove
            {
                RemoveEventHandler(GraphManager.EventBeforeDrawPlotArea, value);
            }
        }

        [Description("Occurs after the plot area is drawn")]
        [Category("Appearance")]
        public event AfterDrawEventHandler AfterDrawPlotArea
        {
            add
            {
                AddEventHandler(GraphManager.EventAfterDrawPlotArea, value);
            }
            remove
            {
                RemoveEventHandler(GraphManager.EventAfterDrawPlotArea, value);
            }
        }

        [Description("Occurs when the plot area is zoomed.")]
        [Category("Action")]
        public event ActionEventHandler Zoom
        {
            add
            {
                AddEventHandler(GraphManager.EventZoom, value);
            }
            remove
            {
                RemoveEventHandler(GraphManager.EventZoom, value);
            }
        }

        [Description("Occurs when the last zoom or pan operation is reverted.")]
        [Category("Action")]
        public event ActionEventHandler ZoomPanUndone
        {
            add
            {
                AddEventHandler(GraphManager.EventZoomPanUndone, value);
            }
            remove
            {
                RemoveEventHandler(GraphManager.EventZoomPanUndone, value);
            }
        }

        [Category("Action")]
        [Description("Occurs when all zoom and pan operations are reset.")]
        public event ActionEventHandler ZoomPanReset
        {
            add
            {
                AddEventHandler(GraphManager.EventZoomPanReset, value);
            }
            remove
            {
                RemoveEventHandler(GraphManager.EventZoomPanReset, value);
            }
        }

        /// <summary>
        /// True only when the control is enabled and either the base already uses client support or
        /// client behavior is possible and the browser supports AJAX callbacks; for example,
        /// enabled, base false, behavior possible but no callback support gives false.
        /// </summary>
        internal override bool UsesClientSupport
        {
            get
            {
                bool usesSupport = base.UsesClientSupport;
                if (!usesSupport)
                {
                    usesSupport = CanUseClientBehavior && BrowserHelper.SupportsAjaxCallbacks(Page);
                }
                return Enabled & usesSupport;
            }
        }

        /// <summary>
        /// Like UsesClientSupport but without the AJAX callback requirement, so behavior support
        /// can be on for a browser that only does postbacks.
        /// </summary>
        internal override bool UsesBehaviorSupport
        {
            get
            {
                bool usesSupport = base.UsesBehaviorSupport;
                if (!usesSupport)
                {
                    usesSupport = CanUseClientBehavior;
                }
                return Enabled & usesSupport;
            }
        }

        /// <summary>
        /// Gate for registering the graph scripts in OnPreRender and for writing the XML element in
        /// Render.
        /// </summary>
        internal virtual bool CanUseClientBehavior
        {
            get
            {
                return Enabled && SupportsRichClientInteraction;
            }
        }

        /// <summary>
        /// The base reports false; nothing in this class reads it.
        /// </summary>
        internal virtual bool IsInteractive
        {
            get
            {
                return false;
            }
        }

        internal override Unit DefaultWidth
        {
            get
            {
                return Unit.Pixel(DefaultWidthPixels);
            }
        }

        internal override Unit DefaultHeight
        {
            get
            {
                return Unit.Pixel(DefaultHeightPixels);
            }
        }

        /// <summary>
        /// Maps a client pixel to graph coordinates and zooms by the current ZoomFactor tagged as
        /// Mouse; for example, a request at (40, 30) with ZoomFactor 2 zooms by 2 around the
        /// virtual point that pixel maps to.
        /// </summary>
        internal void ZoomAroundClientPoint(int x, int y)
        {
            PointF virtualPoint = PointToVirtual(new Point(x, y));
            ZoomAroundPointInternal(ZoomFactor, virtualPoint, GraphAction.Mouse);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // The hidden field is registered with an empty value whenever the page has a
            // ClientScript manager, even without client behavior, because LoadPostData reads that
            // field on every postback.
            if (Page != null && Page.ClientScript != null)
            {
                ScriptManager.RegisterHiddenField(this, WebControlHelper.GetHiddenFieldId(this), string.Empty);
                if (CanUseClientBehavior)
                {
                    // The script resource path comes from GraphScripts for the current Context;
                    // the startup script is keyed by type and behavior name, and ASP.NET ignores a
                    // second registration with the same key.
                    ScriptManager.RegisterClientScriptResource(this, typeof(Graph), GraphScripts.GetGraphScriptPath(Context));
                    ScriptManager.RegisterStartupScript(this, typeof(Graph), WebControlHelper.GetBehaviorName(this), GraphScripts.BuildGraphScript(this), true);
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            // The XML element is written after the base markup and gets the id from GetXmlFieldId,
            // so each graph's behavior data has its own element.
            if (CanUseClientBehavior)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, WebControlHelper.GetXmlFieldId(this));
                writer.RenderBeginTag(HtmlTextWriterTag.Xml);
                WriteBehaviorData(writer);
                writer.RenderEndTag();
            }
        }

        private void WriteBehaviorData(TextWriter writer)
        {
            // A full render passes an empty image URL; only the callback path supplies a new one.
            WriteBehaviorData(writer, string.Empty);
        }

        private void WriteBehaviorData(TextWriter writer, string imageUrl)
        {
            // Nothing is written in design mode or without a Page, leaving the XML element empty;
            // this also keeps GetServerCallbackReference and GetPlotAreaClickReference from using
            // a null Page.
            if (!DesignMode && Page != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                // The output sits inside HTML, so the XML declaration is left out; CloseOutput is
                // not set, so closing this XmlWriter leaves the underlying writer open for the
                // rest of the render.
                settings.OmitXmlDeclaration = true;
                using (XmlWriter xml = XmlWriter.Create(writer, settings))
                {
                    xml.WriteStartElement("Graph");
                    xml.WriteAttributeString("PlotAreaBounds", WebControlHelper.RectangleToString(PlotAreaBounds));
                    xml.WriteAttributeString("SelectionColor", WebControlHelper.ColorToHex(SelectionColor));
                    xml.WriteAttributeString("PostBackField", WebControlHelper.GetHiddenFieldId(this));
                    // Formatted with the current culture's number format, unlike the XmlConvert
                    // parsing on the way back.
                    xml.WriteAttributeString("InteractionEntryCount", GetInteractionEntryCount().ToString(NumberFormatInfo.CurrentInfo));
                    xml.WriteAttributeString("ServerCallback", GetServerCallbackReference());
                    xml.WriteAttributeString("PlotAreaClickCallback", GetPlotAreaClickReference());
                    xml.WriteAttributeString("UseCustomCursor", GetUseCustomCursor());
                    xml.WriteAttributeString("ImageUrl", imageUrl);
                    // Both interaction attributes are written only when a derived class reports a
                    // mode; the cursor is looked up for that same mode string.
                    string interactionMode = GetInteractionModeAttribute();
                    if (!string.IsNullOrEmpty(interactionMode))
                    {
                        xml.WriteAttributeString("InteractionMode", interactionMode);
                        xml.WriteAttributeString("InteractionCursor", InteractionMouseCursors.GetInteractionCursor(interactionMode));
                    }
                    xml.WriteAttributeString("EditRangeCursor", InteractionMouseCursors.EditRange);
                    xml.WriteAttributeString("DefaultCursor", InteractionMouseCursors.Default);
                    // Edit range data is nested inside the Graph element, before it is closed.
                    if (HasEditRanges)
                    {
                        RenderEditRangesBehaviorData(xml);
                    }
                    xml.WriteEndElement();
                    xml.Close();
                }
            }
        }

        /// <summary>
        /// Produces the same XML as a string for a callback response, using the image URL from
        /// GetImageUrl.
        /// </summary>
        private string GetBehaviorData(string imageUrl)
        {
            StringBuilder builder = new StringBuilder();
            using (StringWriter writer = new StringWriter(builder, CultureInfo.CurrentCulture))
            {
                WriteBehaviorData(writer, imageUrl);
                writer.Close();
            }
            return builder.ToString();
        }

        /// <summary>
        /// With AJAX callbacks, the client evaluates this.GetRemoteMethodData() as the callback
        /// argument, handles the reply with the handler from GraphScripts and receives the quoted
        /// ClientID as context; otherwise a client-submitted postback with the Zoom argument is
        /// used, so the data travels in the hidden field.
        /// </summary>
        private string GetServerCallbackReference()
        {
            string reference = string.Empty;
            if (BrowserHelper.SupportsAjaxCallbacks(Page))
            {
                string context = WebControlHelper.QuoteString(ClientID);
                reference = Page.ClientScript.GetCallbackEventReference(this, "this.GetRemoteMethodData()", GraphScripts.BuildGraphCallbackHandler(this), context);
            }
            else
            {
                PostBackOptions options = new PostBackOptions(this, ZoomEventArgument);
                options.ClientSubmit = true;
                reference = Page.ClientScript.GetPostBackEventReference(options);
            }
            return reference;
        }

        /// <summary>
        /// Plot-area clicks always use a postback, even when callbacks are available; LoadPostData
        /// then hands the hidden field's data to ProcessRemoteMethods, which matches PlotAreaClick
        /// elements.
        /// </summary>
        private string GetPlotAreaClickReference()
        {
            PostBackOptions options = new PostBackOptions(this, PlotAreaClickName);
            options.ClientSubmit = true;
            return Page.ClientScript.GetPostBackEventReference(options);
        }

        /// <summary>
        /// Yields the BoolToString form of whether the client capability level is at least
        /// IExplore6.
        /// </summary>
        private string GetUseCustomCursor()
        {
            ClientCapabilityLevel level = BrowserHelper.GetIEVersion(Context);
            return WebControlHelper.BoolToString(level >= ClientCapabilityLevel.IExplore6);
        }

        /// <summary>
        /// The base returns an empty string, so no InteractionMode or InteractionCursor attribute
        /// is written unless a derived class overrides this.
        /// </summary>
        internal virtual string GetInteractionModeAttribute()
        {
            return string.Empty;
        }

        /// <summary>
        /// The web flags are converted before being stored on the manager's InteractionMode.
        /// </summary>
        internal void SetInteractionMode(GraphWebInteractionModes modes)
        {
            GraphManager manager = Manager as GraphManager;
            manager.InteractionMode = ConvertInteractionModes(modes);
        }

        /// <summary>
        /// Copies each of the four known flags one at a time and drops any other bits; for example
        /// EditRange combined with ZoomX becomes GraphInteractionModes.EditRange combined with
        /// ZoomX, and no flags give 0.
        /// </summary>
        internal static GraphInteractionModes ConvertInteractionModes(GraphWebInteractionModes modes)
        {
            GraphInteractionModes result = 0;
            if ((modes & GraphWebInteractionModes.EditRange) != 0)
            {
                result |= GraphInteractionModes.EditRange;
            }
            if ((modes & GraphWebInteractionModes.ZoomAroundPoint) != 0)
            {
                result |= GraphInteractionModes.ZoomAroundPoint;
            }
            if ((modes & GraphWebInteractionModes.ZoomX) != 0)
            {
                result |= GraphInteractionModes.ZoomX;
            }
            if ((modes & GraphWebInteractionModes.ZoomY) != 0)
            {
                result |= GraphInteractionModes.ZoomY;
            }
            return result;
        }

        /// <summary>
        /// Hooks for derived graphs: with the base false, RenderEditRangesBehaviorData is never
        /// called from WriteBehaviorData.
        /// </summary>
        internal virtual bool HasEditRanges
        {
            get
            {
                return false;
            }
        }

        internal virtual void RenderEditRangesBehaviorData(XmlWriter xml)
        {
        }

        /// <summary>
        /// The interaction data is read from the hidden field's id, not from postDataKey; a missing
        /// or empty value does nothing, and the returned changed flag comes only from the base.
        /// </summary>
        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            bool changed = base.LoadPostData(postDataKey, postCollection);
            if (postCollection != null)
            {
                string data = postCollection[WebControlHelper.GetHiddenFieldId(this)];
                if (data != null && data.Length > 0)
                {
                    ProcessRemoteMethods(data);
                }
            }
            return changed;
        }

        /// <summary>
        /// For a remote-method argument the interactions are applied first and the image URL is
        /// fetched afterwards, so the returned behavior data describes the graph after the zoom or
        /// pan; any other argument goes to the base.
        /// </summary>
        protected override string GetCallbackResult()
        {
            string result = string.Empty;
            if (BehaviorScripts.IsRemoteMethodResult(CallbackEventArgument))
            {
                ProcessRemoteMethods(CallbackEventArgument);
                string imageUrl = GetImageUrl(true);
                result = GetBehaviorData(imageUrl);
            }
            else
            {
                result = base.GetCallbackResult();
            }
            return result;
        }

        /// <summary>
        /// Empty or null data is ignored; each direct child element of the root is handled in
        /// document order, and the root's name is never checked.
        /// </summary>
        private void ProcessRemoteMethods(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                // Malformed XML, or a number XmlConvert can't parse or fit in an int, ends
                // processing silently; elements already handled keep their effect, so a valid
                // ZoomAroundPoint followed by a ZoomXY with Left="a" still zooms.
                try
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, the parser doesn't fetch external resources the data might
                    // reference.
                    document.XmlResolver = null;
                    document.LoadXml(data);
                    foreach (XmlNode node in document.DocumentElement.ChildNodes)
                    {
                        // Text and comment nodes are skipped; nested elements below the direct
                        // children are never visited.
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            switch (element.Name)
                            {
                                case PlotAreaClickName:
                                    ProcessPlotAreaClick(element);
                                    break;
                                case "ZoomAroundPoint":
                                    ProcessZoomAroundPoint(element);
                                    break;
                                case "ZoomXY":
                                    ProcessZoomXY(element);
                                    break;
                                case "UndoZoomPan":
                                    ProcessUndoZoomPan(element);
                                    break;
                                case "ResetZoomPan":
                                    ProcessResetZoomPan(element);
                                    break;
                                // Names not listed here go to the derived class, and its bool
                                // result is ignored.
                                default:
                                    DispatchRemoteMethod(element);
                                    break;
                            }
                        }
                    }
                }
                catch (XmlException)
                {
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            }
        }

        private void ProcessPlotAreaClick(XmlElement element)
        {
            // Both X and Y are required; a click element missing either is skipped without error.
            if (element != null && element.HasAttribute("X") && element.HasAttribute("Y"))
            {
                // XmlConvert parses in invariant form, so "1.5" throws FormatException and
                // "99999999999" throws OverflowException, both caught by ProcessRemoteMethods.
                int x = XmlConvert.ToInt32(element.Attributes["X"].Value);
                int y = XmlConvert.ToInt32(element.Attributes["Y"].Value);
                ClickEventArgs args = new ClickEventArgs(x, y);
                OnPlotAreaClick(args);
            }
        }

        private void ProcessZoomAroundPoint(XmlElement element)
        {
            // Coordinates are client pixels; ZoomAroundClientPoint converts them and applies the
            // current ZoomFactor.
            if (element != null && element.HasAttribute("X") && element.HasAttribute("Y"))
            {
                int x = XmlConvert.ToInt32(element.Attributes["X"].Value);
                int y = XmlConvert.ToInt32(element.Attributes["Y"].Value);
                ZoomAroundClientPoint(x, y);
            }
        }

        private void ProcessZoomXY(XmlElement element)
        {
            // All four edges are required; for example Left 10, Top 20, Right 110, Bottom 70 gives
            // a 100 by 50 pixel rectangle at (10, 20) that is then converted to virtual
            // coordinates.
            if (element != null && element.HasAttribute("Left") && element.HasAttribute("Top") && element.HasAttribute("Right") && element.HasAttribute("Bottom"))
            {
                int left = XmlConvert.ToInt32(element.Attributes["Left"].Value);
                int top = XmlConvert.ToInt32(element.Attributes["Top"].Value);
                int right = XmlConvert.ToInt32(element.Attributes["Right"].Value);
                int bottom = XmlConvert.ToInt32(element.Attributes["Bottom"].Value);
                Rectangle rectangle = Rectangle.FromLTRB(left, top, right, bottom);
                RectangleF virtualRectangle = RectangleToVirtual(rectangle);
                // Calls the manager directly rather than the public ZoomXY so the request carries
                // the Mouse tag and the ZoomAnimation flag.
                GraphManager.ZoomXY(virtualRectangle, GraphManager.ZoomAnimation, GraphAction.Mouse);
            }
        }

        /// <summary>
        /// The element's attributes are ignored; client undo and reset requests are tagged
        /// Keyboard.
        /// </summary>
        private void ProcessUndoZoomPan(XmlElement element)
        {
            if (element != null)
            {
                UndoZoomPanInternal(GraphAction.Keyboard);
            }
        }

        private void ProcessResetZoomPan(XmlElement element)
        {
            if (element != null)
            {
                ResetZoomPanInternal(GraphAction.Keyboard);
            }
        }

        /// <summary>
        /// The base handles no extra methods and returns false.
        /// </summary>
        internal virtual bool DispatchRemoteMethod(XmlElement element)
        {
            return false;
        }

        /// <summary>
        /// Written as the InteractionEntryCount attribute; the base reports 0.
        /// </summary>
        internal virtual int GetInteractionEntryCount()
        {
            return 0;
        }

        /// <summary>
        /// The broker is cast to ControlBroker for the GraphManager constructor.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            ThrowExceptionIfDisposed();
            return new GraphManager((ControlBroker)Broker);
        }

        /// <summary>
        /// The as-cast yields null when Manager is some other manager type.
        /// </summary>
        private GraphManager GraphManager
        {
            get
            {
                GraphManager manager = Manager as GraphManager;
                return manager;
            }
        }

        /// <summary>
        /// FromArgb with three values sets red, green and blue with full alpha; static readonly
        /// because Color can't be a const.
        /// </summary>
        private static readonly Color DefaultSelectionColor = Color.FromArgb(255, 255, 225);
        /// <summary>
        /// A plain object used only for its identity as the key for PlotAreaClick handlers.
        /// </summary>
        private static readonly object PlotAreaClickEventKey = new object();
    }
}
