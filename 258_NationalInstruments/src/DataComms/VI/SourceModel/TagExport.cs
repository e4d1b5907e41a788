/*
 * Defines a diagram function element whose node takes a generic tag reference, a Name string, a
 * Boolean input and error in, and outputs a tag reference of the same generic type plus error out.
 * A UInt16 scope input exists as a field, but Init adds it to the owned components only when the
 * Future code readiness level is allowed. Elements are built by the parser factory, the private
 * constructor and then Init. SetIconViewGeometry places terminals on the left, bottom and right
 * edges of a 40 by 40 icon, and BuildDfirNode yields a TagExportNode.
 */
using System;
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
           MenuText = TagBase.TagExportSuffix,
           MenuTextTemplate = MenuItemText,
           Description = "O_jdoe_12138e6e-6232-473c-935d-ef73d68ba254",
           HelpKeyword = "O_jdoe_12138e6e-6232-473c-935d-ef73d68ba254",
           HelpLink = HelpLink,
           Kind = ElementKinds.Function,
           XmlNamespace = DataCommsNamespaceSchema.ParsableNamespaceName)]
    public class TagExport : TagBase
    {
        /// <summary>
        /// Local XML name used by both the parser factory attribute and XmlElementName.
        /// </summary>
        private const string ElementName = "TagExport";

        private readonly NodeTerminal _refInTerminal = new NodeTerminal(
            Direction.Input,
            TagBaseNode.TagReferenceGenericDataType,
            TagBaseNode.ReferenceInTerminalName);
        /// <summary>
        /// Terminal name is the literal "Name" rather than a shared constant, unlike the reference
        /// and error terminals.
        /// </summary>
        private readonly NodeTerminal _nameTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.String,
            "Name");
        /// <summary>
        /// Constructed for every element, but it becomes a component only when the readiness check
        /// in Init passes.
        /// </summary>
        private readonly NodeTerminal _scopeTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.UInt16,
            "Scope");
        /// <summary>
        /// The terminal's name is the literal "arw", which differs from its field name, so any
        /// lookup by terminal name has to use "arw".
        /// </summary>
        private readonly NodeTerminal _allowRemoteWritesTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Boolean,
            "arw");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            DataCommsBaseNode.ErrorInTermName);
        /// <summary>
        /// Uses the same generic tag reference type as the input reference.
        /// </summary>
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(
            Direction.Output,
            TagBaseNode.TagReferenceGenericDataType,
            TagBaseNode.ReferenceOutTerminalName);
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
        public static TagExport Create(IElementCreateInfo elementCreateInfo)
        {
            TagExport element = new TagExport();
            element.Init(elementCreateInfo);
            return element;
        }

        private TagExport()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Because of the conditional scope terminal, the element has six terminals when Future
        /// readiness is not allowed and seven when it is.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            _components.Add(_refInTerminal);
            _components.Add(_nameTerminal);
            // AllowReadiness decides, at the time Init runs, whether the scope input becomes part
            // of this element.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Future))
                _components.Add(_scopeTerminal);
            _components.Add(_allowRemoteWritesTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);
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
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }
        /// <summary>
        /// The left edge holds ref, Name and error in at slots 0, 1 and 3. Scope and arw sit on the
        /// bottom edge at slots 1 and 2, with 40 passed as the icon width. The outputs mirror ref
        /// and error on the right edge at x = 40. The scope hotspot is assigned whether or not Init
        /// added that terminal to the components.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 40, 40);
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _nameTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _scopeTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, 40);
            _allowRemoteWritesTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 2, 40);
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 3);
        }
        /// <summary>
        /// The node receives null, the terminal info, and the dependencies built from the helper's
        /// build spec; no target scope lookup is made.
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new TagExportNode(
                null,
                terminalInfo,
                CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Singleton property symbol for the NodeTerminals serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TagExport>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
