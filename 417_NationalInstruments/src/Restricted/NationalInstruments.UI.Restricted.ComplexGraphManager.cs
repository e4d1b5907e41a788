/*
 * Extends the XY graph manager for graphs of complex values. Plot and error-band hit tests from
 * the base class are repackaged so the two coordinates of the hit come back as one ComplexDouble,
 * and a single hit test reports which kind of element lies under a point. The constructor sets
 * this class's own default interaction mode, and the serialization and reset hooks treat that
 * mode, rather than the base class's, as the unchanged value. Four static keys identify draw
 * events for magnitude-phase range and magnitude circle annotations; the event accessors store
 * handlers under those keys, and the annotation hook methods connect each annotation's BeforeDraw
 * and AfterDraw to the matching raise method.
 */
using System.Drawing;
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Inheritance demand: any class deriving from this one must come from an assembly signed with
    /// the given public key, and the EditorBrowsable setting hides the type from editor member
    /// lists.
    /// </summary>
    [System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
    public class ComplexGraphManager : XYGraphManager
    {
        /// <summary>
        /// Each key is a distinct object instance, so handler lookups match by identity; the four
        /// must stay separate objects or handlers registered for one event would be raised for
        /// another.
        /// </summary>
        public static readonly object EventBeforeDrawMagnitudePhaseRangeAnnotation = new object();
        public static readonly object EventAfterDrawMagnitudePhaseRangeAnnotation = new object();
        public static readonly object EventBeforeDrawMagnitudeCircleAnnotation = new object();
        public static readonly object EventAfterDrawMagnitudeCircleAnnotation = new object();

        /// <summary>
        /// Parsed with the invariant culture so the result does not depend on the current thread's
        /// number format.
        /// </summary>
        public static readonly ComplexDouble DefaultPosition = ComplexDouble.Parse("(5,5)", System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// The same constant is the baseline for the constructor, ShouldSerializeValue and
        /// ResetValue, so changing it changes the starting mode and what counts as default in all
        /// three places.
        /// </summary>
        private const GraphInteractionModes DefaultComplexInteractionMode = GraphInteractionModes.ZoomX | GraphInteractionModes.ZoomY |
            GraphInteractionModes.ZoomAroundPoint | GraphInteractionModes.PanX | GraphInteractionModes.PanY |
            GraphInteractionModes.DragAnnotationCaption | GraphInteractionModes.DragCursor;

        public ComplexGraphManager(ControlBroker broker)
            : base(broker)
        {
            // Assigned after the base constructor has run, so a new manager starts at the same
            // mode that ResetValue restores and ShouldSerializeValue reports nothing to save.
            this.InteractionMode = DefaultComplexInteractionMode;
        }

        /// <summary>
        /// Delegates to the base hit test, which yields the hit point as two doubles, then packs
        /// them as the real and imaginary parts of a ComplexDouble.
        /// </summary>
        public ControlElement GetPlotAt(int x, int y, out ComplexDouble complexData)
        {
            double dataX, dataY;
            ControlElement controlElement = base.GetPlotAt(x, y, out dataX, out dataY);
            complexData = new ComplexDouble(dataX, dataY);
            return controlElement;
        }

        /// <summary>
        /// Calls the inherited overload that also returns the index of the hit point; index is
        /// passed through unchanged and the complex value is built as in the overload above.
        /// </summary>
        public ControlElement GetPlotAt(int x, int y, out ComplexDouble complexData, out int index)
        {
            double dataX, dataY;
            ControlElement controlElement = this.GetPlotAt(x, y, out dataX, out dataY, out index);
            complexData = new ComplexDouble(dataX, dataY);
            return controlElement;
        }

        /// <summary>
        /// Same pattern as the plot overloads, but for error bands: the two doubles from the base
        /// test become one ComplexDouble.
        /// </summary>
        public ControlElement GetErrorBandAt(int x, int y, out ComplexDouble errorData)
        {
            double dataX, dataY;
            ControlElement controlElement = base.GetErrorBandAt(x, y, out dataX, out dataY);
            errorData = new ComplexDouble(dataX, dataY);
            return controlElement;
        }

        public ControlElement GetErrorBandAt(int x, int y, out ComplexDouble errorData, out int index)
        {
            double dataX, dataY;
            ControlElement controlElement = this.GetErrorBandAt(x, y, out dataX, out dataY, out index);
            errorData = new ComplexDouble(dataX, dataY);
            return controlElement;
        }

        /// <summary>
        /// Tests element kinds in a fixed priority order and returns the first match: X axis, Y
        /// axis, cursor, plot, error band, annotation, then plot area. For example, a point lying
        /// over both a cursor and a plot reports Cursor. If no test matches, None is returned.
        /// Reordering the branches changes which element wins wherever elements overlap.
        /// </summary>
        public ComplexGraphHitTestInfo HitTestComplexGraph(int x, int y)
        {
            ComplexGraphHitTestInfo hitType = ComplexGraphHitTestInfo.None;

            if (this.GetXAxisAt(x, y) != ControlElement.Empty)
            {
                hitType = ComplexGraphHitTestInfo.XAxis;
            }
            else if (this.GetYAxisAt(x, y) != ControlElement.Empty)
            {
                hitType = ComplexGraphHitTestInfo.YAxis;
            }
            else if (this.GetCursorAt(x, y) != ControlElement.Empty)
            {
                hitType = ComplexGraphHitTestInfo.Cursor;
            }
            else if (this.GetPlotAt(x, y) != ControlElement.Empty)
            {
                hitType = ComplexGraphHitTestInfo.Plot;
            }
            else if (this.GetErrorBandAt(x, y) != ControlElement.Empty)
            {
                hitType = ComplexGraphHitTestInfo.ErrorBand;
            }
            else if (this.GetAnnotationAt(x, y) != ControlElement.Empty)
            {
                hitType = ComplexGraphHitTestInfo.Annotation;
            }
            else if (this.XYGraphPlotAreaManager.HitTest(new Point(x, y)) != ControlElement.Empty)
            {
                hitType = ComplexGraphHitTestInfo.PlotArea;
            }

            return hitType;
        }

        /// <summary>
        /// Keys are compared by reference against the base class's interaction-mode key. For that
        /// key the mode needs saving only when it differs from this class's default; any other key
        /// is handled by the base implementation.
        /// </summary>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == GraphManager.PropertyInteractionMode)
            {
                return (InteractionMode != DefaultComplexInteractionMode);
            }
            else
            {
                return base.ShouldSerializeValue(propertyKey);
            }
        }

        /// <summary>
        /// Mirrors ShouldSerializeValue: resetting the interaction mode restores this class's
        /// default, so right after a reset ShouldSerializeValue returns false for that key.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == GraphManager.PropertyInteractionMode)
            {
                InteractionMode = DefaultComplexInteractionMode;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }

        /// <summary>
        /// Occurs before magnitude-phase range annotation is rendered.
        /// </summary>
        public event ControlElementDrawEventHandler BeforeDrawMagnitudePhaseRangeAnnotation
        {
            add
            {
                // Handlers are kept in the handler store under the static key rather than in a
                // delegate field; the matching raise method must look them up with the same key.
                this.AddEventHandler(ComplexGraphManager.EventBeforeDrawMagnitudePhaseRangeAnnotation, value);
            }
            remove
            {
                this.RemoveEventHandler(ComplexGraphManager.EventBeforeDrawMagnitudePhaseRangeAnnotation, value);
            }
        }

        /// <summary>
        /// Occurs after magnitude-phase range annotation is rendered.
        /// </summary>
        public event ControlElementDrawEventHandler AfterDrawMagnitudePhaseRangeAnnotation
        {
            add
            {
                this.AddEventHandler(ComplexGraphManager.EventAfterDrawMagnitudePhaseRangeAnnotation, value);
            }
            remove
            {
                this.RemoveEventHandler(ComplexGraphManager.EventAfterDrawMagnitudePhaseRangeAnnotation, value);
            }
        }

        /// <summary>
        /// Occurs before magnitude circle annotation is rendered.
        /// </summary>
        public event ControlElementDrawEventHandler BeforeDrawMagnitudeCircleAnnotation
        {
            add
            {
                this.AddEventHandler(ComplexGraphManager.EventBeforeDrawMagnitudeCircleAnnotation, value);
            }
            remove
            {
                this.RemoveEventHandler(ComplexGraphManager.EventBeforeDrawMagnitudeCircleAnnotation, value);
            }
        }

        /// <summary>
        /// Occurs after magnitude circle annotation is rendered.
        /// </summary>
        public event ControlElementDrawEventHandler AfterDrawMagnitudeCircleAnnotation
        {
            add
            {
                this.AddEventHandler(ComplexGraphManager.EventAfterDrawMagnitudeCircleAnnotation, value);
            }
            remove
            {
                this.RemoveEventHandler(ComplexGraphManager.EventAfterDrawMagnitudeCircleAnnotation, value);
            }
        }

        /// <summary>
        /// Raises the AfterDrawMagnitudePhaseRangeAnnotation event.
        /// </summary>
        /// <param name="sender">The source that raised this event.</param>
        /// <param name="e">The event arguments relating to annotation rendering event.</param>
        protected void RaiseAfterDrawMagnitudePhaseRangeAnnotation(object sender, ControlElementDrawEventArgs e)
        {
            // Handlers are found by the key used in the AfterDrawMagnitudePhaseRangeAnnotation
            // accessors, and the sender and arguments from the annotation are forwarded as given.
            this.RaiseControlElementDrawEvent(sender, e, ComplexGraphManager.EventAfterDrawMagnitudePhaseRangeAnnotation);
        }

        /// <summary>
        /// Raises the BeforeDrawMagnitudePhaseRangeAnnotation event.
        /// </summary>
        /// <param name="sender">The source that raised this event.</param>
        /// <param name="e">The event arguments relating to annotation rendering event.</param>
        protected void RaiseBeforeDrawMagnitudePhaseRangeAnnotation(object sender, ControlElementDrawEventArgs e)
        {
            // Hooked to each magnitude-phase range annotation's BeforeDraw by
            // AddAnnotationDrawEventHandlers, so it runs whenever such an annotation starts
            // drawing.
            this.RaiseControlElementDrawEvent(sender, e, ComplexGraphManager.EventBeforeDrawMagnitudePhaseRangeAnnotation);
        }

        /// <summary>
        /// Raises the AfterDrawMagnitudeCircleAnnotation event.
        /// </summary>
        /// <param name="sender">The source that raised this event.</param>
        /// <param name="e">The event arguments relating to annotation rendering event.</param>
        protected void RaiseAfterDrawMagnitudeCircleAnnotation(object sender, ControlElementDrawEventArgs e)
        {
            // Hooked to each magnitude circle annotation's AfterDraw, forwarding through the
            // AfterDrawMagnitudeCircleAnnotation key.
            this.RaiseControlElementDrawEvent(sender, e, ComplexGraphManager.EventAfterDrawMagnitudeCircleAnnotation);
        }

        /// <summary>
        /// Raises the BeforeDrawMagnitudeCircleAnnotation event.
        /// </summary>
        /// <param name="sender">The source that raised this event.</param>
        /// <param name="e">The event arguments relating to annotation rendering event.</param>
        protected void RaiseBeforeDrawMagnitudeCircleAnnotation(object sender, ControlElementDrawEventArgs e)
        {
            // Hooked to each magnitude circle annotation's BeforeDraw, forwarding through the
            // BeforeDrawMagnitudeCircleAnnotation key.
            this.RaiseControlElementDrawEvent(sender, e, ComplexGraphManager.EventBeforeDrawMagnitudeCircleAnnotation);
        }

        /// <summary>
        /// Base handlers are attached first, then at most one extra pair for the annotation's type,
        /// because the branches are exclusive and the first matching type check wins. Complex point
        /// and range annotations are routed to the inherited point and range raise methods rather
        /// than to events of their own. An annotation of none of these four types gets only the
        /// base handlers.
        /// </summary>
        internal override void AddAnnotationDrawEventHandlers(XYAnnotationElement annotation)
        {
            base.AddAnnotationDrawEventHandlers(annotation);
            if (annotation is ComplexPointAnnotationElement)
            {
                annotation.BeforeDraw += RaiseBeforeDrawPointAnnotation;
                annotation.AfterDraw += RaiseAfterDrawPointAnnotation;
            }
            else if (annotation is ComplexRangeAnnotationElement)
            {
                annotation.BeforeDraw += RaiseBeforeDrawRangeAnnotation;
                annotation.AfterDraw += RaiseAfterDrawRangeAnnotation;
            }
            else if (annotation is MagnitudePhaseRangeAnnotationElement)
            {
                annotation.BeforeDraw += RaiseBeforeDrawMagnitudePhaseRangeAnnotation;
                annotation.AfterDraw += RaiseAfterDrawMagnitudePhaseRangeAnnotation;
            }
            else if (annotation is MagnitudeCircleAnnotationElement)
            {
                annotation.BeforeDraw += RaiseBeforeDrawMagnitudeCircleAnnotation;
                annotation.AfterDraw += RaiseAfterDrawMagnitudeCircleAnnotation;
            }
        }

        /// <summary>
        /// Must test the same types in the same order as AddAnnotationDrawEventHandlers so each
        /// annotation loses exactly the pair it was given; if the two methods diverge, an
        /// annotation could stay subscribed and keep raising this manager's events after it has
        /// been removed.
        /// </summary>
        internal override void RemoveAnnotationDrawEventHandlers(XYAnnotationElement annotation)
        {
            base.RemoveAnnotationDrawEventHandlers(annotation);
            if (annotation is ComplexPointAnnotationElement)
            {
                annotation.BeforeDraw -= RaiseBeforeDrawPointAnnotation;
                annotation.AfterDraw -= RaiseAfterDrawPointAnnotation;
            }
            else if (annotation is ComplexRangeAnnotationElement)
            {
                annotation.BeforeDraw -= RaiseBeforeDrawRangeAnnotation;
                annotation.AfterDraw -= RaiseAfterDrawRangeAnnotation;
            }
            else if (annotation is MagnitudePhaseRangeAnnotationElement)
            {
                annotation.BeforeDraw -= RaiseBeforeDrawMagnitudePhaseRangeAnnotation;
                annotation.AfterDraw -= RaiseAfterDrawMagnitudePhaseRangeAnnotation;
            }
            else if (annotation is MagnitudeCircleAnnotationElement)
            {
                annotation.BeforeDraw -= RaiseBeforeDrawMagnitudeCircleAnnotation;
                annotation.AfterDraw -= RaiseAfterDrawMagnitudeCircleAnnotation;
            }
        }
    }
}
