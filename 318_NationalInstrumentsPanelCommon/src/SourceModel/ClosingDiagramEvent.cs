using System.Collections.Generic;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents a Closing diagram event.
    /// </summary>
    public class ClosingDiagramEvent : ControlDiagramEvent
    {
        /// <summary>
        /// The event id for this event.
        /// </summary>
        public static readonly string ClosingEventId = "ED52A427-F9CC-434C-8C7A-BC7A739009C2";

        /// <summary>
        /// The event index id for this event.
        /// </summary>
        public static readonly uint ClosingEventIndexId = ClosingEventBehavior.ClosingEventIndexId;
        
        /// <summary>
        /// Gets the name of the category this event belongs to.
        /// </summary>
        public override string CategoryName
        {
            get
            {
                // Shares its category with the Closed event.
                return LocalizedStrings.CloseDiagramEvent_CategoryName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClosingDiagramEvent"/> class.
        /// </summary>
        /// <param name="eventSource">The source of the event.</param>
        public ClosingDiagramEvent(Content eventSource) : base(eventSource, ClosingEventId, ClosingEventIndexId, LocalizedStrings.DiagramEvent_ClosingEventName, nameof(ClosingEventBehavior), "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime")
        {

        }

        #region ControlDiagramEvent Overrides

        /// <summary>
        /// Generates the <see cref="IControlReferenceTypeProvider"/> for a ClosingEvent.
        /// </summary>
        /// <returns>The <see cref="IControlReferenceTypeProvider"/> for the Closing event.</returns>
        protected override IControlReferenceTypeProvider CreateControlReferenceTypeProvider()
        {
            // Same window reference type as the Closed event, so both expose the same reference
            // terminal.
            return new StaticControlReferenceTypeProvider("Window Reference", WindowDiagramEventHelpers.WindowReferenceType);
        }

        /// <summary>
        /// Generates the <see cref="NationalInstruments.CommonModel.IControlEventDataFactory"/> for a ClosingEvent.
        /// </summary>
        /// <param name="controlReferenceTypeProvider">The control reference type provider.</param>
        /// <returns>The <see cref="NationalInstruments.CommonModel.IControlEventDataFactory"/> for the Closing event.</returns>
        protected override NationalInstruments.CommonModel.IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            // Closing event data includes the Discard? field handled below.
            return new ClosingEventDataFactory(EventName, controlReferenceTypeProvider);
        }

        /// <summary>
        /// Determines if the specified property is exposed on the terminals.
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <returns><c>true</c> if the specified field is exposed on the terminals; otherwise, <c>false</c>.</returns>
        public override bool ShouldExposeProperty(string fieldName)
        {
            // Discard? is kept off the event data terminals. It is an input that decides whether
            // the close goes ahead, so it belongs on the filter node instead.
            if (fieldName == "Discard?")
            {
                return false;
            }

            // Every other field keeps the base visibility.
            return base.ShouldExposeProperty(fieldName);
        }

        /// <summary>
        /// Gets the default properties for the filter node.
        /// </summary>
        /// <value>The default properties for the filter edit.</value>
        public override IEnumerable<string> DefaultEventFilterNodeProperties
        {
            //The Discard? terminal is exposed on the filter node by default.
            get { return new[] { "Discard?" }; }
        }

        /// <summary>
        /// Determines if a property should be shown in a filter node.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>Returns true if the property should be displayed in the filter node.</returns>
        public override bool ShouldExposePropertyInFilterNode(string propertyName)
        {
            // Forces Discard? onto the filter node regardless of the base rules.
            if (propertyName == "Discard?")
            {
                return true;
            }

            return base.ShouldExposePropertyInFilterNode(propertyName);
        }
        #endregion
    }
}
