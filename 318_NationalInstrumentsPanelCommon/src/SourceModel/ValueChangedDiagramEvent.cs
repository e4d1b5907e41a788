using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.Resources;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Diagram Event for the value changed event of panel controls.
    /// The registration provides access to the old and new values.
    /// </summary>
    public class ValueChangedDiagramEvent : ControlDiagramEvent
    {
        /// <summary>
        /// Event identity; the index 2 distinguishes it from the menu selection event, which uses
        /// 1.
        /// </summary>
        private static readonly string ValueChangeId = "{F3226E31-E688-4C58-AE1E-7ED6718409A1}";

        private static readonly uint ValueEventId = 2;

        /// <summary>
        /// ValueChangedDiagramEvent constructor.
        /// </summary>
        /// <param name="eventSource">The VisualModel that is the source of the event.</param>
        public ValueChangedDiagramEvent(VisualModel eventSource)
            : base(eventSource, 
                   ValueChangeId,
                   ValueEventId,
                   LocalizedStrings.ValueChangedDiagramEvent_ValueChangedEventName,
                   "ValueChangedEventBehavior",
                   "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime")
        {
        }

        /// <summary>
        /// Create the Control Event Data Factory for the event.
        /// </summary>
        /// <param name="controlReferenceTypeProvider">Control reference type provider.</param>
        /// <returns>IControlEventDataFactory</returns>
        protected override IControlEventDataFactory CreateControlEventDataFactory(IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            return new ValueChangedEventDataFactory(EventName, controlReferenceTypeProvider);
        }

        /// <summary>
        /// Gets the property names to be serialized as default.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<string> DefaultEventDataNodeProperties
        {
            // These strings must match field names produced by ValueChangedEventDataFactory, or
            // the default nodes will not resolve.
            get
            {
                yield return "Old Value";
                yield return "New Value";
            }
        }
    }
}
