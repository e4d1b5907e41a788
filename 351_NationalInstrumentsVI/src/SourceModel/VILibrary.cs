using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a VI Library (LVLIB) inside a diagram which results in passing the Path of the VI Library.
    /// </summary>
    public class VILibrary : Node, IDfirBuilderNodeProvider
    {
        #region Node

        /// <summary>
        /// Gets the terminal emitted from this node
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        #endregion

        #region Element

        /// <summary>
        /// Outputs contained within this node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the name of the element return by the XmlElementName property.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        #endregion

        #region Factory Methods

        /// <summary>
        /// Create a new instance of a VILibrary
        /// </summary>
        /// <param name="elementCreateInfo">Element creation context</param>
        /// <returns>Created instance</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static VILibrary Create(IElementCreateInfo elementCreateInfo)
        {
            // The private constructor already builds the terminal and icon geometry, so Initialize
            // only applies the creation context on top of that state.
            var element = new VILibrary();
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion

        #region Model

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout; a bounds-only change just repositions
            // the outputs of the list view.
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
                ArrangeListViewOutputs();
            }
        }

        #endregion Model

        #region Implementation

        /// <summary>
        /// Populates the icon view dimensions and terminal positions
        /// </summary>
        private void SetIconViewGeometry()
        {
            // width, height
            Bounds = new SMRect(Left, Top,
                30f, 30f);
            // The node has exactly one terminal, so index 0 is the path output; its hotspot sits
            // on the right edge at half height (30 by 30 gives 30, 15).
            _terminals.OfType<NodeTerminal>().ToArray()[0].Hotspot = new SMPoint(
                30f,
                15f);
        }
        #endregion

        #region IDfirBuilderProvider Implementation

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive is created without any terminal information, so the DFIR node does not
            // depend on terminalInfo or helper.
            return NationalInstruments.VI.Dfir.VILibraryPrimitive.Create(null);
        }

        #endregion IDfirBuilderProvider Implementation

        #region Private Implementation
        /// <summary>
        /// Construction order matters: _terminals must be assigned before SetIconViewGeometry,
        /// which indexes into it.
        /// </summary>
        private VILibrary()
        {
            // Declare the terminal as being with Direction.Other (no port direction) so that the terminal is omitted from the icon.
            var outputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Other, SolvaNia.Path, "path");
            // A fixed one-element list; OutputTerminal and the icon geometry both rely on the path
            // terminal being at index 0.
            _terminals = ReadOnlyList.ToReadOnlyList(outputTerminal);
            SetIconViewGeometry();
        }

        /// <summary>
        /// Contains a element for the VILibrary's result terminal.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute so that saving and loading use
        /// the same element name.
        /// </summary>
        private const string ElementName = "VILibrary";

        #endregion Private Implementation

        /// <summary>
        /// Property symbol exposing the fixed node terminals of this node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<VILibrary>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
