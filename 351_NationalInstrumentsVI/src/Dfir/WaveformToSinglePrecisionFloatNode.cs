using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Converts a waveform to a single precision float type
    /// </summary>
    public sealed class WaveformToSinglePrecisionFloatNode : WaveformConversionNode, IOverloadGroup
    {
        /// <summary>
        /// Passed to CreateTerminalData as the output terminal's identifier; keep it distinct from
        /// the other conversion nodes' identifiers.
        /// </summary>
        internal const string OutputTerminalIdentifier = "single precision float";

        /// <summary>
        /// Reached only from Create, so every instance starts with terminal data built by
        /// CreateTerminalData.
        /// </summary>
        private WaveformToSinglePrecisionFloatNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) 
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto; the base copies state from
        /// nodeToCopy.
        /// </summary>
        private WaveformToSinglePrecisionFloatNode(Node parentNode, WaveformConversionNode nodeToCopy, NodeCopyInfo nodeCopyInfo) 
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a waveform to single precision float node
        /// </summary>
        /// <param name="diagram">The diagram to create the node within</param>
        /// <returns>A new instance of the single precision float node</returns>
        public static WaveformToSinglePrecisionFloatNode Create(Diagram diagram)
        {
            // Input is always a double analog waveform; the output is typed as a single analog
            // waveform.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo = CreateTerminalData(InputTerminalIdentifier, OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.SingleAnalogWaveform);

            return new WaveformToSinglePrecisionFloatNode(diagram, terminalInfo);
        }

        /// <summary>
        /// Copies the node into another diagram
        /// </summary>
        /// <param name="newParentNode">Node that the copy will be created on</param>
        /// <param name="copyInfo">Information for the copy. See <see cref="NodeCopyInfo" /></param>
        /// <returns>The copy of the node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor takes any Node as parent, so no cast is needed here.
            return new WaveformToSinglePrecisionFloatNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public string OverloadGroup => "NI:ToSinglePrecisionFloat";

        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformToSinglePrecisionFloatNode).ToString();

        /// <summary>
        /// The original node of the overload
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <inheritdoc />
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            // Forwards to the base so overload resolution uses the node's own side index.
            return base.GetSideIndexFromTerminal(terminal);
        }
    }
}
