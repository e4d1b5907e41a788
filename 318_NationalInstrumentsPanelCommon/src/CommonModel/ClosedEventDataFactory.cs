using System.Collections.Generic;
using NationalInstruments.CommonModel;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// Provides information about the Method.Closed event for a Panel.
    /// </summary>
    public class ClosedEventDataFactory : ControlEventDataFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClosedEventDataFactory"/> class.
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="controlReferenceTypeProvider">Provides the type for the control that is combined with this event data</param>
        public ClosedEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider) : 
            base(eventName, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
             // The Closed event carries no extra fields. Its data type therefore holds only the
             // "Ref Id" field and the control reference field added by the base class.
             yield break;
        }
    }
}
