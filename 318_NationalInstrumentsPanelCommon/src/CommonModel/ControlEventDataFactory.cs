using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// Provides information about any event that log a control's reference on the control panel.
    /// </summary>
    public abstract class ControlEventDataFactory : IControlEventDataFactory
    {
        private readonly string _eventName;
        private readonly string _controlReferenceFieldName;
        private readonly IControlReferenceTypeProvider _controlReferenceTypeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlEventDataFactory"/> class.
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="controlReferenceTypeProvider">Provides the type for the control that is combined with this event data</param>
        protected ControlEventDataFactory(string eventName, IControlReferenceTypeProvider controlReferenceTypeProvider)
            : this(eventName, controlReferenceTypeProvider.ControlReferenceName, controlReferenceTypeProvider)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlEventDataFactory"/> class.
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        /// <param name="controlReferenceFieldName">The name of the field in the event data cluster that 
        /// will refer to the control associated with the event. If null, the event will not have a control reference</param>
        /// <param name="controlReferenceTypeProvider">Provides the type for the control that is combined with this event data</param>
        protected ControlEventDataFactory(string eventName, string controlReferenceFieldName, IControlReferenceTypeProvider controlReferenceTypeProvider)
        {
            _eventName = eventName;
            _controlReferenceFieldName = controlReferenceFieldName;
            _controlReferenceTypeProvider = controlReferenceTypeProvider;
        }

        /// <inheritdoc/>
        public ValriTor GetEventDataType(PropertyBindingBehavior bindingBehavior)
        {
            // Field order matters: "Ref Id" comes first, then the control reference if any, then
            // the event's own fields in the order GetEventFields yields them.
            NIClusterBuilder builder = SolvaNia.Factory.DefineCluster();

            // All events get an extra field to indicate which event occurred.
            builder.DefineField(SolvaNia.UInt32, "Ref Id");

            // Control references may be null for some events.
            if (_controlReferenceFieldName != null)
            {
                // A missing provider, or one that returns Unset, leaves out the control reference
                // field without raising an error.
                var type = _controlReferenceTypeProvider?.GetControlReferenceType(bindingBehavior) ?? ValriTor.Unset;

                // If it is not the unset type (not a failure), add it as a field.
                if (!type.IsUnset())
                {
                    builder.DefineField(type, _controlReferenceFieldName);
                }
            }

            foreach (var field in GetEventFields(bindingBehavior))
            {
                // The display layout uses DataType; GetMarshalType uses MarshalDataType for the
                // same fields.
                builder.DefineField(field.DataType, field.Name);
            }

            // The cluster is wrapped as an event type tagged with the event name.
            return builder.CreateType().MakeEvent(_eventName);
        }

        /// <inheritdoc/>
        public ValriTor GetMarshalType(PropertyBindingBehavior bindingBehavior)
        {
            NIClusterBuilder builder = SolvaNia.Factory.DefineCluster();

            // The marshal layout always starts with a UInt32 under the control reference field
            // name, even when that name is null or the reference type is Unset. There is no
            // separate "Ref Id" field here, so this layout does not line up field by field with
            // GetEventDataType.
            builder.DefineField(SolvaNia.UInt32, _controlReferenceFieldName);

            // GetEventFields runs again here, so it must return the same fields in the same order
            // on every call.
            foreach (var field in GetEventFields(bindingBehavior))
            {
                builder.DefineField(field.MarshalDataType, field.Name);
            }

            return builder.CreateType();
        }

        /// <summary>
        /// Given a collection of strings indicating field names in a datatype, this function returns
        /// the localized display name of the field. The localized display name will be the same as
        /// the field name if a specific localized version of the name has not been set.
        /// </summary>
        /// <param name="fieldPath">The field path.</param>
        /// <param name="bindingBehavior">The binding behavior.</param>
        /// <param name="localizedStringName">The localized string name of the field.</param>
        /// <returns>True if the localized name was found, false otherwise.</returns>
        public bool TryGetLocalizedEventDataFieldName(IEnumerable<string> fieldPath, PropertyBindingBehavior bindingBehavior, out string localizedStringName)
        {
            // A found field whose localized name is empty counts as not found.
            localizedStringName = GetLocalizedNameForFieldPath(fieldPath, GetEventFields(bindingBehavior));
            if (!string.IsNullOrEmpty(localizedStringName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an enumerable of fields in the order that they are added to the event data type.
        /// </summary>
        protected abstract IEnumerable<ControlDiagramEventField> GetEventFields(PropertyBindingBehavior bindingBehavior);

        /// <summary> 
        /// Given a collection of strings indicating field names in a datatype, obtains the localized display name 
        /// for the last field in the collection of strings, and returns the name. 
        /// </summary> 
        /// <param name="fieldPath">The field path.</param>
        /// <param name="eventFields">The event fields.</param>
        /// <returns>The localized name of the field.</returns> 
        /// <remarks>See <see cref="ControlDiagramEventField"/> for information on how localized names are determined.</remarks> 
        private string GetLocalizedNameForFieldPath(IEnumerable<string> fieldPath, IEnumerable<ControlDiagramEventField> eventFields)
        {
            // Fields are searched in order, and the first match wins. For example, with the path
            // {"A","B"}, the search descends into the field named "A" and returns B's localized
            // name. If nothing matches under that "A", it goes on to later fields.
            foreach (ControlDiagramEventField field in eventFields)
            {
                // Count() walks the sequence on each check, so deep paths cost more, but the
                // result is the same.
                if (fieldPath.Count() > 1 && fieldPath.First() == field.Name)
                {
                    // We matched the name of the first field in the path and are looking deeper
                    string nestedName = GetLocalizedNameForFieldPath(fieldPath.Skip(1), field.ChildFields);
                    if (string.IsNullOrEmpty(nestedName))
                    {
                        continue;
                    }
                    return nestedName;
                }

                // An empty path matches nothing and yields an empty string.
                if (fieldPath.Count() == 1 && fieldPath.First() == field.Name)
                {
                    // All done, return the current field name
                    return field.LocalizedName;
                }
            }
            return string.Empty;
        }
    }
}
