using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.CodeGeneration.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using DataAccessor = NationalInstruments.Dfir.DataAccessor;
using DataItem = NationalInstruments.Dfir.DataItem;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// Provides the ability to create DataFlow-Independent Representation (DFIR) graphs from DSP Diagram source models
    /// </summary>
    public class DspDiagramDfirBuilder : VIDfirBuilder
    {
        /// <summary>
        /// This is meant to hold delegates that construct DFIR nodes from nodes in the source model diagram.
        /// </summary>
        List<Func<NationalInstruments.Dfir.Diagram, NationalInstruments.SourceModel.Node, NationalInstruments.Dfir.Node>> _dfirNodeCreators;

        /// <summary>
        ///     Construct a DSP diagram DFIR builder.
        /// </summary>
        /// <param name="cancellationToken">Used to check for early aborts of the <see cref="BuildDataflowGraph"/> operation.</param>
        public DspDiagramDfirBuilder(CompileCancellationToken cancellationToken)
            : base(cancellationToken)
        {
        }

        /// <summary>
        ///     Constructs a DSP diagram DFIR builder.
        /// </summary>
        /// <param name="cancellationToken">Used to check for early aborts of the <see cref="VIDfirBuilder.BuildDataflowGraph"/> operation.</param>
        /// <param name="onDfirRootCreation">Delegate called immediately after the <see cref="DfirRoot"/> is created.</param>
        public DspDiagramDfirBuilder(CompileCancellationToken cancellationToken, Action <VIDfirBuilder, DfirRoot> onDfirRootCreation)
            : base(cancellationToken, onDfirRootCreation, null)
        {
        }

        /// <summary>
        /// Visits a VirtualInstrument source model. This is not supported for the DSP diagram DFIR builder.
        /// </summary>
        /// <param name="vi">Not used.</param>
        public override void VisitVirtualInstrument(VirtualInstrument vi)
        {
            // Only DSP diagram models can be built here, and VisitDspDiagramModel is the entry
            // point.
            throw new InvalidOperationException("Can't use MRD visitor to visit a VI source model.");
        }

        /// <summary>
        /// Visit a DSP Diagram source model
        /// </summary>
        /// <param name="sourceModel">the source model to visit</param>
        public void VisitDspDiagramModel(DspDiagramModel sourceModel)
        {
            var extendedQualifiedName = sourceModel.ReferencingEnvoy.CreateExtendedQualifiedName();

            // The root is created before the creation callback runs, so the callback sees the new
            // GraphRoot.
            GraphRoot = DfirRoot.Create(extendedQualifiedName.CreateCompilableDefinitionName());
            OnDfirRootCreation();
            // When errors are detected in the MRD, the DFIR root becomes unsynchronized.
            // By marking the error category changed, the errors from the MRD will appear in the error list when the VI is broken.
            DfirMessageHelper.MarkErrorCategoryChanged(GraphRoot, DspDiagramMessages.DfirGeneratorTransformCategory);

            GraphRoot.Reentrancy = Reentrancy.ThreadSerialized;

            // The model and its root diagram are mapped to the DFIR root and block diagram before
            // any sub-node is visited.
            MapNode(sourceModel, GraphRoot);
            MapNode(((FunctionDefinition)sourceModel).RootDiagram, GraphRoot.BlockDiagram);

            // Create diagram attributes token.
            GraphRoot.GetOrCreateNamedSparseAttributeToken<DiagramAttributes>(DspDiagramAttributeTokenNames.DiagramAttributesTokenName);
            // This reads the token created on the previous line, so that creation must come first.
            DiagramAttributes diagramAttributes = DspDiagramDfirUtilities.GetDiagramAttributes(GraphRoot);
            diagramAttributes.DesignClockFrequencyHertz = sourceModel.DesignClockFrequencyHertz;
            diagramAttributes.OptimizationLevel = (int)sourceModel.OptimizationLevel;
            diagramAttributes.InnerStepOutDebugProxyId = sourceModel.InnerStepOutDebugProxy.Identifier;
            diagramAttributes.OuterStepOutDebugProxyId = sourceModel.OuterStepOutDebugProxy.Identifier;
            diagramAttributes.ParameterConfigurations = new ParameterConfigurations(sourceModel);

            DspDiagramDfirUtilities.SetupDspDfirRootAttributeTokens(GraphRoot);
            SetNumericProfilingAttributes(sourceModel, GraphRoot);
            SetupRootFixedPointParameters(sourceModel);

            // Set the 'connector pane' attributes on the DFIR root. In this case they are just VI front panel size as MRD doesn't support conpanes.
            ConnectorPaneInfoAttributeHelper.SetConnectorPaneInfo(GraphRoot, Convert.ToInt16(sourceModel.ConnectorPane.Height), Convert.ToInt16(sourceModel.ConnectorPane.Width));

            var isMrDiagramDfir = GraphRoot.GetOrCreateNamedAttributeToken<bool>(new AttributeDescriptor("IsMultiRateDiagramDfir", true));
            ((NationalInstruments.Dfir.Node)GraphRoot).SetAttribute(isMrDiagramDfir, true);

            // The depth must start at zero for each model, so that ports are flagged only when
            // they really sit inside a disable structure.
            _disableStructureVisitDepth = 0;

            // Now walk all the nested sub-nodes of the source model, and create their DFIR equivalents
            sourceModel.RootDiagram.AcceptVisitor(this);

            // Wires are connected only after the whole diagram has been walked, so the nodes at
            // both ends of every wire already have DFIR counterparts.
            ConnectWires();

            // Now walk the diagram and make any wire adjustments
            foreach (var wire in SourceModelWires)
            {
                // Forced buffer depths are applied after ConnectWires because they are set on the
                // DFIR wires that call creates.
                if (sourceModel.HasForcedBufferDepth(wire))
                {
                    var dfirWire = Map.GetDfirNode(wire) as NationalInstruments.Dfir.Wire;
                    // Every source model wire must map to a DFIR wire at this point, so a missing
                    // mapping is checked rather than skipped.
                    Verifier.VerifyValueIsNotNull(dfirWire, "Source model wire should always map to a DFIR wire.");
                    dfirWire.SetForcedDepth(sourceModel.GetForcedBufferDepth(wire));
                }
            }
            
            // This runs after ConnectWires because the constant check follows the wire that feeds
            // the dimension terminal, and that wire exists only once wires are connected.
            CheckInitializeArrayNodes();

            // Check for unknown content
            CheckForUnknownContent(sourceModel, GraphRoot);

            // Marking the error category as changed insures the error will be propagated to
            // the parent diagram.
            DfirMessageHelper.MarkErrorCategoryChanged(GraphRoot, BuiltInMessageCategory.DfirBuild);
        }

        /// <summary>
        /// This must run after the base visit has created and mapped the DFIR node, because
        /// everything here looks that node up through Map.
        /// </summary>
        private void InitializeCommonAttributes(NationalInstruments.SourceModel.Node sourceModelNode)
        {
            var dfirNode = Map.GetDfirNode(sourceModelNode);
            // The actor attributes are created here, before the next line reads them.
            DspDiagramDfirUtilities.InitializeActorAttributes(dfirNode, sourceModelNode);
            DspDiagramDfirUtilities.GetActorAttributes(dfirNode).IsOnSourceModelDiagram = true;
            SetupDfirTerminals(sourceModelNode, dfirNode);

            // Initialize default access pattern attribute depending on the node type. This may be overriden by node specific visitors as needed.
            SetupSingleCycleAccessPattern(dfirNode);
        }

        /// <summary>
        /// Visits an InRangeAndCoerce node.
        /// </summary>
        /// <param name="inRangeAndCoerce">the InRangeAndCoerce node.</param>
        public override void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce)
        {
            // Every override below keeps this order. The base visit runs first so the DFIR node
            // exists, and the common attributes are added after it.
            base.VisitInRangeAndCoerce(inRangeAndCoerce);
            InitializeCommonAttributes(inRangeAndCoerce);
        }

        /// <summary>
        /// Visits an IsEqual node.
        /// </summary>
        /// <param name="isEqual">the IsEqual node.</param>
        public override void VisitIsEqual(IsEqual isEqual)
        {
            base.VisitIsEqual(isEqual);
            InitializeCommonAttributes(isEqual);
        }

        /// <summary>
        /// Visits a IsGreater node.
        /// </summary>
        /// <param name="isGreater">the IsGreater node.</param>
        public override void VisitIsGreater(IsGreater isGreater)
        {
            base.VisitIsGreater(isGreater);
            InitializeCommonAttributes(isGreater);
        }

        /// <summary>
        /// Visits a IsGreaterOrEqual node.
        /// </summary>
        /// <param name="isGreaterOrEqual">the IsGreaterOrEqual node.</param>
        public override void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual)
        {
            base.VisitIsGreaterOrEqual(isGreaterOrEqual);
            InitializeCommonAttributes(isGreaterOrEqual);
        }

        /// <summary>
        /// Visits a IsLess node.
        /// </summary>
        /// <param name="isLess">the IsLess node.</param>
        public override void VisitIsLess(IsLess isLess)
        {
            base.VisitIsLess(isLess);
            InitializeCommonAttributes(isLess);
        }

        /// <summary>
        /// Visits a IsLessOrEqual node.
        /// </summary>
        /// <param name="isLessOrEqual">the IsLessOrEqual node.</param>
        public override void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual)
        {
            base.VisitIsLessOrEqual(isLessOrEqual);
            InitializeCommonAttributes(isLessOrEqual);
        }

        /// <summary>
        /// Visits an IsNotEqual node.
        /// </summary>
        /// <param name="isNotEqual">the IsNotEqual node.</param>
        public override void VisitIsNotEqual(IsNotEqual isNotEqual)
        {
            base.VisitIsNotEqual(isNotEqual);
            InitializeCommonAttributes(isNotEqual);
        }

        /// <summary>
        /// Visits a JoinNumbers node.
        /// </summary>
        /// <param name="joinNumbers">The JoinNumbers node.</param>
        public override void VisitJoinNumbers(JoinNumbers joinNumbers)
        {
            base.VisitJoinNumbers(joinNumbers);
            InitializeCommonAttributes(joinNumbers);
        }

        /// <summary>
        /// Visits a MaxAndMin node.
        /// </summary>
        /// <param name="maxAndMin">The MaxAndMin node.</param>
        public override void VisitMaxAndMin(MaxAndMin maxAndMin)
        {
            base.VisitMaxAndMin(maxAndMin);
            InitializeCommonAttributes(maxAndMin);
        }

        /// <summary>
        /// Visits a SplitNumber node.
        /// </summary>
        /// <param name="splitNumber">The SplitNumbe node.</param>
        public override void VisitSplitNumber(SplitNumber splitNumber)
        {
            base.VisitSplitNumber(splitNumber);
            InitializeCommonAttributes(splitNumber);
        }

        /// <summary>
        /// Visits a ToComplexFixedPoint node.
        /// </summary>
        /// <param name="toComplexFixedPoint">The ToComplexFixedPoint node.</param>
        public override void VisitToComplexFixedPoint(ToComplexFixedPoint toComplexFixedPoint)
        {
            base.VisitToComplexFixedPoint(toComplexFixedPoint);
            InitializeCommonAttributes(toComplexFixedPoint);
        }

        /// <summary>
        /// Visits a ToFixedPoint node.
        /// </summary>
        /// <param name="toFixedPoint">The ToFixedPoint node.</param>
        public override void VisitToFixedPoint(ToFixedPoint toFixedPoint)
        {
            base.VisitToFixedPoint(toFixedPoint);
            InitializeCommonAttributes(toFixedPoint);
        }

        /// <summary>
        /// Visits an ArrayIndex node.
        /// </summary>
        /// <param name="arrayIndex">The ArrayIndex node.</param>
        public override void VisitArrayIndex(ArrayIndex arrayIndex)
        {
            base.VisitArrayIndex(arrayIndex);
            InitializeCommonAttributes(arrayIndex);
        }

        /// <summary>
        /// Visits a BuildArray node.
        /// </summary>
        /// <param name="buildArray">The BuildArray node.</param>
        public override void VisitBuildArray(BuildArray buildArray)
        {
            base.VisitBuildArray(buildArray);
            InitializeCommonAttributes(buildArray);
        }

        /// <summary>
        /// Visits a ReplaceArraySubset node.
        /// </summary>
        /// <param name="replaceArraySubset">The ReplaceArraySubset node.</param>
        public override void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset)
        {
            base.VisitReplaceArraySubset(replaceArraySubset);
            InitializeCommonAttributes(replaceArraySubset);
        }

        /// <summary>
        /// Visits an InsertIntoArray node.
        /// </summary>
        /// <param name="insertIntoArray">The Insert Into Array node.</param>
        public override void VisitInsertIntoArray(InsertIntoArray insertIntoArray)
        {
            base.VisitInsertIntoArray(insertIntoArray);
            InitializeCommonAttributes(insertIntoArray);
        }

        /// <summary>
        /// Visits a InitializeArray node.
        /// </summary>
        /// <param name="initializeArray">The Initialize Array node.</param>
        public override void VisitInitializeArray(InitializeArray initializeArray)
        {
            base.VisitInitializeArray(initializeArray);
            InitializeCommonAttributes(initializeArray);
        }

        /// <summary>
        /// Visits a <see cref="BooleanArrayToNumber"/> node.
        /// </summary>
        /// <param name="booleanArrayToNumber">The boolean array to number node.</param>
        public override void VisitBooleanArrayToNumber(BooleanArrayToNumber booleanArrayToNumber)
        {
            base.VisitBooleanArrayToNumber(booleanArrayToNumber);
            InitializeCommonAttributes(booleanArrayToNumber);
        }

        /// <summary>
        /// Checks for any issues with the InitializeArray node
        /// </summary>
        private void CheckInitializeArrayNodes()
        {
            foreach (var initializeArray in GraphRoot.BlockDiagram.GetAllNodes().OfType<InitializeArrayNode>())
            {
                // The two checks are independent, so one node can fail both of them.
                if (initializeArray.NumberOfDimensions > 1)
                {
                    DfirMessageHelper.SetDfirMessage(initializeArray, new DfirMessage(MessageSeverity.Error, DspDiagramMessages.DfirGeneratorTransformCategory, DspDiagramErrorMessage.InitializeArrayNodeTooManyDimensions));
                }
                if (ReportInitializeArrayConstantError(initializeArray))
                {
                    DfirMessageHelper.SetDfirMessage(initializeArray, new DfirMessage(MessageSeverity.Error, DspDiagramMessages.DfirGeneratorTransformCategory, DspDiagramErrorMessage.InitializeArrayDimensionSizeMustBeConstant));
                }
            }
        }

        /// <summary>
        /// Only dimension 0 is examined. An unwired dimension terminal returns false and is not
        /// reported. A wired one is an error unless its immediate source node is a DFIR Constant.
        /// </summary>
        private static bool ReportInitializeArrayConstantError(InitializeArrayNode initializeArray)
        {
            NationalInstruments.Dfir.Terminal dimensionTerminal = initializeArray.GetDimensionSizeTerminal(0).GetImmediateSourceTerminal();
            if (dimensionTerminal == null || dimensionTerminal.ParentNode == null)
                return false;
            return !(dimensionTerminal.ParentNode is NationalInstruments.Dfir.Constant);
        }

        /// <summary>
        /// Visits an <see cref="ArraySubset"/> node.
        /// </summary>
        /// <param name="arraySubset">The array subset node.</param>
        public override void VisitArraySubset(ArraySubset arraySubset)
        {
            base.VisitArraySubset(arraySubset);
            InitializeCommonAttributes(arraySubset);
        }

        /// <summary>
        /// Visits a GrowableArithmeticNode.
        /// </summary>
        /// <param name="growableArithmeticNode">the growable node.</param>
        /// <param name="mode">the CompoundArithmeticNodeMode of the growable node.</param>
        protected override void VisitGrowableArithmeticNode(GrowableArithmeticNode growableArithmeticNode, CompoundArithmeticNodeMode mode)
        {
            base.VisitGrowableArithmeticNode(growableArithmeticNode, mode);
            InitializeCommonAttributes(growableArithmeticNode);
        }

        /// <summary>
        /// Visits an <see cref="ILiteralModel"/> node.
        /// </summary>
        /// <param name="literal">the <see cref="ILiteralModel"/> node.</param>
        public override void VisitLiteral(Literal literal)
        {
            base.VisitLiteral(literal);

            // make a constant dfir attribute for the literal model
            NationalInstruments.Dfir.Constant constant = (NationalInstruments.Dfir.Constant)Map.GetDfirNode(literal.LiteralModel);
            // The actor is named from the literal's identifier, so an identifier of 7 gives
            // "Constant_7".
            DspDiagramDfirUtilities.InitializeActorAttributes(constant, "Constant_" + literal.LiteralModel.Identifier);
            DspDiagramDfirUtilities.GetActorAttributes(constant).IsOnSourceModelDiagram = true;

            // Set-up DFIR terminals
            DspDiagramDfirUtilities.SetupDfirTerminal(constant.OutputTerminal, true, literal.OutputTerminal);
        }

        /// <summary>
        /// Visits a Primitive node.
        /// </summary>
        /// <param name="primitive">The Primitive node</param>
        public override void VisitPrimitive(NationalInstruments.VI.SourceModel.Primitive primitive)
        {
            base.VisitPrimitive(primitive);

            // Primitives that implement IDfirBuilderNodeProvider do not receive the common
            // attributes here.
            if (!(primitive is IDfirBuilderNodeProvider))
            {
                // Initialize common attributes for all Primitives which are not IDfirBuilderNodeProviders
                InitializeCommonAttributes(primitive);
            }
        }

        /// <summary>
        /// Visits a DSP diagram node.
        /// </summary>
        /// <param name="node">The src node.</param>
        public override void VisitNode(NationalInstruments.SourceModel.Node node)
        {
            // The list is built once, on first use, and its order decides which creator claims a
            // node. The first creator to return a non-null DFIR node wins, and neither the later
            // creators nor base.VisitNode run for that node.
            if (_dfirNodeCreators == null)
            {
                _dfirNodeCreators = new List<Func<NationalInstruments.Dfir.Diagram, NationalInstruments.SourceModel.Node, NationalInstruments.Dfir.Node>>
                    {
                        TryVisitPortBase, 
                        TryVisitDataProbe,
                        TryVisitDspNodeDfirGeneratorNode
                    };
            }

            foreach (Func<NationalInstruments.Dfir.Diagram, NationalInstruments.SourceModel.Node, NationalInstruments.Dfir.Node> creator in _dfirNodeCreators)
            {
                var dfirNode = creator(CurrentDiagram, node);
                if (dfirNode != null)
                {
                    return;
                }
            }

            // This is reached only when no creator recognised the node, so the base builder
            // handles every other source model node kind.
            base.VisitNode(node);
        }

        /// <summary>
        /// Visits a Plugin node
        /// </summary>
        /// <param name="node">The plugin node</param>
        protected override void VisitPluginNode(NationalInstruments.SourceModel.Node node)
        {
            base.VisitPluginNode(node);

            // Initialize common attributes for all plugins
            InitializeCommonAttributes(node);
        }
        
        /// <summary>
        /// Visits a disable structure.
        /// </summary>
        /// <param name="disableStructure">The disable structure node.</param>
        public override void VisitDisableStructure(NationalInstruments.VI.SourceModel.DisableStructure disableStructure)
        {
            // The depth is a counter rather than a flag so nested disable structures work: leaving
            // an inner one still leaves the outer one counted. The finally keeps the count
            // balanced when the base visit throws.
            try
            {
                _disableStructureVisitDepth++;
                base.VisitDisableStructure(disableStructure);
            }
            finally
            {
                _disableStructureVisitDepth--;
            }
        }

        private bool AreWeUnderDisableStructure { get { return _disableStructureVisitDepth != 0; } }

        /// <summary>
        /// An unsigned counter is enough because every decrement follows its own increment.
        /// </summary>
        private uint _disableStructureVisitDepth;

        private NationalInstruments.Dfir.Node TryVisitPortBase(NationalInstruments.Dfir.Diagram dfirDiagram, NationalInstruments.SourceModel.Node sourceModelNode)
        {
            var sourceModelNodeAsPortBase = sourceModelNode as PortBase;
            if (sourceModelNodeAsPortBase == null)
            {
                return null;
            }

            DfirRoot dfirRoot = dfirDiagram.DfirRoot;
            // Directions are inverted between the two models. An input port feeds data into the
            // diagram, so its DFIR accessor is an Output, and an output port becomes an Input
            // accessor.
            var dataNodeType = (sourceModelNodeAsPortBase.Direction == NationalInstruments.SourceModel.Direction.Input) ? NationalInstruments.Dfir.Direction.Output : NationalInstruments.Dfir.Direction.Input;
            // Only output ports can adapt to the wired type. Input ports always keep the declared
            // type of the port terminal.
            bool adaptToType = (sourceModelNodeAsPortBase.Direction == NationalInstruments.SourceModel.Direction.Output) && sourceModelNodeAsPortBase.AdaptToWiredType;
            var valritor = sourceModelNodeAsPortBase.Terminal.DataType;

            DataItem dataItem = dfirRoot.CreateDataItem(sourceModelNodeAsPortBase.Name, valritor, null, adaptToType);
            DataAccessor dataNode = DataAccessor.Create(dfirDiagram, dataItem, dataNodeType);
            DspDiagramDfirUtilities.InitializeActorAttributes(dataNode, sourceModelNode);
            DfirSourceModelUtilities.SetSourceModelIds(dataItem, sourceModelNodeAsPortBase);

            // A port under a disable structure is still built and mapped. Only an error is
            // attached to its data item.
            if (AreWeUnderDisableStructure)
            {
                DfirMessageHelper.SetDfirMessage(dataItem, new DfirMessage(MessageSeverity.Error, DspDiagramMessages.DfirGeneratorTransformCategory, DspDiagramErrorMessage.PortUnderDisableStructure));
            }

            if (sourceModelNodeAsPortBase.Direction == NationalInstruments.SourceModel.Direction.Input) // Output on diagram is actually an input to the DFIR
            {
                var dataInit = sourceModelNodeAsPortBase.DataInitialization;
                // A Random data source is not validated here.
                if (dataInit != null && dataInit.DataSource != DataSourceType.Random)
                {
                    var data = dataInit.FormattedData;

                    // These checks are chained, so at most one of null data, empty data or a bad
                    // array size is reported for a port.
                    if (data == null)
                    {
                        DfirMessageHelper.SetDfirMessage(dataNode, new DfirMessage(MessageSeverity.Error, DspDiagramMessages.DfirGeneratorTransformCategory, DspDiagramErrorMessage.InvalidData));
                    }
                    else if (data.IsEmpty())
                    {
                        DfirMessageHelper.SetDfirMessage(dataNode, new DfirMessage(MessageSeverity.Error, DspDiagramMessages.DfirGeneratorTransformCategory, DspDiagramErrorMessage.EmptySourceData));
                    }
                    else if (ValriTorExtensions.IsArray(dataInit.DataType))
                    {
                        // The number of initialization elements must be a whole multiple of the
                        // fixed array size. With a fixed size of 4, 12 elements pass (12 % 4 = 0),
                        // while 10 elements leave 2 over and raise the size-multiple message.
                        uint oneDimFixedSize = dataInit.DataType.GetOneDimFixedSize();
                        if (dataInit.NumberOfElements % oneDimFixedSize != 0)
                        {
                            dataNode.CreateArrayInitializationValuesNotSizeMultipleMessage(dataInit);
                        }
                    }
                }

                // The initialization object is stored for every input port, even when it is null
                // or uses a Random source.
                DspDiagramDfirUtilities.GetActorAttributes(dfirRoot, dataNode).DataInitialization = dataInit;
            }

            var dataNodeAttribs = DspDiagramDfirUtilities.GetDataAccessorAttributes(dfirRoot, dataNode);

            // We set the name attribute token for data node here. We need this
            // information later on for generation of world data structure in code
            // generation. This will ensure that for every data node, the name of
            // corresponding variable in world data structure is the same.
            dataNodeAttribs.Name = sourceModelNodeAsPortBase.Name;

            dataNodeAttribs.ThroughputInSamplesPerSecond = sourceModelNodeAsPortBase.ThroughputInSamplesPerSecond;

            dataNodeAttribs.IsParameterPort = sourceModelNodeAsPortBase is ParameterPort;
            // The identifier is recorded for every port, not only for parameter ports.
            dataNodeAttribs.ParameterIdentifier = sourceModelNodeAsPortBase.Identifier;

            // A port missing from the connector pane is also still mapped. It is only flagged with
            // an error.
            if (!sourceModelNodeAsPortBase.IsOnConnectorPane)
            {
                DfirMessageHelper.SetDfirMessage(dataNode, new DfirMessage(MessageSeverity.Error, DspDiagramMessages.DfirGeneratorTransformCategory, DspDiagramErrorMessage.DataPortNotOnConnectorPane));
            }

            MapTerminalAndType(sourceModelNodeAsPortBase.Terminal, dataNode.Terminal);
            MapNode(sourceModelNodeAsPortBase, dataNode);
            DspDiagramDfirUtilities.GetActorAttributes(dataNode).IsOnSourceModelDiagram = true;
            DspDiagramDfirUtilities.SetupDfirTerminal(dataNode.Terminal, true, sourceModelNodeAsPortBase.Terminal);

            // A non-null return stops VisitNode from trying the remaining creators.
            return dataNode;
        }

        private NationalInstruments.Dfir.Node TryVisitDataProbe(NationalInstruments.Dfir.Diagram dfirDiagram, NationalInstruments.SourceModel.Node sourceModelNode)
        {
            // This stays null for any other node kind, which lets VisitNode try the next creator.
            DataProbeNode dataProbe = null;
            var sourceModelNodeAsDataProbe = sourceModelNode as NationalInstruments.Restricted.MultirateDiagram.SourceModel.DataProbe;
            if (sourceModelNodeAsDataProbe != null)
            {
                dataProbe = DataProbeNode.Create(dfirDiagram);
                DspDiagramDfirUtilities.SetupDfirTerminal(dataProbe.InputTerminal, true, sourceModelNodeAsDataProbe.InputTerminal);
                DspDiagramDfirUtilities.GetActorAttributes(dataProbe).IsOnSourceModelDiagram = true;
                
                MapTerminalAndType(sourceModelNodeAsDataProbe.InputTerminal, dataProbe.InputTerminal);
                MapNode(sourceModelNode, dataProbe);
            }

            return dataProbe;
        }

        private NationalInstruments.Dfir.Node TryVisitDspNodeDfirGeneratorNode(NationalInstruments.Dfir.Diagram dfirDiagram, NationalInstruments.SourceModel.Node sourceModelNode)
        {
            var dspNodeDfirGenerator = sourceModelNode as IDspNodeDfirGenerator;
            if (dspNodeDfirGenerator == null)
            {
                return null;
            }

            var dfirNode = dspNodeDfirGenerator.CreateDfir(dfirDiagram);
            var feedbackInput = dfirNode as FeedbackInputNode;
            if (feedbackInput != null)
            {
                // A feedback input is mapped by hand from the first input terminal and the first
                // output terminal of the source node. First throws InvalidOperationException if
                // either list is empty.
                var sourceModelInputTerminal = sourceModelNode.InputTerminals.First();
                var sourceModelOutputTerminal = sourceModelNode.OutputTerminals.First();

                MapTerminalAndType(sourceModelInputTerminal, feedbackInput.FeedbackTerminal);
                // This output terminal belongs to feedbackInput.OutputNode, which is a separate
                // node, so it is also added to the feedback input's actor attributes below.
                MapTerminalAndType(sourceModelOutputTerminal, feedbackInput.OutputNode.OutputTerminal);

                // The init terminal has no source model terminal of its own, so it is tagged with
                // a content name built from the root name and the source node's identifier.
                feedbackInput.OutputNode.InitialValueInTerminal.SetSourceModelIds(GraphRoot.Name.CreateExtendedQualifiedName().CreateContentName(sourceModelNode.Identifier));

                DspDiagramDfirUtilities.SetupDfirTerminal(feedbackInput.FeedbackTerminal, true, sourceModelInputTerminal);
                DspDiagramDfirUtilities.SetupDfirTerminal(feedbackInput.OutputNode.OutputTerminal, true, sourceModelOutputTerminal);
                DspDiagramDfirUtilities.GetActorAttributes(feedbackInput).AddTerminal(feedbackInput.OutputNode.OutputTerminal);
                DfirSourceModelUtilities.SetSourceModelIds(feedbackInput.OutputNode, sourceModelNode);
            }
            else
            {
                // Every other generated node uses the standard mapping and the positional terminal
                // setup.
                StandardMapTerminalsAndTypes(sourceModelNode, dfirNode);
                SetupDfirTerminals(sourceModelNode, dfirNode);
            }

            DspDiagramDfirUtilities.GetActorAttributes(dfirNode).IsOnSourceModelDiagram = true;
            MapNode(sourceModelNode, dfirNode);
            return dfirNode;
        }

        /// <summary>
        /// Sets up Dfir Terminal depending on the source model terminal and its direction for an input or output output node
        /// </summary>
        /// <param name="sourceModelNode">The source node for the input or output node</param>
        /// <param name="dfirNode">The dfir node containing the terminal that needs to be set up</param>
        public void SetupDfirTerminals(NationalInstruments.SourceModel.Node sourceModelNode, NationalInstruments.Dfir.Node dfirNode)
        {
            // DFIR terminals are paired with source model terminals of the same direction by
            // position, so both sides must list them in the same order and number.
            var dfirInputTerms = dfirNode.InputTerminals;
            var dfirOutputTerms = dfirNode.OutputTerminals;
            NationalInstruments.Dfir.Terminal optionalTerminal = GetOptionalTerminalForNode(dfirNode, sourceModelNode);

            // Setup Input Terminals
            var sourceModelTerminalEnumerator = sourceModelNode.Terminals.Where(t => t.Direction == NationalInstruments.SourceModel.Direction.Input).GetEnumerator();
            foreach (var dfirInputTerm in dfirInputTerms)
            {
                sourceModelTerminalEnumerator.MoveNext();
                var sourceModelTerm = sourceModelTerminalEnumerator.Current;
                // The unconnected optional terminal, if there is one, is the only terminal set up
                // with false. All other inputs and all outputs get true.
                DspDiagramDfirUtilities.SetupDfirTerminal(dfirInputTerm, dfirInputTerm != optionalTerminal, sourceModelTerm);
            }

            // Setup Output Terminals
            sourceModelTerminalEnumerator = sourceModelNode.Terminals.Where(t => t.Direction == NationalInstruments.SourceModel.Direction.Output).GetEnumerator();
            foreach (var dfirOutputTerm in dfirOutputTerms)
            {
                sourceModelTerminalEnumerator.MoveNext();
                var sourceModelTerm = sourceModelTerminalEnumerator.Current;
                DspDiagramDfirUtilities.SetupDfirTerminal(dfirOutputTerm, true, sourceModelTerm);
            }
        }

        /// <summary>
        /// Sets up the correct default access pattern based on the type of node the terminals belong to.
        /// </summary>
        /// <param name="dfirNode">The dfir node.</param>
        private void SetupSingleCycleAccessPattern(NationalInstruments.Dfir.Node dfirNode)
        {
            // Nodes that require HLS keep the access pattern they already have. For any other
            // node, every terminal is set to single cycle.
            if (!HLSClumpingTransform.RequiresHLS(dfirNode))
            {
                foreach (var terminal in dfirNode.Terminals)
                {
                    terminal.SetAccessPattern(StaticAccessPatternAttributeValue.SingleCycle);
                }
            }
        }

        /// <summary>
        /// Get the non-connected optional terminal for the node.
        /// Input nodes and output nodes have a non-connected optional terminal when the source model is not wired to a relevant upstream node.
        /// </summary>
        /// <param name="dfirNode">Dfir Node containing the optional terminal</param>
        /// <param name="sourceNode">The source model node from which the Dfir derives</param>
        /// <returns>The unconnected optional terminal if it exist, returns null otherwise</returns>
        private static NationalInstruments.Dfir.Terminal GetOptionalTerminalForNode(NationalInstruments.Dfir.Node dfirNode, NationalInstruments.SourceModel.Node sourceNode)
        {
            // At most one optional terminal is returned, and only when the source node's type or
            // parameter terminal is unwired. The source node and the DFIR node must both be of the
            // matching kind.
            var reinterpretSrc = sourceNode as NationalInstruments.VI.SourceModel.ReinterpretNumber;
            var reinterpretDfir = dfirNode as NationalInstruments.Dfir.ReinterpretNumber;
            if (reinterpretSrc != null && reinterpretDfir != null && !reinterpretSrc.TypeTerminal.Connected)
            {
                return reinterpretDfir.TypeTerminal;
            }
            var toFxpSrc = sourceNode as NationalInstruments.VI.SourceModel.ToFixedPoint;
            var toFxpDfir = dfirNode as NationalInstruments.Dfir.ToFixedPointPrimitive;
            if (toFxpSrc != null && toFxpDfir != null && !toFxpSrc.TypeTerminal.Connected)
            {
                return toFxpDfir.TypeTerminal;
            }
            var toCfxpSrc = sourceNode as NationalInstruments.VI.SourceModel.ToComplexFixedPoint;
            var toCfxpDfir = dfirNode as NationalInstruments.Dfir.ToComplexFixedPointPrimitive;
            if (toCfxpSrc != null && toCfxpDfir != null && !toCfxpSrc.TypeTerminal.Connected)
            {
                return toCfxpDfir.TypeTerminal;
            }
            var disagSrc = sourceNode as Disaggregate;
            var disagDfir = dfirNode as DisaggregateNode;
            if (disagSrc != null && disagDfir != null && !disagSrc.OutputChunksParameterTerminal.Connected)
            {
                return disagDfir.OutputChunksParameterTerm;
            }

            return null;
        }
    }
}
