/*
 * Base for nodes that compare a double analog waveform x with a double y and output a Boolean. The
 * constructor builds three fixed terminals, exposes them as Components, and lays out the icon
 * geometry, which is reapplied whenever the template hint switches back to icon. The
 * ComparisonMode value is set through a setter that enlists each change with the transaction
 * recruiter, and TransferProperties copies it to any destination that implements the same
 * interface. Documentation keys come from the subclass's element name with the shared prefix
 * removed, and from each terminal's identifier.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for waveform binary comparison nodes.
    /// </summary>
    public abstract class WaveformOverloadBinaryComparisonBaseNode : Node, IComparisonModeProperty
    {
        /// <summary>
        /// Order matters: SetIconViewGeometry assigns hotspots by position, so Item0 must remain
        /// the output.
        /// </summary>
        private ThreeItemEnumerable<Element> _terminals;
        /// <summary>
        /// The name must start with BaseElementName, because CreateDocumentation removes that many
        /// leading characters to form its key.
        /// </summary>
        private readonly string _elementName;

        /// <summary>
        /// The shared portion of the node name
        /// </summary>
        protected const string BaseElementName = "WaveformOverload";

        /// <summary>
        /// The "kind" of this node
        /// </summary>
        public abstract ComparisonNodeKind Kind { get; }

        /// <summary>
        /// Property symbol for Node.ComparisonMode.
        /// </summary>
        public static readonly PropertySymbol ComparisonModePropertySymbol = Element.ExposeStaticProperty<WaveformOverloadBinaryComparisonBaseNode>(
            "ComparisonMode",
            obj => obj.ComparisonMode,
            (obj, value) => obj.ComparisonMode = (ComparisonMode)value, PropertySerializers.CreateEnumSerializer<ComparisonMode>(), VI.SourceModel.ComparisonMode.CompareElements);

        /// <summary>
        /// The kind of comparison this node performs
        /// </summary>
        public ComparisonMode ComparisonMode
        {
            get
            {
                return _comparisonMode;
            }
            set
            {
                // The previous value is captured before assignment so the transaction item can
                // restore it.
                var oldValue = _comparisonMode;
                _comparisonMode = value;

                // The restore callback writes the field directly rather than calling the setter,
                // so an undo or redo does not enlist another item.
                TransactionRecruiter.EnlistPropertyItem(this, "ComparisonMode", oldValue, _comparisonMode, (c, _) => _comparisonMode = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// The comparison mode for the node
        /// </summary>
        private ComparisonMode _comparisonMode;

        /// <summary>
        /// <see cref="Element.TransferProperties(Content, PropertyTransferOptions)" />
        /// </summary>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            var destinationWithProperty = destination as IComparisonModeProperty;
            if (destinationWithProperty != null)
            {
                // Only the comparison mode is copied here; the base call transfers everything
                // else.
                destinationWithProperty.ComparisonMode = ComparisonMode;
            }
        }

        /// <summary>
        /// Constructor for <see cref="WaveformOverloadBinaryComparisonBaseNode" />
        /// </summary>
        protected WaveformOverloadBinaryComparisonBaseNode(string elementName, string resultTerminalId)
        {
            _elementName = elementName;
            // Only the output identifier varies by subclass, while the inputs are always named y
            // and x.
            _terminals = new ThreeItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, resultTerminalId),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "y"),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "x"),
            };

            SetIconViewGeometry();
        }

        private void SetIconViewGeometry()
        {
            // The icon is 30 by 30. The output sits mid-height on the right at (30,15), and the
            // inputs sit on the left with x at height 5 above y at height 20.
            Bounds = new SMRect(Left, Top, 30f, 30f);
            var terminalArray = _terminals.OfType<NodeTerminal>().ToArray();
            terminalArray[0].Hotspot = new SMPoint(30f, 15f);
            terminalArray[1].Hotspot = new SMPoint(0f, 20f);
            terminalArray[2].Hotspot = new SMPoint(0f, 5f);
        }

        /// <summary>
        /// <see cref="Node.Components" />
        /// </summary>
        public override IEnumerable<Element> Components 
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// <see cref="Element.EnsureView" />
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence, so a change that carries both hints never reaches
            // the bounds branch.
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
                // A bounds-only change keeps the outputs aligned to the right edge of the new
                // bounds.
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }

        /// <summary>
        /// <see cref="Element.CreateDocumentation" />
        /// </summary>
        protected override IDocumentation CreateDocumentation() =>
            StaticDocumentation.Retrieve(this, _elementName.Substring(BaseElementName.Length));

        /// <summary>
        /// <see cref="Element.CreateDocumentationForTerminal" />
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal) =>
            StaticDocumentation.Retrieve(this, terminal.TerminalIdentifier);

        /// <summary>
        /// Property symbol for Node.Terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<WaveformOverloadBinaryComparisonBaseNode>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
