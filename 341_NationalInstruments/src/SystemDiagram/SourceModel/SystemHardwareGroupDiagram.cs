/*
 * Shows one hardware group as a diagram and keeps the group's unique id and name as persisted
 * string properties, since the group object itself is not serialized. When the diagram is parsed,
 * Initialize registers a parse-complete fixup that replaces the placeholder default group. The
 * fixup takes the single group reported by the children's SystemHardwareGroupService, or else asks
 * SystemHardwareGroupProvider for a group matching the stored id and name. SetGroup keeps the
 * group object and the two strings in step.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class SystemHardwareGroupDiagram : SystemHardwareDiagram, ILayoutableFactory
    {
        private const string ElementName = "SystemHardwareGroupDiagram";
        internal static string FixupName = $"{nameof(SystemHardwareGroupDiagram)}ParseCompleteFixupName";

        /// <summary>
        /// Both strings default to "Default", the id that SystemHardwareGroupProvider maps to the
        /// default group. On parse these setters fill only the strings, and _group is rebuilt from
        /// them in ParseCompleteFixup.
        /// </summary>
        public static readonly PropertySymbol GroupNameProperty = ExposeStaticProperty<SystemHardwareGroupDiagram>("GroupName",
            obj => obj._groupName,
            (obj, value) => obj._groupName = (string)value,
            PropertySerializers.StringSerializer,
            "Default");

        public static readonly PropertySymbol GroupUniqueIdProperty = ExposeStaticProperty<SystemHardwareGroupDiagram>("GroupUniqueId",
            obj => obj._groupUniqueId,
            (obj, value) => obj._groupUniqueId = (string)value,
            PropertySerializers.StringSerializer,
            "Default");

        private SystemHardwareGroup _group;
        private string _groupUniqueId;
        private string _groupName;

        /// <summary>
        /// SetGroup reads the group's Name and UniqueId, so passing a null group throws here.
        /// </summary>
        public SystemHardwareGroupDiagram(SystemHardwareGroup group) : base()
        {
            SetGroup(group);

            IsContentVisible = true;
        }


        /// <summary>
        /// Used by the parser factory; the default group is only a placeholder until
        /// ParseCompleteFixup runs.
        /// </summary>
        public SystemHardwareGroupDiagram() : base()
        {
            SetGroup(SystemHardwareConstants.DefaultSystemHardwareGroup);
            
            IsContentVisible = true;
        }



        public override SystemHardwareGroup Group => _group;

        public override double Weight => Group?.Weight ?? 0;
        
        public override XName XmlElementName => XName.Get(ElementName, SystemDiagramNamespaceSchema.ParsableNamespaceName);
        
        private void SetGroup(SystemHardwareGroup newGroup)
        {
            _group = newGroup;
            _groupName = _group.Name;
            _groupUniqueId = _group.UniqueId;
        }
        
        [XmlParserFactoryMethod(ElementName, SystemDiagramNamespaceSchema.ParsableNamespaceName)]
        public static SystemHardwareGroupDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            var obj = new SystemHardwareGroupDiagram();
            // Now we want to tell our base class about the information that they passed in to create us.
            obj.Initialize(elementCreateInfo);

            return obj;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Diagrams built in code keep the group given to their constructor, so the fixup is
            // only needed when parsing.
            if (!info.ForParse)
            {
                return;
            }

            info.FixupRegistrar.RegisterParseCompleteFixup(this, ParseCompleteFixup, FixupName);
            // Declares, by name, an ordering between this fixup and the parse-complete fixup of
            // SystemHardware.
            info.FixupRegistrar.AddParseCompleteFixupOrder(FixupName, SystemHardware.ParseCompleteFixupName);
        }

        private static void ParseCompleteFixup(Element element, IElementServices services)
        {
            var diagram = (SystemHardwareGroupDiagram)element;

            // If every child reports the same non-null group, that group is used. For example, two
            // children both in the Clocks group give one distinct value. Children in Clocks and
            // I/O, or a child with no service (null) beside one with a service, give two values,
            // and the stored id and name are used instead.
            if (!diagram.Components.OfType<ISystemDiagramContent>().Select(LookupGroupFromService).Distinct().TryGetSingleElement(out var group) || group == null)
            {
                group = SystemHardwareGroupProvider.CreateOrRetrieveSystemHardwareGroup(diagram._groupUniqueId, diagram._groupName);
            }
            
            diagram.SetGroup(group);
        }

        private static SystemHardwareGroup LookupGroupFromService(ISystemDiagramContent diagramContent)
        {
            // Returns null when the content has no system model content or no group service.
            return diagramContent.SystemModelContent?.QueryService<SystemHardwareGroupService>().FirstOrDefault()?.Group;
        }

        #region ILayoutableFactory Implementation

        ILayoutable ILayoutableFactory.Create(LayoutPolicy policy)
        {
            return new SystemHardwareGroupDiagramLayoutable(this, policy);
        }

        #endregion
    }
}
