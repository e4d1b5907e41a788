/*
 * Converts a virtual instrument source model into a DFIR graph. VisitVirtualInstrument creates a
 * fresh GraphRoot and maps the VI to it. It then copies the front panel, declaring type, connector
 * pane size, reentrancy, inlining and fixed-point settings, creates the data items, visits the
 * block diagram and connects the wires. Parameter data items are created before the remaining data
 * items, so connector pane items keep their call order. Every data item goes through
 * CreateAndMapDataItem, which gathers type, reservation, code and control dependencies and records
 * the source-to-DFIR pairing in _map. Helpers here write to GraphRoot, so they depend on
 * VisitVirtualInstrument having created it first; override signatures are checked by pairing
 * parameters by user-defined name, and while loops map their condition mode before VisitLoopCore
 * handles the body.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TypeDefinitions.Compiler;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using DataItem = NationalInstruments.Dfir.DataItem;
using WhileLoop = NationalInstruments.VI.SourceModel.WhileLoop;

namespace NationalInstruments.VI.DfirBuilder
{
    using Dfir = NationalInstruments.Dfir;
    /// <summary>
    /// Class that handles most of the work for converting VISM to DFIR.
    /// </summary>
    public partial class VIDfirBuilder : VirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
    {
        /// <summary>
        /// Check for overridden method signatures
        /// </summary>
        /// <param name="currentMethod">The current method</param>
        /// <param name="baseMethod">The base type method to override</param>
        private void CheckOverrideSignature(ValriTor currentMethod, ValriTor baseMethod)
        {
            // Differing parameter counts report one generic error and return before any name
            // pairing or per-parameter check runs.
            if (currentMethod.GetParameters().Count != baseMethod.GetParameters().Count)
            {
                GraphRoot.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.OverrideSignatureDoesNotMatchBaseMethod, null);
                return;
            }

            // Parameters are grouped by user-defined name across both methods; the current method
            // is iterated first, so in each list index 0 is the override's parameter and index 1
            // the base parameter, which the pairing loop below relies on.
            var parameters = new Dictionary<string, List<ValriTor>>();
            foreach (var method in new[] { currentMethod, baseMethod })
            {
                foreach (var parameter in method.GetParameters())
                {
                    var parameterName = parameter.GetUserDefinedName();
                    if (!parameters.ContainsKey(parameterName))
                    {
                        parameters[parameterName] = new List<ValriTor>();
                    }
                    parameters[parameterName].Add(parameter);
                }
            }
            // Any name whose list does not hold exactly two entries sets the generic error and
            // stops; for example, current (a, b) against base (a, c) gives b and c one entry each,
            // and a name repeated within one method gives three or more.
            if (parameters.Any(kv => kv.Value.Count != 2))
            {
                GraphRoot.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.OverrideSignatureDoesNotMatchBaseMethod, null);
                return;
            }

            foreach (var kv in parameters)
            {
                var currentParameter = kv.Value[0];
                var baseParameter = kv.Value[1];
                // The checks form an else-if chain, so each parameter pair reports at most one
                // error: the first mismatch found, in the order dynamic dispatch, direction,
                // required input rule, then data type.
                if (currentParameter.IsDynamicDispatchParameter() != baseParameter.IsDynamicDispatchParameter())
                {
                    MessageDescriptor nc = NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverriddenNonDynamicDispatchTerminalSetToDynamicDispatch;
                    MessageDescriptor dsc =
                        NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverriddenDynamicDispatchTerminalNotSetToDynamicDispatch;

                    // The descriptor is chosen by which side is dynamic dispatch: when the
                    // override's parameter is and the base's is not, the "non dynamic dispatch set
                    // to dynamic dispatch" message is used, otherwise the "not set to dynamic
                    // dispatch" one.
                    SetErrorWithParameterNames(currentParameter, baseParameter,
                        currentParameter.IsDynamicDispatchParameter() ? nc : dsc, GraphRoot);
                }
                else if (currentParameter.IsInputOnlyParameter() && !baseParameter.IsInputOnlyParameter()
                    || currentParameter.IsOutputOnlyParameter() && !baseParameter.IsOutputOnlyParameter())
                {
                    SetErrorWithParameterNames(currentParameter, baseParameter,
                        AllModelsOfComputationErrorMessages.OverrideAndBaseMethodTerminalDirectionMismatch, GraphRoot);
                }
                else if ((currentParameter.GetInputParameterPassingRule() == NIParameterPassingRule.RequiredParameter &&
                    baseParameter.GetInputParameterPassingRule() != NIParameterPassingRule.RequiredParameter) ||
                    (baseParameter.GetInputParameterPassingRule() == NIParameterPassingRule.RequiredParameter &&
                    currentParameter.GetInputParameterPassingRule() != NIParameterPassingRule.RequiredParameter))
                {
                    MessageDescriptor nrtsrc = AllModelsOfComputationErrorMessages.OverriddenNonRequiredTerminalSetToRequired;
                    MessageDescriptor rtnsrc = AllModelsOfComputationErrorMessages.OverriddenRequiredTerminalNotSetToRequired;

                    SetErrorWithParameterNames(currentParameter, baseParameter,
                        currentParameter.GetInputParameterPassingRule() == NIParameterPassingRule.RequiredParameter ? nrtsrc : rtnsrc,
                        GraphRoot);
                }
                else if (!currentParameter.IsDynamicDispatchParameter() && currentParameter.GetDataType() != baseParameter.GetDataType())
                {
                    SetErrorWithParameterNames(currentParameter, baseParameter,
                    AllModelsOfComputationErrorMessages.OverrideAndBaseMethodTerminalDataTypeMismatch, GraphRoot);
                }
            }
        }

        private void SetErrorWithParameterNames(ValriTor currentParameter, ValriTor baseParameter,
            MessageDescriptor messageDescriptor, DfirRoot graph)
        {
            // Both user-defined names are passed into the message so the error identifies the
            // override's parameter and the base parameter it was paired with.
            graph.SetDfirMessage(TypeDefinitionUserMessages.CreateMemberParameterNameErrorMessage(
                currentParameter.GetUserDefinedName(), baseParameter.GetUserDefinedName(), messageDescriptor));
        }

        /// <summary>
        /// The VirtualInstrumentVisit override.
        /// </summary>
        /// <param name="vi">A virtual instrument.</param>
        public override void VisitVirtualInstrument(VirtualInstrument vi)
        {
            // Each visit replaces GraphRoot with a new root, and OnDfirRootCreation runs before
            // the name check, so a name that is already present at that point is kept and only an
            // empty one is filled from the envoy.
            GraphRoot = DfirRoot.Create();
            OnDfirRootCreation();
            if (GraphRoot.Name.IsEmpty)
            {
                GraphRoot.Name = ((Definition)vi).ReferencingEnvoy.GetCompilableDefinitionName();
            }
            // The VI is mapped to the root before the front panel, data items and diagram are
            // processed.
            MapNode(vi, GraphRoot);
            SetFrontPanel(vi);

            GraphRoot.SetDeclaringType(vi.DeclaringType);
            // Convert.ToInt16 throws an OverflowException when the height or width falls outside
            // the Int16 range.
            GraphRoot.SetConnectorPaneInfo(Convert.ToInt16(vi.ConnectorPane.Height), Convert.ToInt16(vi.ConnectorPane.Width));

            // Declaring-type dependencies and the must-call-parent check run only when the VI has
            // a declaring type set.
            if (!vi.DeclaringType.IsUnset())
            {
                var encapsulationDependency = GetDependenciesForDeclaringType(vi, GraphRoot);
                GraphRoot.AddDependencies(GraphRoot, encapsulationDependency);
                CheckMustCallParent(vi);
            }

            //Set the explicitly declared function attributes.
            switch (vi.Reentrancy)
            {
                case FunctionReentrancy.Stateful:
                    GraphRoot.Reentrancy = Reentrancy.Stateful;
                    break;

                case FunctionReentrancy.Stateless:
                    GraphRoot.Reentrancy = Reentrancy.Stateless;
                    break;

                // Any reentrancy value other than Stateful or Stateless, including ones added
                // later, maps to None.
                default:
                    GraphRoot.Reentrancy = Reentrancy.None;
                    break;
            }

            GraphRoot.InlineIntoCaller = vi.InlineIntoCaller;

            SetupRootFixedPointParameters(vi);

            // Create data items.
            CreateParameterDataItems(vi);
            // Local and global variables should be after the connector pane items to preserve them ordering.
            foreach (var dataItem in vi.DataItems.Where(di => !di.ForCall))
            {
                // ReSharper disable once AccessToDisposedClosure
                CreateAndMapDataItem(dataItem, signatureDependencies => GraphRoot.CreateDataItem(dataItem.Name, TranslateDataType(dataItem.DataType), dataItem.DefaultValue, dataItem.AdaptToDiagramType, dataItem.BufferSize, dataItem.IsLatched, CollectBindingInfo(dataItem), signatureDependencies));
            }
            
            // Runs after both creation loops because it looks up each DFIR data item through _map,
            // and it receives all of vi.DataItems, including the ForCall ones.
            TypeDefinitionMessageHelpers.CreateMessagesForTypesRejectingUpdates(vi.DataItems, dataItem => _map.GetDfirDataItem(dataItem));

            var currentDiagram = GraphRoot.BlockDiagram;
            // The source block diagram is paired with the root's existing block diagram before the
            // visitor descends into it.
            MapNode(vi.BlockDiagram, currentDiagram);
            vi.BlockDiagram.AcceptVisitor(this);

            //Now that we have created all the source model nodes, make the wires.
            ConnectWires();

            // Unknown content is checked after the whole diagram and its wires are built, so the
            // error lands on the finished root.
            CheckForUnknownContent(vi, GraphRoot);

            if (vi.DeclaringType.IsUserDefinedClass())
            {
                CheckOverloadedMethod(vi);
            }

            // Marks the DfirBuild category as changed after every DfirBuild message in this visit
            // has been set.
            GraphRoot.MarkErrorCategoryChanged(BuiltInMessageCategory.DfirBuild);
            AddLicensingDependencyIfNecessary(vi);
        }

        private void AddLicensingDependencyIfNecessary(VirtualInstrument vi)
        {
            // Only a VI with a license identifier yields a non-empty name; otherwise no dependency
            // is added.
            var licensingCompilableDefinitionName = GetAbsoluteQualifiedNameForLicensingDependency(vi);

            if (!licensingCompilableDefinitionName.IsEmpty)
            {
                // The runnable existence dependency gets a child of the root's build spec, created
                // for the licensing definition name.
                var buildSpec = GraphRoot.BuildSpec.CreateChildBuildSpec(licensingCompilableDefinitionName);
                var licenseDependency = new RunnableExistenceDependency(DfirDependencyName.CreateFromCompilableDefinitionName(licensingCompilableDefinitionName, buildSpec));
                GraphRoot.AddDependency(GraphRoot, licenseDependency);
            }
        }

        private CompilableDefinitionName GetAbsoluteQualifiedNameForLicensingDependency(VirtualInstrument vi)
        {
            // An empty identifier returns before the owning component is looked up.
            if (vi.LicenseIdentifier.IsEmpty)
                return CompilableDefinitionName.Empty;

            var referenceRoot = vi.GetSelfOrOwningComponentDefinition().ComponentContentReferenceRoot;
            // The identifier is joined onto the absolute qualified name of the owning component's
            // content reference root and paired with the owning component's runtime name.
            return new CompilableDefinitionName(QualifiedName.Join(referenceRoot.MakeAbsoluteQualifiedName(), vi.LicenseIdentifier), vi.Envoy.GetOwningComponentRuntimeName());
        }

        private void CreateParameterDataItems(VirtualInstrument vi)
        {
            // callIndex numbers parameters in GetParameterDataItems order from 0. The factory
            // lambda captures the variable and runs inside CreateAndMapDataItem before the
            // increment, so the first parameter gets 0, the second 1, and so on.
            var callIndex = 0;
            foreach (var dataItem in vi.GetParameterDataItems())
            {
                var inputRule = NIParameterPassingRule.NoRule;
                var outputRule = NIParameterPassingRule.NoRule;
                // Input fills only the input rule, Output only the output rule, and InOut both;
                // the side not filled stays NoRule. Any other direction throws an
                // ArgumentException.
                switch (dataItem.CallDirection)
                {
                    case ParameterCallDirection.Input:
                        inputRule = dataItem.CallUsage.ParameterCallUsageToParameterPassingRule();
                        break;
                    case ParameterCallDirection.Output:
                        outputRule = dataItem.CallUsage.ParameterCallUsageToParameterPassingRule();
                        break;
                    case ParameterCallDirection.InOut:
                        inputRule = outputRule = dataItem.CallUsage.ParameterCallUsageToParameterPassingRule();
                        break;
                    default:
                        throw new ArgumentException("DataItem is ForCall but has invalid CallDirection");
                }
                // ReSharper disable once AccessToDisposedClosure
                CreateAndMapDataItem(dataItem, signatureDependencies => GraphRoot.CreateDataItem(dataItem.Name, TranslateDataType(dataItem.DataType), dataItem.DefaultValue, dataItem.AdaptToDiagramType, dataItem.BufferSize, dataItem.IsLatched, CollectBindingInfo(dataItem), inputRule, outputRule, callIndex, GetParameterName(dataItem), signatureDependencies));
                callIndex++;
            }
        }

        /// <summary>
        /// Checks to see if the SourceModel has any unknown content.
        /// If it does, mark the DfirRoot as containing an error.
        /// </summary>
        /// <param name="sourceModelRoot">SourceModel root to check for unknowns.</param>
        /// <param name="dfirRoot">Root to set an error notice on.</param>
        public static void CheckForUnknownContent(Content sourceModelRoot, DfirRoot dfirRoot)
        {
            var unknownManager = sourceModelRoot.File.UnknownManager;
            // A file with no unknown manager, or with one holding only ignored content, leaves the
            // root unchanged.
            if (unknownManager != null && !unknownManager.OnlyContainsIgnoredContent())
            {
               var msg = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.UnknownContent);
               dfirRoot.SetDfirMessage(msg);
            }
        }

        private IEnumerable<DfirDependency> GetDependenciesFromType(ValriTor type, Element owningElement)
        {
            return type.GetDfirDependenciesForType(owningElement, GraphRoot);
        }

        private IEnumerable<DfirDependency> GetDependenciesForDeclaringType(VirtualInstrument vi, DfirRoot dfirRoot)
        {
            // The first type-definition target of the VI, or null when it has none, is passed to
            // the helper, which can replace type through its ref parameter before the dependencies
            // are created from that type.
            var dependency = GetDependencyForDeclaringType(vi);
            var type = vi.DeclaringType;

            var dependeeName = TypeDefinitionDependencies.GetTypeDefinitionDependencyCompilableDefinitionNameAndUpdatedType(vi, dfirRoot, ref type, dependency);
            return type.CreateDfirDependenciesToDeclaringType(dependeeName, dfirRoot.BuildSpec);
        }

        private Dependency GetDependencyForDeclaringType(VirtualInstrument vi)
        {
            return vi.GetTypeDefinitionTargets().FirstOrDefault();
        }

        private static void CreateAndAddCodeDependencyForTypeDefinition(NationalInstruments.SourceModel.Dependency dependency, DfirDependency signatureDependency, CompilerDependencies dependencies)
        {
            var semanticRevisionId = SemanticRevisionId.Invalid;
            CompileSpecification compileSpecification = null;
            // The null-conditional chain yields no compiler service when the dependency or its
            // selected target envoy is null; the code dependency is then still added, with an
            // invalid semantic revision and a null compile specification.
            var compilerService = dependency?.SelectedTargetEnvoy?.QueryService<CompilerService>().FirstOrDefault();
            if (compilerService != null)
            {
                semanticRevisionId = compilerService.GetCurrentSemanticRevisionId(signatureDependency.DependeeName);
                compileSpecification = compilerService.DefaultCompileSpecification;
            }

            var codeDependency = new CodeDependency(signatureDependency.DependeeName, semanticRevisionId, compileSpecification);
            dependencies.AddDependency(codeDependency);
        }

        private DataItem CreateAndMapDataItem(MocCommon.SourceModel.DataItem modelDataItem, Func<IEnumerable<DfirDependency>, DataItem> dataItemFactory)
        {
            // We want to make code dependencies for compiled UDRs only when those bindings are actual binded to a control.
            // A control will always be parented by a placed item, so use that as a way to determine if this is an actual binding
            var bindingOnAPlacedControl = !modelDataItem.GetBindings().All(binding => binding.Bindable.Element.IsUnplacedItem()); 
            var needsCodeDependency = bindingOnAPlacedControl && TypeNeedsRecompileForCosmeticChanges(modelDataItem.DataType);
            var dataItemTypeDependencies = modelDataItem.Dependencies.OfType<TypeDefinitionDependency>(modelDataItem);
            // The handler is a multicast delegate: the UDR reservation is always invoked, and
            // code-dependency creation is appended after it only when needed.
            SignatureDependencyHandler signatureDependencyHandler = ReserveUdrSignatureDependency;
            if (needsCodeDependency)
            {
                signatureDependencyHandler += CreateAndAddCodeDependencyForTypeDefinition;
            }

            // Signature dependencies are gathered before the DFIR data item exists and passed to
            // the factory; the reserve dependencies are attached to the root only afterwards,
            // because they need the created item.
            var signatureDependenciesForDataItem = GetDependenciesForLiteralOrDataItem(modelDataItem, modelDataItem.DataType, dataItemTypeDependencies, signatureDependencyHandler);
            var dfirDataItem = dataItemFactory(signatureDependenciesForDataItem.Dependencies);
            signatureDependenciesForDataItem.AddReserveDependenciesToRoot(GraphRoot, dfirDataItem);

            // The control dependencies are produced lazily and enumerated when they are added to
            // the data item's root.
            var controlDfirDependencies = GetControlDfirDependencies(modelDataItem, dfirDataItem);
            dfirDataItem.DfirRoot.AddDependencies(dfirDataItem.DfirRoot, controlDfirDependencies);

            // Mapping is the last step, so _map receives the item only after its dependencies are
            // attached.
            MapDataItem(modelDataItem, dfirDataItem);

            return dfirDataItem;
        }

        private IEnumerable<DfirDependency> GetControlDfirDependencies(MocCommon.SourceModel.DataItem modelDataItem, DataItem dfirDataItem)
        {
            foreach (var dataItemBinding in modelDataItem.GetBindings())
            {
                // Walks the bound control and its descendants breadth first, passing the
                // IViewElementParent test as the filter, and keeps only VisualModel elements;
                // elements without an IPanelDependencyProvider are skipped.
                foreach (var providerElement in dataItemBinding.Bindable.Control.GetSelfAndDescendantsBreadthFirst(element => element is IViewElementParent).OfType<VisualModel>())
                {
                    var dependencyProvider = providerElement.QueryService<IPanelDependencyProvider>().FirstOrDefault();
                    if (dependencyProvider == null)
                    {
                        continue;
                    }
                    foreach (var dependency in dependencyProvider.RuntimeDependencies)
                    {
                        // A runtime dependency with no selected target envoy gets a name built
                        // from the provider element and its target name, so an existence
                        // dependency is still yielded for it.
                        var compilableDefinitionName = dependency.SelectedTargetEnvoy != null ? dependency.SelectedTargetEnvoy.GetCompilableDefinitionName() : CreateCompilableDefinitionNameForMissingDependency(providerElement, dependency.TargetName);
                        var buildSpec = dfirDataItem.DfirRoot.BuildSpec.CreateChildBuildSpec(compilableDefinitionName);
                        var dependencyName = DfirDependencyName.CreateFromCompilableDefinitionName(compilableDefinitionName, buildSpec);
                        yield return new ExistenceDependency(dependencyName);
                    }
                }
            }
        }

        private bool TypeNeedsRecompileForCosmeticChanges(ValriTor type)
        {
            // Any type that is not a user-defined class or GObject counts as needing a recompile.
            return !(type.IsUserDefinedClassOrGObject());
        }

        private void ReserveUdrSignatureDependency(Dependency dependency, DfirDependency signatureDependency, CompilerDependencies dependencies)
        {
            //In interchange mapping mode, all dependencies are not mapped due to validation with UDR reservations and reference tables.
            if ((dependency?.Source as Element) == null)
            {
                return;
            }

            var sourceDependencySignature = DfirSourceModelUtilities.GetSignatureFromQualifiedDependency(dependency, SolvaNia.Void);
            // Only a signature that is a user-defined refnum leads to a reservation, recorded
            // through AddReserveDependency on the dependencies passed in.
            if (sourceDependencySignature.IsUserDefinedRefnum())
            {
                UdrDfirBuilderHelpers.ReserveUdrSignatureDependency((Element)dependency.Source, signatureDependency, (d) => dependencies.AddReserveDependency(d));
            }
        }

        private static ValriTor GetSignatureFromDependency(Dependency dependency)
        {

            return (dependency.SelectedDependencyTargetExport as IMethodCallTarget)?.Signature ?? ValriTor.Unset;
        }

        private static string GetParameterName(MocCommon.SourceModel.DataItem sourceDataItem)
        {
            // Without a host, the strategy stays Legacy.
            var featureSet = NodeLayoutStrategy.Legacy;
            if (sourceDataItem.Host != null)
            {
                featureSet = sourceDataItem.Host.GetSharedExportedValue<IApplicationFeatureSet>().NodeLayoutStrategy;
            }

            // Any strategy other than ClusterDiagram counts as legacy mode. The side index
            // identifier replaces the name only in legacy mode, when the connector pane has a
            // terminal for this parameter and its side index is valid; otherwise the data item's
            // name is returned.
            var isLegacyMode = featureSet != NodeLayoutStrategy.ClusterDiagram;
            var terminal = sourceDataItem.DataItemOwner.ConnectorPane.FindTerminalForParameter(sourceDataItem);
            if (terminal != null)
            {
                var sideIndex = terminal.GetSideIndex();
                if (sideIndex.IsValid() && isLegacyMode)
                {
                    return sideIndex.SideIndexIdentifier;
                }
            }

            return sourceDataItem.Name;
        }

        protected void SetupRootFixedPointParameters(MocCommon.SourceModel.FunctionDefinition sourceModelDefinition)
        {
            // A null FixedPointParameters value on the definition falls back to
            // FixedPointParameters.Defaults.
            var fixedPointParameters = sourceModelDefinition.FixedPointParameters ?? FixedPointParameters.Defaults;
            GraphRoot.SetFixedPointParameters(fixedPointParameters);
        }

        private void MapDataItem(MocCommon.SourceModel.DataItem sourceDataItem, DataItem dfirDataItem)
        {
            _map.MapDataItem(sourceDataItem, dfirDataItem);
            // _map always records the pair, but source model ids are stamped on the DFIR item only
            // when _mapNodes is set.
            if (_mapNodes)
            {
                dfirDataItem.SetSourceModelIds(sourceDataItem);
            }
        }

        /// <summary>
        /// Bundle up the binding info into a nice struct.
        /// </summary>
        ///<param name="dataItem">The VISM DataItem</param>
        ///<returns>souce model data item binding info</returns>
        internal static List<DataItemBindingInfo> CollectBindingInfo(MocCommon.SourceModel.DataItem dataItem)
        {
            var dataItemBindingInfo = new List<DataItemBindingInfo>();
            foreach (var binding in dataItem.GetBindings())
            {
                // Bindings with a null Bindable are skipped, so the list can be shorter than the
                // bindings and is empty when there are none.
                if (binding.Bindable != null)
                {
                    dataItemBindingInfo.Add(new DataItemBindingInfo()
                    {
                        PropertyName = binding.PropertySymbol.Name,
                        ControlName = !string.IsNullOrEmpty(binding.Bindable.Name) ? new QualifiedName(binding.Bindable.Name) : QualifiedName.Empty,
                        PropertyType = binding.Bindable.GetPropertyType(binding.PropertySymbol),
                        IsReadOnly = dataItem.IsLatched,
                        Moderator = (binding.Bindable.Element as NationalInstruments.SourceModel.IProvidePropertyBindingBehavior)?.CreateModerator()
                    });
                }
            }

            return dataItemBindingInfo;
        }

        #region Loops
        public override void VisitWhileLoop(WhileLoop whileLoop)
        {
            LoopConditionType loopConditionType;
            // ContinueIfTrue and Infinite map to their DFIR counterparts; every other mode falls
            // to ContinueIfFalse.
            switch (whileLoop.LoopCondition.LoopConditionMode)
            {
                case LoopConditionMode.ContinueIfTrue:
                    loopConditionType = LoopConditionType.ContinueIfTrue;
                    break;
                case LoopConditionMode.Infinite:
                    loopConditionType = LoopConditionType.Infinite;
                    break;
                default:
                    loopConditionType = LoopConditionType.ContinueIfFalse;
                    break;
            }
            // The DFIR loop is created on _currentDiagram and mapped before VisitLoopCore handles
            // the rest of the loop.
            var dfirWhileLoop = Dfir.WhileLoop.Create(_currentDiagram, loopConditionType);
            MapNode(whileLoop, dfirWhileLoop);
            VisitLoopCore(whileLoop);
        }
        #endregion Loops

    }
}
