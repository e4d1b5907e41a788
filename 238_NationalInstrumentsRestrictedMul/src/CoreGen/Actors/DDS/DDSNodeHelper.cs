using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS
{
    /// <summary>
    ///     Factory class for creating new <see cref="DDSNodeHelper"/> instances.
    /// </summary>
    public abstract class DDSNodeHelper
    {
        /// <summary>
        ///     Creates a new NCO node helper instance that will invoke Xilinx DDS-Compiler 6.0.
        /// </summary>
        /// <param name="device">Current device selection.</param>
        /// <param name="node">IGeneratedModel DDSNode instance.</param>
        public static DDSNodeHelper Create(DeviceCharacteristics device, DDSNode node)
        {
            // Always builds a DDS6NodeHelper, whatever the device. Create takes the device first
            // but the constructor takes the node first.
            return new DDS6NodeHelper(node, device);
        }

        /// <summary>
        ///     Protected constructor.
        /// </summary>
        /// <param name="node">IGeneratedModel DDSNode instance.</param>
        /// <param name="device">Current device selection.</param>
        protected DDSNodeHelper(DDSNode node, DeviceCharacteristics device)
        {
            DDSNode = node;
            Device = device;
        }

        /// <summary>
        ///     Gets the <see cref="Node"/> the helper belongs to.
        /// </summary>
        public DDSNode DDSNode { get; private set; }
        /// <summary>
        ///     Gets the device.
        /// </summary>
        public DeviceCharacteristics Device { get; private set; }

        /// <summary>
        ///     Gets the <see cref="DDSTclTaskHelper"/> for this node.
        /// </summary>
        public abstract DDSTclTaskHelper TclTaskHelper { get; }

        /// <summary>
        ///     Creates the loop diagram and task learn that will wrap the DDS Xilinx IP SFGLib Actor.
        /// </summary>
        /// <param name="compileInfo">Compile Information (based on top-level diagram)</param>
        /// <returns>DFIR containing loop diagram and task learn.</returns>
        protected virtual DfirRoot CreateXilinxIPActorDiagram(
            DspDiagramCompileInfo compileInfo)
        {
            // A subclass must override either this method or the async variant. Otherwise the
            // async default reaches this throw.
            throw new InvalidOperationException("Need to override CreateXilinxIPActorDiagramAsync or CreateXilinxIPActorDiagram");
        }

        /// <summary>
        ///     Creates the loop diagram and task learn that will wrap the DDS Xilinx IP SFGLib Actor.
        /// </summary>
        /// <param name="compileInfo">Compile Information (based on top-level diagram)</param>
        /// <returns>DFIR containing loop diagram and task learn.</returns>
        public virtual Task<DfirRoot> CreateXilinxIPActorDiagramAsync(
            DspDiagramCompileInfo compileInfo)
        {
            // The default runs the synchronous build on the calling thread and wraps the finished
            // result. If the synchronous version is not overridden, the exception is thrown
            // directly by this call rather than returned as a faulted task.
            return Task.FromResult(CreateXilinxIPActorDiagram(compileInfo));
        }
    }
}
