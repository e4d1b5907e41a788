/*
 * Defines a diagram function element whose node takes a string reference, a generic tag proxy
 * reference, an Int32 timeout and error in, and yields a string reference, a proxy reference, a
 * timed out flag and error out. The scope input is added to the owned components only when Future
 * code readiness is allowed. Elements are built by the parser factory, the private constructor and
 * then Init. SetIconViewGeometry uses four slots on each side of a 40 by 40 icon,
 * GetDefaultValueForTerminal supplies 10000 as the timeout default, SpecificKind carries a
 * Synchronous suffix, and BuildDfirNode yields a TagLinkNode.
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
           MenuText = TagBase.TagLinkSuffix,
           MenuTextTemplate = MenuItemText,
           Description = "O_jdoe_8a8bb6b9-25fd-48fd-b292-7bf558ef570c",
           HelpKeyword = "O_jdoe_8a8bb6b9-25fd-48fd-b292-7bf558ef570c",
           HelpLink = HelpLink,
           Kind = ElementKinds.Function,
           XmlNamespace = DataCommsNamespaceSchema.ParsableNamespaceName)]
    public class TagLink : TagBase
    {
        /// <summary>
        /// Local XML name used by both the parser factory attribute and XmlElementName.
        /// </summary>
        private const string ElementName = "TagLink";

        /// <summary>
        /// Despite using ReferenceInTerminalName, this input is a plain string rather than a tag
        /// reference type, and RefInTerminal returns this terminal rather than the proxy input.
        /// </summary>
        private readonly NodeTerminal _tagRefInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.String,
            TagBaseNode.ReferenceInTerminalName);
        /// <summary>
        /// Carries the generic tag reference type under the literal name "proxy in".
        /// </summary>
        private readonly NodeTerminal _proxyRefInTerminal = new NodeTerminal(
            Direction.Input,
            TagBaseNode.TagReferenceGenericDataType,
            "proxy in");
        /// <summary>
        /// Int32 input whose default of 10000 comes from GetDefaultValueForTerminal.
        /// </summary>
        private readonly NodeTerminal _timeoutTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Int32,
            "timeout");
        /// <summary>
        /// Named with a lower-case "scope", while TagExport's scope terminal is named "Scope".
        /// </summary>
        private readonly NodeTerminal _scopeTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.UInt16,
            "scope");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _tagRefOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.String,
            TagBaseNode.ReferenceOutTerminalName);
        private readonly NodeTerminal _proxyRefOutTerminal = new NodeTerminal(
            Direction.Output,
            TagBaseNode.TagReferenceGenericDataType,
            "proxy out");
        /// <summary>
        /// Boolean output named "timed out"; it is the only output with no matching input.
        /// </summary>
        private readonly NodeTerminal _timedoutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Boolean,
            "timed out");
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
        public static TagLink Create(IElementCreateInfo elementCreateInfo)
        {
            TagLink element = new TagLink();
            element.Init(elementCreateInfo);
            return element;
        }

        private TagLink()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// After base initialization, this adds eight terminals, or nine when Future readiness
        /// allows the scope input; inputs are added before outputs.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            _components.Add(_tagRefInTerminal);
            _components.Add(_proxyRefInTerminal);
            _components.Add(_timeoutTerminal);
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Future))
                _components.Add(_scopeTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_tagRefOutTerminal);
            _components.Add(_proxyRefOutTerminal);
            _components.Add(_timedoutTerminal);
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
        /// Both reference accessors expose the string terminals; the proxy terminals have no public
        /// accessor in this class.
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get
            {
                return _tagRefInTerminal;
            }
        }
        public NodeTerminal RefOutTerminal
        {
            get
            {
                return _tagRefOutTerminal;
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
        /// Appends "Synchronous" to the kind the base reports; for example, a base kind K becomes
        /// KSynchronous.
        /// </summary>
        public override string SpecificKind
        {
            get { return base.SpecificKind + "Synchronous"; }
        }

        /// <summary>
        /// The proxy terminals take slot 0 on both edges and the string references take slot 1, so
        /// here the reference accessors point at slot 1, unlike the other tag elements, where the
        /// reference is at slot 0. Timeout and timed out share slot 2, error uses slot 3, and scope
        /// sits at bottom slot 1 with width 40, whether or not it was added as a component.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 40, 40);
            _proxyRefInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);

            _tagRefInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _scopeTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, 40);

            _proxyRefOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 0);
            _tagRefOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 1);
            _timedoutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 2);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 3);
        }
        /// <summary>
        /// Compares against this element's own timeout field, so only that terminal gets 10000,
        /// boxed as an int. Every other terminal falls through to the base default.
        /// </summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            if (terminal == _timeoutTerminal)
            {
                return 10000;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }
        /// <summary>
        /// The node receives null, the terminal info, and the dependencies built from the helper's
        /// build spec; no target scope lookup is made.
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new TagLinkNode(
                null,
                terminalInfo,
                CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Singleton property symbol for the NodeTerminals serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TagLink>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
