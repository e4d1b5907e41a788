using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NIPFTypes = NationalInstruments.DataTypes.PFTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Dialog box with two buttons
    /// </summary>
    public class TwoButtonDialog : PluginNode
    {
        /// <summary>
        /// Name used to represent TwoButtonDialog output in the Dfir.
        /// </summary>
        public static readonly string OutputTermName = LocalizationHelpers.NotLocalized("T Button?");

        /// <summary>
        /// Name used to represent Message term in the Dfir.
        /// </summary>
        public static readonly string MessageTermName = LocalizationHelpers.NotLocalized("message");

        /// <summary>
        /// Name used to represent TrueButtonText term in the Dfir.
        /// </summary>
        public static readonly string TrueButtonTextTermName = LocalizationHelpers.NotLocalized("T button name (\"OK\")");

        /// <summary>
        /// Attribute that identifies DefaultTrueButtonText as publicly visible and localizable.
        /// </summary>
        [PluginNodeTerminalDefaultValue]
        public static readonly string DefaultTrueButtonText = PublicResources.DialogOK;

        /// <summary>
        /// Name used to represent FalseButtonText term in the Dfir.
        /// </summary>
        public static readonly string FalseButtonTextTermName = LocalizationHelpers.NotLocalized("F button name (\"Cancel\")");

        /// <summary>
        /// Attribute that identifies DefaultFalseButtonText as publicly visible and localizable.
        /// </summary>
        [PluginNodeTerminalDefaultValue]
        public static readonly string DefaultFalseButtonText = PublicResources.DialogCancel;

        /// <summary>
        /// Creates a new instance of the Dfir node.
        /// </summary>
        /// <param name="parentNode">The parent of this Dfir node.</param>
        public TwoButtonDialog(Node parentNode)
            : base(parentNode, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Creates a new instance of the Dfir node with specific terminals.
        /// </summary>
        /// <param name="parentNode">The parent of this Dfir node.</param>
        /// <param name="terminalInfo">The essential information of the terminals of the type node.</param>
        public TwoButtonDialog(Node parentNode, PluginNodeTerminalInfo terminalInfo)
          : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Creates the terminal archetypes for the Dfir to create as instances.
        /// </summary>
        /// <returns>The terminal archetypes for the Dfir to create as instances.</returns>
        private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
        {
            // Terminal archetypes: one Boolean output and three String inputs, each found later by
            // name. The names must match the TermName constants, because every accessor and each
            // AssociateTerminalByName call looks the terminal up by those strings.
            return new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
                                                  {                                              
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              // The output is Boolean because decomposition turns
                                                              // the native Int32 return code into "was it 0"
                                                              // through IsEqualTo0Primitive.
                                                              DataType = NIPFTypes.Boolean,
                                                              Direction = Direction.Output,
                                                              Name = OutputTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = NIPFTypes.String,
                                                              Direction = Direction.Input,
                                                              Name = FalseButtonTextTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = NIPFTypes.String,
                                                              Direction = Direction.Input,
                                                              Name = TrueButtonTextTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = NIPFTypes.String,
                                                              Direction = Direction.Input,
                                                              Name = MessageTermName
                                                          }
                
                                                  });
        }

        /// <summary>
        /// Initializes a new instance of the TwoButtonDialog class.
        /// </summary>
        /// <param name="parentNode">The parent of the node instance that is being created.</param>
        /// <param name="nodeToCopy">The node that is being copied.</param>
        /// <param name="nodeCopyInfo">The node copy info structure that is passed from copying.</param>
        private TwoButtonDialog(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo){}

        /// <summary>
        /// Gets the runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Host is the only behavior returned, so the node always runs on the host side,
            // whatever target it is compiled for.
            get
            {
                return RuntimeBehaviorFlags.Host;
            }
        }

        /// <summary>
        /// Gets the output terminal representing True button or False button pressed
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                // The lookup uses OutputTermName, so renaming that constant also renames the
                // terminal this property finds.
                return this.GetTerminalByName(OutputTermName);
            }
        }

        /// <summary>
        /// Gets the message terminal
        /// </summary>
        public Terminal MessageTerminal
        {
            get
            {
                return this.GetTerminalByName(MessageTermName);
            }
        }

        /// <summary>
        /// Gets the True Button Text Terminal terminal
        /// </summary>
        public Terminal TrueButtonTextTerminal
        {
            get
            {
                return this.GetTerminalByName(TrueButtonTextTermName);
            }
        }

        /// <summary>
        /// Gets the False Button Text terminal
        /// </summary>
        public Terminal FalseButtonTextTerminal
        {
            get
            {
                return this.GetTerminalByName(FalseButtonTextTermName);
            }
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copying uses the private copy constructor so the copy keeps this node's terminal
            // set, not a freshly built default one.
            return new TwoButtonDialog(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is always decomposed on the target into the native call diagram built in
            // DecomposeAsync, so it never reaches code generation as itself.
            return DecomposeStrategy.DecomposeOnTarget;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The types are set again here to match the archetypes, so each terminal has a
            // concrete type whether or not it is wired.
            OutputTerminal.DataType = NIPFTypes.Boolean;
            TrueButtonTextTerminal.DataType = NIPFTypes.String;
            FalseButtonTextTerminal.DataType = NIPFTypes.String;
            MessageTerminal.DataType = NIPFTypes.String;

            //make sure message is required
            SemanticAnalysisTools.TestRequiredTerminalConnected(MessageTerminal);

            // All the work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The parameter order below must match the native NCGRunTwoButtonDialog signature,
            // which uses Cdecl: message, ok title, cancel title, default button, dialog title.
            NativeMethodTypeBuilder builder = new NativeMethodTypeBuilder("LabVIEW", "NCGRunTwoButtonDialog", System.Runtime.InteropServices.CallingConvention.Cdecl);
            builder.ReturnType = NIPFTypes.Int32; //each button has an Int32 ID
            builder.AddParameter(NativeMethodParameterType.CString, "message", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NativeMethodParameterType.CString, "okButtonTitle", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NativeMethodParameterType.CString, "cancelTitle", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NIPFTypes.Int32, "defaultButton", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NativeMethodParameterType.CString, "dialogTitle", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);

            // Only one overload type is passed, so ResolvedOverload is set to 0 below to pick it.
            ValriTor twoButtonDialogType = builder.CreateNativeMethodType();
            MethodCall nativeCall = MethodCall.CreateNativeCallWithErrorTerminals(diagram, new ValriTor[] { twoButtonDialogType}, 1);

            nativeCall.ResolvedOverload = 0;
            // UpdateTerminals must run before the GetTerminalByName calls below, because the
            // native call's terminals are created from the resolved overload.
            nativeCall.UpdateTerminals();
            Terminal messageTerm = nativeCall.GetTerminalByName("message");
            Terminal okTitleTerm = nativeCall.GetTerminalByName("okButtonTitle");
            Terminal cancelTitleTerm = nativeCall.GetTerminalByName("cancelTitle");
            Terminal defaultButtonTerm = nativeCall.GetTerminalByName("defaultButton");
            Terminal dialogTitleTerm = nativeCall.GetTerminalByName("dialogTitle");

            // Port public terminals to dfir terminals.
            terminalAssociator.AssociateTerminalByName(MessageTermName, messageTerm);

            // The button titles are optional. When the user leaves one unwired, a constant holding
            // the localized default is wired straight to the native parameter, so the native
            // routine always receives a string.
            if (this.TrueButtonTextTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(TrueButtonTextTermName, okTitleTerm);
            }
            else // wire a default to the terminal
            {
                // DefaultTrueButtonText is read from PublicResources, so the default caption
                // follows the resource locale.
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultTrueButtonText, NIPFTypes.String).OutputTerminal, okTitleTerm);
            }

            if (this.FalseButtonTextTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(FalseButtonTextTermName, cancelTitleTerm);
            }
            else // wire a default to the terminal
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultFalseButtonText, NIPFTypes.String).OutputTerminal, cancelTitleTerm);
            }

            // wire the defaults of the native function that are not part of the prototype block diagram
            WiringHelpers.WireTogether(Constant.Create(diagram, String.Empty, NIPFTypes.String).OutputTerminal, dialogTitleTerm);
            // defaultButton and dialogTitle are not exposed on the node. They are always fed 0 and
            // an empty string.
            WiringHelpers.WireTogether(Constant.Create(diagram, 0, NIPFTypes.Int32).OutputTerminal, defaultButtonTerm);

            // This is the native Int32 return terminal, the ID of the button that was pressed.
            Terminal processerReturnTypeTerminal = nativeCall.GetTerminalInfo(twoButtonDialogType.GetReturnType()).First;

            // IsEqualTo0Primitive has one terminal which is its X input and one output which is its return value. It tells you if X is equal to 0.
            IsEqualTo0Primitive isReturnCodeEqualTo0Primitive = IsEqualTo0Primitive.Create(diagram);

            // Wire the return value of the node to the X input of isReturnCodeEqualTo0Primitive so that we can see if the value is 0
            WiringHelpers.WireTogether(processerReturnTypeTerminal, isReturnCodeEqualTo0Primitive.XTerminal);

            // Port the output of isReturnCodeEqualTo0Primitive - the boolean result (i.e. whether the return code was 0) to the TwoButtonDialog collapsed node.
            terminalAssociator.AssociateTerminalByName(OutputTermName, isReturnCodeEqualTo0Primitive.IsXEqualTo0Terminal);

            // With message and both button titles mapped or defaulted, the output terminal is the
            // only public terminal left, and it was mapped just above.
            return AsyncHelpers.CompletedTask;
        }



    }



}
