#region Using Directives

using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using System.Threading.Tasks;

#endregion

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
    {
    /// <summary>
    /// Interface for DSPD nodes that transform themselves in a DFIR graph based on a specific compiler target for code generation or simulation.
    /// Automatically parallelizable if the default implementation of IDfirTransform is used.
    /// </summary>
    public interface IAsyncDspNodeDfirTransform
        {
        /// <summary>
        /// Task to Execute the behavioral simulation transformation asynchronously.
        /// </summary>
        /// <param name="dfirRoot">The root DFIR being transformed</param>
        /// <param name="compileInfo">The singleton that DSPD DFIR node authors can use to handle compilation specific behavior</param>
        /// <returns>An awaitable task that completes when the transformation is done</returns>
        Task BehavioralSimulationTransformAsync(DfirRoot dfirRoot, DspDiagramCompileInfo compileInfo);

        /// <summary>
        /// Task to execute the FPGA transformation asynchronously
        /// </summary>
        /// <param name="compileInfo">The singleton that DSPD DFIR node authors can use to handle compilation specific behavior</param>
        /// <returns>An awaitable task that will produce the resultant DFIR root when complete</returns>
        Task<DfirRoot> FPGATransformAsync(DspDiagramCompileInfo compileInfo);
        }
    }
