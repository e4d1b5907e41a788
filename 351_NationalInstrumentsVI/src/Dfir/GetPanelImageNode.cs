/*
 * Defines a compiler plugin node that returns a panel's image as a 2D UInt32 array. It has five
 * named terminals: panel reference in and out, error in and out, and image data. Type propagation
 * checks which terminals are wired and fixes their types. After semantic analysis, decomposition
 * replaces the node with a method call to FrontPanelCanvasProxy.GetImage and links each of the
 * node's terminal names to the matching terminal of that call. The terminal accessors find
 * terminals by name, so the names added in CreateTerminalInfo must match the string constants.
 */
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.VI.Dfir
{
    public sealed class GetPanelImageNode : PluginNode
    {
        public const string ReferenceInTerminalName = "ReferenceIn";
        public const string ErrorInTerminalName = "ErrorIn";
        public const string ReferenceOutTerminalName = "ReferenceOut";
        public const string ErrorOutTerminalName = "ErrorOut";
        public const string ImageDataTerminalName = "ImageData";

        #region Public API
        /// <summary>
        /// Builds a node with the default five-terminal layout from CreateTerminalInfo.
        /// </summary>
        public static GetPanelImageNode Create(NationalInstruments.Dfir.Diagram diagram)
        {
            return new GetPanelImageNode(diagram, CreateTerminalInfo());
        }

        internal static GetPanelImageNode Create(NationalInstruments.Dfir.Diagram diagram, PluginNodeTerminalInfo terminalInfo)
        {
            // Wraps the given terminal infos in a CommonPluginNodeInfo, so the node uses whatever
            // layout the caller supplies rather than the default one.
            return new GetPanelImageNode(diagram, new CommonPluginNodeInfo(terminalInfo.TerminalInfos));
        }

        private GetPanelImageNode(NationalInstruments.Dfir.Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        private GetPanelImageNode(NationalInstruments.Dfir.Node parentNode, CommonPluginNodeInfo nodeInfo)
            : base(parentNode, nodeInfo)
        {

        }

        /// <summary>
        /// Copies go through the private copy constructor, so the clone is also a
        /// GetPanelImageNode.
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetPanelImageNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Only the panel reference input is checked as required. The error terminals and the image
        /// output are checked only as recommended.
        /// </summary>
        public override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            //Test that the terminals are connected.
            SemanticAnalysisTools.TestRequiredTerminalConnected(ReferenceInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorOutTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ImageDataTerminal);

            // These types are the same as the ones declared in CreateTerminalInfo. Assigning them
            // here keeps the types fixed even when the node was created from caller-supplied
            // terminal info.
            ReferenceInTerminal.DataType = DfirTypes.PanelRefnum;
            ReferenceOutTerminal.DataType = DfirTypes.PanelRefnum;
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;
            ImageDataTerminal.DataType = PFTypes.UInt32Array2D;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Decomposition into the method call is deferred until type propagation and the connection
        /// checks have run.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        public override Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            CreateGetPanelImageMethodCall(diagram, terminalAssociator);
            return Task.CompletedTask;
        }
        #endregion //Public API

        #region Helpers
        /// <summary>
        /// Terminals are added in this order: reference in, reference out, error in, error out,
        /// image data. Each carries the name used later for lookup and for association during
        /// decomposition.
        /// </summary>
        public static CommonPluginNodeInfo CreateTerminalInfo()
        {
            CommonPluginNodeInfo nodeInfo = new CommonPluginNodeInfo();

            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo()
            {
                DataType = DfirTypes.PanelRefnum,
                Direction = Direction.Input,
                Name = ReferenceInTerminalName
            });

            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo()
            {
                DataType = DfirTypes.PanelRefnum,
                Direction = Direction.Output,
                Name = ReferenceOutTerminalName
            });

            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo()
            {
                DataType = PFTypes.Error,
                Direction = Direction.Input,
                Name = ErrorInTerminalName
            });

            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo()
            {
                DataType = PFTypes.Error,
                Direction = Direction.Output,
                Name = ErrorOutTerminalName
            });

            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo()
            {
                DataType = PFTypes.UInt32Array2D,
                Direction = Direction.Output,
                Name = ImageDataTerminalName
            });

            return nodeInfo;
        }

        /// <summary>
        /// Creates the method call to PanelRuntime.FrontPanelCanvasProxy.GetImage.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        private static void CreateGetPanelImageMethodCall(NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator)
        {
            // Reflection finds the method by name alone. It returns null if no public method of
            // that name exists and throws AmbiguousMatchException if several overloads share the
            // name.
            var dotNetMethodInfo = typeof(FrontPanelCanvasProxy).GetMethod("GetImage");
            var methodInfo = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(dotNetMethodInfo, DfirTypes.PanelRefnum);
            methodInfo = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(methodInfo);
            // The call node is typed on the panel reference and is given error terminals alongside
            // the method's own terminals.
            var methodCallNode = MethodCall.CreateWithErrorTerminals(diagram, DfirTypes.PanelRefnum, methodInfo);

            // These positional reads depend on the call node ordering its terminals as reference
            // in, reference out, error in, error out, then the image result. A different order
            // would link this node's names to the wrong terminals.
            var refInTerm = methodCallNode.Terminals.ElementAt(0);
            var refOutTerm = methodCallNode.Terminals.ElementAt(1);
            var err_in = methodCallNode.Terminals.ElementAt(2);
            var err_out = methodCallNode.Terminals.ElementAt(3);
            var image_data = methodCallNode.Terminals.ElementAt(4);

            // Each association links whatever is attached to this node's terminal of that name to
            // the corresponding terminal of the method call.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, refInTerm);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, refOutTerm);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, err_in);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, err_out);
            terminalAssociator.AssociateTerminalByIdentifier(ImageDataTerminalName, image_data);
        }

        /// <summary>
        /// Each accessor looks its terminal up by name on every call, so it does not depend on the
        /// order of the terminals.
        /// </summary>
        public NationalInstruments.Dfir.Terminal ReferenceInTerminal
        {
            get { return this.GetTerminalByName(ReferenceInTerminalName); }
        }

        public NationalInstruments.Dfir.Terminal ReferenceOutTerminal
        {
            get { return this.GetTerminalByName(ReferenceOutTerminalName); }
        }

        public NationalInstruments.Dfir.Terminal ErrorInTerminal
        {
            get { return this.GetTerminalByName(ErrorInTerminalName); }
        }

        public NationalInstruments.Dfir.Terminal ErrorOutTerminal
        {
            get { return this.GetTerminalByName(ErrorOutTerminalName); }
        }

        public NationalInstruments.Dfir.Terminal ImageDataTerminal
        {
            get { return this.GetTerminalByName(ImageDataTerminalName); }
        }

        #endregion //Helpers
    }
}
