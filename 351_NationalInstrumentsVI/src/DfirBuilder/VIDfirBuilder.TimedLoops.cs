#nullable enable

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.DfirBuilder;

public partial class VIDfirBuilder : VirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
{
    #region Specific Handling

    //
    // Structures and wires
    //

    /// <inheritdoc />
    public override void VisitTimedLoop(NationalInstruments.VI.SourceModel.TimedLoop timedLoop)
    {
        // Only ContinueIfTrue and Infinite are matched by name. Every other mode, including any
        // mode added to the enum later, becomes ContinueIfFalse.
        var loopConditionType = timedLoop.LoopCondition.LoopConditionMode switch
        {
            LoopConditionMode.ContinueIfTrue => LoopConditionType.ContinueIfTrue,
            LoopConditionMode.Infinite => LoopConditionType.Infinite,
            _ => LoopConditionType.ContinueIfFalse,
        };

        // The Dfir timed loop must be mapped to the source loop before VisitLoopCore runs, because
        // VisitLoopCore looks up this node through _map and casts it to a Dfir Loop. The border
        // node visitors also find the loop through _map.
        var timedLoopDfirNode = NationalInstruments.Dfir.TimedLoop.Create(_currentDiagram, loopConditionType);
        MapNode(timedLoop, timedLoopDfirNode);

        // VisitLoopCore maps the nested diagram, creates the tunnels, visits the border nodes and
        // then visits the inner diagram. So every timing, error and execution border node below is
        // visited only after the timed loop is in the map.
        VisitLoopCore(timedLoop);
    }

    /// <inheritdoc />
    public override void VisitLeftTimingSourceBorderNode(LeftTimingSourceBorderNode leftTimingSourceBorderNode)
    {
        // The Dfir border node is not created here. It is taken from the timed loop that was
        // already mapped, and the cast throws if the owner was not mapped to a Dfir TimedLoop.
        var dfirNode = ((NationalInstruments.Dfir.TimedLoop)_map.GetDfirNode(leftTimingSourceBorderNode.TimedLoop)).LeftTimingSourceBorderNode;

        // The alarm and default timing source settings are copied onto the existing Dfir border
        // node before its terminals are mapped.
        dfirNode.AlarmName = leftTimingSourceBorderNode.AlarmName;
        dfirNode.DefaultTimingSourceName = leftTimingSourceBorderNode.DefaultTimingSourceName;
        dfirNode.DefaultTimingSourceType = leftTimingSourceBorderNode.DefaultTimingSourceType;

        MapNodeAndTerminals(leftTimingSourceBorderNode, dfirNode);
    }

    /// <inheritdoc />
    public override void VisitRightTimingSourceBorderNode(RightTimingSourceBorderNode rightTimingSourceBorderNode)
    {
        // Like the left node, this node is owned by the Dfir timed loop and is only looked up
        // here.
        var dfirNode =
            ((NationalInstruments.Dfir.TimedLoop)_map.GetDfirNode(rightTimingSourceBorderNode.TimedLoop)).RightTimingSourceBorderNode;
        MapNodeAndTerminals(rightTimingSourceBorderNode, dfirNode);
    }

    /// <inheritdoc />
    public override void VisitLeftTimingStatisticsBorderNode(
        LeftTimingStatisticsBorderNode leftTimingStatisticsBorderNode)
    {
        // The left timing statistics node maps to the single TimingStatisticsBorderNode of the
        // Dfir loop.
        var dfirNode =
            ((NationalInstruments.Dfir.TimedLoop)_map.GetDfirNode(leftTimingStatisticsBorderNode.Owner)).TimingStatisticsBorderNode;

        MapNodeAndTerminals(leftTimingStatisticsBorderNode, dfirNode);
    }

    /// <inheritdoc />
    public override void VisitLeftExecutionSystemBorderNode(
        LeftExecutionSystemBorderNode leftExecutionSystemBorderNode)
    {
        var dfirNode =
            ((NationalInstruments.Dfir.TimedLoop)_map.GetDfirNode(leftExecutionSystemBorderNode.Owner)).LeftExecutionSystemBorderNode;

        MapNodeAndTerminals(leftExecutionSystemBorderNode, dfirNode);
    }

