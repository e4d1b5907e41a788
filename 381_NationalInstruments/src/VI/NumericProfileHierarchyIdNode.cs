/*
 * Defines a profiling node with one Int32 output that yields a hierarchy id for a fixed data set
 * id. After semantic analysis it decomposes into two native calls. The first fetches the current
 * call stack as a string array, which is combined with the node's flattened source model ids. The
 * second, from the numeric profiling library, turns the data set id and that array into the id. In
 * reentrant diagrams the calls sit in a case structure guarded by a feedback node, so the id is
 * computed while the stored value is negative and reused otherwise; non-reentrant diagrams run the
 * calls inside a plain frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Profiling;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.VI.SemanticAnalysis;
using System.Collections;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI
{
    namespace Dfir
    {
        /// <summary>
        /// Definition for the <see cref="NationalInstruments.VI.Dfir.NumericProfileHierarchyIdNode"/>.
        /// </summary>
        public class NumericProfileHierarchyIdNode : PluginNode
        {
            #region Construction
            /// <summary>
            /// Index of the only terminal; decomposition also associates the output by this index.
            /// </summary>
            private const int HierarchyIdTermIndex = 0;
            
            /// <summary>
            /// Node for retrieving the hierarchy id for the passed data set id
            /// </summary>
            /// <param name="parentNode">The parent diagram of this node</param>
            /// <param name="dataSetId">The id of the data set whose hierarchy id to retrieve</param>
            public NumericProfileHierarchyIdNode(Node parentNode, int dataSetId) :
                base(parentNode, new PluginNodeTerminalInfo(TerminalInfoList))
            {
                // Caches the output terminal after the base constructor has built it from
                // TerminalInfoList.
                InitializeTerms();

                DataSetId = dataSetId;
            }

            /// <inheritdoc/>
            public NumericProfileHierarchyIdNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
                base(parentNode, nodeToCopy, nodeCopyInfo)
            {
                // The cast expects the copied node to be of this type; DataSetId is not a
                // terminal, so it is copied here explicitly.
                NumericProfileHierarchyIdNode originalNode = (NumericProfileHierarchyIdNode)nodeToCopy;
                DataSetId = originalNode.DataSetId;
                // The cached terminal is looked up again on the copy rather than taken from the
                // original node.
                InitializeTerms();
            }
            #endregion

            #region Runtime Behavior
            /// <inheritdoc />
            public override RuntimeBehaviorFlags RuntimeBehavior
            {
                get { return RuntimeBehaviorFlags.RunWhenReady; }
            }
            #endregion

            #region Copying

            /// <inheritdoc />
            protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
            {
                return new NumericProfileHierarchyIdNode(newParentNode, this, copyInfo);
            }
            #endregion

            #region Helpers

            private void InitializeTerms()
            {
                HierarchyIdTerminal = Terminals[HierarchyIdTermIndex];
            }

            #endregion

            #region Properties
            /// <summary>
            /// The data set id whose hierarchy id to retrieve
            /// </summary>
            public int DataSetId { get; private set; }
            #endregion
            #region Terminals
            /// <summary>
            /// Name of the terminal which will hold the hierarchy id after the node has finished executing
            /// </summary>
            public const string HierarchyIdTermName = "hierarchy id";

            /// <summary>
            /// Name of the function which will retrieve the call stack
            /// </summary>
            public const string GetCallStackMethodName = "NextGen_Profiling_GetCallStack";

            /// <summary>
            /// Name of the function which will hash the call stack into a hierarchy id
            /// </summary>
            public const string CalculateHierarchyIdMethodName = "NUmericProfile_GetViInstanceId";

            /// <summary>
            /// The list of terminals this node references
            /// </summary>
            protected static IList<CommonPluginNodeTerminalInfo> TerminalInfoList
            {
                // A new list is built on each access, so no caller shares or changes another
                // caller's instance.
                get
                {
                    // The terminal is declared Int32, matching the decomposed tunnels and native
                    // calls.
                    return new List<CommonPluginNodeTerminalInfo>
                    {
                        new CommonPluginNodeTerminalInfo{Name = HierarchyIdTermName, Direction = Direction.Output, DataType = PFTypes.Int32},
                    };
                }
            }

            /// <summary>
            /// The terminal which will hold the hierarchy id 
            /// </summary>
            public Terminal HierarchyIdTerminal { get; private set; }
            #endregion
            #region Decomposition

            /// <inheritdoc />
            public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
            {
                // Decomposition runs after semantic analysis, when the reentrancy of the root and
                // the source model ids are available.
                return DecomposeStrategy.AfterSemanticAnalysis;
            }

            /// <inheritdoc />
            public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
                CompileCancellationToken cancellationToken)
            {
                // The source model ids are flattened into a constant below, so an empty collection
                // is asserted against.
                Log.Assert(1683724082u, !SourceModelIds.IsEmpty(), "Source model IDs for this node should never be empty.");

                // The reentrancy of the containing root picks which structure is built below.
                bool isReentrant = ParentDiagram.DfirRoot.Reentrancy == Reentrancy.Reentrant;

                // The call-stack function is found in the native runtime library by file name
                // alone; it uses cdecl, returns Int32 and must run on the main thread, and its
                // single parameter receives a 1D string array.
                var getStackValriTor = new NativeMethodTypeBuilder(NationalInstruments.Core.IO.LongPath.GetFileName(NativeRuntimeExecutionLibrary.Instance.InitializedLocation), GetCallStackMethodName, CallingConvention.Cdecl)
                {
                    ReturnType = PFTypes.Int32,
                    ThreadingRestriction = NativeMethodThreadingRestriction.MainThread
                };
                getStackValriTor.AddParameter(NativeMethodParameterType.MakeArrayHandlePointer(PFTypes.StringArray1D), "arrayOfIds");

                var getStackType = getStackValriTor.CreateNativeMethodType();

                // The hashing function uses cdecl and must run on the main thread. Both its
                // parameters use the PassByValue and AlwaysUseDefault rules, and its Int32 return
                // value is the hierarchy id.
                var getHierarchyIdValriTor = new NativeMethodTypeBuilder(NumericProfilingDLL.FilePath, CalculateHierarchyIdMethodName, CallingConvention.Cdecl)
                {
                    ReturnType = PFTypes.Int32,
                    ThreadingRestriction = NativeMethodThreadingRestriction.MainThread
                };
                getHierarchyIdValriTor.AddParameter(PFTypes.Int32, "dataSetId", NIParameterPassingRule.PassByValue, NIParameterPassingRule.AlwaysUseDefault);
                getHierarchyIdValriTor.AddParameter(NativeMethodParameterType.MakeArrayHandlePointer(PFTypes.StringArray1D), "hierarchyIds",
                    NIParameterPassingRule.PassByValue, NIParameterPassingRule.AlwaysUseDefault);

                var hashStackType = getHierarchyIdValriTor.CreateNativeMethodType();

                // The node's source model ids travel as one flattened string, appended to the call
                // stack before hashing.
                string flattenedSourceModelIds = SourceModelIdCollectionWrapper.ConvertToFlattenedString(SourceModelIds);

                if (isReentrant)
                {
                    // Case structure: diagram 0 matches false and is the default, while the
                    // created diagram 1 matches true and holds the native calls.
                    var parentCaseStruct = CaseStructure.Create(diagram);
                    var conditionalDiag = parentCaseStruct.CreateDiagram();
                    parentCaseStruct.Selector.CreateRange(0, DataRange.CreateSingleValueRange(false));
                    parentCaseStruct.Selector.CreateRange(1, DataRange.CreateSingleValueRange(true));

                    parentCaseStruct.Selector.SetDataType(PFTypes.Boolean);
                    parentCaseStruct.Selector.DefaultDiagramIndex = 0;

                    // The input tunnel brings the previously stored id into the case, and the
                    // output tunnel carries the current id out.
                    var initHierarchyIdTunnelRef =
                        parentCaseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
                    var outputHierachyIdTunnel =
                        parentCaseStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);

                    // The feedback node stores the Int32 id between executions. Its initialization
                    // terminal is wired to the -1 constant below, so the first execution reads -1.
                    var loop = FeedbackInputNode.Create(diagram, 
                        false,
                        1,
                        InitStyle.UseInitTerminal,
                        null,
                        PFTypes.Int32);

                    var isLessThan0 = IsLessThan0Primitive.Create(diagram);
                    var minusOne = Constant.Create(diagram, -1, PFTypes.Int32);

                    // In the false case the stored id passes straight through to the output
                    // tunnel.
                    WiringHelpers.WireTogether(outputHierachyIdTunnel.GetInnerTerminal(0, 0), initHierarchyIdTunnelRef.GetInnerTerminal(0));
                    // The case output is fed back, so the next execution reads the id just
                    // produced.
                    WiringHelpers.WireTogether(
                        loop.FeedbackTerminal,
                        outputHierachyIdTunnel.GetOuterTerminal(0));

                    WiringHelpers.WireTogether(initHierarchyIdTunnelRef.GetOuterTerminal(0), loop.OutputNode.OutputTerminal);
                    // Example: the first run reads -1, -1 < 0 is true, and diagram 1 calls both
                    // native functions and outputs, say, 42. The next run reads 42, 42 < 0 is
                    // false, and diagram 0 passes 42 through without calling. A negative hash
                    // result is recomputed on the next run.
                    WiringHelpers.WireTogether(isLessThan0.XTerminal, loop.OutputNode.OutputTerminal);

                    WiringHelpers.WireTogether(parentCaseStruct.Selector.GetOuterTerminal(0), isLessThan0.IsXLessThan0Terminal);
                    WiringHelpers.WireTogether(loop.InitializationTerminalReference, minusOne.OutputTerminal);

                    var getStackMethodCall = MethodCall.CreateNativeCallWithErrorTerminals(conditionalDiag, getStackType);
                    var paramType = getStackType.GetParameters().First();
                    var stackArrayOut = getStackMethodCall.GetTerminalInfo(paramType).Output;
                    // Two-input build array: input 0 takes the call stack array and input 1 the
                    // flattened source model id string, and the result feeds the hierarchyIds
                    // parameter.
                    var buildArrayNode = BuildArrayNode.Create(conditionalDiag, 2, true, true);
                    WiringHelpers.WireTogether(buildArrayNode.GetInputTerminal(0), stackArrayOut);

                    var inputTypeConstant = Constant.Create(conditionalDiag, flattenedSourceModelIds);
                    WiringHelpers.WireTogether(buildArrayNode.GetInputTerminal(1), inputTypeConstant.OutputTerminal);

                    var hashMethodCall = MethodCall.CreateNativeCallWithErrorTerminals(conditionalDiag, hashStackType);

                    // The data set id is fixed into the diagram as a constant.
                    WiringHelpers.WireTogether(
                        Constant.Create(conditionalDiag, DataSetId, PFTypes.Int32).OutputTerminal,
                        hashMethodCall.GetTerminalByName("dataSetId"),
                        SourceModelIdSource.FirstTerminal);
                    WiringHelpers.WireTogether(buildArrayNode.ArrayOutTerminal, hashMethodCall.GetTerminalByName("hierarchyIds"), SourceModelIdSource.FirstTerminal);
                    WiringHelpers.WireTogether(outputHierachyIdTunnel.GetInnerTerminal(1, 0), hashMethodCall.GetTerminalByName("return"));

                    // The node's output maps to the case structure's outer output terminal, the
                    // same value that is fed back.
                    terminalAssociator.AssociateTerminalByIndex(HierarchyIdTermIndex, outputHierachyIdTunnel.GetOuterTerminal(0));
                }
                else
                {
                    // Without reentrancy, the frame runs the same two calls on every execution and
                    // stores nothing between runs.
                    var parentFrame = Frame.Create(diagram);
                    var conditionDiag = parentFrame.Diagram;

                    var hierarchyIdTunnel =
                        parentFrame.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);

                    var getMethodCall = MethodCall.CreateNativeCallWithErrorTerminals(conditionDiag, getStackType);
                    var paramType = getStackType.GetParameters().First();
                    var stackArrayOut = getMethodCall.GetTerminalInfo(paramType).Output;
                    var buildArrayNode = BuildArrayNode.Create(conditionDiag, 2, true, true);
                    WiringHelpers.WireTogether(buildArrayNode.GetInputTerminal(0), stackArrayOut);

                    var inputTypeConstant = Constant.Create(conditionDiag, flattenedSourceModelIds);
                    WiringHelpers.WireTogether(buildArrayNode.GetInputTerminal(1), inputTypeConstant.OutputTerminal);

                    var hashMethodCall = MethodCall.CreateNativeCallWithErrorTerminals(conditionDiag, hashStackType);

                    WiringHelpers.WireTogether(
                        Constant.Create(conditionDiag, DataSetId, PFTypes.Int32).OutputTerminal,
                        hashMethodCall.GetTerminalByName("dataSetId"),
                        SourceModelIdSource.FirstTerminal);
                    WiringHelpers.WireTogether(buildArrayNode.ArrayOutTerminal, hashMethodCall.GetTerminalByName("hierarchyIds"), SourceModelIdSource.FirstTerminal);
                    WiringHelpers.WireTogether(hierarchyIdTunnel.GetInnerTerminal(), hashMethodCall.GetTerminalByName("return"));

                    // The frame's outer tunnel terminal replaces the node's hierarchy id output.
                    terminalAssociator.AssociateTerminalByIndex(HierarchyIdTermIndex, hierarchyIdTunnel.GetOuterTerminal(0));
                }

                // The graph is built synchronously, so a completed task is returned.
                return AsyncHelpers.CompletedTask;
            }

            #endregion
        }
    }
}
