using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Line adorner that creates draggable points 
    /// on the endpoints of a system hardware arrow
    /// </summary>
    internal sealed class SystemHardwarePathAdorner : LineAdorner
    {
        /// <summary>
        /// Gets the <see cref="SystemHardwarePathAdornerEventHelper"/> responsible for handling thumb dragging.
        /// </summary>
        private SystemHardwarePathAdornerEventHelper PathAdornerEventHelper { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemHardwarePathAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">Element to be decorated</param>
        public SystemHardwarePathAdorner(LVLine adornedElement)
            : base(adornedElement)
        {
            // Null when the adorned line's model is not a SystemHardwareArrow; the event helper
            // built next reads its Host and so expects a valid arrow.
            ArrowModel = DesignerNodeHelpers.GetModelForVisual(adornedElement) as SystemHardwareArrow;
            PathAdornerEventHelper = new SystemHardwarePathAdornerEventHelper(this);
        }

        /// <summary>
        /// The arrow model to manipulate
        /// </summary>
        public SystemHardwareArrow ArrowModel { get; private set; }

        /// <summary>
        /// Helper method indicating how to respond when a thumb is dragged
        /// </summary>
        /// <param name="thumb">Thumb that has been dragged</param>
        /// <param name="delta">Drag offset</param>
        public override void HandleDragDelta(MoveThumb thumb, SMPoint delta)
        {
            // Base handling moves the thumb first, and the anchor target is then looked up from
            // the mouse position.
            base.HandleDragDelta(thumb, delta);

            // Only thumbs whose index is a defined EndpointOperation value are arrow ends; other
            // thumb indices skip the anchor lookup.
            var index = Thumbs.IndexOf(thumb);
            if (System.Enum.IsDefined(typeof(EndpointOperation), index))
            {
                PathAdornerEventHelper.HandleThumbDragDeltaInternal(thumb);
            }
        }

        /// <summary>
        /// Helper method indicating how to respond when a thumb is dragged
        /// </summary>
        /// <param name="dragPointIndex"></param>
        /// <param name="delta">Drag offset</param>
        protected override SMPoint CalculateSnapSizeDelta(int dragPointIndex, SMPoint delta)
        {
            // Returned unchanged so endpoints follow the mouse freely without snapping.
            return delta;
        }

        /// <summary>
        /// Helper method indicating what action to take when dragging has ceased
        /// </summary>
        /// <param name="thumb">Thumb that has ceased dragging</param>
        public override void HandleDragCompleted(MoveThumb thumb)
        {
            base.HandleDragCompleted(thumb);
            // Anchoring runs on drag completion of endpoint thumbs only, using the target
            // cached during the last drag delta.
            if (System.Enum.IsDefined(typeof(EndpointOperation), Thumbs.IndexOf(thumb)))
            {
                PathAdornerEventHelper.HandleThumbDragCompletedInternal(thumb);
            }
        }
    }
}
