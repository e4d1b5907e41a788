using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.VI.DataTypes;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR Plugin node for the Get Component By Name node
    /// </summary>
    public sealed class GetComponentByNameNode : PluginNode
    {
		/// <summary>
		/// Builds terminals from FormPluginNodeTerminalInfo, so the terminal set always matches the
		/// names and types declared there.
		/// </summary>
		private GetComponentByNameNode(Diagram parentNode) : base(parentNode, FormPluginNodeTerminalInfo())
		{
		}
		private GetComponentByNameNode(Diagram parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
		{
		}
		private GetComponentByNameNode(Diagram parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Marked always executable, so the node is not pruned for lacking wired outputs, since
            // opening a reference can have effects.
            get { return RuntimeBehaviorFlags.AlwaysExecutable; }
        }
        
        /// <summary>
        /// Error Out.
        /// </summary>
        /// <value>The error out terminal.</value>
        public Terminal ErrorOutTerminal
        {
            get { return GetTerminalByName(ErrorOutTerminalName); }
        }
	    
	    /// <summary>
        /// Error In.
        /// </summary>
        /// <value>The error in terminal.</value>
        public Terminal ErrorInTerminal
        {
            get { return  GetTerminalByName(ErrorInTerminalName); }
        }
	    
	    /// <summary>
        /// Reference Out.
        /// </summary>
        /// <value>The refnum out terminal.</value>
        public Terminal RefnumOutTerminal
        {
            get { return GetTerminalByName(RefnumOutTerminalName); }
        }
	    
	    /// <summary>
        /// Reference In.
        /// </summary>
        /// <value>The refnum in terminal.</value>
        public Terminal RefnumInTerminal
        {
            get { return GetTerminalByName(RefnumInTerminalName); }
        }
	    
	    /// <summary>
        /// Component Name.
        /// </summary>
        /// <value>The component name terminal.</value>
        public Terminal ComponentNameTerminal
        {
            get { return GetTerminalByName(ComponentNameTerminalName); }
        }
	    
        /// <summary>
        /// Creates a new Get Component By Name Node
        /// </summary>
        /// <param name="diagram">The diagram to create the node on</param>
        /// <returns>A new Get Component By Name node</returns>
        public static GetComponentByNameNode Create(Diagram diagram)
        {
            return new GetComponentByNameNode(diagram);
        }
        
        /// <summary>
        /// Determines when this node will decompose.
        /// </summary>
        /// <param name="targetInfo">Analysis target information.</param>
        /// <returns>A DecomposeStrategy.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition is deferred until compiling, so analysis works on this node's own
            // terminals rather than the native call.
            return DecomposeStrategy.AfterSemanticAnalysis;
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
            return base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        }
        /// <summary>
        /// Perform all necessary decomposition for the node
        /// </summary>
        /// <param name="diagram">The location to put any nodes created during decomposition.</param>
        /// <param name="terminalAssociator">A class to associate terminals during decomposition</param>
        /// <param name="targetInfo">Analysis target information.</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>Awaitable task signaling completion</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The native call must exist before the terminal handlers run, because both look up
            // its parameters by name.
            var methodCallGetComponentByName = CreateGetComponentByNameNativeMethodCall(diagram);
            
            HandleInputTerminals(methodCallGetComponentByName, terminalAssociator);
            // Inputs and outputs are handled separately, but every terminal of this node must be
            // associated between them, because auto-completion is turned off below.
            HandleOutputTerminals(methodCallGetComponentByName, terminalAssociator);
            
            //Do not auto-complete terminals, because this node expects all terminals to be
            //manually completed by the code above.
            return AsyncHelpers.CompletedTask;
        }
        
        internal static CommonPluginNodeInfo CreateTerminalInfo()
        {
            return FormPluginNodeTerminalInfo();
        }
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
            return new GetComponentByNameNode((Diagram)newParentNode, this, copyInfo);
		}
        /// <summary>
        /// Gets the native terminal info for the Get Component By Name node
        /// </summary>
        private static CommonPluginNodeInfo FormPluginNodeTerminalInfo()
        {
            // The variable name does not match this node, but the terminal list is what counts:
            // two outputs, then three inputs.
            CommonPluginNodeInfo displayErrorNodeInfo = new CommonPluginNodeInfo();
            displayErrorNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Error, Direction = Direction.Output, Name = ErrorOutTerminalName});
            displayErrorNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = VITypes.ComponentRefnum, Direction = Direction.Output, Name = RefnumOutTerminalName});
            displayErrorNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Error, Direction = Direction.Input, Name = ErrorInTerminalName});
            // Component name is optional; when it is unwired, the associated componentName
            // parameter gets the terminal's default string.
            displayErrorNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = PFTypes.String, Direction = Direction.Input, Name = ComponentNameTerminalName, Usage = TerminalUsage.Optional});
            displayErrorNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = VITypes.ApplicationRefnum, Direction = Direction.Input, Name = RefnumInTerminalName});

            return displayErrorNodeInfo;
        }
        /// <summary>
        ///  Creates the Get Component By Name Node Method Call
        /// </summary>
        private MethodCall CreateGetComponentByNameNativeMethodCall(Diagram diagram)
        {
            //Platform Specific Hook
            var builder = new NativeMethodTypeBuilder(LibraryName, NCGExecutionHookName, CallingConvention.Cdecl) { ThreadingRestriction = NativeMethodThreadingRestriction.UIThread, ReturnType = PFTypes.UInt32 };
            // The application reference is passed as a raw UInt32 and not as a refnum type, so
            // refnums are type cast on the way in and the way out.
            builder.AddParameter(PFTypes.UInt32, ApplicationReferenceParameterName, NIParameterPassingRule.Input, NIParameterPassingRule.None);    // Reference
            builder.AddParameter(NativeMethodParameterType.CString, ComponentNameParameterName, NIParameterPassingRule.Input, NIParameterPassingRule.None);    // Component Name
            // Error is passed as a handle pointer both in and out, so the call gets separate
            // "error in" and "error out" parameter terminals.
            builder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, ErrorParameterName, NIParameterPassingRule.Input, NIParameterPassingRule.InputOutputWithIndependentTypes); // Error
            var methodSignature = builder.CreateNativeMethodType();
            // Create the method call node
            return MethodCall.CreateWithErrorTerminals(diagram, methodSignature, global::NationalInstruments.ExecutionFramework.CompilableDefinitionName.Empty);
        }
        #region terminal handling
        private void HandleInputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            var diagram = methodCall.ParentDiagram;

            // Error
            var errParameter = methodCall.GetTerminalByName(ErrorParameterName + InputParameterSuffix);
            // The native error input always receives a default (no error) cluster. The node's
            // error in goes to the method call's own error terminal instead, which decides whether
            // the call runs at all.
            var errConstant = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
            WiringHelpers.WireTogether(errConstant.OutputTerminal, errParameter);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Name, methodCall.ErrorInTerminal);
            
            // Reference
            var refParameter = methodCall.GetTerminalByName(ApplicationReferenceParameterName);
            var refConstant = Constant.Create(diagram, PFTypes.UInt32.CreateDefaultValue(), PFTypes.UInt32);
            // When a reference is wired, it is type cast to UInt32, using the UInt32 constant only
            // as the type pattern.
            if (RefnumInTerminal.IsConnected)
            {
                var typecast = TypeCastPrimitive.Create(diagram);
                WiringHelpers.WireTogether(refConstant.OutputTerminal, typecast.TypeTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(RefnumInTerminal.Name, typecast.XTerminal);
                WiringHelpers.WireTogether(typecast.TypecastTerminal, refParameter);
            }
            else
            {
                // When no reference is wired, the value -1 converted to UInt32 (all bits set,
                // 4294967295) is passed instead of a real reference.
                refConstant.SetValue(DataServices.ConvertData(-1, PFTypes.UInt32), PFTypes.UInt32);
                WiringHelpers.WireTogether(refConstant.OutputTerminal, refParameter);
            }

            // component name
            var componentNameParameter = methodCall.GetTerminalByName(ComponentNameParameterName);
            terminalAssociator.AssociateTerminalByIdentifier(ComponentNameTerminal.Name, componentNameParameter);
        }

        private void HandleOutputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            var diagram = methodCall.ParentDiagram;

            // Handle combining the two errors. Sure we could hook them up in serial,
            // but stacking the is more visually apealling in the diagram itself.
            var errorMerge = MergeErrorsNode.Create(diagram, 2);

            WiringHelpers.WireTogether(methodCall.ErrorOutTerminal, errorMerge.ErrorInTerminals.First());
            WiringHelpers.WireTogether(methodCall.GetTerminalByName(ErrorParameterName + OutputParameterSuffix), errorMerge.ErrorInTerminals.ElementAt(1)); // from the native function

            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Name, errorMerge.ErrorOutTerminal);

            // The returned UInt32 is cast back to the component refnum type only when the output
            // is wired. When it is unwired, the return value has no consumer.
            if (RefnumOutTerminal.IsConnected)
            {
                var reshapeValue = TypeCastPrimitive.Create(diagram);
                WiringHelpers.WireTogether(methodCall.GetTerminalByName(ReturnTerminalName), reshapeValue.XTerminal);
                WiringHelpers.WireTogether(Constant.Create(diagram, RefnumOutTerminal.DataType.CreateDefaultValue(), RefnumOutTerminal.DataType).OutputTerminal, reshapeValue.TypeTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(RefnumOutTerminal.Name, reshapeValue.TypecastTerminal);
            }
        }
        #endregion
        #region Constants
        /// <summary>
        /// The name of the 'error out' terminal.
        /// </summary>
        public static readonly string ErrorOutTerminalName = LocalizationHelpers.NotLocalized("error out");
        /// <summary>
        /// The name of the 'component reference' terminal.
        /// </summary>
        public static readonly string RefnumOutTerminalName = LocalizationHelpers.NotLocalized("component reference");
        /// <summary>
        /// The name of the 'error in' terminal.
        /// </summary>
        public static readonly string ErrorInTerminalName = LocalizationHelpers.NotLocalized("error in");
        /// <summary>
        /// The name of the 'application reference' terminal.
        /// </summary>
        public static readonly string RefnumInTerminalName = LocalizationHelpers.NotLocalized("application reference");
        /// <summary>
        /// The name of the 'component name' terminal.
        /// </summary>
        public static readonly string ComponentNameTerminalName = LocalizationHelpers.NotLocalized("component name");

        /// <summary>
        /// These names must match the exported native function and its parameter names exactly. The
        /// suffixes " in" and " out" are added to "error" to find the split error terminals.
        /// </summary>
        private static readonly string LibraryName = LocalizationHelpers.NotLocalized("LabVIEW");
        private static readonly string NCGExecutionHookName = LocalizationHelpers.NotLocalized("NCGOpenComponentReferenceByName");
        private static readonly string ApplicationReferenceParameterName= LocalizationHelpers.NotLocalized("appRef");
        private static readonly string ComponentNameParameterName = LocalizationHelpers.NotLocalized("componentName");
        private static readonly string ErrorParameterName = LocalizationHelpers.NotLocalized("error");
        private static readonly string InputParameterSuffix = LocalizationHelpers.NotLocalized(" in");
        private static readonly string OutputParameterSuffix = LocalizationHelpers.NotLocalized(" out");
        private static readonly string ReturnTerminalName = LocalizationHelpers.NotLocalized("return");
        #endregion
    }
}
