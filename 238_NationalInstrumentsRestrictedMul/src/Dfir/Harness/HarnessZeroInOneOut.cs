/*
 * Builds the harness node for an actor that has no inputs and one output. CreateAsync constructs
 * the node and awaits InitAsync. InitAsync loads a template, retypes its data and output-FIFO
 * accessors to the actor's first output type, sets a space count when unoptimized, and then
 * initializes the output FIFO.
 */
using NationalInstruments.Fpga.DataTypes;
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using CompileCancellationToken = NationalInstruments.Compiler.CompileCancellationToken;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Harness
{
    public sealed class HarnessZeroInOneOut : HarnessSDF
    {
        /// <summary>
        /// Private so that instances are only made through CreateAsync, which also runs the
        /// initialization.
        /// </summary>
        private HarnessZeroInOneOut()
        { }

        public static async Task<HarnessZeroInOneOut> CreateAsync(Node actor,
            DspDiagramCompileInfo compileInfo,
            Diagram parentDiagram,
            CompileCancellationToken cancellationToken)
        {
            // Constructors cannot be async, so initialization happens in InitAsync.
            var node = new HarnessZeroInOneOut();
            // The empty template name is not used, because InitAsync picks its own template.
            await node.InitAsync(actor, string.Empty, compileInfo, cancellationToken, parentDiagram);
            return node;
        }

        protected override async Task InitAsync(Node actor,
            string templateName,
            DspDiagramCompileInfo compileInfo,
            CompileCancellationToken cancellationToken,
            Diagram parentDiagram)
        {
            // Any optimization level above zero selects the pipelined template. The base call must
            // come first, because the accessors edited below are looked up in the template it
            // loads.
            await base.InitAsync(actor, compileInfo.OptimizationLevel > 0 ? "DSPD_SCTL_0_1_II_ET_T_0_0_Pipelined.gcdl" : "DSPD_SCTL_0_1_II_ET_T_0_0.gcdl", compileInfo, cancellationToken, parentDiagram);
            DSPDHelpers.ReplaceAccessorWithNewAccessor(
                DSPDHelpers.FindAccessorWithLabel(Accessors, "actorterm_data out x.data"), "actorterm_data out 0.data", ActorAttributes.OutputTypes[0]);

            // Parameters to a non FPGA fifo.
            if (compileInfo.OptimizationLevel == 0)
            {
                // The space count is one more than the required spaces. For example, 3 required
                // spaces give a constant of 4, stored as UInt16.
                int count = DspDiagramDfirUtilities.GetTerminalAttributes(actor.OutputTerminals.ElementAt(0)).RequiredSpacesOrElements + 1;
                DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(Accessors, "Number of spaces"), count, PFTypes.UInt16);
            }

            // Configure the output FIFOs.
            var outputFifoAccessor = DSPDHelpers.ReplaceAccessorWithNewAccessor(
                DSPDHelpers.FindAccessorWithLabel(Accessors, "output fifo"), "Harness_Data out 0",
                FpgaTypes.CreateLocalFifoType(ActorAttributes.OutputTypes[0]));

            // Index 0 is the actor's only output, which uses the accessor just retyped.
            await HandleFIFOInitializationAsync(0, CreateInitFIFOReadyAnd(), outputFifoAccessor);
        }
    }
}
