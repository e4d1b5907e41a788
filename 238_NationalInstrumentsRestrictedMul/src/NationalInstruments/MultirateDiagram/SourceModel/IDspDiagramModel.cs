/*
 * Describes the diagram model as its users read it: the root diagram, fixed-point parameters,
 * connector pane, composition host and transaction manager, the optimization level and clock
 * frequencies (the minimum as an int, the design one as a ulong, both in hertz), port compile
 * data, and queries per wire, terminal or node for buffer depth, token count, firing count,
 * execution time and initiation interval.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MultirateDiagram.SourceModel
{
    /// <summary>
    /// The multirate diagram model as its document, simulation manager, compile information and
    /// definition caches see it; DspDiagramModel implements it.
    /// </summary>
    public interface IDspDiagramModel
    {
        RootDiagram RootDiagram { get; }

        FixedPointParameters FixedPointParameters { get; }

        ConnectorPane ConnectorPane { get; }

        ICompositionHost Host { get; }

        ITransactionManager TransactionManager { get; }

        Envoy ReferencingEnvoy { get; }

        OptimizationLevel OptimizationLevel { get; set; }

        int MinimumClockFrequencyHertz { get; set; }

        ulong DesignClockFrequencyHertz { get; set; }

        bool AccessPatternTestEnable { get; }

        IEnumerable<IPortCompileData> PortCompileData { get; }

        int GetCalculatedBufferDepth(Wire wire);

        bool HasForcedBufferDepth(Wire wire);

        uint GetDisplayTokenCount(NodeTerminal terminal);

        bool HasCalculatedTokenCount(NodeTerminal terminal);

        int GetFiringCount(Node node);

        int GetBufferDepth(Wire wire);

        int GetForcedBufferDepth(Wire wire);

        /// <summary>
        /// A forced depth is set per wire here and removed with RemoveForcedBufferDepth, and
        /// HasForcedBufferDepth tells whether a wire has one.
        /// </summary>
        void SetForcedBufferDepth(Wire wire, int depth);

        void RemoveForcedBufferDepth(Wire wire);

        int GetNodeExecutionTime(Node node);

        int GetNodeInitiationInterval(Node node);
    }
}
