using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Converts a waveform to a single precision complex type
    /// </summary>
    public sealed class WaveformToSinglePrecisionComplexNode : WaveformConversionNode, IOverloadGroup
    {
        /// <summary>
        /// Passed to CreateTerminalData as the output terminal's identifier; keep it distinct from
        /// the other conversion nodes' identifiers.
        /// </summary>
        internal const string OutputTerminalIdentifier = "single precision complex";

        /// <summary>
        /// Reached only from Create, so every instance starts with terminal data built by
        /// CreateTerminalData.
        /// </summary>
        private WaveformToSinglePrecisionComplexNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) 
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto; the base copies state from
        /// nodeToCopy.
        /// </summary>
        private WaveformToSinglePrecisionComplexNode(Node parentNode, WaveformConversionNode nodeToCopy, NodeCopyInfo nodeCopyInfo) 
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a waveform to single precision complex node
        /// </summary>
        /// <param name="diagram">The diagram to create the node within</param>
        /// <returns>A new instance of the single precision complex node</returns>
        public static WaveformToSinglePrecisionComplexNode Create(Diagram diagram)
        {
            // Input is always a double analog waveform; the output is typed as a complex single
            // analog waveform.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo = CreateTerminalData(InputTerminalIdentifier, OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.ComplexSingleAnalogWaveform);

            return new WaveformToSinglePrecisionComplexNode(diagram, terminalInfo);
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
            return new WaveformToSinglePrecisionComplexNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public string OverloadGroup => "NI:ToSinglePrecisionComplex";

        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformToSinglePrecisionComplexNode).ToString();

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
