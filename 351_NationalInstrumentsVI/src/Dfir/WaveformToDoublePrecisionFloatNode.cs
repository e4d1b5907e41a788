using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Converts a waveform to a double precision float type
    /// </summary>
    public sealed class WaveformToDoublePrecisionFloatNode : WaveformConversionNode, IOverloadGroup
    {
        /// <summary>
        /// Passed to CreateTerminalData as the output terminal's identifier; keep it distinct from
        /// the other conversion nodes' identifiers.
        /// </summary>
        internal const string OutputTerminalIdentifier = "double precision float";

        /// <summary>
        /// Reached only from Create, so every instance starts with terminal data built by
        /// CreateTerminalData.
        /// </summary>
        private WaveformToDoublePrecisionFloatNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto; the base copies state from
        /// nodeToCopy.
        /// </summary>
        private WaveformToDoublePrecisionFloatNode(Node parentNode, WaveformConversionNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a waveform to double precision float node
        /// </summary>
        /// <param name="diagram">The diagram to create node within</param>
        /// <returns>A new instance of the double precision float node</returns>
        public static WaveformToDoublePrecisionFloatNode Create(Diagram diagram)
        {
            // Input and output types are both double analog waveform here, so the output type
            // matches the input.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo = CreateTerminalData(InputTerminalIdentifier, OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.DoubleAnalogWaveform);

            return new WaveformToDoublePrecisionFloatNode(diagram, terminalInfo);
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
            return new WaveformToDoublePrecisionFloatNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public string OverloadGroup => "NI:ToDoublePrecisionFloat";

        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformToDoublePrecisionFloatNode).ToString();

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
