using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    ///     SourceModel node for the Open Component Reference <see cref="OpenComponentReferenceNode" /> function.
    /// </summary>
    public sealed class OpenComponentReference : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This must match the name in the XmlParserFactoryMethod attribute so serialized nodes can
        /// be parsed back.
        /// </summary>
        private const string ElementName = "OpenComponentReference";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// NodeTerminalsPropertySymbol exposed to the property system.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<OpenComponentReference>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        ///     Components property provider for the node
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        ///     The XML element name used in XML serialization.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Terminal for error out.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[0];

        /// <summary>
        /// Terminal for component reference.
        /// </summary>
        public NodeTerminal ComponentReferenceOutTerminal => _terminals[1];

        /// <summary>
        /// Terminal for error in.
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[2];

        /// <summary>
        /// Terminal for component name.
        /// </summary>
        public NodeTerminal NameTerminal => _terminals[3];

        /// <summary>
        /// Terminal for application reference.
        /// </summary>
        public NodeTerminal ApplicationReferenceInTerminal => VIFeatureToggles.IsApplicationReferenceEnabled ? _terminals[4] : null;

        /// <summary>
        ///     Element create factory method used by LabVIEW's XML Element Serialization Architecture.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information used in parsing.</param>
        /// <returns>The new instance of OpenComponentReference</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static OpenComponentReference Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so instances come only from this factory, which builds
            // the terminals first and then applies the serialized data.
            var fn = new OpenComponentReference();
            fn.Initialize(elementCreateInfo);
            return fn;
        }

        private OpenComponentReference()
        {
            // The terminals come from the same terminal info that the compiler node uses, so the
            // count and order follow OpenComponentReferenceNode. A fifth terminal is read only
            // when the application-reference toggle is on.
            _terminals = new List<NodeTerminal>(GetTerminalInfo().CreateSourceModelTerminals());
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            // Each terminal is registered as a component before base initialization runs, so they
            // are attached to this node when the serialized state is applied.
            foreach (var component in Components)
            {
                OnComponentInserted(component);
            }

            base.Initialize(info);
        }

        /// <summary>
        ///     Called to ensure this node has a view.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out the whole node; a bounds-only change rearranges just
            // the outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Fixed 40 by 40 icon with outputs at x = 40 and inputs at x = 0. Index 4 is touched only
        /// when the toggle is on, matching the conditional accessor ApplicationReferenceInTerminal.
        /// </summary>
        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(this.Left, this.Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(0, 15);
            if (VIFeatureToggles.IsApplicationReferenceEnabled)
            {
                terminals[4].Hotspot = new SMPoint(0, 5);
            }

        }

        /// <summary>
        /// This is the single source of terminal layout shared with the compiler node.
        /// </summary>
        private IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            return OpenComponentReferenceNode.CreateTerminalInfo();
        }

        /// <summary>
        ///     Builds the DFIR node corresponding to this SourceModel Node.
        /// </summary>
        /// <returns>The newly built {OpenComponentReferenceNode} node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Built without terminal info; it relies on the terminal order coming from
            // CreateTerminalInfo.
            return OpenComponentReferenceNode.Create(null);
        }
    }
}
