using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// Provides information about the user menu selection event: the tag and the path of the menu item selected, in the
    /// order the runtime sends them (UserMenuSelectionEventBehavior).
    /// </summary>
    public class UserMenuSelectionEventDataFactory : ControlEventDataFactory
    {
        /// <summary>The name of the field holding the selected item's tag.</summary>
        public const string ItemTagFieldName = "Item Tag";

        /// <summary>The name of the field holding the selected item's path (the tags of it and its parents).</summary>
        public const string ItemPathFieldName = "Item Path";

        /// <summary>
        /// Initializes a new instance of the <see cref="UserMenuSelectionEventDataFactory"/> class.
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="controlReferenceTypeProvider">Provides the type for the control that is combined with this event data</param>
        public UserMenuSelectionEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : base(eventName, controlReferenceTypeProvider)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior)
        {
            yield return new ControlDiagramEventField(ItemTagFieldName, SolvaNia.String);
            yield return new ControlDiagramEventField(ItemPathFieldName, SolvaNia.String);
        }
    }
}