    /// <inheritdoc />
    public override void VisitRightExecutionSystemBorderNode(
        RightExecutionSystemBorderNode rightExecutionSystemBorderNode)
    {
        var dfirNode =
            ((NationalInstruments.Dfir.TimedLoop)_map.GetDfirNode(rightExecutionSystemBorderNode.Owner)).RightExecutionSystemBorderNode;

        MapNodeAndTerminals(rightExecutionSystemBorderNode, dfirNode);
    }

    /// <inheritdoc />
    public override void VisitLeftTimingErrorBorderNode(LeftTimingErrorBorderNode leftTimingErrorBorderNode)
    {
        var dfirNode =
            ((NationalInstruments.Dfir.TimedLoop)_map.GetDfirNode(leftTimingErrorBorderNode.Owner)).LeftTimingErrorBorderNode;

        MapNodeAndTerminals(leftTimingErrorBorderNode, dfirNode);
    }

    /// <inheritdoc />
    public override void VisitRightTimingErrorBorderNode(RightTimingErrorBorderNode rightTimingErrorBorderNode)
    {
        var dfirNode =
            ((NationalInstruments.Dfir.TimedLoop)_map.GetDfirNode(rightTimingErrorBorderNode.Owner)).RightTimingErrorBorderNode;

        MapNodeAndTerminals(rightTimingErrorBorderNode, dfirNode);
    }
    #endregion

    #region Core Visitor Implementations

    /// <summary>
    /// The steps run in a fixed order. The Dfir loop must already be mapped. Tunnels are created
    /// and mapped in a first pass. All border nodes are then visited in a second pass. The resolver
    /// is attached next, and the nested diagram is visited last. Because of this order, the
    /// contents of the inner diagram are visited only after every tunnel and border node on the
    /// loop has been mapped.
    /// </summary>
    private void VisitLoopCore(NationalInstruments.VI.SourceModel.Loop loop)
    {
        // This cast throws if the source loop was mapped to something other than a Dfir Loop, or
        // if it was not mapped before this call.
        var loopDfirNode = (NationalInstruments.Dfir.Loop)_map.GetDfirNode(loop);
        var loopDfirDiagram = loopDfirNode.Diagram;

        // The nested diagram is mapped before any border node or inner element is visited, so
        // lookups of the inner Dfir diagram succeed during those visits.
        MapNode(loop.NestedDiagram, loopDfirDiagram);

        // Only LoopTunnel border nodes get a new Dfir node in this pass. Other border nodes, such
        // as the timed loop border nodes, already exist on the Dfir loop and are only looked up
        // when they are visited.
        foreach (var borderNode in loop.BorderNodes)
        {
            if (borderNode is LoopTunnel loopTunnel)
            {
                var tunnelMode = TunnelMode.LastValue;
                // AutoIndex is checked first. A tunnel that is both auto-indexing and
                // concatenating becomes LoopIteration, not LoopConcatenate. A tunnel that is
                // neither stays Simple.
                if (loopTunnel.AutoIndex)
                {
                    tunnelMode = TunnelMode.LoopIteration;
                }
                else if (loopTunnel.Concatenating)
                {
                    tunnelMode = TunnelMode.Concatenating;
                }

                // The tunnel is created with both the outer and the inner data type. Only the
                // first inner terminal is used, and First() throws if the tunnel has no inner
                // terminal.
                var newTunnel = loopDfirNode.CreateTunnel(
                    loopTunnel.PrimaryOuterTerminal.Direction.ToDfirDirection(),
                    tunnelMode,
                    loopTunnel.IsConditional,
                    TranslateDataType(loopTunnel.PrimaryOuterTerminal.DataType),
                    TranslateDataType(loopTunnel.PrimaryInnerTerminals.First().DataType));

                MapNode(loopTunnel, newTunnel);
            }
        }

        // Now visit border nodes to add code elements.
        foreach (var borderNode in loop.BorderNodes)
        {
            // Tunnels are visited here as well, after the first pass has mapped them. The other
            // border nodes copy their settings and map their terminals here.
            borderNode.AcceptVisitor(this);
        }

        VisitStructureCore(loop, loopDfirNode);

        loop.NestedDiagram.AcceptVisitor(this);
    }

