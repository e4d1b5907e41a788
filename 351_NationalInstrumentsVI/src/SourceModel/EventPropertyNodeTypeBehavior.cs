using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Behavior class for NIEvents
    /// </summary>
    [Export(typeof(EventPropertyNodeTypeBehavior))]
    [PartCreationPolicy(CreationPolicy.Any)]
    internal sealed class EventPropertyNodeTypeBehavior : EventPropertyNodeTypeHelper, IPropertyNodeTypeBehavior
    {
        /// <summary>
        /// Default constructor for the event property node type behavior
        /// </summary>
        private EventPropertyNodeTypeBehavior()
        {
        }

        /// <summary>
        /// Gets the preferred terminal direction for a property
        /// </summary>
        /// <param name="propertyItem">The property item</param>
        /// <param name="instanceDataType">The ValriTor that represents an instance of the ValriTor on which this property is defined</param>
        public NIFieldAccessPolicies GetPreferredTerminalDirection(PropertyItem propertyItem, ValriTor instanceDataType)
        {
            // Every property gets read-write terminals, whatever the property item or instance
            // type says.
            return NIFieldAccessPolicies.ReadWrite;
        }

    }
}
