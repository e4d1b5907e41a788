using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Pause VI node.
	/// </summary>
    public class PauseVI : Node, IDfirBuilderNodeProvider
    {
        #region NodeTerminals property symbol
        /// <summary>
        /// Symbol for NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<PauseVI>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
        
        #region private members

        /// <summary>
        /// Must match the name in the XmlParserFactoryMethod attribute on Create, or saved PauseVI
        /// elements will not be parsed back into this type.
        /// </summary>
        private const string ElementName = "PauseVI";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// This method exists for deserialization only
        /// The _terminals field must be initialized in the approriate c'tor
        /// </summary>
        protected PauseVI()
        {
            // The creation order fixes the index of each terminal: error out is 0, reference out
            // is 1, error in is 2 and reference in is 3.
            var ed = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var rd = new NodeTerminal(Direction.Output, NationalInstruments.Dfir.DfirTypes.VIReference, "reference out");
            var ec = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var rv = new NodeTerminal(Direction.Input, NationalInstruments.Dfir.DfirTypes.VIReference, "reference in");

            // The index-based terminal properties and SetIconViewGeometry both depend on this
            // order, so reordering these arguments moves terminals in the saved file and on the
            // icon.
            _terminals = ReadOnlyList.Create(ed, rd, ec, rv);

            // Runs in the constructor so that every instance, including one being parsed, starts
            // with icon bounds and hotspots before any view hints arrive.
            SetIconViewGeometry();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        /// <value>The error out terminal.</value>
        public NodeTerminal ErrorOutTerminal { get { return _terminals[0]; } }
        /// <summary>
        /// Gets the reference out terminal.
        /// </summary>
        /// <value>The reference out terminal.</value>
        public NodeTerminal ReferenceOutTerminal { get { return _terminals[1]; } }
        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        /// <value>The error in terminal.</value>
        public NodeTerminal ErrorInTerminal { get { return _terminals[2]; } }
        /// <summary>
        /// Gets the reference in terminal.
        /// </summary>
        /// <value>The reference in terminal.</value>
        public NodeTerminal ReferenceInTerminal { get { return _terminals[3]; } }

        #endregion

        #region public methods

        /// <summary>
        /// Exposes the owned components, currently, the terminals.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value>The xml element name.</value>
        public override XName XmlElementName { get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>New instance of this type.</returns>
        [XmlParserFactoryMethod(PauseVI.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PauseVI Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize is called after construction, so the terminals already exist when the
            // create info is applied.
            var element = new PauseVI();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Called when view is to be setup.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change fully rebuilds the layout; a bounds-only change only repositions
            // the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current position and forces a 40 by 40 icon; the hotspots below are
            // relative to this box.
            Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Outputs sit on the right edge (x = 40) and inputs on the left edge (x = 0), with
            // errors low at y = 35 and references high at y = 5.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }

        #endregion

        /// <summary>
        /// The builder ignores the terminal info and helper and always produces a PauseVINode with
        /// no parent.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.PauseVINode.Create(null);
        }
    }
}