    private void VisitStructureCore(NationalInstruments.SourceModel.Structure structure, NationalInstruments.Dfir.Structure dfirStructure)
    {
        // A resolver is added only when the structure exposes IElementServices and a resolver
        // comes back. Otherwise the Dfir structure is left without one.
        ICompileResolver? compileResolver = null;
        if (structure is IElementServices services)
        {
            compileResolver = (services.ServiceScope as Envoy).GetCompileResolver();
        }

        if (compileResolver != null)
        {
            dfirStructure.AddResolver(compileResolver);
        }
    }
    #endregion

    /// <inheritdoc />
    public override void VisitWire(NationalInstruments.SourceModel.Wire wire)
    {
        // Wires are only collected here. They are read back later through SourceModelWires, so
        // visiting a wire creates no Dfir element at this point.
        StoreWire(wire);
    }

    /// <summary>
    /// Returns the source model wires visited so far
    /// </summary>
    protected IEnumerable<NationalInstruments.SourceModel.Wire> SourceModelWires => _sourceModelWires;

    /// <inheritdoc/>
    public override void VisitDiagramDecoration(DiagramDecoration decoration)
    {
        // DiagramDecorations are a source model element that has no interpretation in Dfir, therefore we ignore
        // this Element.
    }

    /// <summary>
    /// Called when the Dfir root is created during visiting of the source model.
    /// </summary>
    /// <remarks>This method is useful only in special cases where derived builders get callbacks
    /// after the <see cref="GraphRoot"/> is created.</remarks>
    protected void OnDfirRootCreation()
    {
        // The callback runs at most once. It is cleared after the first call, so later calls do
        // nothing until it is set again.
        if (_onDfirRootCreation != null)
        {
            _onDfirRootCreation(this, GraphRoot);
            _onDfirRootCreation = null;
        }
    }

    #region Specific Handling

    //
    // Primitives
    //

    /// <inheritdoc />
    public override void VisitJoinNumbers(JoinNumbers joinNumbers)
    {
        // The Dfir primitive is created on the diagram being visited, so it must be created before
        // any of its terminals are mapped.
        var primitive = JoinNumbersPrimitive.Create(_currentDiagram);

        // For prims and methodcalls the terminals may need to be re-associated with the correct terminal in the
        // source model. This will happen by default for single terminal nodes, since the input and the output
        // terminals have the same identifier and these nodes only have a single input/output. This allows
        // single terminal prims and method calls to simply use this call instead of mapping terminals
        // individually.
        // If there are multiple inputs or outputs with the same identifier, the individual terminals should be
        // mapped using MapTerminalAndType.
        MapNodeAndTerminals(joinNumbers, primitive);
    }

    /// <inheritdoc />
    public override void VisitSplitNumber(SplitNumber splitNumber)
    {
        var primitive = SplitNumberPrimitive.Create(_currentDiagram);

        // For prims and methodcalls the terminals may need to be re-associated with the correct terminal in the
        // source model. This will happen by default for single terminal nodes, since the input and the output
        // terminals have the same identifier and these nodes only have a single input/output. This allows
        // single terminal prims and method calls to simply use this call instead of mapping terminals
        // individually.
        // If there are multiple inputs or outputs with the same identifier, the individual terminals should be
        // mapped using MapTerminalAndType.
        MapNodeAndTerminals(splitNumber, primitive);
    }


    /// <inheritdoc />
    public override void VisitToFixedPoint(ToFixedPoint toFixedPoint)
    {
        var primitive = ToFixedPointPrimitive.Create(_currentDiagram);

        // For prims and methodcalls the terminals may need to be re-associated with the correct terminal in the
        // source model. This will happen by default for single terminal nodes, since the input and the output
        // terminals have the same identifier and these nodes only have a single input/output. This allows
        // single terminal prims and method calls to simply use this call instead of mapping terminals
        // individually.
        // If there are multiple inputs or outputs with the same identifier, the individual terminals should be
        // mapped using MapTerminalAndType.
        MapNodeAndTerminals(toFixedPoint, primitive);
    }

