namespace NationalInstruments.VI.Dfir
{
    using NationalInstruments.Compiler;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Core;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.DataTypes;
    using NationalInstruments.PanelRuntime;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// A Dfir node representing a call to FrontPanelCanvasProxy.GetImage.
    /// </summary>
    public sealed class GetPanelImageNode : PluginNode
    {
        /// <summary>
        /// Name of the reference in terminal.
        /// </summary>        
        public const string ReferenceInTerminalName = "ReferenceIn";

        /// <summary>
        /// Name of the error in terminal.
        /// </summary>        
        public const string ErrorInTerminalName = "ErrorIn";

        /// <summary>
        /// Name of the reference out terminal.
        /// </summary>        
        public const string ReferenceOutTerminalName = "ReferenceOut";

        /// <summary>
        /// Name of the error out terminal.
        /// </summary>        
        public const string ErrorOutTerminalName = "ErrorOut";

        /// <summary>
        /// Name of the image data terminal.
        /// </summary>        
        public const string ImageDataTerminalName = "ImageData";

        /// <summary>
        /// Creates a GetPanelImageNode with its files inside of a Diagram.
        /// </summary>
        public static GetPanelImageNode Create(Diagram diagram)
        {
            // Builds the node with the default five terminals. Their order matters because
            // decomposition pairs them with the method call's terminals by position.
            return new GetPanelImageNode(diagram, CreateTerminalInfo());
        }

        /// <summary>
        /// Takes its terminals from the given info instead of the default list. The terminal
        /// properties look terminals up by name, so every name there must match one of the
        /// constants above.
        /// </summary>
        internal static GetPanelImageNode Create(Diagram diagram, PluginNodeTerminalInfo terminalInfo)
        {
            return new GetPanelImageNode(diagram, new CommonPluginNodeInfo(terminalInfo.TerminalInfos));
        }

        private GetPanelImageNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        private GetPanelImageNode(Node parentNode, CommonPluginNodeInfo nodeInfo)
            : base(parentNode, nodeInfo)
        {
        }

        /// <summary>
        /// Copy this node into a new DFIR diagram. Required for this node to be reused in a second VI.
        /// </summary>
        /// <param name="newParentNode">Newly created DFIR diagram.</param>
        /// <param name="copyInfo">Holds the terminals that should maintain electrical connections with after copying.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Uses the copy constructor, so the copy keeps the terminal layout of this node.
            return new GetPanelImageNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        ///  Called in semantic analysis phase to determine what types this node should use.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Only the reference input is required. Error in, error out and the image output are
            // only recommended, so the node still compiles when they are left unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(ReferenceInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorOutTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ImageDataTerminal);
            // Types are assigned outright rather than pulled from the wire, so these five types
            // hold whatever is connected.
            ReferenceInTerminal.DataType = DfirTypes.PanelRefnum;
            ReferenceOutTerminal.DataType = DfirTypes.PanelRefnum;
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;
            ImageDataTerminal.DataType = PFTypes.UInt32Array2D;
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Determine whether decomposition should occur during compilation
        ///  and if it does, to schedule the decomposition either in this phase or the next.
        /// </summary>
        /// <param name="targetInfo">Information about the compilation target</param>
        /// <returns>Returns whether to decompose immediately in this phase or mark this node as ready to decompose next phase</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Nothing here depends on the target, so decomposition always happens in the current
            // phase.
            return DecomposeStrategy.DecomposeNow;
        }

