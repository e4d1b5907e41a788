using NationalInstruments.Fpga.DataTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Harness
{
    /// <summary>
    /// Creates and configures a GeneralSDFHarness.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Inline refactoring")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Inline refactoring")]
    public class GeneralSDFHarness : HarnessSDF
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected GeneralSDFHarness()
        {
        }

        /// <summary>
        /// Create a new harness.
        /// </summary>
        /// <param name="actor"></param>
        /// <param name="compileInfo"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="parentDiagram"></param>
        /// <returns></returns>
        public static async System.Threading.Tasks.Task<GeneralSDFHarness> CreateAsync(Node actor, DspDiagramCompileInfo compileInfo, CompileCancellationToken cancellationToken, Diagram parentDiagram)
        {
            var harness = new GeneralSDFHarness();
            await harness.InitAsync(actor, string.Empty, compileInfo, cancellationToken, parentDiagram);
            return harness;
        }

        /// <summary>
        /// Intializes this harness.
        /// </summary>
        /// <param name="actor"></param>
        /// <param name="templateName"></param>
        /// <param name="compileInfo"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="parentDiagram"></param>
        /// <returns></returns>
        protected override async System.Threading.Tasks.Task InitAsync(Node actor, string templateName, DspDiagramCompileInfo compileInfo, CompileCancellationToken cancellationToken, Diagram parentDiagram)
        {
            // The harness body always comes from this fixed template. Base setup must run first
            // because every later step looks up its accessors by label.
            await base.InitAsync(actor, "DSPD_SCTL_IC_M_OC_N_II_ET_T_0_0.gcdl", compileInfo, cancellationToken, parentDiagram);
            IEnumerable<Terminal> andInputs = await ScriptHarnessPreambleCodeAsync(parentDiagram);
            // Inputs are processed before outputs. Both use the And input list returned by the
            // preamble.
            await ProcessInputTerminalsAsync(andInputs);
            await ProcessOutputTerminalsAsync(CreateInitFIFOReadyAnd(), andInputs);
        }

        /// <summary>
        /// Handles the scripting of the enable input of the And and replacing accessors with constants where needed.
        /// </summary>
        /// <param name="parentDiagram"></param>
        protected virtual Task<IEnumerable<Terminal>> ScriptHarnessPreambleCodeAsync(Diagram parentDiagram)
        {
            // Connect the and's enable input instead of the "One" constant
            DataAccessor harnessAndConstant = DSPDHelpers.FindAccessorWithLabel(this.Accessors, "And");
            // create a compound and
            // number of input terminals is number of output terminals plus number of input terminals plus 1, because we'll remove the harness's "one constant"
            Node compundAnd = DSPDHelpers.CreateCompoundAnd(this.HarnessDiagram, this.ActorAttributes.NumberInputTerminals + this.ActorAttributes.NumberOutputTerminals + 1);
            // The compound And's output takes the place of the template's "And" accessor, so every
            // ready signal gates that node.
            DSPDHelpers.ReplaceAccessorWithNodeConnection(harnessAndConstant, DSPDHelpers.GetCompoundAndOutputTerminal(compundAnd));
            // get the list of terminals to connect to the various 'and' connections
            List<Terminal> andInputs = compundAnd.InputTerminals.ToList();
            // setup constants
            DSPDHelpers.ReplaceAccessorWithBooleanConstant(DSPDHelpers.FindAccessorWithLabel(this.Accessors, "AllowRefireOnLC"), true);
            // This accessor is removed along with its wires.
            DSPDHelpers.FindAccessorWithLabel(this.Accessors, "ACTORTERM_Last cycle NC").RemoveFromGraphWithUnwire();

            ScriptConstantsForStaticInitiationInterval();
            return System.Threading.Tasks.Task.FromResult<IEnumerable<Terminal>>(andInputs);
        }

        /// <summary>
        /// Scripts constants that depend on the initiation interval.
        /// </summary>
        protected void ScriptConstantsForStaticInitiationInterval()
        {
            // SingleValue requires a static initiation interval.
            int initiationInterval = this.ActorAttributes.InitiationInterval.SingleValue;
            // Script up the ii - 2 constant
            ValriTor numberRequiredSpacesQuantity = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((ulong)initiationInterval);
            // When the initiation interval is 0 or 1, ii - 2 cannot be stored in the unsigned
            // type, so the type's range maximum is used instead. For example, ii = 5 gives a type
            // that holds 5 and a constant of 3, while ii = 1 gives the largest value the type
            // sized for 1 can hold.
            Number iiMinusTwoConstantValue = initiationInterval - 2 >= 0 ? Number.Create((ulong)(initiationInterval - 2)) : numberRequiredSpacesQuantity.RangeMax();
            DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(this.Accessors, "ii - 2"), iiMinusTwoConstantValue, numberRequiredSpacesQuantity);
            // Script up the ii zero value constant
            DSPDHelpers.ReplaceAccessorWithObjectConstant(DSPDHelpers.FindAccessorWithLabel(this.Accessors, "ii zero value"), numberRequiredSpacesQuantity.CreateDefaultValue(), numberRequiredSpacesQuantity);
            // Script up the ii = 1 constant
            DSPDHelpers.ReplaceAccessorWithBooleanConstant(DSPDHelpers.FindAccessorWithLabel(this.Accessors, "ii == 1"), initiationInterval == 1);
        }

        /// <summary>
        /// Manages pipelining output fifos according to the requirements read from the actor attributes.
        /// </summary>
        /// <param name="initFIFOReadyAnd"></param>
        /// <param name="andInputs"></param>
        protected async virtual System.Threading.Tasks.Task ProcessOutputTerminalsAsync(Node initFIFOReadyAnd, IEnumerable<Terminal> andInputs)
        {
            // Combine the output FIFO ready signals into the last input of the harness's and
            Node outputFIFOReadyAnd = DSPDHelpers.CreateCompoundAnd(this.HarnessDiagram, this.ActorAttributes.NumberOutputTerminals);
            // The last And input is reserved for the combined output FIFO ready. The per-output
            // slots are filled separately in ProcessSingleOutputAsync.
            WiringHelpers.WireTogether(DSPDHelpers.GetCompoundAndOutputTerminal(outputFIFOReadyAnd), andInputs.Last(), SourceModelIdCollection.Empty, true);

            // Loop through all the output stuff
            for (int outputCount = 0; outputCount < ActorAttributes.NumberOutputTerminals; outputCount++)
            {
                // Fill the output check template
                var outputCheckDfir = await CompileInfo.GetDfirFromTemplateAsync(CompileInfo.OptimizationLevel == DspCompileControl.DSPDCompileOptimizationLevel.NoOptimization ? "DSPD_SCTL_Output check.gcdl" : "DSPD_SCTL_Output check pipelined.gcdl", this.HarnessDiagram);
                // The template accessors are captured before copying, so that their copies can be
                // found afterwards through GetMappingFor.
                List<DataAccessor> outputCheckTemplateAccessors = new List<DataAccessor>(outputCheckDfir.BlockDiagram.Nodes.OfType<DataAccessor>());
                // The prefix includes the output index so that copies made for different outputs
                // do not collide.
                var outputCheckCopiedDiagram = DSPDHelpers.CopyTemplateViIntoDiagram(this.Actor, this.HarnessDiagram, outputCheckDfir, "$OcT:" + outputCount + "out");

                // Fill the write out template
                var outputWriteDfir = await CompileInfo.GetDfirFromTemplateAsync(CompileInfo.OptimizationLevel >= DspCompileControl.DSPDCompileOptimizationLevel.FullOptimizations ? "DSPD_SCTL_Output write pipelined.gcdl" : "DSPD_SCTL_Output write.gcdl", this.HarnessDiagram);
                List<DataAccessor> outputWriteTemplateAccessors = new List<DataAccessor>(outputWriteDfir.BlockDiagram.Nodes.OfType<DataAccessor>());
                // First throws if the write template has no "FIFO RFI" accessor.
                DataAccessor fifoRFIouputAccessor = outputWriteTemplateAccessors.First(a => a.DataItem.Name.Equals("FIFO RFI"));
                var outputWriteCopiedDiagram = DSPDHelpers.CopyTemplateViIntoDiagram(this.Actor, this.HarnessDiagram, outputWriteDfir, "$OwT:" + outputCount + "out");

                // Wire up the and simple lv function
                DSPDHelpers.ReplaceAccessorWithNodeConnection((outputWriteCopiedDiagram.GetMappingFor(fifoRFIouputAccessor)) as DataAccessor, DSPDHelpers.GetCompoundAndInputTerminal(outputFIFOReadyAnd, outputCount));

                // OfType drops template accessors that have no mapped copy.
                var outputCheckCopiedAccessors = outputCheckTemplateAccessors.Select(a => outputCheckCopiedDiagram.GetMappingFor(a)).OfType<DataAccessor>().ToList();
                var outputWriteCopiedAccessors = outputWriteTemplateAccessors.Select(a => outputWriteCopiedDiagram.GetMappingFor(a)).OfType<DataAccessor>().ToList();

                await this.ProcessSingleOutputAsync(initFIFOReadyAnd, andInputs, outputCheckCopiedAccessors, outputCount, outputWriteCopiedAccessors);
            }
        }

        /// <summary>
        /// Copies one output pseudo loop into the diagram.
        /// </summary>
        /// <param name="initFIFOReadyAnd"></param>
        /// <param name="andInputs"></param>
        /// <param name="outputCheckCopiedAccessors"></param>
        /// <param name="outputCount"></param>
        /// <param name="outputWriteCopiedAccessors"></param>
        /// <returns></returns>
        private async Task ProcessSingleOutputAsync(Node initFIFOReadyAnd, IEnumerable<Terminal> andInputs, List<DataAccessor> outputCheckCopiedAccessors, int outputCount, List<DataAccessor> outputWriteCopiedAccessors)
        {
            // Set up the number required spaces
            if (CompileInfo.OptimizationLevel == DspCompileControl.DSPDCompileOptimizationLevel.NoOptimization)
            {
                // use static value
                int numberOfRequiredSpaces = DspDiagramDfirUtilities.GetTerminalAttributes(ActorAttributes.OutputTerminalsDSPDOrdered.ElementAt(outputCount)).RequiredSpacesOrElements;
                // The type is sized to the required spaces count, so the constant always fits.
                ValriTor numberRequiredSpacesQuantity = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((uint)numberOfRequiredSpaces);
                DSPDHelpers.ReplaceAccessorWithNumericConstant(DSPDHelpers.FindAccessorWithLabel(outputCheckCopiedAccessors, "number spaces"), numberOfRequiredSpaces, numberRequiredSpacesQuantity);
            }

            // The write template's Zero constant is replaced only at the same level that selected
            // the pipelined write template.
            if (CompileInfo.OptimizationLevel >= DspCompileControl.DSPDCompileOptimizationLevel.FullOptimizations)
            {
                // setup the Zero constant on the output
                DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(outputWriteCopiedAccessors, "Zero constant"), ActorAttributes.OutputTypes.ElementAt(outputCount));
            }

            // create a fifo
            DataAccessor localFifoAccessor = DSPDHelpers.ReplaceAccessorWithNewAccessor(DSPDHelpers.FindAccessorWithLabel(outputCheckCopiedAccessors, "output fifo"), "Harness_Data out " + outputCount, FpgaTypes.CreateLocalFifoType(ActorAttributes.OutputTypes.ElementAt(outputCount)));
            // wire up the fifo ready signals
            int numberInputTerminals = ActorAttributes.InputDataTerminalsDSPDOrdered.Count();
            // This uses the slot after all input slots. The offset counts
            // InputDataTerminalsDSPDOrdered, so it must match the number of input slots filled by
            // ProcessInputTerminalsAsync.
            DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(outputCheckCopiedAccessors, "fifo ready"), andInputs.ElementAt(numberInputTerminals + outputCount));
            // wire up the output check, write entry point to the fifo
            DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(outputWriteCopiedAccessors, "output fifo"), localFifoAccessor.Terminal);
            // create a new output data type
            DSPDHelpers.ReplaceAccessorWithNewAccessor(DSPDHelpers.FindAccessorWithLabel(outputWriteCopiedAccessors, "actorterm_data out x.valid"), "actorterm_data out " + outputCount + ".valid", PFTypes.Boolean);
            DSPDHelpers.ReplaceAccessorWithNewAccessor(DSPDHelpers.FindAccessorWithLabel(outputWriteCopiedAccessors, "actorterm_data out x.data"), "actorterm_data out " + outputCount + ".data", ActorAttributes.OutputTypes.ElementAt(outputCount));
            // handle output FIFO initialization
            await HandleFIFOInitializationAsync(outputCount, initFIFOReadyAnd, localFifoAccessor);
        }

        /// <summary>
        /// Creates one or more pseudo loops that handle writing into the inputs.
        /// </summary>
        /// <param name="andInputs"></param>
        protected async virtual System.Threading.Tasks.Task ProcessInputTerminalsAsync(IEnumerable<Terminal> andInputs)
        {
            // The state machine sources are resolved once, before the loop, and every input
            // controller is wired to the same two terminals.
            Terminal stateMachineNextCycleInputEnableTerm = DSPDHelpers.FindAccessorWithLabel(this.Accessors, "ACTORTERM_Input enable NC").Terminal.GetImmediateSourceTerminal();
            Terminal stateMachineNextCycleFiringStartTerminal = DSPDHelpers.FindAccessorWithLabel(this.Accessors, "ACTORTERM_Firing start NC").Terminal.GetImmediateSourceTerminal();

            // Loop through all the input terminals on the actor
            for (int inputIndex = 0; inputIndex < this.ActorAttributes.InputTerminalsDSPDOrdered.Count(); inputIndex++)
            {
                // inputIndex selects both the terminal and its And slot, so both must follow the
                // DSPD order.
                await this.HandleInputTerminalWithStaticTokenCountAsync(andInputs, this.ActorAttributes.InputTerminalsDSPDOrdered.ElementAt(inputIndex), inputIndex, stateMachineNextCycleInputEnableTerm, stateMachineNextCycleFiringStartTerminal);
            }
        }

        /// <summary>
        /// Copies one input pseudoloop into the diagram.
        /// </summary>
        /// <param name="andInputs"></param>
        /// <param name="terminal"></param>
        /// <param name="inputIndex"></param>
        /// <param name="stateMachineNextCycleInputEnableTerm"></param>
        /// <param name="stateMachineNextCycleFiringStartTerminal"></param>
        /// <returns></returns>
        protected async System.Threading.Tasks.Task HandleInputTerminalWithStaticTokenCountAsync(IEnumerable<Terminal> andInputs, Terminal terminal, int inputIndex, Terminal stateMachineNextCycleInputEnableTerm, Terminal stateMachineNextCycleFiringStartTerminal)
        {
            // SingleValue requires a static token count.
            uint numberOfTokens = DspDiagramDfirUtilities.GetTerminalAttributes(terminal).TokenCount.SingleValue;
            // The count is clamped at 0 so that token counts of 0 or 1 do not go negative. For
            // example, 5 tokens give 3, and 1 token gives 0.
            int numberOfTokensMinus2 = numberOfTokens >= 2 ? (int)numberOfTokens - 2 : 0;
            // The type is sized for (tokens - 2) + 1, which covers both derived constants. For
            // example, 5 tokens give a type that holds 4, used for the constants 3 and 4.
            ValriTor numberInputCountQuantityType = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant((uint)numberOfTokensMinus2 + 1);
            // This constant is true only when the token count is zero. It becomes Item1 and is
            // wired to the input check's "Equals to 0".
            Terminal constantTrue = Constant.Create(this.HarnessDiagram, DataServices.ConvertData(numberOfTokens == 0, PFTypes.Boolean), PFTypes.Boolean).OutputTerminal;
            Terminal numberOfTokensMinusTwoConstant = Constant.Create(this.HarnessDiagram, DataServices.ConvertData(numberOfTokensMinus2, numberInputCountQuantityType), numberInputCountQuantityType).OutputTerminal;
            Terminal numberOfTokensEqualsOneConstant = Constant.Create(this.HarnessDiagram, numberOfTokens == 1, PFTypes.Boolean).OutputTerminal;
            Terminal numberOfTokensMinusOneConstant = Constant.Create(this.HarnessDiagram, DataServices.ConvertData((int)numberOfTokens - 1, numberInputCountQuantityType), numberInputCountQuantityType).OutputTerminal;
            // The tuple order is a contract with ProcessSingleInputAsync, which reads Item1 to
            // Item5 by position. Each constant is created once per input and shared by that
            // input's check and controller.
            var inputCountConnectionPoints = new Tuple<Terminal, Terminal, Terminal, Terminal, ValriTor>(constantTrue, numberOfTokensMinusOneConstant, numberOfTokensMinusTwoConstant, numberOfTokensEqualsOneConstant, numberInputCountQuantityType);
            await this.ProcessSingleInputAsync(andInputs, inputIndex, (int)numberOfTokens, terminal, inputCountConnectionPoints, stateMachineNextCycleInputEnableTerm, stateMachineNextCycleFiringStartTerminal);
        }

        /// <summary>
        /// Copies one input pseudo loop and its input controller into the diagram.
        /// </summary>
        /// <param name="andInputs"></param>
        /// <param name="inputIndex"></param>
        /// <param name="numberOfTokensStatic"></param>
        /// <param name="terminal"></param>
        /// <param name="inputCountConnectionPoints"></param>
        /// <param name="stateMachineNextCycleInputEnableTerm"></param>
        /// <param name="stateMachineNextCycleFiringStartTerminal"></param>
        /// <returns></returns>
        protected async System.Threading.Tasks.Task ProcessSingleInputAsync(IEnumerable<Terminal> andInputs, int inputIndex, int numberOfTokensStatic, Terminal terminal, Tuple<Terminal, Terminal, Terminal, Terminal, ValriTor> inputCountConnectionPoints, Terminal stateMachineNextCycleInputEnableTerm, Terminal stateMachineNextCycleFiringStartTerminal)
        {
            // Input checks switch to the pipelined template at
            // InternalSingleActorHarnessOptimizations. Output checks and writes use their own
            // thresholds.
            string templateToFill = CompileInfo.OptimizationLevel >= DspCompileControl.DSPDCompileOptimizationLevel.InternalSingleActorHarnessOptimizations ? "DSPD_SCTL_Input check pipelined.gcdl" : "DSPD_SCTL_Input check.gcdl";
            TerminalAttributes attributes = DspDiagramDfirUtilities.GetTerminalAttributes(terminal);
            // A static count of exactly one token selects the single-token template at every
            // optimization level, overriding the choice above.
            templateToFill = !attributes.TokenCount.IsParameterized && numberOfTokensStatic == 1 ? "DSPD_SCTL_Input check for single.gcdl" : templateToFill;

            // Copy the input check into the diagram
            var inputCheckDfir = await CompileInfo.GetDfirFromTemplateAsync(templateToFill, HarnessDiagram);
            List<DataAccessor> inputCheckAccessors = new List<DataAccessor>(inputCheckDfir.BlockDiagram.Nodes.OfType<DataAccessor>());

            // The prefix includes the input index so that copies made for different inputs do not
            // collide.
            var inputCheckCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(this.Actor, this.HarnessDiagram, inputCheckDfir, "$IChT:" + inputIndex + "in");

            // Copy the input controller into the diagram
            var inputControllerDfir = await CompileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_Input controller.gcdl", HarnessDiagram);
            // The labels are looked up in this template list, so each match must go through
            // GetMappingFor before use on the harness diagram.
            List<DataAccessor> inputControllerAccessors = new List<DataAccessor>(inputControllerDfir.BlockDiagram.Nodes.OfType<DataAccessor>());

            var inputControllerCopyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(this.Actor, this.HarnessDiagram, inputControllerDfir, "$ICoT:" + inputIndex + "in");

            // Many of the connection points are necessary for connecting nodes in the compound and
            Terminal andConnectionPoint = inputCountConnectionPoints.Item1;
            Terminal numberOfTokensMinusOneConnectionPoint = inputCountConnectionPoints.Item2;
            Terminal numberOfTokensMinusTwoConnectionPoint = inputCountConnectionPoints.Item3;
            Terminal numberOfTokensEqualsOneConnectionPoint = inputCountConnectionPoints.Item4;
            ValriTor numberInputCountQuantityType = inputCountConnectionPoints.Item5;

            // Finish setting up the input controller accessors.
            DataAccessor inputCountMinusTwoAccessor = DSPDHelpers.FindAccessorWithLabel(inputControllerAccessors, "IC - 2");
            DataAccessor inputCountEqualsOneAccessor = DSPDHelpers.FindAccessorWithLabel(inputControllerAccessors, "IC == 1");
            DataAccessor inputCountZeroAccessor = DSPDHelpers.FindAccessorWithLabel(inputControllerAccessors, "IC Type Zero Constant");
            // The controller shares the same count constants that are wired into the input check.
            DSPDHelpers.ReplaceAccessorWithNodeConnection(inputControllerCopyInfo.GetMappingFor(inputCountMinusTwoAccessor) as DataAccessor, numberOfTokensMinusTwoConnectionPoint);
            DSPDHelpers.ReplaceAccessorWithNodeConnection(inputControllerCopyInfo.GetMappingFor(inputCountEqualsOneAccessor) as DataAccessor, numberOfTokensEqualsOneConnectionPoint);
            // The zero constant uses the same sized count type as the other count constants.
            DSPDHelpers.ReplaceAccessorWithObjectConstant(inputControllerCopyInfo.GetMappingFor(inputCountZeroAccessor) as DataAccessor, numberInputCountQuantityType.CreateDefaultValue(), numberInputCountQuantityType);

            // Get all the copied accessors that I'm going to use to customize this for the current input
            List<DataAccessor> inputinputCheckCopiedAccessors = inputCheckAccessors.Select(a => inputCheckCopyInfo.GetMappingFor(a)).OfType<DataAccessor>().ToList();
            DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "required elements - 1"), numberOfTokensMinusOneConnectionPoint);
            DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "Equals to 0"), andConnectionPoint);
            if (CompileInfo.OptimizationLevel >= DspCompileControl.DSPDCompileOptimizationLevel.InternalSingleActorHarnessOptimizations)
            {
                // Only the pipelined templates used for parameterized or multi-token inputs get a
                // "required elements - 2" wire. The single-token template never reaches this
                // branch.
                if (attributes.TokenCount.IsParameterized || numberOfTokensStatic > 1)
                {
                    DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "required elements - 2"), numberOfTokensMinusTwoConnectionPoint);
                }
            }

            DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "required elements == 1"), numberOfTokensEqualsOneConnectionPoint);
            // Initialize the zero constant to the type of the input
            var inputDataType = this.ActorAttributes.InputTypes.ElementAt(inputIndex);
            DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "Zero constant"), inputDataType);
            // create a fifo
            DSPDHelpers.ReplaceAccessorWithNewAccessor(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "input fifo"), "Harness_Data in " + inputIndex, FpgaTypes.CreateLocalFifoType(inputDataType));
            // wire up the fifo ready signals
            DSPDHelpers.ReplaceAccessorWithNodeConnection(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "fifo ready"), andInputs.ElementAt(inputIndex));
            // wire up the output valid to the input valid
            var inputValid = DSPDHelpers.FindAccessorWithLabel(inputControllerAccessors, "Input valid");
            // inputValid is a template accessor. It is mapped to its copy before connecting.
            NationalInstruments.Core.Log.Assert(4001205176u, inputValid != null, "inputValid != null");

            // Feed the input to the fifo
            DSPDHelpers.ConnectAndRemoveAccessors(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "output valid"), (DataAccessor)inputControllerCopyInfo.GetMappingFor(inputValid));
            // Create a local to hold the actorterm data we're pushing to the terminals on the actor
            DSPDHelpers.ReplaceAccessorWithNewAccessor(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "actorterm_data in x.valid"), "ACTORTERM_Data in " + inputIndex + ".valid", PFTypes.Boolean);
            // The data local takes the input's own type, matching the FIFO element type.
            DSPDHelpers.ReplaceAccessorWithNewAccessor(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "actorterm_data in x.data"), "ACTORTERM_Data in " + inputIndex + ".data", inputDataType);
            // Create a NC data type to hold the signal state for the connections from the output check
            DataAccessor enableElementAccessor = DSPDHelpers.ReplaceAccessorWithNewAccessor(DSPDHelpers.FindAccessorWithLabel(inputinputCheckCopiedAccessors, "read enable"), "Read enable " + inputIndex, PFTypes.Boolean);
            // NC input enable
            DSPDHelpers.ReplaceAccessorWithNodeConnection((DataAccessor)inputControllerCopyInfo.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(inputControllerAccessors, "nc input enable")), stateMachineNextCycleInputEnableTerm);
            // NC firing start
            DSPDHelpers.ReplaceAccessorWithNodeConnection((DataAccessor)inputControllerCopyInfo.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(inputControllerAccessors, "nc firing start")), stateMachineNextCycleFiringStartTerminal);
            // Actor's copy of ready for input
            if (enableElementAccessor != null)
            {
                // The controller's "ready for input" is connected to the per-input read enable
                // local created above.
                DSPDHelpers.ConnectAndRemoveAccessors((DataAccessor)inputControllerCopyInfo.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(inputControllerAccessors, "ready for input")), enableElementAccessor);
            }

            // No space is added before the index, so input 0 gives "actorterm_ready for input0".
            DSPDHelpers.ReplaceAccessorWithNewAccessor((DataAccessor)inputControllerCopyInfo.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(inputControllerAccessors, "actorterm_ready for input")), "actorterm_ready for input" + inputIndex, PFTypes.Boolean);
        }
    }
}
