using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents a Closed diagram event.
    /// </summary>
    public class ClosedDiagramEvent : ControlDiagramEvent
    {
        /// <summary>
        /// The event id for this event.
        /// </summary>
        public static readonly string ClosedEventId = "50B5D250-CB78-4D0F-B59D-CDAD5F7042CA";

        /// <summary>
        /// The event index id for this event.
        /// </summary>
        public static readonly uint ClosedEventIndexId = ClosedEventBehavior.ClosedEventIndexId;

        /// <summary>
        /// Gets the name of the category this event belongs to.
        /// </summary>
        public override string CategoryName
        {
            get
            {
                // Shares its category with the Closing event, so both appear together.
                return LocalizedStrings.CloseDiagramEvent_CategoryName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClosedDiagramEvent"/> class.
        /// </summary>
        /// <param name="eventSource">The source of the event.</param>
        public ClosedDiagramEvent(Content eventSource) : base(eventSource, ClosedEventId, ClosedEventIndexId, LocalizedStrings.DiagramEvent_ClosedEventName, nameof(ClosedEventBehavior), "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime")
        {
        }

        #region ControlDiagramEvent Overrides

        /// <summary>
        /// Generates the <see cref="IControlReferenceTypeProvider"/> for a ClosedEvent.
        /// </summary>
        /// <returns>The <see cref="IControlReferenceTypeProvider"/> for the Closed event.</returns>
        protected override IControlReferenceTypeProvider CreateControlReferenceTypeProvider()
        {
            // The event data exposes a window reference instead of a control reference.
            return new StaticControlReferenceTypeProvider("Window Reference", WindowDiagramEventHelpers.WindowReferenceType);
        }

        /// <summary>
        /// Generates the <see cref="NationalInstruments.CommonModel.IControlEventDataFactory"/> for a ClosedEvent.
        /// </summary>
        /// <param name="controlReferenceTypeProvider">The control reference type provider.</param>
        /// <returns>The <see cref="NationalInstruments.CommonModel.IControlEventDataFactory"/> for the Closed event.</returns>
        protected override NationalInstruments.CommonModel.IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            // Event data is built from the localized event name set in the constructor.
            return new ClosedEventDataFactory(EventName, controlReferenceTypeProvider);
        }
        #endregion
    }
}
