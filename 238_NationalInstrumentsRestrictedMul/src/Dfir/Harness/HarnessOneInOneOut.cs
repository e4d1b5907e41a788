using NationalInstruments.Fpga.DataTypes;
using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Harness
{
    /// <summary>
    /// Generates a harness for a DSPC node that has one input and one output.
    /// </summary>
    public sealed class HarnessOneInOneOut : HarnessSDF
    {
        /// <summary>
        /// Instances come only from CreateAsync, so InitAsync always runs before a harness is
        /// handed out.
        /// </summary>
        private HarnessOneInOneOut()
        {
        }

        /// <summary>
        /// Create a HarnessOneInOneOut asynchronously.
        /// </summary>
        /// <param name="actor">Actor with which to create the harness.</param>
        /// <param name="compileInfo">Compile information.</param>
        /// <param name="parentDiagram">DFIR diagram that will get the harness.</param>
        /// <param name="cancellationToken">Token which can be checked for cancellation.</param>
        /// <returns>An object representing the asynchronous creation</returns>
        public static async Task<HarnessOneInOneOut> CreateAsync(Node actor, DspDiagramCompileInfo compileInfo, Diagram parentDiagram, CompileCancellationToken cancellationToken)
        {
            var harness = new HarnessOneInOneOut();
            // InitAsync picks the template from the optimization level itself, so no template name
            // is passed here.
            await harness.InitAsync(actor, string.Empty, compileInfo, cancellationToken, parentDiagram);
            return harness;
        }

        #region HarnessSDF

        /// <summary>
        /// Asynchronously derived classes should override this to initialize, modify, and validate the harness
        /// instead of the no-args version.
        /// Note that CreateAsync(Node actor, DspDiagramCompileInfo compileInfo, Diagram parentDiagram, CompileCancellationToken cancellationToken) must be called.
        /// </summary>
        /// <param name="actor">Actor from which the harness will be generated.</param>
        /// <param name="templateName">The name of the GCDL template to use for loading</param>
        /// <param name="compileInfo">Compile information.</param>
        /// <param name="cancellationToken">Token which can be checked for cancellation.</param>
        /// <param name="parentDiagram">DFIR diagram that will get the harness.</param>
        protected override async Task InitAsync(Node actor, string templateName, DspDiagramCompileInfo compileInfo, CompileCancellationToken cancellationToken, Diagram parentDiagram)
        {
            // Initialize the harness using the correct GCDL file this
            // initializes the Accessors property.
            await base.InitAsync(actor, compileInfo.OptimizationLevel > 0 ? "DSPD_SCTL_1_1_II_ET_T_0_0_Pipelined.gcdl" : "DSPD_SCTL_1_1_II_ET_T_0_0.gcdl", compileInfo, cancellationToken, parentDiagram);

            // Only index 0 is read, so the actor must have at least one input and one output type.
            var ndtInType = this.ActorAttributes.InputTypes[0];
            var ndtOutType = this.ActorAttributes.OutputTypes[0];

            // Modify the output FixedFIO to size of ndtOutType
            var outputFixedFIOAccessor = this.Accessors.FindAccessorWithLabel("actorterm_data out x.data");
            DSPDHelpers.ReplaceAccessorWithNewAccessor(outputFixedFIOAccessor, "actorterm_data out 0.data", ndtOutType);

            // Modify the input FIFO being written to in the harness to ndtInType
            var inputFIFOAccessor = this.Accessors.FindAccessorWithLabel("input fifo");
            // The FIFO's element type follows the actor's input type, so the two stay matched.
            DSPDHelpers.ReplaceAccessorWithNewAccessor(inputFIFOAccessor, "Harness_Data in 0", FpgaTypes.CreateLocalFifoType(ndtInType));

            // The accessors looked up in each branch exist only in the template chosen in
            // base.InitAsync, so this test has to stay in step with that choice.
            if (compileInfo.OptimizationLevel == 0)
            {
                // Set Number of spaces in accordance with required spaces and required tokens.
                // This is used to write equal number of elements to input and output FIFOs.
                var outputTerm = actor.OutputTerminals.ElementAt(0);
                var transactionAttributes = DspDiagramDfirUtilities.GetTerminalAttributes(outputTerm);
                // One more than the terminal's required spaces or elements; for example 4 required
                // gives a constant of 5, stored as UInt16.
                var initialSpaces = transactionAttributes.RequiredSpacesOrElements + 1;
                var numberOfSpaces = this.Accessors.FindAccessorWithLabel("Number of spaces");
                DSPDHelpers.ReplaceAccessorWithObjectConstant(numberOfSpaces, initialSpaces, PFTypes.UInt16);
            }
            else
            {
                // Need to write zeros to input FIFO, because we don't know how many tokens are in it at start time.
                var zeroConstant = this.Accessors.FindAccessorWithLabel("Zero constant");
                // The default value of the input type is what gets written to the input FIFO at
                // start.
                DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(zeroConstant, ndtInType);
            }

            // Modify the output FIFO to be read from in the harness to ndtOutType
            var outputFIFOAccessor = this.Accessors.FindAccessorWithLabel("output fifo");
            // The returned accessor replaces the one found above; later steps must use this
            // result, not outputFIFOAccessor, which differs only in letter case.
            var outputFifoAccessor = DSPDHelpers.ReplaceAccessorWithNewAccessor(outputFIFOAccessor, "Harness_Data out 0", FpgaTypes.CreateLocalFifoType(ndtOutType));

            // Initialize fifo(s)
            await this.HandleFIFOInitializationAsync(0, this.CreateInitFIFOReadyAnd(), outputFifoAccessor);
        }
        #endregion
    }
}
