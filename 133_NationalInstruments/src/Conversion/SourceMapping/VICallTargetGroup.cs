using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Represents a set of mapping based on the caller MOC.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public class VICallTargetGroup : MappingTarget
    {
        /// <summary>
        /// Moc value used for VI callers.
        /// </summary>
        public const string VICallerMoc = "VI";
        /// <summary>
        /// Moc value used for CDL callers.
        /// </summary>
        public const string CDLCallerMoc = "CDL";

        private const string ElementName = "VICallTargetGroup";

        /// <summary>
        /// Returns the XML Element name for the <see cref="VICallTargetGroup"/> based on the XML namespace.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri); }
        }

        /// <summary>
        /// Parser factory used to create <see cref="VICallTargetGroup"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Info that can be used to create element.</param>
        [XmlParserFactoryMethod(ElementName, MigrationNamespace.LabVIEWMigration.NamespaceUri)]
        public static VICallTargetGroup Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new VICallTargetGroup();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Returns the group mappings as a collection.
        /// </summary>
        public IEnumerable<MappingTarget> Targets
        {
            get { return Components.OfType<MappingTarget>(); }
        }

        /// <summary>
        /// Searches for the target of the specified kind.
        /// </summary>
        /// <param name="useVICallerMoc"><c>true</c> for VI callers, <c>false</c> for CDL callers.</param>
        private MappingTarget FindTarget(bool useVICallerMoc)
        {
            // A group holds at most one meaningful entry per caller kind. The first target whose
            // CallerMoc matches wins.
            var condition = useVICallerMoc ? VICallerMoc : CDLCallerMoc;
            // Returns null when the group has no target for the requested caller kind.
            return Targets.FirstOrDefault(target => target.CallerMoc == condition);
        }

        /// <summary>
        /// Adds a target to this group.
        /// </summary>
        internal void AddTarget(MappingTarget mappingTarget)
        {
            // Null targets are ignored rather than added as components.
            if (mappingTarget != null)
            {
                AddComponent(mappingTarget);
            }
        }

        /// <summary>
        /// If <paramref name="target"/> is a <see cref="VICallTargetGroup"/>, returns the target of appropriate type from the group,
        /// otherwise, returns <paramref name="target"/> itself.
        /// </summary>
        /// <param name="target">The target to select from.</param>
        /// <param name="useVICallerMoc"><c>true</c> for VI callers, <c>false</c> for CDL callers.</param>
        public static MappingTarget SelectTarget(MappingTarget target, bool useVICallerMoc)
        {
            var group = target as VICallTargetGroup;
            // Non-group targets pass through unchanged. A group may yield null if it lacks the
            // requested kind, so callers must handle null.
            return group != null ? group.FindTarget(useVICallerMoc) : target;
        }
    }
}
