using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a comparison operation (&lt;, &gt;, &lt;=, &gt;=, = or ≠) between two waveforms.
    /// </summary>
    /// <remarks>
    /// <para>This class is abstract. Instantiate one of its derived classes to use this functionality.
    /// The <see cref="WaveformBinaryComparisonOperation.Kind" /> property defines the primitive wired to the node.</para>
    /// <para>The node has two input terminals:
    /// <list type="bullet">
    /// <item><c>x</c></item>
    /// <item><c>y</c></item>
    /// </list>
    /// The two input terminal values are compared for the condition specified by the <see cref="WaveformBinaryComparisonOperation.ComparisonMode" /> and the result is sent
    /// out the single output terminal.
    /// </para>
    /// </remarks>
    public abstract class WaveformBinaryComparisonOperation : Node, IComparisonModeProperty
    {
        /// <summary>
        /// Order is fixed as output, y, x; OutputTerminal, YTerminal, XTerminal and the icon
        /// hotspots all read these indexes, so reordering the list silently swaps which terminal
        /// each property returns.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        private ComparisonMode _comparisonMode;
        private readonly string _elementName;
        /// <summary>
        /// Derived element names must begin with this prefix; documentation lookup strips exactly
        /// this many characters to get the resource key.
        /// </summary>
        protected const string BaseElementName = "WaveformOverload";
        /// <summary>
        /// The kind of comparison primitive this node represents.
        /// </summary>
        public abstract ComparisonNodeKind Kind { get; }
        /// <summary>
        /// Specifies the element(s) that determine the result.
        /// </summary>
        public ComparisonMode ComparisonMode
        {
            get
            {
                return _comparisonMode;
            }
            set
            {
                // The old value is captured before assignment so the transaction can restore it on
                // undo through the callback below.
                var oldValueOfComparisonMode = _comparisonMode;
                _comparisonMode = value;
                // Enlisted as a semantic change, so undo and redo replay the mode through the
                // lambda rather than through this setter, which avoids re-enlisting.
                TransactionRecruiter.EnlistPropertyItem(this, "ComparisonMode", oldValueOfComparisonMode, _comparisonMode, (ComparisonMode v, TransactionItemCallbackReason _) => _comparisonMode = v, TransactionHints.Semantic);
            }
        }
        /// <include file='Element.xml' path='doc/method[@name="TransferProperties"]/*' />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            // Transfer IComparisonModeProperty
            IComparisonModeProperty comparisonModeItem = destination as IComparisonModeProperty;
            // Only destinations that also expose a comparison mode receive it; other content gets
            // just the base properties.
            if (comparisonModeItem != null)
            {
                comparisonModeItem.ComparisonMode = this.ComparisonMode;
            }
        }
        /// <summary>
        /// Create instance with supplied arguments.  Used by specialized constructors.
        /// </summary>
        /// <param name="elementName">The element name.</param>
        /// <param name="outputTerminalIdentifier">Output terminal identifier.</param>
        protected WaveformBinaryComparisonOperation(string elementName, string outputTerminalIdentifier)
        {
            _elementName = elementName;
            // Checked before anything else because CreateDocumentation takes a substring past the
            // prefix length, which would misread or fail for a name that lacks the prefix.
            Log.Assert(3073151121u, _elementName.StartsWith(BaseElementName), "Waveform binary comparison node name should start with WaveformOverload");
           var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Boolean, outputTerminalIdentifier);
           var terminalY = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
           // The operands differ in type: x is a double analog waveform and y a plain double, so
           // only x carries waveform data.
           var terminalX = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "x");
           // The list order here, not creation order, sets the indexes the terminal properties and
           // layout rely on.
           _terminals = ReadOnlyList.Create(outputTerminal, terminalY, terminalX);
              SetIconViewGeometry();
        }
        private void SetIconViewGeometry()
        {
            // Icon view is a fixed 30 by 30 box at the current position; hotspots below are
            // relative to it.
            Bounds = new SMRect(Left, Top, 30, 30);
            var inOutTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Index 0 is the output, placed on the right edge at mid-height (30, 15); y sits low
            // on the left (0, 20) and x high (0, 5).
            inOutTerminals[0].Hotspot = new SMPoint(30, 15);
            inOutTerminals[1].Hotspot = new SMPoint(0, 20);
            inOutTerminals[2].Hotspot = new SMPoint(0, 5);
        }
        /// <summary>
        /// The output terminal that represents the result of the operation.
        /// </summary>
        public NodeTerminal OutputTerminal { get { return _terminals[0]; } }
        /// <summary>
        /// The input terminal representing the right-hand operand.
        /// </summary>
        public NodeTerminal YTerminal { get { return _terminals[1]; } }
        /// <summary>
        /// The input terminal representing the left-hand operand.
        /// </summary>
        public NodeTerminal XTerminal { get { return _terminals[2]; } }
        /// <include file='Element.xml' path='doc/property[@name="Components"]/*' />
        public override IEnumerable<Element> Components { get { return _terminals; } }
        /// <include file='Element.xml' path='doc/method[@name="EnsureView"]/*' />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; when both are present only the
            // template branch runs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if(hints.HasBoundsHint())
            {
                // Resizing keeps outputs on the right edge instead of restoring the fixed icon
                // layout.
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }
        /// <summary>
        /// Creates the documentation instance.
        /// </summary>
        /// <returns>The created documentation instance.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            // For an element name of the prefix followed by a suffix, only the suffix is used as
            // the help key.
            return ResourceBasedDocumentation.Retrieve(Host, this, _elementName.Substring(BaseElementName.Length));
        }
        /// <summary>
        /// Creates the documentation instance for the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal on which documentation provider is requested.</param>
        /// <returns>The created documentation instance.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Terminal help is looked up by the terminal identifier alone, so identifiers passed
            // by derived classes double as resource keys.
            return ResourceBasedDocumentation.Retrieve(Host, this, terminal.TerminalIdentifier);
        }
        /// <summary>
        /// Dynamic property symbol for the <see cref="ComparisonMode"/> property.
        /// </summary>
        public static readonly PropertySymbol ComparisonModePropertySymbol = Element.ExposeStaticProperty<WaveformBinaryComparisonOperation>("ComparisonMode", obj => obj.ComparisonMode, (obj, value) => obj.ComparisonMode = (ComparisonMode)value, PropertySerializers.CreateEnumSerializer<ComparisonMode>(), ComparisonMode.CompareElements);
        /// <summary>
        /// Dynamic property symbol for the <see cref="OutputTerminal"/>, <see cref="YTerminal"/> and <see cref="XTerminal"/> terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaveformBinaryComparisonOperation>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
