using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Converts a waveform to a unsigned 8 bit integer type
    /// </summary>
    public sealed class WaveformToUnsigned8BitIntegerNode : WaveformConversionNode, IOverloadGroup
    {
        /// <summary>
        /// Passed to CreateTerminalData as the output terminal's identifier; the signed 8 bit node
        /// uses "8bit integer", so the two must not be made equal.
        /// </summary>
        internal const string OutputTerminalIdentifier = "unsigned 8bit integer";

        /// <summary>
        /// Reached only from Create, so every instance starts with terminal data built by
        /// CreateTerminalData.
        /// </summary>
        private WaveformToUnsigned8BitIntegerNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) 
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto; the base copies state from
        /// nodeToCopy.
        /// </summary>
        private WaveformToUnsigned8BitIntegerNode(Node parentNode, WaveformConversionNode nodeToCopy, NodeCopyInfo nodeCopyInfo) 
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a waveform to unsigned 8 bit integer node
        /// </summary>
        /// <param name="diagram">The diagram to create the node within</param>
        /// <returns>A new instance of the unsigned 8 bit integer node</returns>
        public static WaveformToUnsigned8BitIntegerNode Create(Diagram diagram)
        {
            // Input is always a double analog waveform; the output is typed as an unsigned 8 bit
            // analog waveform.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo = CreateTerminalData(InputTerminalIdentifier, OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.UInt8AnalogWaveform);

            return new WaveformToUnsigned8BitIntegerNode(diagram, terminalInfo);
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
            return new WaveformToUnsigned8BitIntegerNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public string OverloadGroup => "NI:ToUnsigned8BitInteger";

        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformToUnsigned8BitIntegerNode).ToString();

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
