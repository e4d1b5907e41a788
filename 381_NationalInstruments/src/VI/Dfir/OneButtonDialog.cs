using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.Marshaling;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Linking;
using NationalInstruments.VI.Model;
using NationalInstruments.VI.Model.Data;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.VI.SemanticAnalysis;
namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Class to represent the OneButtonDialog NCGRunOneButtonDialog node in the graphical programming environment.
	/// </summary>
	/// <remarks>
	/// This is an internal API.
	/// </remarks>
	public class OneButtonDialog : PluginNode
	{
		/// <summary>The bool result terminal name.</summary>
		public static readonly string OutputTermName = "true".NotLocalized();
		/// <summary>The message terminal name.</summary>
		public static readonly string MessageTermName = "message".NotLocalized();
		/// <summary>The button name (OK terminal name.</summary>
		public static readonly string OKButtonTextTermName = "button name (\"OK\")".NotLocalized();
		/// <summary>
		/// The default text for the OK button.
		/// </summary>
		public static readonly string DefaultOKButtonText = LocalizedStrings.OneButtonDialog_DefaultButtonText;

		/// <summary>Initialize a new instance of the <see cref="OneButtonDialog"/> class.</summary>
		/// <param name="parentNode">The parent node.</param>
		public OneButtonDialog(Node parentNode)
			: base(parentNode, FormPluginNodeTerminalInfo()) 
		{
		}

		/// <summary>Initialize a new instance of the <see cref="OneButtonDialog"/> class.</summary>
		/// <param name="parentNode">The parent node.</param>
		/// <param name="terminalInfo">Information about the node.</param>
		public OneButtonDialog(Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(parentNode, terminalInfo) 
		{
		}

		/// <summary>
		/// The vi form plugin node terminal info.
		/// </summary>
		/// <returns>
		/// The <see cref="PluginNodeTerminalInfo"/>.
		/// </returns>
		private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
		{
			// The declared order is output, button text, then message; the terminal properties
			// look terminals up by name, so reordering this list does not change which terminal
			// they return.
			var termInfoCollection = new List<CommonPluginNodeTerminalInfo>
                                          {
                                             new CommonPluginNodeTerminalInfo
                                             {
                                                // The Boolean output can only be true, because
                                                // DecomposeAsync wires a constant true to it when it
                                                // is connected.
                                                DataType = NationalInstruments.DataTypes.PFTypes.Boolean,
                                                Direction = Direction.Output,
                                                Name = OutputTermName
                                             },
                                             new CommonPluginNodeTerminalInfo
                                             {
                                                DataType = NationalInstruments.DataTypes.PFTypes.String,
                                                Direction = Direction.Input,
                                                Name = OKButtonTextTermName
                                             },
                                             new CommonPluginNodeTerminalInfo
                                             {
                                                DataType = NationalInstruments.DataTypes.PFTypes.String,
                                                Direction = Direction.Input,
                                                Name = MessageTermName
                                             }
                                          };

			// Each constructor without explicit terminal info builds a new terminal info object
			// from this list.
			return new PluginNodeTerminalInfo(termInfoCollection);
		}

		/// <summary>
		/// Gets the runtime behavior of the DFIR node.
		/// The node is always marked as having a side effect.
		/// </summary>
		public override RuntimeBehaviorFlags RuntimeBehavior
		{
			// Marking the node as having a side effect keeps the compiler from removing the dialog
			// call even when its output is not wired.
			get { return RuntimeBehaviorFlags.HasSideEffect; }
		}

		/// <summary>
		/// Initializes a OneButtonDialog node that is copied from another one.
		/// </summary>
		/// <param name="parentNode">The parent node of this node.</param>
		/// <param name="nodeToCopy">The node to copy from.</param>
		/// <param name="nodeCopyInfo">The node copy info which tracks the details of the copy.</param>
		private OneButtonDialog(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{			
		}

        /// <summary>
        /// Gets the output terminal.
        /// </summary>
        public Terminal OutputTerminal
        {
            // Lookup is by name, so renaming OutputTermName without updating the terminal info
            // breaks this property.
            get { return this.GetTerminalByName(OutputTermName); }
        }

        /// <summary>
        /// Gets the message terminal.
        /// </summary>
        public Terminal MessageTerminal
        {
            get { return this.GetTerminalByName(MessageTermName); }
        }

        /// <summary>
        /// Gets the OK Button text terminal.
        /// </summary>
        public Terminal OKButtonTextTerminal
        {
            get { return this.GetTerminalByName(OKButtonTextTermName); }
        }

		/// <summary>
		/// Called when the primitive node is copied.
		/// </summary>
		/// <param name="newParentNode">The parent node for the resulting copied node.</param>
		/// <param name="copyInfo">The node copy info which tracks the details of the copy.</param>
		/// <returns>The copied plugin node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new OneButtonDialog(newParentNode, this, copyInfo);
		}

		/// <summary>
		/// This method is called when this node needs to determine whether to decompose.
		/// </summary>
		/// <param name="targetInfo">An <see cref="ISemanticAnalysisTargetInfo"/> which gives information
		/// about the target.</param>
		/// <returns>A value indicating when this node will be decomposed.</returns>
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// The node is lowered into a native call during code preprocessing by DecomposeAsync,
			// so it never reaches later stages as a single node.
			return DecomposeStrategy.DecomposeDuringCodePreprocessing;
		}

		/// <summary>
		/// Performs operations on input and output types of this node and makes sure the
		/// resulting types make sense according to the description of the vi behavior.
		/// </summary>
		/// <param name="node">Node whose types to analyze(Self).</param>
		/// <param name="typePropagationAccessor">The accessor for this type propagation.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>An async operation.</returns>
		public override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Types are fixed rather than inferred: the output is always Boolean and both inputs
			// are always String.
			OutputTerminal.DataType = DataTypes.PFTypes.Boolean;
			MessageTerminal.DataType = DataTypes.PFTypes.String;
         // Only the message is required; the button text may stay unwired because DecomposeAsync
         // supplies a default for it.
         SemanticAnalysisTools.TestRequiredTerminalConnected(MessageTerminal);
            OKButtonTextTerminal.DataType = DataTypes.PFTypes.String;
            return AsyncHelpers.CompletedTask;
		}

      /// <summary>
      /// Decomposes this node into a diagram.
      /// </summary>
      /// <param name="diagram">The diagram to decompose this node into.</param>
      /// <param name="terminalAssociator">The object that will associate internal terminals to external terminals.</param>
      /// <param name="targetInfo">An <see cref="ISemanticAnalysisTargetInfo"/> which gives information
      /// about the target.</param>
      /// <param name="cancellationToken">The cancellation token.</param>
      /// <returns>An async operation.</returns>
      public override System.Threading.Tasks.Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
		{
         // The native function takes three C strings and returns nothing, so the Boolean result is
         // not produced by the call itself.
         var helper = new NativeMethodTypeBuilder("LabVIEW", "NCGRunOneButtonDialog", CallingConvention.Cdecl);
            helper.ReturnType = DataTypes.PFTypes.Void;
			helper.AddParameter(NativeMethodParameterType.CString, "message", NIParameterPassingRule.InputOnly, NIParameterPassingRule.DeclarationConst);
			helper.AddParameter(NativeMethodParameterType.CString, "okButtonTitle", NIParameterPassingRule.InputOnly, NIParameterPassingRule.DeclarationConst);
			helper.AddParameter(NativeMethodParameterType.CString, "dialogTitle", NIParameterPassingRule.InputOnly, NIParameterPassingRule.DeclarationConst);
			var nativeMethodType = helper.CreateNativeMethodType();
			// The call is created with a single overload, so selecting overload 0 and then
			// updating terminals gives it the named parameter terminals used below.
			var methodCall = MethodCall.CreateWithErrorTerminals(diagram, new[] { nativeMethodType }, 1, ExtendedQualifiedName.Empty);
			methodCall.ResolvedOverload = 0;
			methodCall.UpdateTerminals();
			// These names must match the parameter names added above, since the terminals are
			// looked up by those strings.
			var messageTerminal = methodCall.GetTerminalByName("message");
			var okButtonTitleTerminal = methodCall.GetTerminalByName("okButtonTitle");
			var dialogTitleTerminal = methodCall.GetTerminalByName("dialogTitle");

			// The message input is always associated, matching the requirement checked during type
			// propagation.
			terminalAssociator.AssociateTerminalByName(MessageTermName, messageTerminal);

            // An unwired button name falls back to the localized default text instead of passing
            // an empty string.
            if (OKButtonTextTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(OKButtonTextTermName, okButtonTitleTerminal);
            } 
            else
            {
                var okButtonDefaultConstant = Constant.Create(diagram, DefaultOKButtonText, DataTypes.PFTypes.String);

                WiringHelpers.WireTogether(okButtonDefaultConstant.OutputTerminal, okButtonTitleTerminal,
                   SourceModelIdSource.BlockDiagram);
            }

			// The dialog title is always passed as an empty string; the node has no terminal for
			// it.
			var dialogTitleConstant = Constant.Create(diagram, string.Empty, DataTypes.PFTypes.String);

			WiringHelpers.WireTogether(dialogTitleConstant.OutputTerminal, dialogTitleTerminal, SourceModelIdSource.BlockDiagram);

			// When the output is wired, it is fed a constant true that does not depend on the
			// native call; an unwired output gets no constant.
			if (OutputTerminal.IsConnected)
			{
				var retVal = Constant.Create(diagram, true, DataTypes.PFTypes.Boolean);

				terminalAssociator.AssociateTerminalByName(OutputTermName, retVal.OutputTerminal);
			}

         return AsyncHelpers.CompletedTask;
      }
	}
}
