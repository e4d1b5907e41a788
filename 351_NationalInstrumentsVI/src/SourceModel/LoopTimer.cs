using System.Windows;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.Restricted;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using Diagram = NationalInstruments.SourceModel.Diagram;
using Direction = NationalInstruments.SourceModel.Direction;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Loop timer implements the timer operations
    /// </summary>
    [LocalizedDisplayNameTypeKey(typeof(LocalizedStrings), nameof(LocalizedStrings.LoopTimer_DisplayName))]
    public class LoopTimer : TimingOperation, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The local name written to and read from saved files; the factory attribute and
        /// XmlElementName share it.
        /// </summary>
        private const string ElementName = "LoopTimer";
        /// <summary>
        /// The name of the period terminal.
        /// </summary>
        private const string InputTerminalIdentifier = "loop period";

        /// <summary>
        /// Index 0 is the output and index 1 the period input, so InputTerminal depends on this
        /// order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value></value>
        /// <seealso cref="Element.XmlElementName" />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Changes the view of the icon to a Loop Timer.
        /// </summary>
        protected sealed override void SetIconViewGeometry()
        {
            base.SetIconViewGeometry();
            // Runs after the base geometry so this hotspot overrides any the base assigns to the
            // input.
            InputTerminal.Hotspot = new SMPoint(0, 20);
        }

        /// <summary>
        /// Gets the input terminal to this Loop Timer.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <summary>
        /// Returns components that are children of this element in the logical model.
        /// </summary>
        /// <value></value>
        /// <seealso cref="NationalInstruments.SourceModel.Element.Components" />
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// xml factory method
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="elementCreateInfo" /></param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static LoopTimer Create(IElementCreateInfo elementCreateInfo)
        {
            var timer = new LoopTimer();
            timer.Initialize(elementCreateInfo);
            return timer;
        }

        /// <summary>
        /// Creates a timing operation.
        /// </summary>
        private LoopTimer()
        {
            var period = new NodeTerminal(Direction.Input, SolvaNia.UInt32, InputTerminalIdentifier);
            // Terminals must exist before SetIconViewGeometry, which reads InputTerminal.
            _terminals = ReadOnlyList.Create(CreateOutputTerminal(), period);
            SetIconViewGeometry();
        }

        #region IDfirBuilderNodeProvider Implementation
        /// <summary>
        /// Creates a Dfir node.
        /// </summary>
        /// <param name="terminalInfo">Used to get the DfirRoot that the Dfir node belongs to.</param>
        /// <param name="helper">Helps create the Dfir node with the plugin.</param>
        /// <returns>Returns the Dfir node created by the node provider.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The node gets no diagram and ignores terminalInfo and helper; only CounterSize and
            // Units are copied from the source element.
            var dfirNode = new LoopTimerNode((NationalInstruments.Dfir.Diagram)null)
            {
                CounterSize = CounterSize,
                Units = Units
            };
            return dfirNode;
        }
        #endregion
    }
}