        /// <summary>
        /// Decompose this Dfir node into children nodes to compile for a specific target.
        /// </summary>
        /// <remarks>Decompositions should address why this is happing instead of how this node is decomposed in a particular fashion.</remarks>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The method call replaces this node, and its terminals take over this node's
            // connections through the associator.
            CreateGetPanelImageMethodCall(diagram, terminalAssociator);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Create the common plugin node info associated with this node.
        /// </summary>
        public static CommonPluginNodeInfo CreateTerminalInfo()
        {
            // The order of these terminals sets their indices: reference in 0, reference out 1,
            // error in 2, error out 3, image data 4. The ElementAt calls in
            // CreateGetPanelImageMethodCall rely on the same order.
            CommonPluginNodeInfo nodeInfo = new CommonPluginNodeInfo();
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = DfirTypes.PanelRefnum, Direction = Direction.Input, Name = ReferenceInTerminalName });
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = DfirTypes.PanelRefnum, Direction = Direction.Output, Name = ReferenceOutTerminalName });
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Error, Direction = Direction.Input, Name = ErrorInTerminalName });
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Error, Direction = Direction.Output, Name = ErrorOutTerminalName });
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = PFTypes.UInt32Array2D, Direction = Direction.Output, Name = ImageDataTerminalName });
            return nodeInfo;
        }

        private static void CreateGetPanelImageMethodCall(Diagram diagram, DecompositionTerminalAssociator terminalAssociator)
        {
            // Finds GetImage by name through reflection, and passes the panel refnum as the type
            // that owns the call. If FrontPanelCanvasProxy gained a second public GetImage
            // overload, GetMethod would throw AmbiguousMatchException.
            ValriTor methodCallType = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(FrontPanelCanvasProxy).GetMethod("GetImage"), DfirTypes.PanelRefnum);
            // The attribute is added to the call type before the node is created, so the node is
            // built from the tagged type.
            methodCallType = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(methodCallType);
            Node methodCallNode = MethodCall.CreateWithErrorTerminals(diagram, DfirTypes.PanelRefnum, methodCallType);
            // These indices assume that CreateWithErrorTerminals lays out the reference pair, then
            // the error pair, then the return value. A different layout would silently wire, for
            // example, the image output to an error terminal.
            Terminal referenceInTerminal = methodCallNode.Terminals.ElementAt(0);
            Terminal referenceOutTerminal = methodCallNode.Terminals.ElementAt(1);
            Terminal errorInTerminal = methodCallNode.Terminals.ElementAt(2);
            Terminal errorOutTerminal = methodCallNode.Terminals.ElementAt(3);
            Terminal imageDataTerminal = methodCallNode.Terminals.ElementAt(4);
            // Association by name moves each wire on this node to the matching method call
            // terminal. A name with no match here leaves that wire unmapped.
            terminalAssociator.AssociateTerminalByName(ReferenceInTerminalName, referenceInTerminal);
            terminalAssociator.AssociateTerminalByName(ReferenceOutTerminalName, referenceOutTerminal);
            terminalAssociator.AssociateTerminalByName(ErrorInTerminalName, errorInTerminal);
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminalName, errorOutTerminal);
            terminalAssociator.AssociateTerminalByName(ImageDataTerminalName, imageDataTerminal);
        }

        /// <summary>
        /// Terminal used to input the FrontPanelCanvasProxy.
        /// </summary>
        [SuppressMessage("Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Users would like this terminal name better than Refnum.")]
        public Terminal ReferenceInTerminal
        {
            get
            {
                // Returns the terminal whose name matches. This works only if the node was created
                // with a terminal of that name.
                return GetTerminalByName(ReferenceInTerminalName);
            }
        }

        /// <summary>
        /// Terminal used to output the FrontPanelCanvasProxy.
        /// </summary>
        [SuppressMessage("Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Users would like this terminal name better than Refnum.")]
        public Terminal ReferenceOutTerminal
        {
            get
            {
                return GetTerminalByName(ReferenceOutTerminalName);
            }
        }

        /// <summary>
        /// Terminal used to input the error in value.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return GetTerminalByName(ErrorInTerminalName);
            }
        }

        /// <summary>
        /// Terminal used to output the error out value.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return GetTerminalByName(ErrorOutTerminalName);
            }
        }

        /// <summary>
        /// Terminal used to output the image data.
        /// </summary>
        public Terminal ImageDataTerminal
        {
            get
            {
                return GetTerminalByName(ImageDataTerminalName);
            }
        }
    }
}
