using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// Provides information about the Method.Closing event for a Panel.
    /// </summary>
    public class ClosingEventDataFactory : ControlEventDataFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClosingEventDataFactory"/> class.
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="controlReferenceTypeProvider">Provides the type for the control that is combined with this event data</param>
        public ClosingEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider) : 
            base(eventName, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
                // "Discard?" is the internal field name used in the data type and in field paths.
                // Only the display text is localized.
                yield return new ControlDiagramEventField("Discard?", LocalizedStrings.EventDataDiscardField, SolvaNia.Boolean);
        }
    }
}
