using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.CommonModel;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Dfir node that performs the Open GLL By Path VI instance.
    /// </summary>
    public sealed class OpenGllByPathNode : PluginNode
    {
        #region Public fields

        /// <summary>
        /// The error out terminal name
        /// </summary>
        public static readonly string ErrorOutTerminalName = LocalizationHelpers.NotLocalized("error out");

        /// <summary>
        /// The GLL reference out terminal name
        /// </summary>
        public static readonly string RefnumOutTerminalName = LocalizationHelpers.NotLocalized("GLL reference");

        /// <summary>
        /// The error in terminal name
        /// </summary>
        public static readonly string ErrorInTerminalName = LocalizationHelpers.NotLocalized("error in");

        /// <summary>
        /// The application reference in terminal name
        /// </summary>
        public static readonly string RefnumInTerminalName = LocalizationHelpers.NotLocalized("application reference");

        /// <summary>
        /// The GLL path terminal name
        /// </summary>
        public static readonly string GllPathTerminalName = LocalizationHelpers.NotLocalized("GLL path");

        #endregion Public fields

        #region Private Fields

        private static readonly string LibraryName = LocalizationHelpers.NotLocalized("LabVIEW");
        private static readonly string NCGExecutionHookName = LocalizationHelpers.NotLocalized("NCGOpenGllByPath");

        private static readonly string ApplicationReferenceParameterName = LocalizationHelpers.NotLocalized("appRef");
        private static readonly string GllPathParameterName = LocalizationHelpers.NotLocalized("gllPath");
        private static readonly string ErrorParameterName = LocalizationHelpers.NotLocalized("error");

        private static readonly string InputParameterSuffix = LocalizationHelpers.NotLocalized(" in");
        private static readonly string OutputParameterSuffix = LocalizationHelpers.NotLocalized(" out");
        private static readonly string ReturnTerminalName = LocalizationHelpers.NotLocalized("return");

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Defines the circumstances under which this node will decompose.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        /// <summary>
        /// Do type propagation for this node.
        /// </summary>
        /// <param name="node">node to type propagate.</param>
        /// <param name="typePropagationAccessor">the type propagation accessor.</param>
        /// <param name="cancellationToken">the compile cancellation token.</param>
        /// <returns>Task to perform the type propagation asynchronously.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            return base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        }

        /// <summary>
        /// Decompose this node.
        /// </summary>
        /// <param name="diagram">the diagram to decompose.</param>
        /// <param name="terminalAssociator">the terminal associator.</param>
        /// <param name="targetInfo">target info of this decomposition.</param>
        /// <param name="cancellationToken">the cancellation token.</param>
        /// <returns>the task to decompose asynchronously.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The input terminals are handled before the outputs; each step only looks up
            // terminals of the newly created call and associates them.
            MethodCall methodCall = CreateOpenGllByPathNativeMethodCall(diagram);

            HandleInputTerminals(methodCall, terminalAssociator);

            HandleOutputTerminals(methodCall, terminalAssociator);

            return AsyncHelpers.CompletedTask;
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Creates the CommonPluginNodeInfo object for this node.
        /// </summary>
        /// <returns>CommonPluginNodeInfo object</returns>
        internal static CommonPluginNodeInfo CreateTerminalInfo()
        {
            return FormPluginNodeTerminalInfo();
        }

        #endregion //Private Methods

        #region override methods

        /// <summary>
        /// Clone this node into the specified parent node.
        /// </summary>
        /// <param name="newParentNode">new parent node.</param>
        /// <param name="copyInfo">copy info.</param>
        /// <returns>cloned node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new OpenGllByPathNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion override methods

        #region Private Constructors

        /// <summary>
        /// Constructor for the node.
        /// </summary>
        /// <param name="parentNode">parent of this node.</param>
        private OpenGllByPathNode(Diagram parentNode)
            : base(parentNode, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Constructor for the node.
        /// </summary>
        /// <param name="parentNode">parent of this node.</param>
        /// <param name="terminalInfo">terminal info of the node.</param>
        private OpenGllByPathNode(Diagram parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy from node constructor.
        /// </summary>
        /// <param name="parentNode">parent node.</param>
        /// <param name="nodeToCopy">node to copy.</param>
        /// <param name="nodeCopyInfo">copy information.</param>
        private OpenGllByPathNode(Diagram parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion Private Constructors

        #region Private Properties

        /// <summary>
        /// Returns Async for this node
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Async;

        #endregion //Private Properties

        #region Public Properties

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return this.GetTerminalByName(ErrorOutTerminalName); }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return this.GetTerminalByName(ErrorInTerminalName); }
        }

        /// <summary>
        /// Gets the GLL reference out terminal.
        /// </summary>
        public Terminal RefnumOutTerminal
        {
            get { return this.GetTerminalByName(RefnumOutTerminalName); }
        }

        /// <summary>
        /// Gets the input application refnum terminal node.
        /// </summary>
        public Terminal RefnumInTerminal
        {
            get { return this.GetTerminalByName(RefnumInTerminalName); }
        }

        /// <summary>
        /// Gets the GLL path terminal.
        /// </summary>
        public Terminal GllPathTerminal
        {
            get { return this.GetTerminalByName(GllPathTerminalName); }
        }

        /// <summary>
        /// Factory method for creating this node.
        /// </summary>
        /// <param name="diagram">Diagram to contain the node.</param>
        /// <returns>The newly created Open GLL By Path node.</returns>
        public static OpenGllByPathNode Create(Diagram diagram)
        {
            return new OpenGllByPathNode(diagram);
        }
        #endregion //Public Properties

        #region private methods

        /// <summary>
        /// Form the Plugin Node Terminal info for this node.
        /// </summary>
        /// <returns>Plugin Node Terminal Info.</returns>
        private static CommonPluginNodeInfo FormPluginNodeTerminalInfo()
        {
            var commonPluginNodeInfo = new CommonPluginNodeInfo();
            // Terminals are always read by name, so their order here does not matter to the
            // properties below.
            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo { DataType = PFTypes.Error, Direction = Direction.Output, Name = ErrorOutTerminalName });
            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo { DataType = VITypes.ComponentRefnum, Direction = Direction.Output, Name = RefnumOutTerminalName });
            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo { DataType = PFTypes.Error, Direction = Direction.Input, Name = ErrorInTerminalName });
            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo { DataType = PFTypes.Path, Direction = Direction.Input, Name = GllPathTerminalName, Usage = TerminalUsage.Newly });
            commonPluginNodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo { DataType = VITypes.ApplicationRefnum, Direction = Direction.Input, Name = RefnumInTerminalName });
            return commonPluginNodeInfo;
        }

        /// <summary>
        /// Create a method call with error terminal to a native open GLL by path method call.
        /// </summary>
        /// <param name="diagram">Diagram to create the method call onto.</param>
        /// <returns>Method call node see above description.</returns>
        private MethodCall CreateOpenGllByPathNativeMethodCall(Diagram diagram)
        {
            // The native hook runs with no threading restriction and returns a 32-bit refnum that
            // HandleOutputTerminals casts to the GLL reference type.
            NativeMethodTypeBuilder typeBuilder = new NativeMethodTypeBuilder(LibraryName, NCGExecutionHookName, System.Runtime.InteropServices.CallingConvention.Cdecl)
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.None,
                ReturnType = PFTypes.UInt32
            };
            // The application reference is passed to the native code as a plain 32-bit value;
            // HandleInputTerminals typecasts the wired refnum to this width.
            typeBuilder.AddParameter(PFTypes.UInt32, ApplicationReferenceParameterName, NIParameterPassingRule.MustPass, NIParameterPassingRule.MustReceive);
            typeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, GllPathParameterName, NIParameterPassingRule.MustPass, NIParameterPassingRule.MustReceiveInplace);
            // The error parameter is passed in place by pointer to handle, so it has separate "
            // in" and " out" terminals, apart from the method call's own error terminals.
            typeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, ErrorParameterName, NIParameterPassingRule.MustPass, NIParameterPassingRule.MustReceiveInplace);
            ValriTor newType = typeBuilder.CreateNativeMethodType();

            return MethodCall.CreateWithErrorTerminals(diagram, newType, global::NationalInstruments.ExecutionFramework.CompilableDefinitionName.Empty);
        }

        /// <summary>
        /// Handle the connections for the terminals between the Open GLL By Path node
        /// and the method call it decomposes into.
        /// </summary>
        /// <param name="methodCall">Method call the Open GLL By Path node decomposes into.</param>
        /// <param name="terminalAssociator">Terminal associator for associating this nodes terminals
        /// to the wires emanating from the decomposition.</param>
        private void HandleInputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            var diagram = methodCall.ParentDiagram;

            // The native error parameter always starts from a default (no-error) value; the node's
            // incoming error is routed instead to the method call's own error input.
            var errorInConstant = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);

            WiringHelpers.WireTogether(errorInConstant.OutputTerminal, methodCall.GetTerminalByName(ErrorParameterName + InputParameterSuffix));

            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Name, methodCall.ErrorInTerminal);

            var refnumInMethodCall = methodCall.GetTerminalByName(ApplicationReferenceParameterName);
            var refnumInConstant = Constant.Create(diagram, PFTypes.UInt32.CreateDefaultValue(), PFTypes.UInt32);

            // A connected application refnum is reinterpreted as UInt32 through a typecast whose
            // target type comes from the UInt32 constant.
            if (RefnumInTerminal.IsConnected)
            {
                var refnumInTypeCast = TypeCastPrimitive.Create(diagram);
                WiringHelpers.WireTogether(refnumInConstant.OutputTerminal, refnumInTypeCast.TypeTerminal);

                terminalAssociator.AssociateTerminalByIdentifier(RefnumInTerminal.Name, refnumInTypeCast.XTerminal);

                WiringHelpers.WireTogether(refnumInTypeCast.TypecastTerminal, refnumInMethodCall);
            }
            else
            {
                // When unwired, the constant is changed to -1 converted to UInt32, which gives
                // 0xFFFFFFFF, rather than 0.
                refnumInConstant.SetValue(DataServices.ConvertData(-1, PFTypes.UInt32), PFTypes.UInt32);
                WiringHelpers.WireTogether(refnumInConstant.OutputTerminal, refnumInMethodCall);
            }

            var gllPathInTerminal = methodCall.GetTerminalByName(GllPathParameterName + InputParameterSuffix);
            terminalAssociator.AssociateTerminalByIdentifier(GllPathTerminal.Name, gllPathInTerminal);
        }

        private void HandleOutputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            var diagram = methodCall.ParentDiagram;
            // Two errors are merged, the method call's error output first and then the native
            // error parameter's output, so the node reports both.
            MergeErrorsNode errorsNode = MergeErrorsNode.Create(diagram, 2);

            WiringHelpers.WireTogether(methodCall.ErrorOutTerminal, errorsNode.ErrorInTerminals.First());
            WiringHelpers.WireTogether(methodCall.GetTerminalByName(ErrorParameterName + OutputParameterSuffix), errorsNode.ErrorInTerminals.ElementAt(1));
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Name, errorsNode.ErrorOutTerminal);
            // When the GLL reference output is unwired, no typecast is built, so the native return
            // value is left unused.
            if (RefnumOutTerminal.IsConnected)
            {
                var refnumOutTypeCast = TypeCastPrimitive.Create(diagram);
                WiringHelpers.WireTogether(methodCall.GetTerminalByName(ReturnTerminalName), refnumOutTypeCast.XTerminal);

                // The type constant uses the output terminal's own type, so the UInt32 return is
                // cast to the component refnum type declared in FormPluginNodeTerminalInfo.
                var refnumOutConstant = Constant.Create(diagram, RefnumOutTerminal.DataType.CreateDefaultValue(), RefnumOutTerminal.DataType);
                WiringHelpers.WireTogether(refnumOutConstant.OutputTerminal, refnumOutTypeCast.TypeTerminal);

                terminalAssociator.AssociateTerminalByIdentifier(RefnumOutTerminal.Name, refnumOutTypeCast.TypecastTerminal);
            }
        }
        #endregion //Private Methods
    }
}
