using System.Collections.Generic;
using NationalInstruments.CommonModel;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// Provides information about the value changed event of a control: its old and new values, of the type the control
    /// is bound as.
    /// </summary>
    public class ValueChangedEventDataFactory : ControlEventDataFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueChangedEventDataFactory"/> class.
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="controlReferenceTypeProvider">Provides the type for the control that is combined with this event data</param>
        public ValueChangedEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            // The runtime sends the old value before the new one (ValueChangedEventBehavior).
            yield return new ControlDiagramEventField("Old Value", bindingBehavior.DataType);
            yield return new ControlDiagramEventField("New Value", bindingBehavior.DataType);
        }
    }
}
