/*
 * Defines a diagram function element whose node takes a value of the generic tag configuration
 * type plus error in, and yields a read/write tag reference plus error out. The XML parser factory
 * builds the element with the private constructor and then calls Init, which registers the four
 * fixed terminals as owned components and records two qualified type-definition dependencies.
 * SetIconViewGeometry lays the terminals out on a 40 by 40 icon. BuildDfirNode turns the element
 * into a TagCreateNode for compilation and gives it a refnum provider built from the owning target
 * scope.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.DataComms.DataTypes;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    [Element(
       ContainerAccessorName = TagBase.ElementContainingType,
           MenuText = TagBase.TagCreateSuffix,
           MenuTextTemplate = MenuItemText,
           Description = "O_jdoe_59027899-e9f9-445c-a25d-01db96c47bbc",
           HelpKeyword = "O_jdoe_59027899-e9f9-445c-a25d-01db96c47bbc",
           HelpLink = HelpLink,
           Kind = ElementKinds.Function,
           XmlNamespace = DataCommsNamespaceSchema.ParsableNamespaceName)]
    public class TagCreate : TagBase
    {
        /// <summary>
        /// Local XML name, shared by the parser factory attribute and XmlElementName so that saving
        /// and loading agree on the same element name.
        /// </summary>
        private const string ElementName = "TagCreate";

        /// <summary>
        /// Input of the generic tag configuration type; the output _refOutTerminal has a different
        /// type, the read/write tag reference, so the reference type changes across this node.
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(
            Direction.Input,
            TagBaseNode.TagConfigurationGenericDataType,
            TagBaseNode.ReferenceInTerminalName);
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(
            Direction.Output,
            TagBaseNode.ReadWriteTagReferenceDataType,
            TagBaseNode.ReferenceOutTerminalName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Owning collection for the terminals; the constructor creates it empty and only Init
        /// fills it, so Components is empty until Init has run.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Entry point the XML parser uses for this element in the DataComms namespace; the
        /// constructor is private, so instances come from here, with Init always following
        /// construction.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static TagCreate Create(IElementCreateInfo elementCreateInfo)
        {
            TagCreate element = new TagCreate();
            element.Init(elementCreateInfo);
            return element;
        }

        private TagCreate()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Base initialization runs before the terminals are added; the terminals are readonly
        /// instances created with the element, so each element owns exactly one set of four.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            _components.Add(_refInTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // Records dependencies on the configuration and tag configuration qualified names from
            // DataCommsRefnumInformation, added to the base element's QualifiedDependencies on
            // every Init.
            QualifiedDependencies.Add(new TypeDefinitionDependency(
                this,
                DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(
                this,
                DataCommsRefnumInformation.TagConfigurationQualifiedName));
        }
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);
            }
        }
        public NodeTerminal RefInTerminal
        {
            get
            {
                return _refInTerminal;
            }
        }
        public NodeTerminal RefOutTerminal
        {
            get
            {
                return _refOutTerminal;
            }
        }
        /// <summary>
        /// Returns the owned terminal collection, so code walking this element's children sees the
        /// four terminals once Init has run.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }
        /// <summary>
        /// The icon is 40 by 40; inputs sit on the left edge at slots 0 and 3, and outputs sit on
        /// the right edge at the same slots with x = 40 to match the width, so each reference pair
        /// and each error pair line up across the icon.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 40, 40);
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 3);
        }
        /// <summary>
        /// Looks up the owning target scope so the DataCommsRefnumProvider is built for that
        /// scope's TargetScope; the first node argument is null, and the dependencies come from the
        /// base CreateDependencies applied to the helper's build spec.
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            var source = this.GetOwningTargetScope();
            return new TagCreateNode(
                null,
                terminalInfo,
                new DataCommsRefnumProvider(source.TargetScope),
                CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Singleton property symbol for the NodeTerminals serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TagCreate>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
