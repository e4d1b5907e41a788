using NationalInstruments.CommonModel;
using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// The waveform equality comparisons (x = y? and x != y?). <see cref="WaveformBinaryComparisonNode"/> tells them apart
    /// from the ordering comparisons: they accept complex data and, when comparing aggregates, give one Boolean for the whole
    /// waveform.
    /// </summary>
    public abstract class WaveformEqualityNode : WaveformBinaryComparisonNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformEqualityNode"/> class.
        /// </summary>
        protected WaveformEqualityNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminals, string outputTerminalIdentifier)
            : base(diagram, terminals, outputTerminalIdentifier)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        protected WaveformEqualityNode(Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo, string outputTerminalIdentifier)
            : base(newParentDiagram, nodeToCopy, copyInfo, outputTerminalIdentifier)
        {
        }
    }
}
