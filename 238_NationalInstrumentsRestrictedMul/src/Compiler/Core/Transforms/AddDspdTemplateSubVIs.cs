/*
 * Compiles the FPGA core DSP implementation stored in the DfirRoot's compile info into the root's
 * single method-call node. It then compiles each algorithm integration node inside that
 * implementation from its own dependent DfirRoot. ExecuteAsync first checks whether the compile
 * should be abandoned, then reads the compile info. Each compile is awaited in turn, and
 * cancellation is checked between the steps.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    public class AddDspdTemplateSubVIs : IAsyncDfirTransform
    {
        /// <summary>
        /// Composition host that is passed to each outlined-VI compile call.
        /// </summary>
        private ICompositionHost _host;

        public AddDspdTemplateSubVIs(ICompositionHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Compile any subVI implementations in a DfirRoot.
        /// Adds user code to the compiled DfirRoot.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot to modify.</param>
        /// <param name="cancellationToken">The cancellation token indicating if build has been canceled.</param>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            await CompileCoreDspImplementationForFpgaAsync(dfirRoot, cancellationToken, compileInfo);
        }

        private async Task CompileCoreDspImplementationForFpgaAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken, DspDiagramCompileInfo compileInfo)
        {
            var nodes = dfirRoot.BlockDiagram.GetAllNodes().OfType<MethodCall>().ToList();
            // The assert expects exactly one method call on the diagram, and nodes[0] is used as
            // the target that receives the core implementation.
            NationalInstruments.Core.Log.Assert(0x5dca7e8au, nodes.Count == 1, "Assuming only a single method call to the impl VI");
            MethodCall nodeImpl = nodes[0]; // Only one implementation node

            var coreDsp = compileInfo.CoreDspImplementationForFpga;
            cancellationToken.ThrowIfCanceled();
            await CompileUtilities.CompileOutlinedVIAsync(coreDsp, nodeImpl, cancellationToken, _host);
            cancellationToken.ThrowIfCanceled();

            // Algorithm integration nodes are collected from the core implementation only after it
            // has been compiled. Each one is then compiled from its own dependent root, with
            // cancellation checked before each compile.
            var subVIs = coreDsp.BlockDiagram.GetAllNodes().OfType<AlgorithmIntegrationNode>().ToList();
            foreach (var subVI in subVIs)
            {
                cancellationToken.ThrowIfCanceled();
                await CompileUtilities.CompileOutlinedVIAsync(coreDsp.GetActorAttributes(subVI).DependentDfirRoot, subVI, cancellationToken, _host);
            }
        }
    }
}
