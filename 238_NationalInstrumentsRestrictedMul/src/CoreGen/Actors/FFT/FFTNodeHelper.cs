using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
    /// <summary>
    /// Baseclass for FFT node helpers.  This node helper class provides support for logic
    /// that is specific to the version of the Xilinx libraries installed on the machine.
    /// </summary>
    public abstract class FFTNodeHelper
    {
        /// <summary>
        /// Gets a Tcl task helper that can be used to do required Tcl calls for this Xilinx IP.
        /// </summary>
        public abstract FFTTclTaskHelper TclTaskHelper { get; }

        /// <summary>
        /// Gets the templated diagram that represents the Xilinx component.
        /// </summary>
        /// <param name="compileInfo">Object representing the specifics of settings for the dsp diagram compile.</param>
        /// <returns>The templated diagram.</returns>
        public abstract Task<DfirRoot> CreateXilinxIPActorDiagramAsync(DspDiagramCompileInfo compileInfo);

        /// <summary>
        /// Gets an IEnumerable of component ports. These are ports that do not have a corresponding port on the m_node.
        /// </summary>
        public abstract IEnumerable<XilinxIPComponentPort> ComponentPorts { get; }

        /// <summary>
        /// Create the correct node helper based on the device's family to get the correct Tcl/Vho files.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="node">Xilinx FFTNode.</param>
        /// <returns>The Xilinx node helper.</returns>
        public static FFTNodeHelper Create(DeviceCharacteristics device, FFTNode node)
        {
            // Always builds the version 9 helper. The device is passed on, but it plays no part in
            // choosing the helper here.
            return new FFT9NodeHelper(node, device);
        }

        /// <summary>
        /// INITIALIZES A NEW INSTANCE OF THE <see cref="FFTNodeHelper"/> CLASS.
        /// </summary>
        /// <param name="node">Xilinx FFTNode</param>
        /// <param name="device">The device.</param>
        protected FFTNodeHelper(FFTNode node, DeviceCharacteristics device)
        {
            // These are assigned only here because both setters are private. The helper stays
            // bound to this one node and device.
            FFTNode = node;
            Device = device;
        }

        /// <summary>
        /// Gets the Xilinx FFT node.
        /// </summary>
        public FFTNode FFTNode { get; private set; }

        /// <summary>
        /// Gets the device.
        /// </summary>
        public DeviceCharacteristics Device { get; private set; }

        /// <summary>
        /// Returns the diagram into which the FFT's process input path should be inlined.
        /// </summary>
        protected virtual async Task<DfirRoot> GetDfirTemplateFFTProcessInputPathAsync(DspDiagramCompileInfo compileInfo)
        {
            // The template file name is fixed, and it is resolved against the node's parent
            // diagram. A derived helper overrides this method to supply a different input path
            // template.
            return await compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_TEMPLATE_FFT_ProcessInputPath.gcdl", FFTNode.ParentDiagram);
        }

        /// <summary>
        /// Returns the diagram into which the FFT's process output path should be inlined.
        /// </summary>
        protected virtual async Task<DfirRoot> GetDfirTemplateFFTProcessOutputPathAsync(DspDiagramCompileInfo compileInfo)
        {
            // Same as the input path. Override this method when a core version needs a different
            // output path template.
            return await compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_TEMPLATE_FFT_ProcessOutputPath.gcdl", FFTNode.ParentDiagram);
        }
    }
}
