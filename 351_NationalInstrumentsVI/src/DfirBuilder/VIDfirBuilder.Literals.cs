/*
 * Translates source-model diagram nodes (tunnels, comparison and array nodes, literals, loop parts
 * and method calls) into DFIR nodes on _currentDiagram, and records each source node and terminal
 * against its DFIR counterpart through MapNode, MapTerminalAndType and MapNodeAndTerminals. Tunnel
 * and loop-part visitors create nothing; they fetch a DFIR node already stored in _map for the
 * tunnel or owning loop, so that node must exist before they run. Literals become a Constant, or
 * an EndOfLineNode for end-of-line constants. The Constant's compiler dependencies come from
 * walking the literal tree for type-definition and IO name resource dependencies, with reserve
 * dependencies added to GraphRoot and error messages attached to the constant.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.TypeDefinitions.Compiler;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
namespace NationalInstruments.VI.DfirBuilder {
    ///<seealso cref="VirtualInstrumentVisitor"/>
    public partial class VIDfirBuilder : VirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators {
        #region overrides of VirtualInstrumentVisitor
        // We don't create a DFIR element for InPlaceTunnel. We just create connections between the inner and outer terminals.
        public override void VisitInPlaceTunnel(InPlaceTunnel inPlaceTunnel) {
            // The cast throws if the node stored in _map for this tunnel is not a Tunnel; only the
            // primary outer terminal and the first primary inner terminal are mapped, to DFIR
            // outer index 0 and inner index (0, 0).
            var dfirTunnel = (NationalInstruments.Dfir.Tunnel)_map.GetDfirNode(inPlaceTunnel);
            MapTerminalAndType(inPlaceTunnel.PrimaryOuterTerminal, dfirTunnel.GetOuterTerminal(0));
            MapTerminalAndType(inPlaceTunnel.PrimaryInnerTerminals.First(), dfirTunnel.GetInnerTerminal(0, 0));
        }
        public override void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce) {
            var inRangeAndCoercePrim = InRangeAndCoercePrimitive.Create(_currentDiagram);
            // CompareAggregates is true only when the mode is exactly CompareAggregates; any other
            // mode leaves it false. The same rule is used by every comparison visitor below.
            inRangeAndCoercePrim.CompareAggregates = (inRangeAndCoerce.ComparisonMode == ComparisonMode.CompareAggregates);
            inRangeAndCoercePrim.IncludeHigh = inRangeAndCoerce.IncludeHighLimit;
            inRangeAndCoercePrim.IncludeLow = inRangeAndCoerce.IncludeLowLimit;
            MapNodeAndTerminals(inRangeAndCoerce, inRangeAndCoercePrim);
        }
        public override void VisitArrayToCluster(ArrayToCluster arrayToCluster) {
            var arrayToClusterPrim = ArrayToClusterPrimitive.Create(_currentDiagram);
            arrayToClusterPrim.Size = arrayToCluster.NumberOfClusterElements;
            MapNodeAndTerminals(arrayToCluster, arrayToClusterPrim);
        }
        public override void VisitInsertIntoArray(InsertIntoArray insertIntoArray) {
            // The DFIR node is sized from Rank and VerticalChunkCount, and the loops below rely on
            // those counts matching the source node. For example, Rank 2 and VerticalChunkCount 3
            // map index terminals 0 and 1 and element terminals 0, 1 and 2.
            var insertNode = InsertIntoArrayNode.Create(_currentDiagram, insertIntoArray.Rank, insertIntoArray.VerticalChunkCount);
            // In the SourceModel, dimensions are indicated by inserting inputs
            insertNode.NumberOfDimensions = insertIntoArray.Rank;
            MapNode(insertIntoArray, insertNode);
            MapTerminalAndType(insertIntoArray.ArrayInTerminal, insertNode.ArrayInTerminal);
            MapTerminalAndType(insertIntoArray.ArrayOutTerminal, insertNode.ArrayOutTerminal);
            // Map the connections for the indexes
            for (int i = 0; i < insertIntoArray.Rank; i++) {
                MapTerminalAndType(insertIntoArray.GetIndexTerminal(i), insertNode.GetIndexTerminal(i));
            }
            // Map the connections for the inserted elements
            for (int i = 0; i < insertIntoArray.VerticalChunkCount; i++) {
                MapTerminalAndType(insertIntoArray.GetElementInTerminal(i), insertNode.GetElementInTerminal(i));
            }
        }
        public override void VisitInterleaveArray(InterleaveArray interleaveArray) {
            // The DFIR node is created with VerticalChunkCount inputs, so source input i maps to
            // DFIR input i; a count of 3 maps inputs 0, 1 and 2.
            var dfirInterleaveArrayNode = InterleaveArrayNode.Create(_currentDiagram, interleaveArray.VerticalChunkCount);
            MapNode(interleaveArray, dfirInterleaveArrayNode);
            MapTerminalAndType(interleaveArray.ArrayOutTerminal, dfirInterleaveArrayNode.ArrayOutTerminal);
            // Map the connections for the interleaved elements
            for (int i = 0; i < interleaveArray.VerticalChunkCount; i++) {
                MapTerminalAndType(interleaveArray.GetArrayInTerminal(i), dfirInterleaveArrayNode.GetArrayInTerminal(i));
            }
        }
        public override void VisitIsEqual(IsEqual isEqual) {
            // An IsEqual that also implements IDfirBuilderNodeProvider goes through
            // VisitPluginNode and gets no IsEqualPrimitive; only IsEqual and IsNotEqual make this
            // check.
            if (isEqual is IDfirBuilderNodeProvider) {
                VisitPluginNode(isEqual);
                return;
            }

            var isEqualPrim = IsEqualPrimitive.Create(_currentDiagram);
            isEqualPrim.CompareAggregates = (isEqual.ComparisonMode == ComparisonMode.CompareAggregates);
            MapNodeAndTerminals(isEqual, isEqualPrim);
        }
        public override void VisitIsGreater(IsGreater isGreater) {
            var isGreaterPrim = IsGreaterPrimitive.Create(_currentDiagram);
            isGreaterPrim.CompareAggregates = (isGreater.ComparisonMode == ComparisonMode.CompareAggregates);
            MapNodeAndTerminals(isGreater, isGreaterPrim);
        }
        public override void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual) {
            var isGreaterOrEqualPrim = IsGreaterOrEqualPrimitive.Create(_currentDiagram);
            isGreaterOrEqualPrim.CompareAggregates = (isGreaterOrEqual.ComparisonMode == ComparisonMode.CompareAggregates);
            MapNodeAndTerminals(isGreaterOrEqual, isGreaterOrEqualPrim);
        }
        public override void VisitIsLess(IsLess isLess) {
            var isLessPrim = IsLessPrimitive.Create(_currentDiagram);
            isLessPrim.CompareAggregates = (isLess.ComparisonMode == ComparisonMode.CompareAggregates);
            MapNodeAndTerminals(isLess, isLessPrim);
        }
        public override void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual) {
            var isLessOrEqualPrim = IsLessOrEqualPrimitive.Create(_currentDiagram);
            isLessOrEqualPrim.CompareAggregates = (isLessOrEqual.ComparisonMode == ComparisonMode.CompareAggregates);
            MapNodeAndTerminals(isLessOrEqual, isLessOrEqualPrim);
        }
        public override void VisitIsNotEqual(IsNotEqual isNotEqual) {
            if (isNotEqual is IDfirBuilderNodeProvider) {
                VisitPluginNode(isNotEqual);
                return;
            }

            var isNotEqualPrim = IsNotEqualPrimitive.Create(_currentDiagram);
            isNotEqualPrim.CompareAggregates = (isNotEqual.ComparisonMode == ComparisonMode.CompareAggregates);
            MapNodeAndTerminals(isNotEqual, isNotEqualPrim);
        }
        /// <summary>
        /// No DFIR node or terminal mapping is made for a left shift register here.
        /// </summary>
        public override void VisitLeftShiftRegister(NationalInstruments.VI.SourceModel.LeftShiftRegister leftShiftRegister) { }
        /// <summary>
        /// Walks the literal tree iteratively with a stack, starting from literal.LiteralModel, and
        /// gathers the TDependency entries of every literal that is an IQualifiedSource. Each
        /// pushed child is popped and expanded in turn, so descendants at any depth are reached.
        /// The HashSet drops duplicates under its default equality, and callers should not rely on
        /// the order of the result.
        /// </summary>
        static IEnumerable<TDependency> GetDependenciesFromLiteral<TDependency>(ILiteralModel literal) where TDependency : NationalInstruments.Linking.IQualifiedDependency {
            var dependencies = new HashSet<TDependency>();
            var searchStack = new Stack<Literal>();
            searchStack.Push(literal.LiteralModel);
            while (searchStack.Count != 0) {
                var current = searchStack.Pop();
                var source = current as NationalInstruments.Linking.IQualifiedSource;
                if (source != null) {
                    dependencies.AddRange(source.Dependencies.OfType<TDependency>(source));
                }
                // Only components that are themselves Literal are pushed; other components are not
                // searched.
                foreach (var literalElement in current.Components.OfType<Literal>()) {
                    searchStack.Push(literalElement);
                }
            }
            return dependencies;
        }
        public override void VisitLiteral(Literal literal) {
            NationalInstruments.Dfir.Node dfirNode;
            NationalInstruments.Dfir.Terminal dfirTerminal;
            // End-of-line constants become an EndOfLineNode, which skips
            // CreateDfirConstantForLiteral and so carries no dependencies or error messages.
            CreateAndGetDfirNodeAndOutputTerminalForLiteral(literal, out dfirNode, out dfirTerminal);
            MapNode(literal, dfirNode);
            MapTerminalAndType(literal.OutputTerminal, dfirTerminal);
        }
        void CreateAndGetDfirNodeAndOutputTerminalForLiteral(ILiteralModel literal, out NationalInstruments.Dfir.Node dfirNode, out NationalInstruments.Dfir.Terminal dfirTerminal) {
            if (LiteralHelpers.IsEndOfLineConstant(literal)) {
                var endOfLine = EndOfLineNode.Create(_currentDiagram);
                dfirNode = endOfLine;
                dfirTerminal = endOfLine.OutputTerminal;
                return;
            }
            var constant = CreateDfirConstantForLiteral(literal);
            dfirNode = constant;
            dfirTerminal = constant.OutputTerminal;
        }
        Constant CreateDfirConstantForLiteral(ILiteralModel literal) {
            // Create type definition signature dependencies. Also, get any qualified dependencies needed for rejecting type update.
            var compilerDependencies = GetTypeDefinitionCompilerDependencies(literal);

            // Create IO Name constant signature dependencies. Also get any errors that need to be reported.
            var ioNameConstantSignatureDependenciesAndErrors = CreateIONameConstantSignatureDependencies(literal);
            // IO name signature dependencies are merged into the same set, so the constant
            // receives both the type-definition and the IO name dependencies.
            compilerDependencies.AddDependencies(ioNameConstantSignatureDependenciesAndErrors.SignatureDependencies);

            // Create the DFIR constant with signatures for the TD and IONameConstant signatures
            var dfirConstant = Constant.Create(_currentDiagram, literal.Data, literal.DataType, compilerDependencies.Dependencies);
            // This runs after creation because the reserve dependencies are registered on
            // GraphRoot together with the new constant.
            compilerDependencies.AddReserveDependenciesToRoot(GraphRoot, dfirConstant);

            // Add any errors associated with the IONameConstant signature dependencies.
            AddIoNameConstantSignatureErrorsIfNeeded(literal, ioNameConstantSignatureDependenciesAndErrors, dfirConstant);

            // Add any errors associated with rejected TD update.
            AddLiteralRejectingTypeUpdateErrorsIfNeeded(literal, dfirConstant);

            return dfirConstant;
        }
        static void AddIoNameConstantSignatureErrorsIfNeeded(ILiteralModel literal, SignatureDependenciesAndErrors ioNameConstantSignatureDependenciesAndErrors, Constant dfirConstant) {
            // Each collected error becomes a message on the constant; the literal parameter is not
            // consulted.
            foreach (var error in ioNameConstantSignatureDependenciesAndErrors.Errors) {
                dfirConstant.SetDfirMessage(error);
            }
        }
        static void AddLiteralRejectingTypeUpdateErrorsIfNeeded(ILiteralModel literal, Constant dfirConstant) {
            // Starting from no flags, the rejection reasons of the literal and every descendant
            // Literal are ORed together, so one descendant is enough to raise a reason. Each flag
            // adds at most one message however many literals report it. For example, one child
            // reporting PreservingCustomValue and another InvalidControlHierarchy yields both
            // messages once each.
            TypeDefinitionRejectionReasons rejectionFlags = 0;
            foreach (var descendantLiteral in literal.LiteralModel.GetSelfAndDescendantsBreadthFirst().OfType<Literal>()) {
                rejectionFlags |= TypeDefinitionSupport.GetTypeDefinitionUpdateRejectionReasons(descendantLiteral);
            }

            if (rejectionFlags.FlagIsSet(TypeDefinitionRejectionReasons.PreservingCustomValue)) {
                dfirConstant.SetDfirMessage(TypeDefinitionUserMessages.TypeDefinitionUpdateRejectedByLiteralToPreserveValues);
            }
            if (rejectionFlags.FlagIsSet(TypeDefinitionRejectionReasons.InvalidControlHierarchy)) {
                dfirConstant.SetDfirMessage(TypeDefinitionUserMessages.TypeDefinitionUpdateRejectedByLiteralToMaintainValidControlHierarchy);
            }
        }
        CompilerDependencies GetTypeDefinitionCompilerDependencies(ILiteralModel literal) {
            // ReserveUdrSignatureDependency is passed as the handler, so it runs once for each
            // type-definition dependency that is not skipped below.
            var dependencies = GetDependenciesFromLiteral<TypeDefinitionDependency>(literal);
            return GetDependenciesForLiteralOrDataItem((Element)literal, literal.DataType, dependencies, ReserveUdrSignatureDependency);
        }

        /// <summary>
        /// For each source-model dependency that is not a control definition dependency, this adds
        /// three entries: an identity signature dependency, a RunnableExistenceDependency and a
        /// NotSavedTypedefLinkingDependency, all for the same definition name. It then calls the
        /// handler. An empty input gives an empty CompilerDependencies.
        /// </summary>
        CompilerDependencies GetDependenciesForLiteralOrDataItem(Element element, ValriTor dataType, IEnumerable<TypeDefinitionDependency> sourceModelDependencies, SignatureDependencyHandler handler) {
            var compilerDependencies = new CompilerDependencies();

            foreach (var sourceModelDependency in sourceModelDependencies) {
                // Control TypeDefinition dependencies are only used for migration & they don't produce linking depencies, only Compiler ones.
                if (sourceModelDependency.IsControlDefinitionDependency) {
                    continue;
                }

                // When the dependency yields no signature, the element's own data type is used
                // instead.
                var signature = GetSignatureFromDependency(sourceModelDependency);
                if (signature.IsUnset()) {
                    signature = dataType;
                }
                // Without a selected target envoy, the definition name is built from the element's
                // absolute resolution scope joined with the dependency's target name, so
                // unresolved dependencies still get a name.
                var definitionName =
                    sourceModelDependency.SelectedTargetEnvoy is null ?
                    CreateCompilableDefinitionNameForMissingDependency(element, sourceModelDependency.TargetName) :
                    sourceModelDependency.SelectedTargetEnvoy.GetCompilableDefinitionName();
                var signatureDependency = DfirDependencyForTypeHelper.CreateDfirIdentityDependencyForType(signature, definitionName, GraphRoot.BuildSpec);
                compilerDependencies.AddDependency(signatureDependency);

                // A child build spec is made only when GraphRoot has one; otherwise the dependency
                // name is created with a null build spec.
                BuildSpec dependencyBuildSpec = null;
                if (GraphRoot.BuildSpec != null) {
                    dependencyBuildSpec = GraphRoot.BuildSpec.CreateChildBuildSpec(definitionName);
                }
                var dependencyName = DfirDependencyName.CreateFromCompilableDefinitionName(definitionName, dependencyBuildSpec);
                compilerDependencies.AddDependency(new RunnableExistenceDependency(dependencyName));
                compilerDependencies.AddDependency(new NotSavedTypedefLinkingDependency(dependencyName));

                // The handler runs after the three dependencies are added and receives the same
                // CompilerDependencies, so it can add further entries to it.
                handler.Invoke(sourceModelDependency, signatureDependency, compilerDependencies);
            }

            return compilerDependencies;
        }

        /// <summary>
        /// Gathers dependencies from the data type rather than from source-model dependencies: each
        /// typedef found yields one DFIR dependency, which is added before the handler is called
        /// with it.
        /// </summary>
        CompilerDependencies GetTypeDefinitionCompilerDependenciesFromType(Element element, ValriTor dataType, SignatureDependencyHandler handler) {
            var dependencies = new CompilerDependencies();
            TypeDefinitionDependencies.ForEachTypeDefinitionDependency(dataType, element, false, (typedefType, associatedDependency) => {
                var dependency = TypeDefinitionDependencies.CreateDfirDependencyForTypeFromDependency(element, GraphRoot, typedefType, associatedDependency);
                dependencies.AddDependency(dependency);
                handler(associatedDependency, dependency, dependencies);
            });
            return dependencies;
        }

        SignatureDependenciesAndErrors CreateIONameConstantSignatureDependencies(ILiteralModel literal) {
            // Both lists stay null until something is added; the result is built from whatever
            // they hold, null included.
            List<DfirDependency> signatureDependencies = null;
            List<DfirMessage> errors = null;
            var dependencies = GetDependenciesFromLiteral<NameControlResourceDependency>(literal);
            foreach (var dependency in dependencies) {
                // A dependency with compiler dependency creation disabled contributes nothing: no
                // signature, no reserve dependency and no errors.
                if (dependency.DisableCompilerDependencyCreation) {
                    continue;
                }

                // The cast throws if the dependency's source is not an IONameConstant.
                var source = (IONameConstant)dependency.Source;
                var signatureForSource = GetSignatureForIONameConstantDependency(dependency, source);
                var dependeeCompilableEnvoyName = GetCompilableEnvoyNameForIONameConstantDependency(dependency, source);
                //The DfirDependency that forwards the signature requires the CED even if no compilation occurs
                var dependeeCompilableDefinitionName = new CompilableDefinitionName(dependeeCompilableEnvoyName.QualifiedName, dependeeCompilableEnvoyName.OwningComponentRuntimeName);
                var signatureDependency = DfirDependencyForTypeHelper.CreateDfirDependencyForType(signatureForSource, dependeeCompilableDefinitionName, GraphRoot);
    
                // The reserve dependency is registered directly on GraphRoot rather than returned
                // in the list.
                AddReserveDependencyForIONameConstantResource(signatureDependency, dependeeCompilableEnvoyName, source);

                // Each dependency adds two entries in this order: the signature dependency, then a
                // RunnableExistenceDependency for its dependee name.
                AddToLazilyAllocatedList(ref signatureDependencies, signatureDependency);
                AddToLazilyAllocatedList(ref signatureDependencies, new RunnableExistenceDependency(signatureDependency.DependeeName));
                // The compatibility and ambiguity checks are independent, so one dependency can
                // add two errors.
                AddErrorIfIONameConstantIsNotCompatibleWithSignature(source, signatureForSource, ref errors);
                AddErrorIfIONameConstantIsAmbiguous(dependency, ref errors);
            }

            return new SignatureDependenciesAndErrors(signatureDependencies, errors);
        }
        static void AddErrorIfIONameConstantIsAmbiguous(Dependency dependency, ref List<DfirMessage> errors) {
            // Don't report this error yet if we don't have any possible targets.
            // The semantic error for that scenario (IOName controlreference resource does not resolve) is created elsewhere.
            if (dependency.QualifiedTargets.HasMoreThan(1)) {
                var ambiguousDependencyMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, VIUserMessage.AmbiguousResourceSelected);
                var ambiguousAttribute = VIDfirMessageAttributeKeys.AmbiguousResource;
                ambiguousDependencyMessage.AddAttribute(ambiguousAttribute, dependency.TargetName.ToUserVisibleString());
                AddToLazilyAllocatedList(ref errors, ambiguousDependencyMessage);
            }
        }
        /// <summary>
        /// When neither the dependency nor the source gives a type, the result is ValriTor.Unset.
        /// </summary>
        ValriTor GetSignatureForIONameConstantDependency(Dependency dependency, IONameConstant source) {
            // A signature from the dependency takes precedence; the constant's own data type is
            // used only when that signature is unset.
            var signature = GetSignatureFromDependency(dependency);

            if (signature.IsUnset()) {
                signature = source?.DataType ?? ValriTor.Unset;
            }
            return signature;
        }
        CompilableEnvoyName GetCompilableEnvoyNameForIONameConstantDependency(Dependency dependency, IONameConstant source) {
            CompilableEnvoyName envoyName;
            // A selected target envoy supplies the name; otherwise one is built from the source's
            // resolution scope, as for any unresolved dependency.
            if (dependency.SelectedTargetEnvoy != null) {
                envoyName = dependency.SelectedTargetEnvoy.GetCompilableEnvoyName();
            }
            else {
                envoyName = CreateCompilableEnvoyNameNameForMissingDependency(source, dependency.TargetName);
            }
            return envoyName;
        }

        CompilableEnvoyName CreateCompilableEnvoyNameNameForMissingDependency(Element source, QualifiedName dependencyName) {
            // Matches CreateCompilableDefinitionNameForMissingDependency below, except that it
            // builds an envoy name and uses the ExtendedQualifiedName.NoComponent constant.
            var resolutionScope = source.GetDependencyResolutionScope().MakeAbsoluteQualifiedName();
            var absoluteDependencyName = QualifiedName.Join(resolutionScope, dependencyName);
            return new CompilableEnvoyName(absoluteDependencyName, NationalInstruments.Linking.ExtendedQualifiedName.NoComponent);
        }
        
        CompilableDefinitionName CreateCompilableDefinitionNameForMissingDependency(Element source, QualifiedName dependencyName) {
            var resolutionScope = source.GetDependencyResolutionScope().MakeAbsoluteQualifiedName();
            var absoluteDependencyName = QualifiedName.Join(resolutionScope, dependencyName);
            return new CompilableDefinitionName(absoluteDependencyName, CompilableDefinitionName.NoComponent);
        }
        void AddReserveDependencyForIONameConstantResource(DfirDependency signatureDependency, CompilableEnvoyName dependeeEnvoyName,
            IONameConstant source) {
            // The reserve is requested from the absolute name of the source's owning true target
            // scope, not from its dependency resolution scope.
            var requestingScope = source.GetOwningTrueTargetScope().Scope.MakeAbsoluteQualifiedName();
            var dependencyRequestingReserve = ReserveDependency.CreateFromSignatureDependency(signatureDependency, dependeeEnvoyName, requestingScope);
            ReserveDependency.AddToDfirRoot(GraphRoot, dependencyRequestingReserve);
        }

        void AddErrorIfIONameConstantIsNotCompatibleWithSignature(IONameConstant source, ValriTor signature, ref List<DfirMessage> errors) {
            // At most one such error is added per constant, and it has no attributes identifying
            // the resource.
            if (!IsConstantCompatibleWithResourceSignature(source, signature)) {
                var incompatibleResourceSignatureError = new DfirMessage(MessageSeverity.Error,
                                                                         BuiltInMessageCategory.DfirBuild,
                                                                         VIUserMessage.IONameConstantDataTypeNotCompatibleWithSelectedResource);
                AddToLazilyAllocatedList(ref errors, incompatibleResourceSignatureError);
            }
        }

        /// <summary>
        /// A typedef constant that is not compatible with the signature gets a second
        /// check against its underlying type. Both checks accept any result that is no error.
        /// </summary>
        bool IsConstantCompatibleWithResourceSignature(IONameConstant constant, ValriTor signature) {
            var constantType = constant.DataType;
            // The signature is passed first and the constant's type second.
            var compatibleTypes = _semanticTargetInfo.CompareTypesForCopy(signature, constantType);
            var isCompatible = !compatibleTypes.IsError();

            // The underlying-type check runs only when the direct check fails and the type is a
            // typedef; for any other type the first failure is final.
            if (!isCompatible && constantType.IsTypedef()) {
                // If we are dealing with a type def then we want to compare the signature to the underlying type.
                var underlyingType = constantType.GetUnderlyingType();
                compatibleTypes = _semanticTargetInfo.CompareTypesForCopy(signature, underlyingType);
                isCompatible = !compatibleTypes.IsError();
            }
            return isCompatible;
        }

        /// <summary>
        /// The list is created on the first add, so callers that never add anything keep a null
        /// list.
        /// </summary>
        static void AddToLazilyAllocatedList<T>(ref List<T> list, T element) {
            if (list == null) {
                list = new List<T>();
            }
            list.Add(element);
        }

        static void AddRangeToLazilyAllocatedList<T>(ref List<T> list, IEnumerable<T> elements) {
            // Nothing is allocated for an empty sequence, so a null list stays null when there is
            // nothing to add.
            if (elements.Any()) {
                if (list == null) {
                    list = new List<T>();
                }
                list.AddRange(elements);
            }
        }

        public override void VisitLoopCondition(NationalInstruments.VI.SourceModel.LoopCondition loopCondition) {
            // The loop condition is not created here; it is the one owned by the DFIR loop already
            // mapped for loopCondition.Loop, and the cast throws if that node is not a Loop.
            var dfirLoopCondition = ((NationalInstruments.Dfir.Loop)_map.GetDfirNode(loopCondition.Loop)).LoopCondition;
            MapNode(loopCondition, dfirLoopCondition);
            MapTerminalAndType(loopCondition.InputTerminal, dfirLoopCondition.InputTerminal);
        }
        public override void VisitLoopMax(NationalInstruments.VI.SourceModel.LoopMax loopMax) {
            // The owner is looked up through loopMax.Owner and must map to a ForLoop; both its
            // outer and inner terminals are mapped.
            var dfirLoopMax = ((NationalInstruments.Dfir.ForLoop)_map.GetDfirNode(loopMax.Owner)).LoopMax;
            MapNode(loopMax, dfirLoopMax);
            MapTerminalAndType(loopMax.OuterTerminal, dfirLoopMax.OuterTerminal);
            MapTerminalAndType(loopMax.InnerTerminal, dfirLoopMax.InnerTerminal);
        }
        public override void VisitLoopIteration(NationalInstruments.VI.SourceModel.LoopIteration loopIteration) {
            // As with the loop condition, the DFIR loop iteration node belongs to the
            // already-mapped loop and only its output terminal is mapped.
            var dfirLoopIteration = ((NationalInstruments.Dfir.Loop)_map.GetDfirNode(loopIteration.Loop)).LoopIteration;
            MapNode(loopIteration, dfirLoopIteration);
            MapTerminalAndType(loopIteration.OutputTerminal, dfirLoopIteration.OutputTerminal);
        }
        
        // We don't create a DFIR element for LoopTunnel. We just create connections between the inner and outer terminals.
        public override void VisitLoopTunnel(LoopTunnel loopTunnel) {
            var dfirTunnel = (NationalInstruments.Dfir.Tunnel)_map.GetDfirNode(loopTunnel);
            MapTerminalAndType(loopTunnel.PrimaryOuterTerminal, dfirTunnel.GetOuterTerminal(0));
            MapTerminalAndType(loopTunnel.PrimaryInnerTerminals.First(), dfirTunnel.GetInnerTerminal(0, 0));
            // A conditional tunnel has an extra inner terminal; the last source inner terminal
            // maps to DFIR inner index (0, 1).
            if (loopTunnel.IsConditional) {
                MapTerminalAndType(loopTunnel.InnerTerminals.Last(), dfirTunnel.GetInnerTerminal(0, 1));
            }
        }

        public override void VisitMaxAndMin(MaxAndMin maxAndMin) {
            var maxAndMinPrim = MaxAndMinPrimitive.Create(_currentDiagram);
            maxAndMinPrim.CompareAggregates = (maxAndMin.ComparisonMode == ComparisonMode.CompareAggregates);
            MapNodeAndTerminals(maxAndMin, maxAndMinPrim);
        }
        #endregion
        void MapMethodCallTerminalsDirectly(NationalInstruments.SourceModel.Node callStatic, NationalInstruments.Dfir.MethodCall dfirMethodCall) {
            // Asserts that the node is a source-model MethodCall or a NativeMethodCall before its
            // terminals are mapped by position.
            Log.Assert(1740223051u, callStatic is NationalInstruments.SourceModel.MethodCall || callStatic is NativeMethodCall,
                "callStatic is not a MethodCall or a NativeMethodCall or a DotNetMethodCall or a ActiveXMethodCall"
            );

            // Terminals are paired purely by position, so the i-th source terminal maps to DFIR
            // terminal i. The DFIR call needs at least as many terminals as the source node, or
            // the indexer fails. Each DFIR terminal's direction is then overwritten with the
            // source terminal's direction.
            int i = 0;
            foreach (var sourceTerm in callStatic.Terminals) {
                var dfirTerm = dfirMethodCall.Terminals[i];
                MapTerminalAndType(sourceTerm, dfirTerm);
                dfirTerm.Direction = sourceTerm.Direction.ToDfirDirection();
                i++;
            }
        }
    }
}
