/*
 * Defines a diagram function element whose node takes a generic tag reference plus error in and
 * yields only error out, with no reference output. The XML parser factory calls the private
 * constructor, which creates the empty component collection, and then Init, which adds the three
 * terminals. SetIconViewGeometry places the terminals on a 40 by 40 icon. BuildDfirNode produces a
 * TagDestroyNode from the terminal info and the dependencies derived from the build spec.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    [Element(
       ContainerAccessorName = TagBase.ElementContainingType,
           MenuText = TagBase.TagDestroySuffix,
           MenuTextTemplate = MenuItemText,
           Description = "O_jdoe_a08fdfa2-b0c9-4cb8-8eeb-355be0ebfef2",
           HelpKeyword = "O_jdoe_a08fdfa2-b0c9-4cb8-8eeb-355be0ebfef2",
           HelpLink = HelpLink,
           Kind = ElementKinds.Function,
           XmlNamespace = DataCommsNamespaceSchema.ParsableNamespaceName)]
    public class TagDestroy : TagBase
    {
        /// <summary>
        /// Local XML name used by both the parser factory attribute and XmlElementName.
        /// </summary>
        private const string ElementName = "TagDestroy";

        /// <summary>
        /// Accepts the generic tag reference type, not the tag configuration type that TagCreate's
        /// input takes.
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(
            Direction.Input,
            TagBaseNode.TagReferenceGenericDataType,
            TagBaseNode.ReferenceInTerminalName);

        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Created empty in the constructor and filled only by Init.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// The constructor is private, so the parser gets instances here, and Init always runs
        /// right after construction.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static TagDestroy Create(IElementCreateInfo elementCreateInfo)
        {
            TagDestroy element = new TagDestroy();
            element.Init(elementCreateInfo);
            return element;
        }

        private TagDestroy()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Base initialization runs first; unlike TagCreate, no qualified type dependencies are
        /// recorded, only the three terminals are added.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            _components.Add(_refInTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_errorOutTerminal);
        }
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);
            }
        }
        /// <summary>
        /// Only an input reference accessor exists, because this element has no reference output
        /// terminal.
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get
            {
                return _refInTerminal;
            }
        }
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }
        /// <summary>
        /// Inputs use left slots 0 and 3; the right edge carries only error out, at slot 3 with x =
        /// 40 matching the icon width, and right slot 0 stays empty.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 40, 40);
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 3);
        }
        /// <summary>
        /// No target scope lookup or refnum provider is involved here; the node receives null, the
        /// terminal info, and the dependencies built from the helper's build spec.
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new TagDestroyNode(
                null,
                terminalInfo,
                CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Singleton property symbol for the NodeTerminals serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TagDestroy>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
