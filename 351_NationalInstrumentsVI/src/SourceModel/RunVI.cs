/*
 * Defines a diagram node with six fixed terminals. The constructor builds them once, in one
 * ordered list that the indexed terminal properties, Components and the icon hotspot layout all
 * read by position. The serializer creates instances through Create, which runs the constructor
 * first, so the terminals and icon geometry exist before Initialize applies the element create
 * info. EnsureView redoes the icon or list layout according to its hints. BuildDfirNode supplies a
 * RunVINode for compilation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
using DfirNode = NationalInstruments.Dfir.Node;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An icon node which runs a specified VI
    /// </summary>
    public class RunVI : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Property symbol exposing the fixed node terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<RunVI>(
                PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Keys both the XML element name written for this node and the factory method registration
        /// used when loading, so saving and parsing agree only while both share this constant.
        /// </summary>
        private const string ElementName = "RunVI";

        /// <summary>
        /// Assigned only in the constructor and returned unchanged as Components, so the node's
        /// child elements are these six terminals in this order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region Construction

        /// <summary>
        /// Create a new instance of RunVI.
        /// </summary>
        protected RunVI()
        {
            var errorOut = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var referenceOut = new NodeTerminal(Direction.Output, DfirTypes.VIReference, "reference out");
            var errorIn = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var autoDispose = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "auto dispose");
            var waitUntilDone = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "wait until done");
            var referenceIn = new NodeTerminal(Direction.Input, DfirTypes.VIReference, "reference in");

            // Order is fixed: the outputs come first (error out, reference out), then the inputs
            // (error in, auto dispose, wait until done, reference in). The terminal properties and
            // SetIconViewGeometry index this list directly, so reordering the arguments changes
            // which terminal each one returns.
            _terminals = ReadOnlyList.Create(errorOut, referenceOut, errorIn, autoDispose, waitUntilDone, referenceIn);

            // Gives every new node icon-view bounds and hotspots during construction, so it has a
            // usable icon layout before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Factory method used only by Serializer
        /// </summary>
        /// <param name="elementCreateInfo">Element Create Info</param>
        /// <returns>A new instance of RunVI</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RunVI Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new RunVI();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #endregion

        #region IElement Interface

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        #endregion

        #region IView Interface

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint. Switching to the icon template
            // restores the fixed 40 by 40 geometry, any other template gets a full list
            // arrangement, and a bounds-only hint re-arranges just the list view outputs.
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

        #endregion

        #region Properties

        /// <summary>
        /// The error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// The reference out terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return _terminals[2]; }
        }

        /// <summary>
        /// The auto dispose terminal.
        /// </summary>
        public NodeTerminal AutoDisposeTerminal
        {
            get { return _terminals[3]; }
        }

        /// <summary>
        /// The wait until done terminal.
        /// </summary>
        public NodeTerminal WaitUntilDoneTerminal
        {
            get { return _terminals[4]; }
        }

        /// <summary>
        /// The reference in terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get { return _terminals[5]; }
        }

        #endregion

        #region Misc

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            // Every element of the list is a NodeTerminal, so the filter keeps all six, and the
            // array positions match the positions the properties use.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge (x = 40) and inputs on the left edge (x = 0), with y
            // spaced 10 apart from 5 to 35. The reference terminals are at the top (y = 5) and the
            // error terminals at the bottom (y = 35), so each in and out pair lines up across the
            // icon.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(0, 25);
            terminals[4].Hotspot = new SMPoint(0, 15);
            terminals[5].Hotspot = new SMPoint(0, 5);
        }

        #endregion

        /// <inheritdoc/>
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper) => RunVINode.Create(null);
    }
}
