using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    /// <summary>
    /// Help generate IL to handle the error cluster
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", 
        Justification = "TODO")]
    internal class ErrorHandlingCodeGenerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorHandlingCodeGenerator"/> class.
        /// </summary>
        /// <param name="generator">The generator.</param>
        /// <param name="node">The node.</param>
        /// <param name="doAutomaticErrorHandling">Should automatic error handling be done.</param>
        public ErrorHandlingCodeGenerator(ILGeneratorWrapper generator, IHasErrorTerminals node, bool doAutomaticErrorHandling)
        {
            ILGenerator = generator;
            Node = node;
            GenerateErrorInCheckInPostamble = false;
            PreambleGeneratorCalled = false;
            PostambleGeneratorCalled = false;
            // All four labels are defined up front so the preamble can branch forward to them.
            // Only the postamble marks them, so a preamble without its postamble leaves a branch
            // to an unmarked label.
            DoneWithEntireNodeLabel = generator.DefineLabel();
            CopyErrorInToErrorOutLabel = generator.DefineLabel();
            ClearRequestedWiredOutputsLabel = generator.DefineLabel();
            AutomaticErrorHandlingLabel = generator.DefineLabel();
            DoAutomaticErrorHandling = doAutomaticErrorHandling;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorHandlingCodeGenerator"/> class.
        /// </summary>
        /// <param name="generator">The generator.</param>
        /// <param name="node">The node.</param>
        public ErrorHandlingCodeGenerator(ILGeneratorWrapper generator, IHasErrorTerminals node)
            : this(generator, node, true)
        {
        }

        #region Properties
        
        /// <summary>
        /// Gets or sets a value indicating whether error handling is done.
        /// </summary>
        /// <value>
        /// <c>true</c> if [error handling is done]; otherwise, <c>false</c>.
        /// </value>
        private bool DoAutomaticErrorHandling { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether generate error handling preamble has been called.
        /// </summary>
        /// <value>
        ///  <c>true</c> if generate error handling preamble has been called; otherwise, <c>false</c>.
        /// </value>
        private bool PreambleGeneratorCalled {get; set;}

        /// <summary>
        /// Gets or sets a value indicating whether generate error postamble has been called.
        /// </summary>
        /// <value>
        ///  <c>true</c> if generate error postamble has been called; otherwise, <c>false</c>.
        ///  </value>
        private bool PostambleGeneratorCalled { get; set; }

        /// <summary>
        /// Gets or sets the ILGeneratorWrapper.
        /// </summary>
        /// <value>The il generator.</value>
        private ILGeneratorWrapper ILGenerator { get; set; }
        
        /// <summary>
        /// Gets or sets the target node.
        /// </summary>
        /// <value>The node.</value>
        private IHasErrorTerminals Node {get; set; }
        
        /// <summary>
        /// Gets or sets the done with entire node label.
        /// </summary>
        /// <value>The done with entire node label.</value>
        private Label DoneWithEntireNodeLabel {get; set;}
        
        /// <summary>
        /// Gets or sets the copy error in to error out label.
        /// </summary>
        /// <value>The copy error in to error out label.</value>
        private Label CopyErrorInToErrorOutLabel {get; set;}
        
        /// <summary>
        /// Gets or sets the clear requested wired outputs label.
        /// </summary>
        /// <value>The clear requested wired outputs label.</value>
        private Label ClearRequestedWiredOutputsLabel {get; set;}
        
        /// <summary>
        /// Gets or sets the automatic error handling label.
        /// </summary>
        /// <value>The automatic error handling label.</value>
        private Label AutomaticErrorHandlingLabel {get; set;}

        /// <summary>
        /// Gets or sets a value indicating whether the error in check should be generated
        /// after the error destination has been generated.
        /// </summary>
        /// <value>
        /// <c>true</c> if the error in check should be generated after the error destination has been generated; otherwise, <c>false</c>.
        /// </value>
        private bool GenerateErrorInCheckInPostamble { get; set; }
        #endregion

        /// <summary>
        /// Generates error handling preamble code.
        /// </summary>
        public void GenerateErrorHandlingPreamble()
        {
            GenerateErrorHandlingPreamble(false);
        }

        /// <summary>
        /// Generates error handling preamble code with the option of always-execute-node.
        /// </summary>
        /// <param name="alwaysExecuteNode">if set to <c>true</c> the node is considered
        /// to be an always-execute node.</param>
        /// <remarks>
        /// An always-execute node is a node that always executes whereas a standard node
        /// will not execute if an error comes in. Example of an always-execute node
        /// would be the clear error VI.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "GenerateErrorHandlingPreamble", 
            Justification = "TODO")]
        public void GenerateErrorHandlingPreamble(bool alwaysExecuteNode)
        {
            // The preamble and postamble must each run exactly once, and in that order. These
            // flags enforce it.
            LogicException.Assert(!this.PreambleGeneratorCalled, "You cannot call GenerateErrorHandlingPreamble twice!");
            PreambleGeneratorCalled = true;
            
            var errorInTerminal = Node.ErrorInputTerminal;
            if (errorInTerminal != null && errorInTerminal.IsInputWired)
            {
                // Always-execute nodes move the incoming-error test into the postamble, so the
                // code emitted between the two calls still runs.
                GenerateErrorInCheckInPostamble = alwaysExecuteNode;
                if (!alwaysExecuteNode)
                {
                    // An incoming error jumps to the copy block marked in the postamble. That
                    // skips everything emitted between this call and the postamble.
                    GenerateErrorTest(errorInTerminal, true, CopyErrorInToErrorOutLabel);
                }
            }
        }

        /// <summary>
        /// Generates error handling postamble code.
        /// </summary>
        /// <param name="errorObject">The error object.</param>
        public void GenerateErrorHandlingPostamble(IStackObject errorObject)
        {
            GenerateErrorHandlingPostamble(errorObject, false, false, null);
        }

        /// <summary>
        /// Generates error handling postamble code.
        /// </summary>
        /// <param name="errorCode">The error code as an IStackObject.</param>
        /// <param name="afterErrorSetDefaultOutputs">if set to <c>true</c> the default
        /// values will be output after setting the error cluster.</param>
        /// <param name="onErrorClearInplaceOutputs">if set to <c>true</c> the outputs
        /// will be turned off on error if their only purpose is to provide in-place
        /// output for this node.</param>
        /// <param name="outputTerminalToNotClear">the output terminal that would
        /// not be cleared even if <paramref name="onErrorClearInplaceOutputs"/>
        /// is set to <c>true</c>.</param>
        /// <remarks>The <paramref name="errorCode"/> must be <see cref="RuntimeErrorCode"/>.</remarks>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "GenerateErrorHandlingPostamble", 
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "GenerateErrorHandlingPreamble", 
            Justification = "TODO")]
        public void GenerateErrorHandlingPostamble(IStackObject errorCode, 
            bool afterErrorSetDefaultOutputs, 
            bool onErrorClearInplaceOutputs,
            Terminal outputTerminalToNotClear = null)
        {
            // errorCode must compile to RuntimeErrorCode. It is passed first to
            // Error.CreateErrorFromCode.
            Verifier.Verify<IStackObject>(errorCode, errorCode.GetStackType().CompiledType == typeof(RuntimeErrorCode), 
                ExceptionGenerator.Argument, "errorCode");
            LogicException.Assert(PreambleGeneratorCalled, "You cannot call GenerateErrorHandlingPostamble without first calling GenerateErrorHandlingPreamble!");
            LogicException.Assert(!PostambleGeneratorCalled, "You cannot call GenerateErrorHandlingPostamble without first calling GenerateErrorHandlingPreamble!");
            PostambleGeneratorCalled = true;

            Terminal errorInTerminal = Node.ErrorInputTerminal;
            // outputAllowed means error in is wired. inputAllowed means error out is wired.
            bool outputAllowed = (errorInTerminal != null && errorInTerminal.IsInputWired);
            Terminal errorOutTerminal = Node.ErrorOutputTerminal;
            bool inputAllowed = (errorOutTerminal != null && errorOutTerminal.IsOutputWired);
            
            if (outputAllowed)
            {
                // This test runs after the node body, so an always-execute node still executes. An
                // incoming error then wins over the node's own code, because the jump skips
                // CreateErrorFromCode.
                if (GenerateErrorInCheckInPostamble)
                {
                    // error in wired: if error, copy to error destination, else call Error.CreateErrorFromCode
                    GenerateErrorTest(errorInTerminal, true, CopyErrorInToErrorOutLabel);
                }
            }

            // Generate CodeGen for this
            IStackObject errorDestination = inputAllowed ? (IStackObject)errorOutTerminal 
                : new LocalStackObject(typeof(Error), ILGenerator);
            IMethodInfo error_CreateErrorFromCode = BuiltinMethodInfo.FromMethodInfo(
                typeof(Error).GetMethod("CreateErrorFromCode"));
            IStackObject nodeName = new ConstantStackObject(((Element)Node).Name);
            IStackObject vIName = new ConstantStackObject(((Model.Nodes.Node)Node).FindParentOfType<VirtualInstrument>().Name);
            // The error records the node name and the name of its enclosing VirtualInstrument. So
            // the node must be an Element and a Model.Nodes.Node with such an ancestor.
            ILGenerator.EmitMethodCall(error_CreateErrorFromCode, errorDestination, new IStackObject[] { errorCode, nodeName, vIName }, false);

            // A null destination, or one whose Status is false, jumps past every block below.
            // Falling through from here only happens when the node reported an error.
            GenerateErrorTest(errorDestination, false, DoneWithEntireNodeLabel);

            if (outputAllowed)
            {
                // Only a node that reports its own error gets here while error in is wired. At
                // this point the incoming error was already known to hold no error. The branch
                // skips the copy block, so the node's error is not overwritten. It lands on
                // clearing outputs when afterErrorSetDefaultOutputs is set, otherwise on automatic
                // handling.
                ILGenerator.Emit(OpCodes.Br, afterErrorSetDefaultOutputs ? ClearRequestedWiredOutputsLabel : AutomaticErrorHandlingLabel);
            }

            // Copy error from input to output
            ILGenerator.MarkLabel(CopyErrorInToErrorOutLabel);
            if (outputAllowed)
            {
                GenerateCopyError(errorInTerminal, errorDestination);
            }

            ILGenerator.MarkLabel(ClearRequestedWiredOutputsLabel);
            // && binds tighter than ||. Outputs are cleared when error in is wired and its check
            // ran in the preamble, or whenever afterErrorSetDefaultOutputs is set. With error in
            // wired and that flag false, only the copy path reaches this code, since the
            // node-error path branches past it.
            if (outputAllowed && !GenerateErrorInCheckInPostamble || afterErrorSetDefaultOutputs)
            {
                GenerateClearOutputs(onErrorClearInplaceOutputs, outputTerminalToNotClear);
            }

            ILGenerator.MarkLabel(AutomaticErrorHandlingLabel);
            // The error is logged only when error out is not wired and automatic handling was left
            // on in the constructor.
            if (!inputAllowed && DoAutomaticErrorHandling)
            {
                GenerateDefaultErrorHandling(errorDestination);
            }

            ILGenerator.MarkLabel(DoneWithEntireNodeLabel);
        }

        /// <summary>
        /// Generates the error test. This test will jump to the specified label depending on
        /// whether the error should be considered to be an error.
        /// </summary>
        /// <param name="localToTest">The local containing the error which should be used for the comparison. This object must be
        /// of type Error.</param>
        /// <param name="jumpOnError">If true, the jump action will occur if an error has occurred,
        /// else the jump would occur if no error had occurred.</param>
        /// <param name="labelToJumpTo">The label to jump to.</param>
        internal void GenerateErrorTest(IStackObject localToTest, bool jumpOnError, Label labelToJumpTo)
        {
            Verifier.Verify<IStackObject>(localToTest, localToTest.GetStackType().CompiledType == typeof(Error), ExceptionGenerator.Argument, "localToTest");
            // This load is consumed by the null test. The Status call below loads the error again.
            localToTest.LoadOnStack(ILGenerator);
            Label isNotAnErrorLabel = ILGenerator.DefineLabel();

            // Branch if the localToTest is null
            if (!jumpOnError)
            {
                // A null error counts as no error. With jumpOnError false it takes the jump; with
                // jumpOnError true it falls past the Status test.
                ILGenerator.Emit(OpCodes.Brfalse, labelToJumpTo);
            }
            else
            {
                ILGenerator.Emit(OpCodes.Brfalse, isNotAnErrorLabel);
            }

            IMethodInfo errorStatusClusterHoldsError = BuiltinMethodInfo.FromMethodInfo(
                localToTest.GetStackType().CompiledType.GetProperty("Status").GetGetMethod());
            ILGenerator.EmitMethodCall(errorStatusClusterHoldsError, null, new IStackObject[] { localToTest }, false);

            // Jump depending on the status of the error.
            OpCode realErrorOpCode = jumpOnError ? OpCodes.Brtrue : OpCodes.Brfalse;
            // With jumpOnError true, Status true jumps. With jumpOnError false, Status false
            // jumps.
            ILGenerator.Emit(realErrorOpCode, labelToJumpTo);

            // This is what executes if the localToTest is null.
            ILGenerator.MarkLabel(isNotAnErrorLabel);
        }

        /// <summary>
        /// Copies one error to another location (including handling for nulls).
        /// </summary>
        /// <param name="errorSource">The error source.</param>
        /// <param name="errorDestination">The error destination.</param>
        /// <remarks>Both the source and destination must be of compiled type <see cref="Error"/>.</remarks>
        internal void GenerateCopyError(IStackObject errorSource, IStackObject errorDestination)
        {
            System.Type compiledType = errorSource.GetStackType().CompiledType;
            Verifier.Verify<IStackObject>(errorSource, compiledType == typeof(Error), 
                ExceptionGenerator.Argument, "errorSource");
            // The destination must have the same compiled type as the source, which is Error.
            Verifier.Verify<IStackObject>(errorDestination, compiledType == errorDestination.GetStackType().CompiledType, 
                ExceptionGenerator.Argument, "errorDestination");
            Label errorCopyFinishedLabel = ILGenerator.DefineLabel();
            Label errorSourceClonableLabel = ILGenerator.DefineLabel();

            // Make sure the error isn't null before cloning
            errorSource.LoadOnStack(ILGenerator);
            // Both paths leave exactly one value for the store: null for a null source, otherwise
            // the result of Clone.
            ILGenerator.Emit(OpCodes.Brtrue, errorSourceClonableLabel);
            ILGenerator.Emit(OpCodes.Ldnull);
            ILGenerator.Emit(OpCodes.Br, errorCopyFinishedLabel);

            // Clone if it's not null, then jump to store
            ILGenerator.MarkLabel(errorSourceClonableLabel);
            IMethodInfo error_Clone = BuiltinMethodInfo.FromMethodInfo(typeof(Error).GetMethod("Clone"));
            ILGenerator.EmitMethodCall(error_Clone, null, new IStackObject[] { errorSource }, false);

            // Store the value in the destination
            ILGenerator.MarkLabel(errorCopyFinishedLabel);
            errorDestination.StoreFromStack(ILGenerator);
        }

        /// <summary>
        /// Generates code to clear all outputs, except for the given output terminal.
        /// </summary>
        /// <param name="clearInplaceOutputs">if set to <c>true</c> the outputs
        /// will be turned off if their only purpose is to provide in-place
        /// output for this node.</param>
        /// <param name="outputTerminalToNotClear">the terminal output that
        /// should not be cleared.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "clearInplaceOutputs", 
            Justification = "TODO")]
        internal void GenerateClearOutputs(bool clearInplaceOutputs, Terminal outputTerminalToNotClear)
        {
            // Only wired outputs are reset to their type's default value. The error out terminal
            // and outputTerminalToNotClear keep their values.
            foreach (Terminal terminal in ((Model.Nodes.Node)this.Node).OutputTerminals.Where(t => t.IsOutputWired))
            {
                if (terminal != outputTerminalToNotClear && terminal != Node.ErrorOutputTerminal)
                {
                    ILGenerator.EmitLoadDefaultValue(terminal.GetStackType());
                    terminal.StoreFromStack(ILGenerator);
                }
            }
        }

        /// <summary>
        /// Generates the error message.
        /// </summary>
        /// <param name="error">The error.</param>
        private void GenerateDefaultErrorHandling(IStackObject error)
        {
            // Create display message
            IMethodInfo errorSource = BuiltinMethodInfo.FromMethodInfo(
                typeof(Error).GetProperty("Source").GetGetMethod());
            // This pushes error.Source, which is the value LogMessage receives. It is reached only
            // when the error holds an error.
            ILGenerator.EmitMethodCall(errorSource, null, new IStackObject[] { error }, false);
            //Generate User Error Message
            MethodInfo errorMessage = typeof(Diagnostics).GetMethod("LogMessage");
            ILGenerator.EmitCall(errorMessage);
        }
    }
}
