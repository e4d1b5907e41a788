using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Linq.Expressions;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.CommonModel;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// ControlInvoke Dfir Node implementation specialization for the following methods:
	/// Get Image
	/// </summary>
	public sealed class GetImageNode : ControlDotNetInvokeDfirNode
	{
        /// <summary>
        /// All bits set; used when background color is unwired. How the bits map to channels
        /// depends on how GetImage reads the value.
        /// </summary>
        internal static readonly uint DefaultBackgroundColor = 0xFFFFFFFF;

        internal const string BackgroundColorTerminalName = "background color";
        /// <summary>
        /// The method call names this parameter from the .NET signature, which differs from the
        /// node's own terminal name.
        /// </summary>
        internal const string BackgroundColorDfirTerminalName = "backgroundColor";  // This is the name used for the terminal on the method call
        internal const string ImageDataTerminalName = "image data";
        
        /// <summary>
        /// Creates a new GetImageNode
        /// </summary>
        /// <param name="diagram">New parent dfir node that will host the GetImageNode</param>
        /// <param name="terminalInfo">Terminal info holding properties for the terminals of the node</param>
        /// <param name="controlReferenceType"> The type of reference expected for the Get Image method call. </param>
        public static GetImageNode Create(Diagram diagram, PluginNodeTerminalInfo terminalInfo, ValriTor controlReferenceType)
        {
            return new GetImageNode(diagram, controlReferenceType);
        }
		
		private GetImageNode(Node parentNode, GetImageNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		private GetImageNode(Node parentNode, ValriTor controlReferenceType) : base(parentNode, CreateTerminalInfo(controlReferenceType))
		{
		}
        
        /// <summary>
        /// Performs type propagation
        /// </summary>
        /// <param name="node">This node for which to do type propagation.</param>
        /// <param name="typePropagationAccessor">Provides access to information relevant for doing type propagation for this node.</param>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>A task that is completed when type propagation is done for this node. Does not return a value.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Unlike the plain pass-through, this checks terminal usage and types the reference
            // terminals against ControlProxy.
            this.TestTerminalUsage();

            DoTypePropagationForReferenceTerminals(typeof(PanelRuntime.ControlProxy));

            return AsyncHelpers.CompletedTask;
        }
        
        /// <summary>
        /// Dfir decomposition method that builds a method call for the Get Image .NET method
        /// </summary>
        /// <param name="diagram">Dfir diagram to hold the decomposed portion of the node</param>
        /// <param name="terminalAssociator">Terminal association tracker</param>
        /// <param name="targetInfo">Analysis target information.</param>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>Async task for method completion</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            var methodCallGetImage = CreateGetImageMethodCall(ReferenceInTerminal.DataType, diagram);

            if (BackgroundColorTerminal.IsConnected)
            {
                // Index 4 on the method call is assumed to be the backgroundColor parameter, given
                // the order of the GetImage signature and the error and reference terminals before
                // it. Reordering that signature breaks this.
                CreateTypeCastBetweenTerminals(BackgroundColorTerminal, methodCallGetImage.Terminals[4], diagram, terminalAssociator);
            }
            else
            {
                // An unwired color still needs a value, because the native parameter is not
                // optional.
                CreateConstantAndWireWithTerminal(diagram, methodCallGetImage.Terminals[4], DefaultBackgroundColor);
            }

            // Background color is excluded because it was already connected above; associating it
            // again would give it two targets.
            AssociateTerminals(methodCallGetImage, terminalAssociator, new HashSet<Terminal>() { BackgroundColorTerminal });
            

            //Because we manually completed this node, tell the compiler not to auto-complete it
            return AsyncHelpers.CompletedTask;
        }
        
        /// <summary>
        /// Creates Dfir method call node for Get Image
        /// </summary>
        /// <param name="controlType"> The type of reference expected for the Get Image method call. </param>
        /// <param name="diagram">Dfir diagram to build the method call node</param>
        /// <returns>MethodCall for Get Image</returns>
        private static MethodCall CreateGetImageMethodCall(ValriTor controlType, Diagram diagram)
		{
			// create type signature
            var valritor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(PanelRuntime.ControlProxy).GetMethod(nameof(PanelRuntime.ControlProxy.GetImage)), controlType);
            // Marks the call as handled by this path rather than by the MOC compiler for the
            // method call target.
            valritor = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(valritor);
			
			// create dfir node
            return MethodCall.CreateWithErrorTerminals(diagram, controlType, valritor);
		}
		
		/// <summary>
		/// Copies share the source's terminal set, so the fixed indexes 4 and 5 still hold.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
            return new GetImageNode(newParentNode, this, copyInfo);
		}

        internal static CommonPluginNodeInfo CreateTerminalInfo(ValriTor controlReferenceType)
        {
            var terminalInfo = CreateTerminalInfoCore(controlReferenceType);
            // These two must stay added last and in this order: BackgroundColorTerminal reads
            // index 4 and ImageDataTerminal reads index 5, which assumes the core info adds
            // exactly four terminals first.
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = VITypes.Color, Direction = Direction.Input, Name = BackgroundColorTerminalName, Usage = TerminalUsage.Recommended });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = PFTypes.UInt32Array2D, Direction = Direction.Output, Name = ImageDataTerminalName });
            return terminalInfo;
        }

        /// <summary>
        /// Gets background color terminal.
        /// </summary>
        public Terminal BackgroundColorTerminal
        {
            // A fixed index, valid only while CreateTerminalInfo keeps background color as the
            // fifth terminal.
            get { return this.Terminals[4]; }
        }

        /// <summary>
        /// Gets image data terminal.
        /// </summary>
        public Terminal ImageDataTerminal
        {
            get { return this.Terminals[5]; }
        }
	}
}
