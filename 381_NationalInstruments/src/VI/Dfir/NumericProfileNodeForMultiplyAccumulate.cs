/*
 * Adds a multiply-accumulate variant of numeric profiling that carries an extra Boolean
 * "initialize?" input and a chosen terminal id for the vector result. At decomposition the node
 * builds a frame with input tunnels for value, overflow, imaginary overflow, initialize and call
 * hierarchy. It maps the node's original terminals onto those tunnels and feeds them overflow
 * flags and the full-precision value traced back from upstream fixed-point conversions. It then
 * calls a native profiling method whose name depends on complexity, array rank and profiling mode.
 * The two extra parameters are appended after the base ones, and the wiring reads them from fixed
 * terminal positions, so the two parameter lists must stay in step.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Source;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Profiling node whose terminal list is the base list plus an "initialize?" Boolean input, and
    /// which remembers which output terminal id is profiled for the vector result.
    /// </summary>
    public class NumericProfileNodeForMultiplyAccumulate : NumericProfileNode
    {
        /// <summary>
        /// Must equal the position at which TerminalInfoList appends the "initialize?" term after
        /// the base terms; InitializeTerms reads the terminal from this index.
        /// </summary>
        private const int InitializeTermIndex = 4;

        #region Constructors

        /// <summary>
        /// Shared by the public creation constructor, which passes the extended terminal list, so
        /// the node is built with the initialize term in place.
        /// </summary>
        protected NumericProfileNodeForMultiplyAccumulate(Node parentNode, PluginNodeTerminalInfo terminalInfo, NumericProfilingMode profilingMode, int dataSetId, int terminalId, int terminalIdForVectorResult)
            : base(parentNode, terminalInfo, profilingMode, dataSetId, terminalId)
        {
            // Stored before InitializeTerms runs; InitializeTerms reads Terminals, so it must come
            // after the base constructor.
            TerminalIdForVectorResult = terminalIdForVectorResult;

            InitializeTerms();
        }

        /// <summary>
        /// Builds terminal info from this class's TerminalInfoList so the extra initialize input is
        /// part of the node.
        /// </summary>
        public NumericProfileNodeForMultiplyAccumulate(Node parentNode, NumericProfilingMode profilingMode, int dataSetId, int terminalId, int terminalIdForVectorResult)
            : this(parentNode, new PluginNodeTerminalInfo(TerminalInfoList), profilingMode, dataSetId, terminalId, terminalIdForVectorResult)
        {
        }

        /// <summary>
        /// Copy constructor: assumes nodeToCopy is this same class, copies the vector-result
        /// terminal id, and re-reads InitializeTerminal from this node's own terminals rather than
        /// sharing the copied node's terminal.
        /// </summary>
        public NumericProfileNodeForMultiplyAccumulate(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            var nodeToCopyAs = (NumericProfileNodeForMultiplyAccumulate)nodeToCopy;
            TerminalIdForVectorResult = nodeToCopyAs.TerminalIdForVectorResult;

            InitializeTerms();
        }

        /// <summary>
        /// Returns a copy of this class so the copied node keeps its initialize term and
        /// vector-result id.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NumericProfileNodeForMultiplyAccumulate(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Caches the initialize terminal by its fixed index; if the terminal list order changes,
        /// this picks the wrong terminal.
        /// </summary>
        private void InitializeTerms()
        {
            InitializeTerminal = Terminals[InitializeTermIndex];
        }

        #endregion

        /// <summary>
        /// Term name for the "initialize?" datavalue term. This is exposed in the
        /// MultiplyAccumulate node and does not exist in plugin layer. We need
        /// to add it in the plugin layer and assign the default value before
        /// we call the base type propagation and other compiler methods.
        /// </summary>
        public const string InitializeTermName = "initialize?";

        /// <summary>
        /// Hides the base static list with the new modifier, taking the base list and appending one
        /// Boolean input named by InitializeTermName as its last entry.
        /// </summary>
        protected static new IList<CommonPluginNodeTerminalInfo> TerminalInfoList
        {
            get
            {
                var list = NumericProfileNode.TerminalInfoList;

                list.Add(new CommonPluginNodeTerminalInfo()
                {
                    Name = InitializeTermName,
                    Direction = Direction.Input,
                    DataType = PFTypes.Boolean
                });

                return list;
            }
        }
        /// <summary>
        /// Returns the "Initialize?" value data terminal.
        /// </summary>
        public Terminal InitializeTerminal
        {
            // Set only from InitializeTerms during construction or copy.
            get; private set;
        }

        /// <summary>
        /// Return the terminal Id for when we are going to profile vector result. User
        /// can set which datavalue output terminal is going to be profiled for vector result.
        /// </summary>
        public int TerminalIdForVectorResult { get; private set; }

        /// <summary>
        /// Runs the base propagation first, then pulls the initialize terminal's input type; the
        /// node argument is cast to this class, so it must be one.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken).ConfigureAwait(false);

            // Temporarily setting the expected input type for the "initialize?"
            // (optional) term to boolean so that we don't get an error regarding
            // input type consistency when compiling an old LabVIEW 2016 FXP VI
            // in LabVIEW 2017 or above.
            SemanticAnalysisTools.PullInputType(((NumericProfileNodeForMultiplyAccumulate)node).InitializeTerminal);
        }

        /// <summary>
        /// Replaces the node with a frame whose input tunnels take over its incoming wires, adds
        /// overflow and full-precision wiring from upstream conversions, and places the native
        /// profiling call inside the frame; the work is synchronous and a completed task is
        /// returned.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            var valueType = ValueTerminal.DataType;
            // For an array input the profiling works on the element type; for a scalar the type
            // itself is the core type.
            var valueCoreType = valueType.IsArray() ? valueType.GetElementType() : valueType;
            var valueCoreKind = valueCoreType.GetKind();
            // Rank of the array, or 0 for a scalar; for example a 2D array of fixed-point values
            // gives dimension 2, and its element type gives the core kind and complexity.
            int dimension = valueType.IsArray() ? valueType.GetRank() : 0;
            bool isComplex = valueCoreType.IsComplex();
            
            var frame = Frame.Create(diagram);
            // Each input gets an input tunnel whose inner and outer types both equal the original
            // terminal's type, so values pass through unchanged.
            var valueTunnel = frame.CreateTunnel(Direction.Input, TunnelMode.Lvfe, ValueTerminal.DataType, ValueTerminal.DataType);
            var overflowTunnel = frame.CreateTunnel(Direction.Input, TunnelMode.Lvfe, OverflowTerminal.DataType, OverflowTerminal.DataType);
            var overflowImagTunnel = frame.CreateTunnel(Direction.Input, TunnelMode.Lvfe, OverflowImagTerminal.DataType, OverflowImagTerminal.DataType);
            var initTunnel = frame.CreateTunnel(Direction.Input, TunnelMode.Lvfe, InitializeTerminal.DataType, InitializeTerminal.DataType);
            var callHierarchyTunnel = frame.CreateTunnel(Direction.Input, TunnelMode.Lvfe, CallHierarchyTerminal.DataType, CallHierarchyTerminal.DataType);
                        
            // Associating by the original terminal index moves the wires that fed this node onto
            // the tunnels' outer terminals. Initialize is handled separately below, because it may
            // be unwired.
            terminalAssociator.AssociateTerminalByIndex(ValueTerminal.Index, valueTunnel.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByIndex(OverflowTerminal.Index, overflowTunnel.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByIndex(OverflowImagTerminal.Index, overflowImagTunnel.GetOuterTerminal());
            terminalAssociator.AssociateTerminalByIndex(CallHierarchyTerminal.Index, callHierarchyTunnel.GetOuterTerminal());

            // The frame and every tunnel carry this node's source model ids so anything reported
            // about them maps back to this node.
            frame.SetSourceModelId(SourceModelIds);
            valueTunnel.SetSourceModelId(SourceModelIds);
            overflowTunnel.SetSourceModelId(SourceModelIds);
            overflowImagTunnel.SetSourceModelId(SourceModelIds);
            initTunnel.SetSourceModelId(SourceModelIds);
            callHierarchyTunnel.SetSourceModelId(SourceModelIds);
            
            // A wired initialize input is moved onto the init tunnel like the other inputs;
            // otherwise a false constant is created to feed the tunnel.
            if (InitializeTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIndex(InitializeTerminal.Index, initTunnel.GetOuterTerminal());
            }
            else
            {
                // Default is false if "Initialize?" terminal is not set. We didn't wire
                // to the original terminal because the default value from the constant
                // is "false" whereas the default value from the data type is "true".
                var constant = Constant.Create(diagram, false, PFTypes.Boolean);
                constant.SetSourceModelId(SourceModelIds);
                WiringHelpers.WireTogether(constant.OutputTerminal, initTunnel.GetOuterTerminal(), SourceModelIds);
            }

            // When the "Value" terminal is fed by a ToFixedPoint node, its overflow
            // output is converted to a 32-bit integer and wired to the overflow terminal.
            var structureDiagram = ValueTerminal.ParentDiagram;
            if (ValueTerminal.IsConnected)
            {
                // Looks through intermediate wiring to the terminal that actually produces the
                // value, so a conversion node is found even when it sits further upstream.
                var ultimateSourceTerminal = WiringHelpers.GetUltimateSourceTerminal(ValueTerminal);
                if (ultimateSourceTerminal.ParentNode is ToFixedPointPrimitive)
                {
                    var toFixedPointPrim = ultimateSourceTerminal.ParentNode as ToFixedPointPrimitive;

                    // The chain is overflow Boolean, then BooleanTo0Or1, then signed 32-bit
                    // integer, into this node's OverflowTerminal. For example, an overflowed
                    // conversion yields true, then 1, then Int32 1 on the overflow input.
                    var booleanTo0Or1Prim = BooleanTo0Or1Primitive.Create(structureDiagram);
                    var to32BitIntPrim = ToSigned32BitIntegerPrimitive.Create(structureDiagram);
                    toFixedPointPrim.SetSourceModelId(SourceModelIds);
                    booleanTo0Or1Prim.SetSourceModelId(SourceModelIds);
                    to32BitIntPrim.SetSourceModelId(SourceModelIds);

                    WiringHelpers.WireTogether(toFixedPointPrim.OverflowTerminal, booleanTo0Or1Prim.BooleanTerminal, SourceModelIds);
                    WiringHelpers.WireTogether(booleanTo0Or1Prim.ZeroOrOneTerminal, to32BitIntPrim.NumberTerminal, SourceModelIds);
                    // OverflowTerminal was associated with the overflow tunnel above, so this wire
                    // delivers the flag into the frame.
                    WiringHelpers.WireTogether(to32BitIntPrim.ThirtyTwoBitIntegerTerminal, OverflowTerminal, SourceModelIds);
                }
                else if (ultimateSourceTerminal.ParentNode is ReOrImToComplexPrimitive
                    && ComplexPartsFromFixedPoint((ReOrImToComplexPrimitive)ultimateSourceTerminal.ParentNode))
                {
                    var reOrImToComplexPrim = ultimateSourceTerminal.ParentNode as ReOrImToComplexPrimitive;
                    var xTerm = reOrImToComplexPrim.XTerminal;
                    var yTerm = reOrImToComplexPrim.YTerminal;
                    var xUltSrcTerm = WiringHelpers.GetUltimateSourceTerminal(xTerm);
                    var yUltSrcTerm = WiringHelpers.GetUltimateSourceTerminal(yTerm);
                    // Both parts are known to come from ToFixedPoint conversions here, as checked
                    // by the condition above.
                    var xToFxPtPrim = xUltSrcTerm.ParentNode as ToFixedPointPrimitive;
                    var yToFxPtPrim = yUltSrcTerm.ParentNode as ToFixedPointPrimitive;

                    // Each part gets its own BooleanTo0Or1 and 32-bit conversion pair: the real
                    // part's overflow feeds OverflowTerminal and the imaginary part's feeds
                    // OverflowImagTerminal.
                    var xBooleanTo0Or1Prim = BooleanTo0Or1Primitive.Create(structureDiagram);
                    var xTo32BitIntPrim = ToSigned32BitIntegerPrimitive.Create(structureDiagram);
                    var yBooleanTo0Or1Prim = BooleanTo0Or1Primitive.Create(structureDiagram);
                    var yTo32BitIntPrim = ToSigned32BitIntegerPrimitive.Create(structureDiagram);
                    xToFxPtPrim.SetSourceModelId(SourceModelIds);
                    xBooleanTo0Or1Prim.SetSourceModelId(SourceModelIds);
                    xTo32BitIntPrim.SetSourceModelId(SourceModelIds);
                    yToFxPtPrim.SetSourceModelId(SourceModelIds);
                    yBooleanTo0Or1Prim.SetSourceModelId(SourceModelIds);
                    yTo32BitIntPrim.SetSourceModelId(SourceModelIds);

                    WiringHelpers.WireTogether(xToFxPtPrim.OverflowTerminal, xBooleanTo0Or1Prim.BooleanTerminal, SourceModelIds);
                    WiringHelpers.WireTogether(xBooleanTo0Or1Prim.ZeroOrOneTerminal, xTo32BitIntPrim.NumberTerminal, SourceModelIds);
                    WiringHelpers.WireTogether(xTo32BitIntPrim.ThirtyTwoBitIntegerTerminal, OverflowTerminal, SourceModelIds);
                    WiringHelpers.WireTogether(yToFxPtPrim.OverflowTerminal, yBooleanTo0Or1Prim.BooleanTerminal, SourceModelIds);
                    WiringHelpers.WireTogether(yBooleanTo0Or1Prim.ZeroOrOneTerminal, yTo32BitIntPrim.NumberTerminal, SourceModelIds);
                    WiringHelpers.WireTogether(yTo32BitIntPrim.ThirtyTwoBitIntegerTerminal, OverflowImagTerminal, SourceModelIds);
                }
            }

            // Runs after the overflow wiring; it only acts on fixed-point value types and may add
            // a wire from the full-precision source to the value input.
            ConnectFullPrecisionValue();

            // Base parameters plus the two extra parameters appended in
            // ConstructMethodCallParameters; their order sets the terminal positions used in
            // WireMethodCall.
            var methodCallParameters = ConstructMethodCallParameters(isComplex, dimension);

            // The call returns void and is placed on the frame's inner diagram. The entry point
            // name is chosen from complexity, dimension and profiling mode.
            var methodCall = CreateNativeMethodCall(frame.Diagram, 
                NumericProfilingDLL.FilePath, 
                NumericProfilingDLL.ProfilingMethodNameForMultiplyAccumulate(isComplex, dimension, ProfilingMode),
                PFTypes.Void, methodCallParameters);

            // Only fills in source model ids the call does not already have, so ids set during
            // creation are kept.
            methodCall.CopySourceModelIdsIfNotAlreadySet(this);

            // The inner tunnel terminals are passed so the call reads values that have crossed
            // into the frame.
            WireMethodCall(frame.Diagram, 
                valueTunnel.GetInnerTerminal(), 
                overflowTunnel.GetInnerTerminal(), 
                overflowImagTunnel.GetInnerTerminal(),
                initTunnel.GetInnerTerminal(), 
                callHierarchyTunnel.GetInnerTerminal(), 
                methodCall, 
                isComplex, 
                valueCoreKind);

            return Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// True only when both parts of the complex build have a traced source and each source
        /// belongs to a ToFixedPoint conversion; a missing source on either part gives false.
        /// </summary>
        private static bool ComplexPartsFromFixedPoint(ReOrImToComplexPrimitive prim)
        {
            var x = WiringHelpers.GetUltimateSourceTerminal(prim.XTerminal);
            var y = WiringHelpers.GetUltimateSourceTerminal(prim.YTerminal);
            return x != null && y != null && x.ParentNode is ToFixedPointPrimitive && y.ParentNode is ToFixedPointPrimitive;
        }

        /// <summary>
        /// Simulate wiring "Full Precision Value" to the tunnel as well, which is what
        /// the "ToFloatingPointPrimitive" does.
        /// </summary>
        private void ConnectFullPrecisionValue()
        {
            // Follows the wiring upstream from the value input to find the value before its
            // fixed-point conversion, and wires that source to the value input as well. Any
            // missing or unexpected link ends the search without wiring anything.
            var valueType = ValueTerminal.DataType;
            
            // Only fixed-point values, real or complex, have a full-precision source to recover.
            if (!valueType.IsAnyFixedPoint())
            {
                return;
            }

            Terminal source = null;

            var ultimateSourceTerminal = WiringHelpers.GetUltimateSourceTerminal(ValueTerminal);
            if (ultimateSourceTerminal == null)
            {
                return;
            }

            // For real fixed point the source is whatever feeds the ToFixedPoint number input. If
            // the value comes from elsewhere, source stays null and nothing is wired.
            if (valueType.IsAnyRealFixedPoint())
            {
                var numToFxPtPrim = ultimateSourceTerminal.ParentNode as ToFixedPointPrimitive;
                if (numToFxPtPrim != null)
                {
                    source = WiringHelpers.GetUltimateSourceTerminal(numToFxPtPrim.NumberTerminal);
                }
            }
            else // Complex fixed point.
            {
                // For complex fixed point the search follows only the X part: complex build, then
                // its X input's ToFixedPoint, then the ComplexToReOrIm split feeding it, then the
                // source of that split's XPlusIy input.
                var reOrImToCxPrim = ultimateSourceTerminal.ParentNode as ReOrImToComplexPrimitive;
                if (reOrImToCxPrim == null)
                {
                    return;
                }

                ultimateSourceTerminal = WiringHelpers.GetUltimateSourceTerminal(reOrImToCxPrim.XTerminal);
                if (ultimateSourceTerminal == null)
                {
                    return;
                }

                var xToFxPtPrim = ultimateSourceTerminal.ParentNode as ToFixedPointPrimitive;
                if (xToFxPtPrim == null)
                {
                    return;
                }

                ultimateSourceTerminal = WiringHelpers.GetUltimateSourceTerminal(xToFxPtPrim.NumberTerminal);
                if (ultimateSourceTerminal == null)
                {
                    return;
                }

                var real64ToComplexPrim = ultimateSourceTerminal.ParentNode as ComplexToReOrImPrimitive;
                if (real64ToComplexPrim == null)
                {
                    return;
                }

                source = WiringHelpers.GetUltimateSourceTerminal(real64ToComplexPrim.XPlusIyTerminal);
            }
            
            if (source != null)
            {
                // Uses ChildNodesOrFreeLabels as the source-model-id source rather than this
                // node's ids.
                WiringHelpers.WireTogether(source, ValueTerminal, SourceModelIdSource.ChildNodesOrFreeLabels);
            }
        }

        /// <summary>
        /// Hides the base method and appends, in order, an Int32 vector-result id and a Boolean
        /// initialize flag after the base parameters; WireMethodCall relies on this order.
        /// </summary>
        protected static new IList<Tuple<ValriTor, string>> ConstructMethodCallParameters(bool isComplex, int dimension)
        {
            var methodCallParams = NumericProfileNode.ConstructMethodCallParameters(isComplex, dimension);

            // Add a couple of additional parameters.
            methodCallParams.Add(Tuple.Create<ValriTor, string>(PFTypes.Int32, "TerminalIdForVectorResult"));
            methodCallParams.Add(Tuple.Create<ValriTor, string>(PFTypes.Boolean, "Initialize"));

            return methodCallParams;
        }

        /// <summary>
        /// Wires the base parameters through the base overload, then feeds the two extra
        /// parameters: a constant with the vector-result id, and either the init tunnel's inner
        /// terminal or a false constant.
        /// </summary>
        protected void WireMethodCall(
            Diagram diagram,
            Terminal valueTerminal, 
            Terminal overflowTerminal, 
            Terminal overflowImagTerminal,
            Terminal initTerminal,
            Terminal callHierarchyTerm,
            MethodCall methodCall,
            bool isComplex,
            ValriTorKind coreTypeKind)
        {
            // The first additional parameter, Int32 TerminalIdForVectorResult, is connected
            // to a constant holding the terminal id chosen for the vector result.
            // The second additional parameter, Boolean initialize, can be Boolean either true or false.
            // If initialize is true, the profiling data will be initialized before profiling.
            // The default value is "false".
            WireMethodCall(diagram, valueTerminal, overflowTerminal, overflowImagTerminal, callHierarchyTerm, methodCall, isComplex, coreTypeKind);
            // These offsets assume the base wiring leaves 7 terminals for real values and 9 for
            // complex ones before the extra parameters. For a real input, terminal 7 gets the
            // vector-result id and terminal 8 gets initialize; for a complex input, 9 and 10.
            var additionalTerminalAfterDimension = isComplex ? 9 : 7;
            var terminalForVectorResult = methodCall.Terminals[additionalTerminalAfterDimension];
            var terminalForTheInitializationParameter = methodCall.Terminals[additionalTerminalAfterDimension + 1];

            // The constant holds the id fixed at construction or copy, so the native call receives
            // it as a compile-time value.
            var terminalIdForVectorResultConstant = Constant.Create(diagram, TerminalIdForVectorResult, PFTypes.Int32);
            terminalIdForVectorResultConstant.SetSourceModelId(SourceModelIds);
            WiringHelpers.WireTogether(terminalIdForVectorResultConstant.OutputTerminal, terminalForVectorResult, SourceModelIds);
         
            // Mirrors the decision in DecomposeAsync: a wired initialize input reaches the call
            // through the init tunnel, otherwise the call gets its own false constant.
            if (InitializeTerminal.IsConnected)
            {
                WiringHelpers.WireTogether(initTerminal, terminalForTheInitializationParameter, SourceModelIds);
            }
            else
            {
                // Default is false if "Initialize?" terminal is not set. We didn't wire
                // to the original terminal because the default value from the constant
                // is "false" whereas the default value from the data type is "true".
                var initConstant = Constant.Create(diagram, false, PFTypes.Boolean);
                initConstant.SetSourceModelId(SourceModelIds);
                WiringHelpers.WireTogether(initConstant.OutputTerminal, terminalForTheInitializationParameter, SourceModelIds);
            }
        }
    }
}
