using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using System.Threading.Tasks;
using NationalInstruments.Core;
using Foundation;
using CommonPluginNodeTerminalInfo = NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR representation for a numeric profiling node.
    /// </summary>
    [Preserve]
    public class NumericProfileNode : PluginNode
    {
        /// <summary>
        /// Terminal positions in TerminalInfoList are 0 for value, 1 for overflow, 2 for
        /// overflowImag and 3 for CallHierarchy.
        /// </summary>
        private const int ValueTermIndex = 0;
        /// <summary>
        /// Value terminal name
        /// </summary>
        [Preserve]
        public const string ValueTermName = "value";

        private const int OverflowTermIndex = 1;
        /// <summary>
        /// Overflow terminal name
        /// </summary>
        [Preserve]
        public const string OverflowTermName = "overflow";

        /// <summary>
        /// Position of the OverflowImag terminal in the TerminalInfoList for this plugin.
        /// </summary>
        [Preserve]
        protected const int OverflowImagTermIndex = 2;
        /// <summary>
        /// Overflow Imag terminal name
        /// </summary>
        [Preserve]
        public const string OverflowImagTermName = "overflowimag";

        /// <summary>
        /// Position of the CallHierarchy terminal in the TerminalInfoList for this plugin.
        /// </summary>
        [Preserve]
        protected const int CallHierarchyTermIndex = 3;
        /// <summary>
        /// CallHierarchy terminal name
        /// </summary>
        [Preserve]
        public const string CallHierarchyTermName = "CallHierarchy";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info list for this plugin node.</param>
        /// <param name="profilingMode">Profiling Mode </param>
        /// <param name="dataSetId">Data Set ID</param>
        /// <param name="terminalId">Terminal ID</param>
        protected NumericProfileNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, NumericProfilingMode profilingMode, int dataSetId, int terminalId) : 
            base(parentNode, terminalInfo)
        {
            ProfilingMode = profilingMode;
            DataSetId = dataSetId;
            TerminalId = terminalId;

            // The terminals are created by the base constructor, so the typed terminal properties
            // can only be assigned after it has run.
            InitializeTerms();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="profilingMode">Profiling Mode </param>
        /// <param name="dataSetId">Data Set ID</param>
        /// <param name="terminalId">Terminal ID</param>
        public NumericProfileNode(Node parentNode, NumericProfilingMode profilingMode, int dataSetId, int terminalId) : 
            this(parentNode, new PluginNodeTerminalInfo(TerminalInfoList), profilingMode, dataSetId, terminalId)
        {
        }

        /// <summary>
        /// Creates a copy of the plugin node.
        /// </summary>
        /// <param name="parentNode">The parent node of the new plugin node copy.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        public NumericProfileNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : 
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // The source node must be a NumericProfileNode. Any other PluginNode makes this cast
            // throw.
            var nodeToCopyAsMyType = (NumericProfileNode)nodeToCopy;
            ProfilingMode = nodeToCopyAsMyType.ProfilingMode;
            DataSetId = nodeToCopyAsMyType.DataSetId;
            TerminalId = nodeToCopyAsMyType.TerminalId;

            // The copied node gets its own terminals from the base copy, so the properties are
            // bound again here rather than copied.
            InitializeTerms();
        }

        /// <summary>
        /// Runtime behavior flags that describe behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // The node is flagged as a profiling node for the runtime.
            get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects; }
        }

        /// <summary>
        /// Copies the node into a new parent node with the copy info provided.
        /// </summary>
        /// <param name="newParentNode">The new parent node to copy the node into.</param>
        /// <param name="copyInfo">The node copy info.</param>
        /// <returns></returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copying goes through the copy constructor so that mode, data set and terminal ids
            // carry over.
            return new NumericProfileNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Assigns appropriate terminals to the appropriate terms.
        /// </summary>
        /// <remarks>
        /// If a plugin declares Term0Terminal, Term1Terminal, etc its terms are automatically
        /// initialized. If a node declares others, those terms must be manually initialized (with
        /// and array of terminal info).
        /// </remarks>
        private void InitializeTerms()
        {
            // manually initialize the "declared" terms, anything other than Term0..TermN
            ValueTerminal = Terminals[ValueTermIndex];
            // These indices depend on the order in TerminalInfoList.
            OverflowTerminal = Terminals[OverflowTermIndex];
            OverflowImagTerminal = Terminals[OverflowImagTermIndex];
            CallHierarchyTerminal = Terminals[CallHierarchyTermIndex];
        }

        #region PluginNode Members

        /// <summary> List of terminal infos.</summary>
        protected static IList<CommonPluginNodeTerminalInfo> TerminalInfoList
        {
            get
            {
                // A new list is built on each access. Its order must match ValueTermIndex through
                // CallHierarchyTermIndex, because InitializeTerms and DecomposeAsync look
                // terminals up by position.
                return new List<CommonPluginNodeTerminalInfo>
                {
                    new CommonPluginNodeTerminalInfo
                    {
                        // Value and both overflow outputs start as Void and take their type during
                        // type propagation.
                        Name = ValueTermName,
                        Direction = Direction.Output,
                        DataType = PFTypes.Void
                    },
                    new CommonPluginNodeTerminalInfo
                    {
                        Name = OverflowTermName,
                        Direction = Direction.Output,
                        DataType = PFTypes.Void
                    },
                    new CommonPluginNodeTerminalInfo
                    {
                        Name = OverflowImagTermName,
                        Direction = Direction.Output,
                        DataType = PFTypes.Void
                    },
                    new CommonPluginNodeTerminalInfo
                    {
                        Name = CallHierarchyTermName,
                        Direction = Direction.Output,
                        DataType = PFTypes.Int32
                    }
                };
            }
        }

        /// <summary>
        /// Value terminal.
        /// </summary>
        [Preserve]
        public Terminal ValueTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Overflow terminal.
        /// </summary>
        [Preserve]
        public Terminal OverflowTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Overflow Imag terminal.
        /// </summary>
        [Preserve]
        public Terminal OverflowImagTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// CallHierarchy terminal.
        /// </summary>
        [Preserve]
        public Terminal CallHierarchyTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Numeric Profiling Mode.
        /// </summary>
        public NumericProfilingMode ProfilingMode
        {
            get;
            private set;
        }

        /// <summary>
        /// Dataset ID.
        /// </summary>
        public int DataSetId
        {
            get;
            private set;
        }

        /// <summary>
        /// Terminal ID.
        /// </summary>
        public int TerminalId
        {
            get;
            private set;
        }

        /// <summary>
        /// Performs the type propagation and strictness processes of semantic analysis.
        /// </summary>
        /// <param name="node">The function node.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The compilation cancellation token.</param>
        /// <returns>
        /// A task.
        /// </returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // All four terminals are declared with placeholder types (Void, or Int32 for the
            // hierarchy) and take their actual types from whatever is wired into them.
            var numericProfileNode = (NumericProfileNode)node;
            numericProfileNode.ValueTerminal.PullInputType();
            numericProfileNode.OverflowTerminal.PullInputType();
            numericProfileNode.OverflowImagTerminal.PullInputType();
            numericProfileNode.CallHierarchyTerminal.PullInputType();

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns the timing at which the node should have frame decomposition performed on it.
        /// </summary>
        /// <param name="targetInfo">The target information.</param>
        /// <returns>
        /// The time the node should have frame decomposition performed on it.
        /// </returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition into a frame and native call happens during semantic analysis.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Performs the decomposition.
        /// </summary>
        /// <param name="diagram">The diagram that the emitted node or nodes should be parented on.</param>
        /// <param name="terminalAssociator">The terminal associator for the decompose.</param>
        /// <param name="targetInfo">The target information.</param>
        /// <param name="cancellationToken">The compilation cancellation token.</param>
        /// <returns>
        /// A task.
        /// </returns>
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            var valueType = ValueTerminal.DataType;
            var overflowType = OverflowTerminal.DataType;
            var overflowImagType = OverflowImagTerminal.DataType;

            // For arrays, only the element type decides complexity and the need for coercion,
            // while the rank picks the parameter shapes. A scalar counts as rank 0.
            var baseType = valueType.IsArray() ? valueType.GetElementType() : valueType;
            var baseTypeKind = baseType.GetKind();
            var dimension = valueType.IsArray() ? valueType.GetRank() : 0;

            var isComplex = baseType.IsComplex();
            var callHierarchyType = CallHierarchyTerminal.DataType;

            var paramInfo = ConstructMethodCallParameters(isComplex, dimension);

            var frame = Frame.Create(diagram);
            // LastValue output tunnels carry each terminal's type out of the frame. There is one
            // tunnel per node terminal.
            var outerValueTun = frame.CreateTunnel(Direction.Output, TunnelMode.LastValue, ValueTerminal.DataType, ValueTerminal.DataType);
            var outerOverflowTun = frame.CreateTunnel(Direction.Output, TunnelMode.LastValue, OverflowTerminal.DataType, OverflowTerminal.DataType);
            var outerOverflowImagTun = frame.CreateTunnel(Direction.Output, TunnelMode.LastValue, OverflowImagTerminal.DataType, OverflowImagTerminal.DataType);
            var outerHierarchyTun = frame.CreateTunnel(Direction.Output, TunnelMode.LastValue, CallHierarchyTerminal.DataType, CallHierarchyTerminal.DataType);

            // The node's terminals, by index, are rebound to the frame's outer tunnel terminals so
            // that existing wires attach to the frame.
            terminalAssociator.AssociateTerminalByIndex(ValueTermIndex, outerValueTun.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByIndex(OverflowTermIndex, outerOverflowTun.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByIndex(OverflowImagTermIndex, outerOverflowImagTun.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByIndex(CallHierarchyTermIndex, outerHierarchyTun.GetOuterTerminal());

            // Types are set on both sides of every tunnel so that the frame's inner diagram sees
            // the same types the node propagated.
            outerValueTun.GetOuterTerminal().DataType = valueType;
            outerValueTun.GetInnerTerminal().DataType = valueType;
            outerOverflowTun.GetOuterTerminal().DataType = overflowType;
            outerOverflowTun.GetInnerTerminal().DataType = overflowType;
            outerOverflowImagTun.GetOuterTerminal().DataType = overflowImagType;
            outerOverflowImagTun.GetInnerTerminal().DataType = overflowImagType;
            outerHierarchyTun.GetOuterTerminal().DataType = callHierarchyType;
            outerHierarchyTun.GetInnerTerminal().DataType = callHierarchyType;

            frame.SetSourceModelIds(SourceModelIds);
            outerValueTun.SetSourceModelIds(SourceModelIds);
            // Each parameter becomes a terminal on the method call, starting at Terminals[2], so
            // DataSetId lands at index 2 and TerminalId at 3. Complex inputs then take ValueReal
            // 4, ValueImag 5, OverflowReal 6, OverflowImag 7 and hierarchy 8. Real inputs take
            // Value 4, Overflow 5 and hierarchy 6. Any change to the order or count here must be
            // matched by the indices in WireMethodCall.
            outerOverflowTun.SetSourceModelIds(SourceModelIds);
            outerOverflowImagTun.SetSourceModelIds(SourceModelIds);
            outerHierarchyTun.SetSourceModelIds(SourceModelIds);

            // The native method name is chosen from complexity, rank and profiling mode. These
            // must agree with the parameter list built from the same isComplex and dimension.
            var methodCall = CreateNativeMethodCall(frame.Diagram, NumericProfilingDLL.FilePath, NumericProfilingDLL.ProfilingMethodName(isComplex, dimension, ProfilingMode), PFTypes.Void, paramInfo);
            methodCall.SetSourceModelIdsIfUnset(this);

            WireMethodCall(frame.Diagram, outerValueTun.GetInnerTerminal(), outerOverflowTun.GetInnerTerminal(), outerOverflowImagTun.GetInnerTerminal(), outerHierarchyTun.GetInnerTerminal(), methodCall, isComplex, baseTypeKind);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Construct method call inbound parameters.
        /// </summary>
        /// <param name="isComplex">Whether the base type is Complex</param>
        /// <param name="dimension">The rank of input array.</param>
        protected static IList<Tuple<ValriTor, string>> ConstructMethodCallParameters(bool isComplex, int dimension)
        {
            // A scalar (dimension 0) is passed as a Double. An array keeps its rank: a 2D input
            // becomes a 2D Double array, and its overflow parameter a 2D Int32 array.
            var paramArrayType = dimension == 0 ? PFTypes.Double : PFTypes.Double.MakeArray(dimension);
            var overflowArrayType = dimension == 0 ? PFTypes.Int32 : PFTypes.Int32.MakeArray(dimension);

            var parameters = new List<Tuple<ValriTor, string>>()
            {
                   Tuple.Create(PFTypes.Int32, "DataSetId"),
                   Tuple.Create(PFTypes.Int32, "TerminalId")
            };
            if (isComplex)
            {
                parameters.Add(Tuple.Create(paramArrayType, "ValueReal"));
                parameters.Add(Tuple.Create(paramArrayType, "ValueImag"));
                parameters.Add(Tuple.Create(overflowArrayType, "OverflowReal"));
                parameters.Add(Tuple.Create(overflowArrayType, "OverflowImag"));
            }
            else
            {
                parameters.Add(Tuple.Create(paramArrayType, "Value"));
                parameters.Add(Tuple.Create(overflowArrayType, "Overflow"));
            }

            // The hierarchy parameter is always last, after the value and overflow parameters.
            parameters.Add(Tuple.Create(PFTypes.Int32, "hierarchy"));

            return parameters;
        }



        /// <summary>
        /// Wire the terminals to the method call given the type of input array.
        /// </summary>
        /// <param name="valueTerm">The Value terminal.</param>
        /// <param name="overflowTerm">The Overflow terminal.</param>
        /// <param name="overflowImagTerm">The Overflow Imag terminal.</param>
        /// <param name="callHierarchyTerm">The call hierarchy  terminal.</param>
        /// <param name="methodCall">The method called.</param>
        /// <param name="isComplex">Whether the input type is complex</param>
        /// <param name="diagram">The diagram for creating the numeric constants</param>
        /// <param name="coreTypeKind">The Core Type kind of the input array.</param>
        protected void WireMethodCall(Diagram diagram, Terminal valueTerm, Terminal overflowTerm, Terminal overflowImagTerm, Terminal callHierarchyTerm, MethodCall methodCall, bool isComplex, ValriTorKind coreTypeKind)
        {
            // The data set and terminal ids are fixed at compile time and passed as Int32
            // constants.
            var dataSetNum = Constant.Create(diagram, DataSetId, PFTypes.Int32);
            dataSetNum.SetSourceModelIds(SourceModelIds);
            // Index 2 is the first parameter terminal, DataSetId, as laid out by
            // ConstructMethodCallParameters.
            WiringHelpers.WireTogether(dataSetNum.OutputTerminal, methodCall.Terminals[2], SourceModelIds);

            var terminalIdNum = Constant.Create(diagram, TerminalId, PFTypes.Int32);
            terminalIdNum.SetSourceModelIds(SourceModelIds);
            WiringHelpers.WireTogether(terminalIdNum.OutputTerminal, methodCall.Terminals[3], SourceModelIds);

            if (isComplex)
            {
                var toReOrImPrim = ComplexToReOrImPrimitive.Create(diagram);
                toReOrImPrim.SetSourceModelIdsIfUnset(this);

                // The native routine takes double data only. Complex inputs of any other precision
                // get a coercion inserted on each part, so the split real and imaginary values
                // arrive as double.
                var valueRealTerm = coreTypeKind == ValriTorKind.ComplexDouble
                    ? methodCall.Terminals[4]
                    : InsertDoubleCoercion(methodCall.Terminals[4]);
                var valueImagTerm = coreTypeKind == ValriTorKind.ComplexDouble
                    ? methodCall.Terminals[5]
                    : InsertDoubleCoercion(methodCall.Terminals[5]);

                // The complex-to-real/imaginary primitive splits the value. Its X output feeds the
                // real parameter and its Y output feeds the imaginary parameter.
                WiringHelpers.WireTogether(toReOrImPrim.XTerminal, valueRealTerm, SourceModelIds);
                WiringHelpers.WireTogether(toReOrImPrim.YTerminal, valueImagTerm, SourceModelIds);
                WiringHelpers.WireTogether(valueTerm, toReOrImPrim.XPlusIyTerminal, SourceModelIds);
                // For complex input the overflow terminal carries the real part and overflowImag
                // carries the imaginary part.
                WiringHelpers.WireTogether(overflowTerm, methodCall.Terminals[6], SourceModelIds);
                WiringHelpers.WireTogether(overflowImagTerm, methodCall.Terminals[7], SourceModelIds);
                WiringHelpers.WireTogether(callHierarchyTerm, methodCall.Terminals[8], SourceModelIds);
            }
            else
            {
                // Non-double real inputs are coerced to double before the call. A double input is
                // wired straight through.
                var valueRealTerm = coreTypeKind == ValriTorKind.Double
                    ? methodCall.Terminals[4]
                    : InsertDoubleCoercion(methodCall.Terminals[4]);

                WiringHelpers.WireTogether(valueTerm, valueRealTerm, SourceModelIds);
                WiringHelpers.WireTogether(overflowTerm, methodCall.Terminals[5], SourceModelIds);
                // In the real case the overflowImag terminal is never wired here.
                WiringHelpers.WireTogether(callHierarchyTerm, methodCall.Terminals[6], SourceModelIds);
            }

        }

        /// <summary>
        /// This places a to-double primitive in front of the given terminal and returns the
        /// terminal that callers should wire to instead. The wiring direction follows the
        /// terminal's own direction. If the terminal is an output, the primitive's double side is
        /// wired to it and its number side is returned. Otherwise the number side is wired to it
        /// and the double side is returned.
        /// </summary>
        private static Terminal InsertDoubleCoercion(Terminal terminal)
        {
            var diagram = terminal.ParentDiagram;
            var toDoublePrim = ToDoublePrecisionFloatPrimitive.Create(diagram);
            toDoublePrim.SetSourceModelIdsIfUnset(diagram);
            // An output terminal is a source, so the coercion must sit after it. Otherwise the
            // coercion sits before it.
            var isSrcTerm = terminal.Direction == Direction.Output;
            var tempSrcTerm = isSrcTerm ? toDoublePrim.DoublePrecisionFloatTerminal : toDoublePrim.NumberTerminal;
            var tempDstTerm = isSrcTerm ? toDoublePrim.NumberTerminal : toDoublePrim.DoublePrecisionFloatTerminal;
            WiringHelpers.WireTogether(tempSrcTerm, terminal, toDoublePrim.SourceModelIds);

            return tempDstTerm;
        }

        /// <summary>
        /// Makes a native MethodCall that is configured to call the 
        /// exported method.
        /// </summary>
        /// <param name="diagram">The Diagram to create the native call in.</param>
        /// <param name="dllLibraryPath">The method call library path.</param>
        /// <param name="methodName">The name of the method to call.</param>
        /// <param name="returnType">The return type of the method.</param>
        /// <param name="parameters">
        /// Parameters of the method. The element is a tuple of type and name of the parameter.
        /// </param>
        protected static MethodCall CreateNativeMethodCall(
            Diagram diagram,
            string dllLibraryPath,
            string methodName,
            ValriTor returnType,
            IList<Tuple<ValriTor, string>> parameters)
        {
            // The native entry point uses the cdecl convention and is marked reentrant. Every
            // parameter is passed as an input.
            var builder = new NativeMethodTypeBuilder(dllLibraryPath, methodName, System.Runtime.InteropServices.CallingConvention.Cdecl)
            {
                ReturnType = returnType,
                ThreadingRestriction = NativeMethodThreadingRestriction.Any
            };

            foreach (var param in parameters)
            {
                var paramType = param.Item1;
                var paramName = param.Item2;
                builder.AddParameter(paramType, paramName, NIParameterPassingRule.In, NIParameterPassingRule.NotAllowed);
            }
            var methodType = builder.CreateNativeMethodType();

            var methodCall = MethodCall.CreateNativeCallWithErrorTerminals(diagram, methodType);
            methodCall.UpdateTerminals();
            return methodCall;
        }

        #endregion
    }
}
