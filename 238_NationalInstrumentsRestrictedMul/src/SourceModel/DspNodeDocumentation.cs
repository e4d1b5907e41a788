using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Shared implementation of <see cref="IDocumentation"/> for MRD nodes.
    /// </summary>
    public class DspNodeDocumentation : IDocumentation
    {
        /// <summary>
        /// Creates a shared instance of <see cref="IDocumentation"/>.
        /// The type name and instance name will be the same, <paramref name="documentationName" />.
        /// </summary>
        /// <param name="documentationName">The documentation name string.</param>
        public DspNodeDocumentation(string documentationName) : this(documentationName, documentationName)
        {
        }

        /// <summary>
        /// Creates a shared instance of <see cref="IDocumentation"/> with the type name matching the group name.
        /// </summary>
        /// <param name="typeName">The type name string.</param>
        /// <param name="instanceName">The instance name string.</param>
        public DspNodeDocumentation(string typeName, string instanceName)
        {
            // Name also serves as Description unless a derived class overrides it. The
            // one-argument constructor makes InstanceName the same string as Name.
            Name = typeName;
            InstanceName = instanceName;
        }

        /// <summary>
        /// Gets the name of the node type. This is the default implementation of <see cref="Name"/>.
        /// </summary>
        public virtual string Name { get; }

        /// <summary>
        /// Gets the description of the node type.
        /// </summary>
        public virtual string Description => Name;

        /// <summary>
        /// Gets the name of the node instance.
        /// </summary>
        public virtual string InstanceName { get; }
    }
}
