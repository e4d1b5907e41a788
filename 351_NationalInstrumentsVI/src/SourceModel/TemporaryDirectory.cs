/*
 * Defines a diagram node with no inputs and a single path output for the temporary directory. The
 * constructor wraps that one terminal in a read-only list and sets a 30 by 30 icon, and Create
 * runs Initialize after that. EnsureView switches between icon and list layouts based on the
 * hints, and BuildDfirNode hands compilation to TemporaryDirectoryPrimitive.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using DfirNode = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a TemporaryDirectory primitive.
    /// </summary>
    public class TemporaryDirectory : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This name is shared by XmlElementName and the parser factory attribute on Create, so
        /// both must keep the same value for saved nodes to load as this type.
        /// </summary>
        private const string ElementName = "TemporaryDirectory";
        private const string ViNamespaceName = "http://www.vendor.example/LabVIEW.VI";
        /// <summary>
        /// This read-only list holds exactly one NodeTerminal, fixed at construction, so
        /// OutputTerminal reads index 0 without a cast.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private TemporaryDirectory()
        {
            var temporaryDirectoryPathTerminal = new NodeTerminal(Direction.Output, SolvaNia.Path, "path");
            // The list holds only this terminal, so the Table of Contents has a single entry at
            // index 0.
            _terminals = ReadOnlyList.ToReadOnlyList(temporaryDirectoryPathTerminal);
            SetIconViewGeometry();
        }

        #region Table of Contents
        /// <summary>
        ///  Path (0)
        /// </summary>
        #endregion

        #region Node Public Properties
        public NodeTerminal OutputTerminal
        {
            // Index 0 is valid because the constructor always puts exactly one terminal in the
            // list.
            get { return _terminals[0]; }
        }

        /// <summary>
        /// The terminals.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value>
        /// The xml element name.
        /// </value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ViNamespaceName); }
        }

        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<TemporaryDirectory>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Implements the IXmlParser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">An ElementCreateInfo struct with information needed to
        /// initialize or reset this element.</param>
        [XmlParserFactoryMethod(ElementName, ViNamespaceName)]
        public static TemporaryDirectory Create(IElementCreateInfo elementCreateInfo)
        {
            var newNode = new TemporaryDirectory();
            newNode.Initialize(elementCreateInfo);
            return newNode;
        }

        /// <summary>
        /// Template hints choose icon geometry or list arrangement, and a hint with only bounds
        /// rearranges the outputs. Any other hint changes nothing.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // Icon view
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
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Left and Top are kept and the size is fixed at 30 by 30.
            Bounds = new SMRect(Left, Top, 30, 30);
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The path output sits on the right edge at half the height, 30 / 2 = 15.
            nodeTerminals[0].Hotspot = new SMPoint(30, 15);
        }

        /// <summary>
        /// BuildDfirNode
        /// </summary>
        /// <param name="terminalInfo">Dfir node's terminal info</param>
        /// <param name="helper">IPluginNodeDfirBuilderHelper</param>
        /// <returns>Dfir node</returns>
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node comes from TemporaryDirectoryPrimitive's factory, which is called
            // with null.
            return TemporaryDirectoryPrimitive.Create(null);
        }
    }
}
