/*
 * Builds the node's terminals from the terminal info that VI.Dfir.OpenGllByPathNode supplies,
 * exposes them as the node's Components, and places them on a fixed 40 by 40 icon. EnsureView
 * re-applies that icon layout or a list layout when the template changes, and only rearranges list
 * outputs when just the bounds change. BuildDfirNode turns the element into its compiler node.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// OpenGllByPath NIGLOpenGllByPath.h
    /// Opens a specified library.
    /// </summary>
    public sealed class OpenGllByPath : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// PropertySymbol for tracking the lifetime-managed NodeTerminals of this node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<OpenGllByPath>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// XML Element name for the OpenGllByPath node in vi.xml
        /// </summary>
        public const string ElementName = "OpenGllByPath";

        private readonly IEnumerable<Element> _terminals;

        private OpenGllByPath()
        {
            _terminals = new List<Element>();
            var terminalInfo = GetTerminalInfo();
            // The terminals must exist before SetIconViewGeometry runs, because that method
            // indexes into them.
            _terminals = terminalInfo.CreateSourceModelTerminals();
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <seealso cref="SourceElement.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates the Element from the VI file.
        /// </summary>
        /// <param name="elementCreateInfo">The input element to be created.</param>
        /// <returns>Newly created Element.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static OpenGllByPath Create(IElementCreateInfo elementCreateInfo)
        {
            //do not replace any references in this method!
            var result = new OpenGllByPath();
            result.Init(elementCreateInfo);
            return result;
        }
        
        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence: when both a template and a bounds hint are
            // present, only this branch runs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change never re-applies the icon geometry, even in the icon
                // template.
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top but always resets the size to 40 by 40, discarding
            // any resize.
            Bounds = new SMRect(Left, Top, 40, 40);

            // Hotspots are assigned by position in the terminal info's order, so at least five
            // NodeTerminals are required or the indexing below throws.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Terminals 0 and 1 sit on the right edge at y 35 and 5; terminals 2, 3 and 4 sit on
            // the left edge at y 35, 15 and 5.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 5);
            nodeTerminals[2].Hotspot = new SMPoint(0, 35);
            nodeTerminals[3].Hotspot = new SMPoint(0, 15);
            nodeTerminals[4].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            var openGllByPathNode = VI.Dfir.OpenGllByPathNode.Create(null);
            return openGllByPathNode;
        }

        private CommonPluginNodeInfo GetTerminalInfo()
        {
            return VI.Dfir.OpenGllByPathNode.CreateTerminalInfo();
        }
    }
}