    /// <inheritdoc />
    public override void VisitToComplexFixedPoint(ToComplexFixedPoint toComplexFixedPoint)
    {
        var primitive = ToComplexFixedPointPrimitive.Create(_currentDiagram);

        // For prims and methodcalls the terminals may need to be re-associated with the correct terminal in the
        // source model. This will happen by default for single terminal nodes, since the input and the output
        // terminals have the same identifier and these nodes only have a single input/output. This allows
        // single terminal prims and method calls to simply use this call instead of mapping terminals
        // individually.
        // If there are multiple inputs or outputs with the same identifier, the individual terminals should be
        // mapped using MapTerminalAndType.
        MapNodeAndTerminals(toComplexFixedPoint, primitive);
    }
    #endregion

    #region Core Visitor Implementations

    /// <summary>
    /// Sets the RootPath on the given dfirMethodCall. The RootPath is determined by looking to see how the selected
    /// method call target refers to the library. It will only find relative paths to the library, so not things on
    /// the system path or something. If there is no path, then string.Empty is used.
    /// </summary>
    /// <param name="nativeMethodCall">method call to have its RootPath set.</param>
    /// <param name="dfirMethodCall">dfir method call to have its RootPath property set.</param>
    private void SetWhereLibraryPathIsRelativeTo(
        NativeMethodCall nativeMethodCall,
        NationalInstruments.Dfir.MethodCall dfirMethodCall)
    {
        // With no IReferencedFileService, the reference file is empty. The default library path is
        // then empty too, and only the library path itself is checked for existence.
        var referencedFileService =
            Envoy.GetEnvoy(nativeMethodCall).QueryService<IReferencedFileService>().FirstOrDefault();
        var referenceFile = referencedFileService != null ? referencedFileService.StoragePath : string.Empty;
        // The default library path is the folder that holds the referenced file. For example, a
        // storage path of C:\proj\main.vi combined with "..\" gives C:\proj\ after GetFullPath.
        var defaultLibraryPath = !string.IsNullOrEmpty(referenceFile)
            ? LongPath.GetFullPath(LongPath.Combine(referenceFile, @"..\"))
            : string.Empty;
        var libraryPath = NativeMethodType.GetLibraryPath(nativeMethodCall.SelectedMethodCallTarget.Signature);

        // The root path is set only when the library is not "LabVIEW" and the file exists beside
        // the referencing file. In every other case the root path is set to string.Empty, so it
        // never holds a folder that was not checked.
        if (libraryPath != "LabVIEW" && LongPathFile.Exists(LongPath.Combine(defaultLibraryPath, libraryPath)))
        {
            LibraryRootPathHelper.SetRootPath(dfirMethodCall, defaultLibraryPath);
        }
        else
        {
            // We didn't find it, so don't confuse anything downstream.
            LibraryRootPathHelper.SetRootPath(dfirMethodCall, string.Empty);
        }
    }
    #endregion

    /// <inheritdoc />
    public override void VisitNativeMethodCall(NativeMethodCall nativeMethodCall)
    {
        // With a selected target, the call is built from that target's signature, and its library
        // root path is set afterwards.
        if (nativeMethodCall.SelectedMethodCallTarget != null)
        {
            // CompilableDefinitionName.Empty and ResolveFailedHint.None are passed because a
            // native call has no compiled definition of its own.
            var dfirMethodCall = VisitMethodCallLikeNode(
                nativeMethodCall,
                nativeMethodCall.SelectedMethodCallTarget.Signature,
                CompilableDefinitionName.Empty,
                false,
                ResolveFailedHint.None);
            SetWhereLibraryPathIsRelativeTo(nativeMethodCall, dfirMethodCall);
            return;
        }

        // With no selected target, an unresolved call with error terminals is still created. The
        // terminals are then mapped directly, so wires attached to this node can still be
        // connected.
        var unresolvedMethodCall = NationalInstruments.Dfir.MethodCall.CreateUnresolvedWithErrorTerminals(
            _currentDiagram,
            CompilableDefinitionName.Empty);
        MapNode(nativeMethodCall, unresolvedMethodCall);
        MapMethodCallTerminalsDirectly(nativeMethodCall, unresolvedMethodCall);
    }

    /// <inheritdoc />
    public override void VisitCallByReference(CallByReference callByReference)
    {
        var callStyle = callByReference.CallByReferenceStyle;
        var loadType = callByReference.CallByReferenceLoadType;
        var asynchronousTimeout = callByReference.WaitOnAsynchronousTimeoutInMilliseconds;
        // Parameter terminals are those after the fixed ones. For example, 5 terminals with a
        // FixedTerminalCount of 3 give 2 parameters. The identifiers array, however, covers all
        // terminals, fixed ones included.
        var parameterTerminals = callByReference.Terminals.Skip(callByReference.FixedTerminalCount);
        var terminalIdentifiers = callByReference.Terminals.Select(terminal => terminal.TerminalIdentifier).ToArray();

        // The node starts with an unset type. Only the parameter count, the identifiers and the
        // call settings are known at this point.
        var callByReferenceNode = CallByReferenceNode.Create(
            _currentDiagram,
            ValriTor.Unset,
            parameterTerminals.Count(),
            terminalIdentifiers,
            CompilableDefinitionName.Empty,
            callStyle,
            loadType,
            asynchronousTimeout);
        MapNode(callByReference, callByReferenceNode);
        MapMethodCallTerminalsDirectly(callByReference, callByReferenceNode);
    }

    /// <inheritdoc />
    public override void VisitStaticVIReference(StaticVIReference staticVIReference)
    {
        // By default the reference is unresolved: the signature is unset and the name comes from
        // TargetName with an empty second part.
        var signature = ValriTor.Unset;
        var targetName = new CompilableDefinitionName(staticVIReference.TargetName, string.Empty);
        // A resolved target replaces both the signature and the name. The cast throws if the
        // target does not implement IDependencyTargetExport.
        if (staticVIReference.ResolvedTarget != null)
        {
            signature = staticVIReference.ResolvedTarget.Signature;
            targetName = ((IDependencyTargetExport)staticVIReference.ResolvedTarget).AssociatedEnvoy.GetCompilableDefinitionName();
        }

        var staticVIReferenceNode = StaticVIReferenceNode.Create(
            _currentDiagram,
            targetName,
            staticVIReference.StrictlyTypedVIReference,
            signature);
        MapNodeAndTerminals(staticVIReference, staticVIReferenceNode);
    }

    #region Dfir Node Translation Code
    /// <inheritdoc />
    public override void VisitPropertyNode(NationalInstruments.MocCommon.SourceModel.PropertyNode propertyNode)
    {
        // Dependencies are gathered from the instance data type before the Dfir node exists.
        SignatureDependencyHandler signatureDependencyHandler = ReserveUdrSignatureDependency;

        // Get Dependency that will resolve this property node.
        var dependencies = GetTypeDefinitionCompilerDependenciesFromType(
            propertyNode,
            propertyNode.InstanceDataType,
            signatureDependencyHandler);

        // Create dfir version of property node
        var dfirPropertyNode = NationalInstruments.Dfir.PropertyNode.Create(
                                _currentDiagram,
                                propertyNode.Instance,
                                propertyNode.HasErrorTerminals,
                                propertyNode.HasSubItemTerminal,
                                Enumerable.Empty<DfirDependency>());

        // The dependencies are reserved on GraphRoot, so the root must already exist when a
        // property node is visited.
        dependencies.AddReserveDependenciesToRoot(GraphRoot, dfirPropertyNode);

        dfirPropertyNode.IgnoreErrorsInsideNode = propertyNode.IgnoreErrorsInsideNode;
        dfirPropertyNode.IsPlaceholder = propertyNode.IsPlaceholder;

        // Go through all the prop item terms and attempt to copy the dataflow and dependencies
        // from the source model prop item terms to the dfir.
        foreach (var sourcePropItemTerm in propertyNode.PropertyItemTerminalsInSemanticOrder)
        {
            var oldPropItem = sourcePropItemTerm.Property;
            // A new PropertyItem is built from the path and options, so the Dfir node does not
            // share the source item.
            var newProp = new PropertyItem(oldPropItem.Path, oldPropItem.Options);
            dfirPropertyNode.AddPropertyItem(sourcePropItemTerm.Action, TranslateDataType(sourcePropItemTerm.DataType), newProp);
        }

        // The node is mapped before its terminals so that MapTerminalAndType can find their owner.
        MapNode(propertyNode, dfirPropertyNode);

        // By index, create the dfir terminals & map them to source model terminals.
        foreach (var pair in EnumerableHelper.Zip(propertyNode.TerminalsInVerticalVisualOrder(), dfirPropertyNode.Terminals))
        {
            var sourceTerm = pair.Key;
            var newNodeTerm = pair.Value;
            MapTerminalAndType(sourceTerm, newNodeTerm);
        };
    }

    /// <summary>
    /// Converts a source model JoinError prim to Dfir merge errors
    /// </summary>
    /// <param name="mergeErrors">mergeErrors</param>
    public override void VisitMergeErrors(MergeErrors mergeErrors)
    {
        // The Dfir node gets the same number of inputs as the source node, so that
        // MapNodeAndTerminals can pair every input.
        var primitive = MergeErrorsNode.Create(_currentDiagram, mergeErrors.NumberOfInputs);

        // For prims and methodcalls the terminals may need to be re-associated with the correct terminal in the
        // source model. This will happen by default for single terminal nodes, since the input and the output
        // terminals have the same identifier and these nodes only have a single input/output. This allows
        // single terminal prims and method calls to simply use this call instead of mapping terminals
        // individually.
        // If there are multiple inputs or outputs with the same identifier, the individual terminals should be
        // mapped using MapTerminalAndType.
        MapNodeAndTerminals(mergeErrors, primitive);
    }
    #endregion

    #region Specific Handling

    /// <summary>
    /// Converts a source model BooleanArrayToNumber to a Dfir BooleanArrayToNumber primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitBooleanArrayToNumber(BooleanArrayToNumber booleanArrayToNumber)
    {
        var primitive = BooleanArrayToNumberPrimitive.Create(_currentDiagram);

        // The source mode is cast to SignExtension, so the two enums must share underlying values.
        var signExtensionModePrim = (SignExtension)booleanArrayToNumber.SignExtensionMode;

        // These constants are passed to the primitive as they stand. Any mode other than
        // IfOutputSigned or Always sets 0.
        if (signExtensionModePrim == SignExtension.IfOutputSigned)
        {
            primitive.SignExtension = 8388608;
        }
        else if (signExtensionModePrim == SignExtension.Always)
        {
            primitive.SignExtension = 4194304;
        }
        else
        {
            primitive.SignExtension = 0;
        }

        // If there are multiple inputs or outputs with the same identifier, the individual terminals should be
        // mapped using MapTerminalAndType.
        MapNodeAndTerminals(booleanArrayToNumber, primitive);
    }
    #endregion

    #region Prim Visitor Implementations

    /// <summary>
    /// Converts a source model AbsoluteValue to a Dfir AbsoluteValue primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitAbsoluteValue(AbsoluteValue absoluteValue)
    {
        // Each primitive below follows the same pattern. It is created on the current diagram, and
        // its terminals are mapped by identifier, which requires no identifier to repeat on the
        // node.
        var primitive = AbsoluteValuePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(absoluteValue, primitive);
    }

    /// <summary>
    /// Converts a source model AddArrayElements to a Dfir AddArrayElements primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitAddArrayElements(AddArrayElements addArrayElements)
    {
        var primitive = AddArrayElementsPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(addArrayElements, primitive);
    }

    /// <summary>
    /// Converts a source model AndArrayElements to a Dfir AndArrayElements primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitAndArrayElements(AndArrayElements andArrayElements)
    {
        var primitive = AndArrayElementsPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(andArrayElements, primitive);
    }

    /// <summary>
    /// Converts a source model ArrayMaxAndMin to a Dfir ArrayMaxAndMin primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitArrayMaxAndMin(ArrayMaxAndMin arrayMaxAndMin)
    {
        var primitive = ArrayMaxAndMinPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(arrayMaxAndMin, primitive);
    }

    /// <summary>
    /// Converts a source model ArraySize to a Dfir ArraySize primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitArraySize(ArraySize arraySize)
    {
        var primitive = ArraySizePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(arraySize, primitive);
    }

    /// <summary>
    /// Converts a source model BooleanTo0Or1 to a Dfir BooleanTo0Or1 primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitBooleanTo0Or1(BooleanTo0Or1 booleanTo0Or1)
    {
        var primitive = BooleanTo0Or1Primitive.Create(_currentDiagram);
        MapNodeAndTerminals(booleanTo0Or1, primitive);
    }

    /// <summary>
    /// Converts a source model ByteArrayToString to a Dfir ByteArrayToString primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitByteArrayToString(ByteArrayToString byteArrayToString)
    {
        var primitive = ByteArrayToStringPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(byteArrayToString, primitive);
    }

    /// <summary>
    /// Converts a source model ClusterToArray to a Dfir ClusterToArray primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitClusterToArray(ClusterToArray clusterToArray)
    {
        var primitive = ClusterToArrayPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(clusterToArray, primitive);
    }

    /// <summary>
    /// Converts a source model CoerceToType to a Dfir CoerceToType primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitCoerceToType(CoerceToType coerceToType)
    {
        var primitive = CoerceToTypePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(coerceToType, primitive);
    }

    /// <summary>
    /// Converts a source model ComplexConjugate to a Dfir ComplexConjugate primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitComplexConjugate(ComplexConjugate complexConjugate)
    {
        var primitive = ComplexConjugatePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(complexConjugate, primitive);
    }

    /// <summary>
    /// Converts a source model ComplexToPolar to a Dfir ComplexToPolar primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitComplexToPolar(ComplexToPolar complexToPolar)
    {
        var primitive = ComplexToPolarPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(complexToPolar, primitive);
    }

    /// <summary>
    /// Converts a source model ComplexToRealAndImaginary to a Dfir ComplexToRealAndImaginary primitive, mapping
    /// the terminals in order
    /// </summary>
    public override void VisitComplexToRealAndImaginary(ComplexToRealAndImaginary complexToRealAndImaginary)
    {
        var primitive = ComplexToRealAndImaginaryPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(complexToRealAndImaginary, primitive);
    }

    /// <summary>
    /// Converts a source model Cosecant to a Dfir Cosecant primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitCosecant(Cosecant cosecant)
    {
        var primitive = CosecantPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(cosecant, primitive);
    }

    /// <summary>
    /// Converts a source model Cosine to a Dfir Cosine primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitCosine(Cosine cosine)
    {
        var primitive = CosinePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(cosine, primitive);
    }

    /// <summary>
    /// Converts a source model Cotangent to a Dfir Cotangent primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitCotangent(Cotangent cotangent)
    {
        var primitive = CotangentPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(cotangent, primitive);
    }

    /// <summary>
    /// Converts a source model DateAndTimeToTimestamp to a Dfir DateAndTimeToTimestamp primitive, mapping
    /// the terminals in order
    /// </summary>
    public override void VisitDateAndTimeToTimestamp(DateAndTimeToTimestamp dateAndTimeToTimestamp)
    {
        var primitive = DateAndTimeToTimestampPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(dateAndTimeToTimestamp, primitive);
    }

    /// <summary>
    /// Converts a source model DecimalStringToNumber to a Dfir DecimalStringToNumber primitive, mapping
    /// the terminals in order
    /// </summary>
    public override void VisitDecimalStringToNumber(DecimalStringToNumber decimalStringToNumber)
    {
        var primitive = DecimalStringToNumberPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(decimalStringToNumber, primitive);
    }

    /// <summary>
    /// Converts a source model Decrement to a Dfir Decrement primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitDecrement(Decrement decrement)
    {
        var primitive = DecrementPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(decrement, primitive);
    }

    /// <summary>
    /// Converts a source model Divide to a Dfir Divide primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitDivide(Divide divide)
    {
        var primitive = DividePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(divide, primitive);
    }

    /// <summary>
    /// Converts a source model Exponential to a Dfir Exponential primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitExponential(Exponential exponential)
    {
        var primitive = ExponentialPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(exponential, primitive);
    }

    /// <summary>
    /// Converts a source model ExponentialMinus1 to a Dfir ExponentialMinus1 primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitExponentialMinus1(ExponentialMinus1 exponentialMinus1)
    {
        var primitive = ExponentialMinus1Primitive.Create(_currentDiagram);
        MapNodeAndTerminals(exponentialMinus1, primitive);
    }

    /// <summary>
    /// Converts a source model FlattenToByteArray to a Dfir FlattenToByteArray primitive, mapping the
    /// terminals in order
    /// </summary>
    public override void VisitFlattenToByteArray(FlattenToByteArray flattenToByteArray)
    {
        var primitive = FlattenToByteArrayPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(flattenToByteArray, primitive);
    }

    /// <summary>
    /// Converts a source model FloatingPointStringToNumber to a Dfir FloatingPointStringToNumber primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitFloatingPointStringToNumber(FloatingPointStringToNumber floatingPointStringToNumber)
    {
        var primitive = FloatingPointStringToNumberPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(floatingPointStringToNumber, primitive);
    }

    /// <summary>
    /// Converts a source model FormatDateTimeString to a Dfir FormatDateTimeString primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitFormatDateTimeString(FormatDateTimeString formatDateTimeString)
    {
        var primitive = FormatDateTimeStringPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(formatDateTimeString, primitive);
    }

    /// <summary>
    /// Converts a source model FormatValue to a Dfir FormatValue primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitFormatValue(FormatValue formatValue)
    {
        var primitive = FormatValuePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(formatValue, primitive);
    }

    /// <summary>
    /// Converts a source model GetCurrentTime to a Dfir GetCurrentTime primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitGetCurrentTime(GetCurrentTime getCurrentTime)
    {
        var primitive = GetCurrentTimePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(getCurrentTime, primitive);
    }

    /// <summary>
    /// Converts a source model HexadecimalStringToNumber to a Dfir HexadecimalStringToNumber primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitHexadecimalStringToNumber(HexadecimalStringToNumber hexadecimalStringToNumber)
    {
        var primitive = HexadecimalStringToNumberPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(hexadecimalStringToNumber, primitive);
    }

    /// <summary>
    /// Converts a source model HyperbolicCosecant to a Dfir HyperbolicCosecant primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitHyperbolicCosecant(HyperbolicCosecant hyperbolicCosecant)
    {
        var primitive = HyperbolicCosecantPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(hyperbolicCosecant, primitive);
    }

    /// <summary>
    /// Converts a source model HyperbolicCosine to a Dfir HyperbolicCosine primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitHyperbolicCosine(HyperbolicCosine hyperbolicCosine)
    {
        var primitive = HyperbolicCosinePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(hyperbolicCosine, primitive);
    }

    /// <summary>
    /// Converts a source model HyperbolicCotangent to a Dfir HyperbolicCotangent primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitHyperbolicCotangent(HyperbolicCotangent hyperbolicCotangent)
    {
        var primitive = HyperbolicCotangentPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(hyperbolicCotangent, primitive);
    }

    /// <summary>
    /// Converts a source model HyperbolicSecant to a Dfir HyperbolicSecant primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitHyperbolicSecant(HyperbolicSecant hyperbolicSecant)
    {
        var primitive = HyperbolicSecantPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(hyperbolicSecant, primitive);
    }

    /// <summary>
    /// Converts a source model HyperbolicSine to a Dfir HyperbolicSine primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitHyperbolicSine(HyperbolicSine hyperbolicSine)
    {
        var primitive = HyperbolicSinePrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(hyperbolicSine, primitive);
    }

    /// <summary>
    /// Converts a source model HyperbolicTangent to a Dfir HyperbolicTangent primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitHyperbolicTangent(HyperbolicTangent hyperbolicTangent)
    {
        var primitive = HyperbolicTangentPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(hyperbolicTangent, primitive);
    }

    /// <summary>
    /// Converts a source model Implies to a Dfir Implies primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitImplies(Implies implies)
    {
        var primitive = ImpliesPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(implies, primitive);
    }

    /// <summary>
    /// Converts a source model Increment to a Dfir Increment primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitIncrement(Increment increment)
    {
        var primitive = IncrementPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(increment, primitive);
    }

    /// <summary>
    /// Converts a source model Interpolate1DArray to a Dfir Interpolate1DArray primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitInterpolate1DArray(Interpolate1DArray interpolate1DArray)
    {
        var primitive = Interpolate1DArrayPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(interpolate1DArray, primitive);
    }

    /// <summary>
    /// Converts a source model InverseCosecant to a Dfir InverseCosecant primitive,
    /// mapping the terminals in order
    /// </summary>
    public override void VisitInverseCosecant(InverseCosecant inverseCosecant)
    {
        var primitive = InverseCosecantPrimitive.Create(_currentDiagram);
        MapNodeAndTerminals(inverseCosecant, primitive);
    }
    #endregion
}
