/*
 * Translates a virtual instrument's source model into a Dfir graph and checks it against the class
 * hierarchy it belongs to. VisitVirtualInstrument drives the whole build: it creates GraphRoot,
 * records the front panel, declaring type, reentrancy and dependencies, makes Dfir data items for
 * parameters and then for the other data items, and visits the block diagram. Node visitors such
 * as VisitControlReferenceNode run during that diagram visit and add nodes to _currentDiagram. The
 * data items they look up must already be in the map. When the declaring type is a user-defined
 * class, CheckOverloadedMethod then compares the VI with the base-class method of the same name
 * and writes DfirBuild messages onto GraphRoot for each mismatch.
 */
namespace NationalInstruments.VI.DfirBuilder
{
    public partial class VIDfirBuilder : NationalInstruments.VI.SourceModel.IVirtualInstrumentVisitor, NationalInstruments.MocCommon.SourceModel.IDataflowFunctionDefinitionVisitor, NationalInstruments.MocCommon.IFunctionDefinitionVisitor, NationalInstruments.MocCommon.IMocVisitor, NationalInstruments.SourceModel.IElementVisitor, NationalInstruments.Dfir.Plugin.IMapPluginNodeTerminalAssociators
    {
        /// <summary>
        /// Builds the Dfir node for a control reference. It works from the visual the reference
        /// points to, using that visual's identifier, its control type, its proxy factory name and,
        /// when one is bound, its Dfir data item. The new node is added to the diagram currently
        /// being built, then mapped and given terminals.
        /// </summary>
        public void VisitControlReferenceNode(NationalInstruments.VI.SourceModel.ControlReferenceNode controlReferenceNode)
        {
            NationalInstruments.Composition.ICompositionHost compositionHost = controlReferenceNode.Host;
            NationalInstruments.SourceModel.VisualModel sourceVisual = controlReferenceNode.SourceVisual;
            string proxyFactoryName;
            // The name is null when the visual does not implement IDescribeProxyFactory, and the
            // null is passed on as it is.
            proxyFactoryName = (sourceVisual as NationalInstruments.PanelCommon.SourceModel.IDescribeProxyFactory)?.ProxyFactoryName;
            NationalInstruments.Core.Log.AssertIsNotNull(3306198431u, sourceVisual, "When building Dfir node, the control reference must not point to null visual model.");
            uint identifierValue;
            identifierValue = sourceVisual.Identifier.IdValue;
            NationalInstruments.VI.Common.ControlReferenceProxyTypeInformation proxyInformationForControlType;
            proxyInformationForControlType = NationalInstruments.VI.Common.ControlReferenceProxyTypeInformation.GetProxyInformationForControlType(sourceVisual.XamlGenerationHelper.ControlType, sourceVisual as NationalInstruments.DataTypes.IDescribePropertyType, proxyFactoryName, compositionHost);
            NationalInstruments.Dfir.DataItem dfirDataItem;
            dfirDataItem = null;
            // The data item comes from the first binding expression that is a
            // DataItemBindingExpression. If none of the bindings is of that kind, no data item
            // is used.
            if (System.Linq.Enumerable.Any(System.Linq.Enumerable.OfType<NationalInstruments.MocCommon.SourceModel.DataItemBindingExpression>(System.Linq.Enumerable.Select(sourceVisual.AllBindingExpressions, (System.Collections.Generic.KeyValuePair<NationalInstruments.DynamicProperties.PropertySymbol, NationalInstruments.SourceModel.PropertyExpression> x) => x.Value))))
            {
                NationalInstruments.MocCommon.SourceModel.DataItem dataItem;
                // Takes the data item of the first DataItemBindingExpression among all binding
                // expressions. The Dfir counterpart comes from the map, so the data items must
                // have been mapped before the diagram is visited.
                dataItem = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<NationalInstruments.MocCommon.SourceModel.DataItemBindingExpression>(System.Linq.Enumerable.Select(sourceVisual.AllBindingExpressions, (System.Collections.Generic.KeyValuePair<NationalInstruments.DynamicProperties.PropertySymbol, NationalInstruments.SourceModel.PropertyExpression> x) => x.Value))).DataItem;
                dfirDataItem = this.Map.GetDfirDataItem(dataItem);
                NationalInstruments.DataTypes.ValriTor dataType;
                dataType = dataItem.DataType;
            }
            bool isInsideUnplacedItems;
            // The node is flagged when the visual sits anywhere under a FrontPanelUnplacedItems
            // ancestor; the StopAtAncestor value limits how far that search climbs.
            isInsideUnplacedItems = sourceVisual.GetFirstAncestorOfType<NationalInstruments.VI.SourceModel.FrontPanelUnplacedItems>((NationalInstruments.SourceModel.StopAtAncestor)(1u)) != null;
            NationalInstruments.VI.Dfir.DotNetControlReferenceDfirNode node;
            node = NationalInstruments.VI.Dfir.DotNetControlReferenceDfirNode.Create(this._currentDiagram, proxyInformationForControlType, dfirDataItem, proxyFactoryName, compositionHost, identifierValue, isInsideUnplacedItems);
            this.MapNode(controlReferenceNode, node);
            // Mapping the node comes first so that the standard terminal mapping can find the Dfir
            // node that belongs to this source node.
            this.StandardMapTerminalsAndTypes(controlReferenceNode, node);
        }

        /// <summary>
        /// Registers a provider that wraps the VI, so the compiler can reach the runtime front
        /// panel from GraphRoot. It also adds one runnable existence dependency for each front
        /// panel dependency.
        /// </summary>
        private void SetFrontPanel(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            NationalInstruments.Compiler.IProvideRuntimeFrontPanel value;
            value = new NationalInstruments.VI.DfirBuilder.VIDfirBuilder.FrontPanelProvider(vi);
            NationalInstruments.Compiler.RuntimeFrontPanelCompileHelper.SetRuntimeFrontPanelProvider(this.GraphRoot, value);
            // Dependencies in the null slots are not added here. The front panel dependencies are
            // produced lazily, as AddDependencies enumerates them.
            this.GraphRoot.AddDependencies(this.GraphRoot, null, null, this.GetFrontPanelDependencies(vi.FrontPanel), null);
        }

        /// <summary>
        /// Lazy iterator that yields one RunnableExistenceDependency for each front panel
        /// dependency. Each one pairs the absolute name of the dependency's first qualified target
        /// with a child build spec derived from GraphRoot's build spec.
        /// </summary>
        private System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.RunnableExistenceDependency> GetFrontPanelDependencies(NationalInstruments.VI.SourceModel.FrontPanel frontPanel)
        {
            foreach (NationalInstruments.Linking.IQualifiedDependency dependency in frontPanel.Dependencies)
            {
                NationalInstruments.Linking.ExtendedQualifiedName absoluteQualifiedName;
                // Only the first target of each dependency is used. Enumerable.First throws
                // InvalidOperationException if a dependency has no qualified targets.
                absoluteQualifiedName = NationalInstruments.SourceModel.ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(System.Linq.Enumerable.First(dependency.QualifiedTargets));
                NationalInstruments.Dfir.BuildSpec childBuildSpec;
                childBuildSpec = this.GraphRoot.TargetCompiler.CreateChildBuildSpec(this.GraphRoot.BuildSpec, absoluteQualifiedName);
                yield return new NationalInstruments.Dfir.RunnableExistenceDependency(absoluteQualifiedName, childBuildSpec);
            }
        }

        /// <summary>
        /// Marks GraphRoot as must-call-parent when an ancestor of the declaring type has a member
        /// function with the VI's name that overrides with must-call-parent. It returns quietly
        /// when the declaring type has no resolved dependency, or when the resolved definition is
        /// not a GTypeDefinition.
        /// </summary>
        private void CheckMustCallParent(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            NationalInstruments.SourceModel.Dependency dependency;
            dependency = this.GetDependencyForDeclaringType(vi);
            if (dependency == null || dependency.SelectedTargetEnvoy == null)
            {
                return;
            }

            var gTypeDefinition = dependency.SelectedTargetEnvoy.ReferenceDefinition as NationalInstruments.MocCommon.SourceModel.GTypeDefinition;
            if (gTypeDefinition == null)
            {
                return;
            }

            var hasAncestorMemberFunctionWithOverridesMustCallParent =
                NationalInstruments.MocCommon.SourceModel.TypeDefinitionHelpers
                .HasAncestorMemberFunctionWithOverridesMustCallParent(
                    gTypeDefinition,
                    vi.Name);
            if (hasAncestorMemberFunctionWithOverridesMustCallParent)
            {
                NationalInstruments.Dfir.MustCallParentHelper.SetMustCallParent(this.GraphRoot);
            }
        }

        /// <summary>
        /// Looks up the method this VI overloads by walking the declaring type's base types until
        /// the base is unset or void. At each level it resolves the name "base type definition name
        /// joined with VI name" in the VI's owning target scope.
        /// </summary>
        private void CheckOverloadedMethod(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            NationalInstruments.DataTypes.ValriTor baseMethodSignature;
            baseMethodSignature = default(NationalInstruments.DataTypes.ValriTor);
            NationalInstruments.SourceModel.Envoys.Envoy baseMethodEnvoy;
            baseMethodEnvoy = null;
            NationalInstruments.DataTypes.ValriTor baseType;
            baseType = vi.DeclaringType.GetBaseType();
            NationalInstruments.SourceModel.ITargetScope targetScope;
            targetScope = NationalInstruments.SourceModel.TargetScopeServiceHelpers.GetOwningTargetScope(vi, true).TargetScope;
            // The loop does not stop at the first match, and each later match overwrites the
            // earlier one. With a chain VI class → B → C where both B and C define the name, the
            // signature from C, the last match in the walk, is the one compared.
            while (!baseType.IsUnset() && !baseType.IsVoid())
            {
                var potentialOverloadedMethodName = VIDfirBuilder.GetPotentialOverloadedMethodName(baseType, vi);
                NationalInstruments.SourceModel.Envoys.Envoy candidateEnvoy;
                candidateEnvoy = System.Linq.Enumerable.FirstOrDefault(targetScope.Resolve(potentialOverloadedMethodName));
                NationalInstruments.DataTypes.ValriTor baseMethodType;
                if (VIDfirBuilder.TryGetBaseMethodSignature(candidateEnvoy, out baseMethodType))
                {
                    baseMethodSignature = baseMethodType;
                    baseMethodEnvoy = candidateEnvoy;
                }

                baseType = baseType.GetBaseType();
            }

            // With no base method found, the VI is not treated as an overload and no checks run.
            if (baseMethodSignature.IsUnset())
            {
                return;
            }

            Verifier.VerifyValueIsNotNull<NationalInstruments.SourceModel.Envoys.Envoy>(baseMethodEnvoy, "baseMethodEnvoy");
            NationalInstruments.MocCommon.SourceModel.FunctionDefinitionSignatureCache functionDefinitionSignatureCache;
            functionDefinitionSignatureCache = NationalInstruments.MocCommon.SourceModel.MocCommonFunctionSignatureCacheServiceExtensions.GetFunctionDefinitionSignatureCache(baseMethodEnvoy);
            // Reentrancy is checked first, and the signature is then checked independently, so
            // both kinds of message can be reported for one VI.
            this.CheckOverloadExecutionSettings(vi, functionDefinitionSignatureCache);
            NationalInstruments.DataTypes.ValriTor signature;
            signature = NationalInstruments.SourceModel.MethodCallExtensions.GetMethodCallTarget(vi.Envoy).Signature;
            this.CheckOverloadSignature(signature, baseMethodSignature);
        }

        /// <summary>
        /// Returns true only when the envoy exists and has an initialized method call target whose
        /// signature is set. Otherwise it returns false and the out value stays Unset.
        /// </summary>
        private static bool TryGetBaseMethodSignature(NationalInstruments.SourceModel.Envoys.Envoy baseMethodEnvoy, out NationalInstruments.DataTypes.ValriTor baseMethodType)
        {
            baseMethodType = NationalInstruments.DataTypes.ValriTor.Unset;
            if (baseMethodEnvoy == null)
            {
                return false;
            }

            NationalInstruments.SourceModel.IMethodCallTarget methodCallTarget;
            methodCallTarget = NationalInstruments.SourceModel.MethodCallExtensions.GetMethodCallTarget(baseMethodEnvoy);
            if (methodCallTarget != null && methodCallTarget.Initialized)
            {
                baseMethodType = methodCallTarget.Signature;
            }

            return baseMethodType != NationalInstruments.DataTypes.ValriTor.Unset;
        }

        /// <summary>
        /// Builds a candidate name by joining the qualified name of the base class's type
        /// definition with the VI's own name. A VI named Run on base class Base therefore resolves
        /// Base's qualified name joined with Run.
        /// </summary>
        private static NationalInstruments.Core.QualifiedName GetPotentialOverloadedMethodName(NationalInstruments.DataTypes.ValriTor baseClass, NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            return NationalInstruments.Core.QualifiedName.Join(new NationalInstruments.Core.QualifiedName[]
            {
                NationalInstruments.DataTypes.ValriTorExtensions.GetTypeDefinitionQualifiedName(baseClass),
                vi.Name
            });
        }

        /// <summary>
        /// Reports a DfirBuild message when the overload's reentrancy differs from the reentrancy
        /// cached for the base method. A null cache entry skips the check.
        /// </summary>
        private void CheckOverloadExecutionSettings(NationalInstruments.VI.SourceModel.VirtualInstrument vi, NationalInstruments.MocCommon.SourceModel.FunctionDefinitionSignatureCache baseMethodCacheEntry)
        {
            if (baseMethodCacheEntry == null)
            {
                return;
            }

            if (baseMethodCacheEntry.Reentrancy != vi.Reentrancy)
            {
                NationalInstruments.Dfir.DfirMessageHelper.SetDfirMessage(this.GraphRoot, (NationalInstruments.SourceModel.MessageSeverity)8, NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory.DfirBuild, NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverloadAndBaseMethodReentrancyMismatch, null);
            }
        }

        /// <summary>
        /// Compares the overload's parameters with the base method's parameters, matching them by
        /// user-defined name, not by position. The checks stop at the first structural mismatch.
        /// After that, each matched pair gets at most one message.
        /// </summary>
        private void CheckOverloadSignature(NationalInstruments.DataTypes.ValriTor currentMethod, NationalInstruments.DataTypes.ValriTor baseMethod)
        {
            // A different parameter count produces one signature mismatch message, and the name
            // checks are skipped.
            if (System.Linq.Enumerable.Count(currentMethod.GetParameters()) != System.Linq.Enumerable.Count(baseMethod.GetParameters()))
            {
                NationalInstruments.Dfir.DfirMessageHelper.SetDfirMessage(this.GraphRoot, (NationalInstruments.SourceModel.MessageSeverity)8, NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory.DfirBuild, NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverloadSignatureDoesNotMatchBaseMethod, null);
                return;
            }

            // Maps each user-defined parameter name to the parameters that carry it. The current
            // method is added before the base method, so for a name found once in each, index 0 is
            // the overload's parameter and index 1 is the base's.
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NationalInstruments.DataTypes.ValriTor>> dictionary;
            dictionary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NationalInstruments.DataTypes.ValriTor>>();
            var array = new NationalInstruments.DataTypes.ValriTor[]
            {
                currentMethod,
                baseMethod
            };
            for (int i = 0; i < array.Length; i++)
            {
                NationalInstruments.DataTypes.ValriTor method = array[i];
                foreach (NationalInstruments.DataTypes.ValriTor parameter in method.GetParameters())
                {
                    var userDefinedName = parameter.GetUserDefinedName();
                    if (!dictionary.ContainsKey(userDefinedName))
                    {
                        dictionary[userDefinedName] = new System.Collections.Generic.List<NationalInstruments.DataTypes.ValriTor>();
                    }

                    dictionary[userDefinedName].Add(parameter);
                }
            }

            // Any name whose list does not hold exactly two entries means the names differ. For
            // example, the overload has x and y while the base has x and z: y and z each count 1,
            // so one signature mismatch message is set and the pairwise checks do not run.
            if (System.Linq.Enumerable.Any(dictionary, delegate (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<NationalInstruments.DataTypes.ValriTor>> kv)
            {
                return kv.Value.Count != 2;
            }))
            {
                NationalInstruments.Dfir.DfirMessageHelper.SetDfirMessage(this.GraphRoot, (NationalInstruments.SourceModel.MessageSeverity)8, NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory.DfirBuild, NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverloadSignatureDoesNotMatchBaseMethod, null);
                return;
            }

            foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<NationalInstruments.DataTypes.ValriTor>> entry in dictionary)
            {
                NationalInstruments.DataTypes.ValriTor currentParam;
                currentParam = entry.Value[0];
                NationalInstruments.DataTypes.ValriTor baseParam;
                baseParam = entry.Value[1];
                // The pairwise checks run in priority order: dynamic dispatch, then direction,
                // then required-ness, then data type. Only the first check that fails adds a
                // message for the pair.
                if (currentParam.IsDynamicDispatchParameter() != baseParam.IsDynamicDispatchParameter())
                {
                    NationalInstruments.SourceModel.MessageDescriptor messageDescriptor;
                    // The message names the side that changed: the overload marking a terminal
                    // dynamic dispatch when the base does not, or the reverse.
                    messageDescriptor = (currentParam.IsDynamicDispatchParameter() ? NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverloadedNonDynamicDispatchTerminalSetToDynamicDispatch : NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverloadedDynamicDispatchTerminalNotSetToDynamicDispatch);
                    this.SetErrorWithParameterNames(currentParam, baseParam, messageDescriptor, this.GraphRoot);
                }
                else
                {
                    // Direction is flagged only when the overload is input-only or output-only and
                    // the base is not the same. Other combinations pass this check.
                    if ((currentParam.IsInputOnlyParameter() && !baseParam.IsInputOnlyParameter()) || (currentParam.IsOutputOnlyParameter() && !baseParam.IsOutputOnlyParameter()))
                    {
                        this.SetErrorWithParameterNames(currentParam, baseParam, NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverloadAndBaseMethodTerminalDirectionMismatch, this.GraphRoot);
                    }
                    else
                    {
                        // Fails when exactly one of the two parameters has a Required input
                        // passing rule. The message then depends on whether the overload gained or
                        // lost Required.
                        if (currentParam.GetInputParameterPassingRule() == NationalInstruments.DataTypes.NIParameterPassingRule.Required && baseParam.GetInputParameterPassingRule() != NationalInstruments.DataTypes.NIParameterPassingRule.Required || (baseParam.GetInputParameterPassingRule() == NationalInstruments.DataTypes.NIParameterPassingRule.Required && currentParam.GetInputParameterPassingRule() != NationalInstruments.DataTypes.NIParameterPassingRule.Required))
                        {
                            NationalInstruments.SourceModel.MessageDescriptor messageDescriptor2;
                            messageDescriptor2 = (currentParam.GetInputParameterPassingRule() == NationalInstruments.DataTypes.NIParameterPassingRule.Required ? NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverloadedNonRequiredTerminalSetToRequired : NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverloadedRequiredTerminalNotSetToRequired);
                            this.SetErrorWithParameterNames(currentParam, baseParam, messageDescriptor2, this.GraphRoot);
                        }
                        else
                        {
                            // Data types are compared only for parameters that are not dynamic
                            // dispatch. By this point both parameters have the same dynamic
                            // dispatch setting, so dispatch parameters may differ in type.
                            if (!currentParam.IsDynamicDispatchParameter() && currentParam.GetDataType() != baseParam.GetDataType())
                            {
                                this.SetErrorWithParameterNames(currentParam, baseParam, NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.OverloadAndBaseMethodTerminalDataTypeMismatch, this.GraphRoot);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches to the graph a member-parameter message built from both parameters'
        /// user-defined names and the given descriptor.
        /// </summary>
        private void SetErrorWithParameterNames(NationalInstruments.DataTypes.ValriTor currentParam, NationalInstruments.DataTypes.ValriTor baseParam, NationalInstruments.SourceModel.MessageDescriptor messageDescriptor, NationalInstruments.Dfir.DfirRoot graph)
        {
            NationalInstruments.Dfir.DfirMessageHelper.SetDfirMessage(graph, NationalInstruments.TypeDefinitions.Compiler.TypeDefinitionUserMessages.CreateMemberParameterNameErrorMessage(currentParam.GetUserDefinedName(), baseParam.GetUserDefinedName(), messageDescriptor));
        }

        /// <summary>
        /// Entry point for one VI. A fresh DfirRoot replaces GraphRoot, so every mapping and
        /// message below belongs to the new graph.
        /// </summary>
        public virtual void VisitVirtualInstrument(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            this.GraphRoot = NationalInstruments.Dfir.DfirRoot.Create();
            this.OnDfirRootCreation();
            NationalInstruments.Dfir.DfirRoot dfirRoot;
            dfirRoot = this.GraphRoot;
            NationalInstruments.Linking.ExtendedQualifiedName absoluteQualifiedName;
            absoluteQualifiedName = dfirRoot.Name;
            // An empty name is replaced by the name of the VI's referencing envoy. A name already
            // set after OnDfirRootCreation is kept.
            if (absoluteQualifiedName.IsEmpty)
            {
                this.GraphRoot.Name = NationalInstruments.SourceModel.ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(vi.ReferencingEnvoy);
            }

            // The VI is mapped to the root before anything else is attached to it.
            this.MapNode(vi, this.GraphRoot);
            this.SetFrontPanel(vi);
            NationalInstruments.Compiler.DeclaringTypeHelper.SetDeclaringType(this.GraphRoot, vi.DeclaringType);
            // Convert.ToInt16 throws OverflowException if the connector pane height or width falls
            // outside the Int16 range.
            NationalInstruments.Dfir.ConnectorPaneInfoAttributeHelper.SetConnectorPaneInfo(this.GraphRoot, (int)System.Convert.ToInt16(vi.ConnectorPane.Height), (int)System.Convert.ToInt16(vi.ConnectorPane.Width));
            // A VI with an unset declaring type gets no declaring-type signature dependency and no
            // must-call-parent check.
            if (!vi.DeclaringType.IsUnset())
            {
                NationalInstruments.Dfir.SignatureDependency dependency;
                dependency = this.GetSignatureDependencyForDeclaringType(vi, this.GraphRoot);
                this.GraphRoot.AddDependencies(this.GraphRoot, null, EnumerableHelper.ToEnumerable(dependency), null, null);
                this.CheckMustCallParent(vi);
            }

            this.SetNumericProfilingAttributes(vi, this.GraphRoot);
            // Translates the source reentrancy value into the Dfir value. Values 1 and 2 carry
            // over as the same numbers, and every other value becomes 0.
            switch (vi.Reentrancy)
            {
                case (NationalInstruments.MocCommon.SourceModel.FunctionReentrancy)(1):
                    this.GraphRoot.Reentrancy = (NationalInstruments.Dfir.Reentrancy)(1);
                    break;
                case (NationalInstruments.MocCommon.SourceModel.FunctionReentrancy)(2):
                    this.GraphRoot.Reentrancy = (NationalInstruments.Dfir.Reentrancy)(2);
                    break;
                default:
                    this.GraphRoot.Reentrancy = (NationalInstruments.Dfir.Reentrancy)(0);
                    break;
            }

            this.GraphRoot.InlineIntoCaller = vi.InlineIntoCaller;
            this.SetupRootFixedPointParameters(vi);
            // Parameter data items are created before the regular ones. The regular pass then
            // takes only the items that are not ForCall.
            this.CreateParameterDataItems(vi);
            using (var enumerator = System.Linq.Enumerable.Where(vi.DataItems, delegate (NationalInstruments.MocCommon.SourceModel.DataItem di)
            {
                return !di.ForCall;
            }).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    NationalInstruments.MocCommon.SourceModel.DataItem regularDataItem;
                    regularDataItem = enumerator.Current;
                    // Each regular data item is created with its name, translated type, default
                    // value, adaptation flag, buffer size, latch flag and binding info. It has no
                    // passing rules or call index.
                    this.CreateAndMapDataItem(regularDataItem, (System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.SignatureDependency> signatureDependencies) => this.GraphRoot.CreateDataItem(regularDataItem.Name, this.TranslateDataType(regularDataItem.DataType), regularDataItem.DefaultValue, regularDataItem.AdaptToDiagramType, regularDataItem.BufferSize, regularDataItem.IsLatched, this.CollectBindingInfo(regularDataItem), signatureDependencies));
                }
            }

            // Runs after every data item has been mapped, because the lambda looks each source
            // item up in _map.
            NationalInstruments.TypeDefinitions.Compiler.TypeDefinitionMessageHelpers.CreateMessagesForTypesRejectingUpdates(vi.DataItems, (NationalInstruments.MocCommon.SourceModel.DataItem dataItem) => this._map.GetDfirDataItem(dataItem));
            NationalInstruments.Dfir.BlockDiagram blockDiagram;
            blockDiagram = this.GraphRoot.BlockDiagram;
            // The block diagram is mapped before it is visited, so nodes created during the visit
            // can attach to it. Wires are connected only after the visit, once every node and
            // terminal exists.
            this.MapNode(vi.BlockDiagram, blockDiagram);
            vi.BlockDiagram.AcceptVisitor(this);
            this.ConnectWires();
            VIDfirBuilder.CheckForUnknownContent(vi, this.GraphRoot);
            // The overload checks run only for user-defined classes, after the diagram is built.
            if (NationalInstruments.DataTypes.PFTypes.IsUserDefinedClass(vi.DeclaringType))
            {
                this.CheckOverloadedMethod(vi);
            }

            // Marks the DfirBuild category as changed after all build messages above have been
            // set.
            NationalInstruments.Dfir.DfirMessageHelper.MarkErrorCategoryChanged(this.GraphRoot, NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory.DfirBuild);
            this.AddLicensingDependencyIfNecessary(vi);
        }

        /// <summary>
        /// Adds a runnable existence dependency on the licensing definition, with a child build
        /// spec derived from GraphRoot's build spec. A VI without a license identifier gets
        /// nothing.
        /// </summary>
        private void AddLicensingDependencyIfNecessary(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            NationalInstruments.Linking.ExtendedQualifiedName absoluteQualifiedNameForLicensingDependency;
            absoluteQualifiedNameForLicensingDependency = this.GetAbsoluteQualifiedNameForLicensingDependency(vi);
            if (!absoluteQualifiedNameForLicensingDependency.IsEmpty)
            {
                NationalInstruments.Dfir.BuildSpec childBuildSpec;
                childBuildSpec = this.GraphRoot.TargetCompiler.CreateChildBuildSpec(this.GraphRoot.BuildSpec, absoluteQualifiedNameForLicensingDependency);
                NationalInstruments.Dfir.RunnableExistenceDependency runnableExistenceDependency;
                runnableExistenceDependency = new NationalInstruments.Dfir.RunnableExistenceDependency(absoluteQualifiedNameForLicensingDependency, childBuildSpec);
                this.GraphRoot.AddDependencies(this.GraphRoot, System.Linq.Enumerable.Empty<NationalInstruments.Dfir.CodeDependency>(), System.Linq.Enumerable.Empty<NationalInstruments.Dfir.SignatureDependency>(), EnumerableHelper.ToEnumerable(runnableExistenceDependency), null);
            }
        }

        /// <summary>
        /// Returns Empty when the VI has no license identifier. Otherwise it returns a definition
        /// name made of the owning component's content reference root, as an absolute name, joined
        /// with the license identifier, and it is qualified by the component name of the VI's
        /// envoy.
        /// </summary>
        private NationalInstruments.Linking.ExtendedQualifiedName GetAbsoluteQualifiedNameForLicensingDependency(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            if (vi.LicenseIdentifier.IsEmpty)
            {
                return NationalInstruments.Linking.ExtendedQualifiedName.Empty;
            }

            NationalInstruments.SourceModel.Envoys.Envoy componentContentReferenceRoot;
            componentContentReferenceRoot = NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions.GetSelfOrOwningComponentDefinition(vi).ComponentContentReferenceRoot;
            return NationalInstruments.Linking.ExtendedQualifiedName.CreateDefinitionName(NationalInstruments.Core.QualifiedName.Join(new NationalInstruments.Core.QualifiedName[]
            {
                NationalInstruments.SourceModel.Envoys.EnvoyExtensions.MakeAbsoluteQualifiedName(componentContentReferenceRoot),
                vi.LicenseIdentifier
            }), NationalInstruments.Linking.ComponentNameProviderHelper.GetComponentName(vi.Envoy));
        }

        /// <summary>
        /// Creates one Dfir data item for each parameter data item, in enumeration order, and
        /// counts up callIndex from 0 as it goes. The third parameter is created with callIndex 2.
        /// </summary>
        private void CreateParameterDataItems(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            int callIndex;
            callIndex = 0;
            using (var enumerator = vi.GetParameterDataItems().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    NationalInstruments.MocCommon.SourceModel.DataItem parameter;
                    parameter = enumerator.Current;
                    NationalInstruments.DataTypes.NIParameterPassingRule inputRule;
                    NationalInstruments.DataTypes.NIParameterPassingRule outputRule;
                    NationalInstruments.CommonModel.ParameterCallDirection callDirection;
                    callDirection = parameter.CallDirection;
                    // The passing rules follow from the call direction and call usage. An Input
                    // parameter gets a rule for input only, an Output parameter gets a rule for
                    // output only, and an InputOutput parameter uses the same rule on both sides.
                    // An unset side is NotSet.
                    switch (callDirection)
                    {
                        case NationalInstruments.CommonModel.ParameterCallDirection.Input:
                            {
                                inputRule = NationalInstruments.DataTypes.PFTypes.ParameterCallUsageToParameterPassingRule(parameter.CallUsage);
                                outputRule = NationalInstruments.DataTypes.NIParameterPassingRule.NotSet;
                                break;
                            }

                        case NationalInstruments.CommonModel.ParameterCallDirection.Output:
                            {
                                inputRule = NationalInstruments.DataTypes.NIParameterPassingRule.NotSet;
                                outputRule = NationalInstruments.DataTypes.PFTypes.ParameterCallUsageToParameterPassingRule(parameter.CallUsage);
                                break;
                            }

                        case NationalInstruments.CommonModel.ParameterCallDirection.InputOutput:
                            {
                                inputRule = NationalInstruments.DataTypes.PFTypes.ParameterCallUsageToParameterPassingRule(parameter.CallUsage);
                                outputRule = inputRule;
                                break;
                            }

                        default:
                            {
                                // Any other call direction is rejected with ArgumentException,
                                // which ends the VI build.
                                throw new System.ArgumentException("DataItem is ForCall but has invalid CallDirection");
                            }
                    }

                    this.CreateAndMapDataItem(parameter, (System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.SignatureDependency> signatureDependencies) => this.GraphRoot.CreateDataItem(parameter.Name, this.TranslateDataType(parameter.DataType), parameter.DefaultValue, parameter.AdaptToDiagramType, parameter.BufferSize, parameter.IsLatched, this.CollectBindingInfo(parameter), inputRule, outputRule, callIndex, this.GetParameterName(parameter), signatureDependencies));
                    callIndex++;
                }
            }
        }

        /// <summary>
        /// Adds an UnknownContent DfirBuild message to the root when the source file's unknown
        /// manager holds content that is not all ignored. A file with no unknown manager adds
        /// nothing.
        /// </summary>
        public static void CheckForUnknownContent(NationalInstruments.SourceModel.Content sourceModelRoot, NationalInstruments.Dfir.DfirRoot dfirRoot)
        {
            NationalInstruments.SourceModel.UnknownManager unknownManager;
            unknownManager = sourceModelRoot.File.UnknownManager;
            if (unknownManager != null && !unknownManager.OnlyContainsIgnoredContent())
            {
                NationalInstruments.Dfir.DfirMessage message;
                message = new NationalInstruments.Dfir.DfirMessage((NationalInstruments.SourceModel.MessageSeverity)8, NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory.DfirBuild, NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages.UnknownContent);
                NationalInstruments.Dfir.DfirMessageHelper.SetDfirMessage(dfirRoot, message);
            }
        }

        /// <summary>
        /// Gets the signature dependencies needed by a data type. Both the owning element and
        /// GraphRoot are passed to TypeDefinitionDependencies.
        /// </summary>
        private System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.SignatureDependency> GetDependenciesFromType(NationalInstruments.DataTypes.ValriTor type, NationalInstruments.SourceModel.Element owningElement)
        {
            return NationalInstruments.MocCommon.SourceModel.TypeDefinitionDependencies.GetSignatureDependenciesForType(type, owningElement, this.GraphRoot);
        }

        /// <summary>
        /// Builds the signature dependency for the VI's declaring type from the first type
        /// definition target, which may be null.
        /// </summary>
        private NationalInstruments.Dfir.SignatureDependency GetSignatureDependencyForDeclaringType(NationalInstruments.VI.SourceModel.VirtualInstrument vi, NationalInstruments.Dfir.DfirRoot dfirRoot)
        {
            NationalInstruments.SourceModel.Dependency dependencyForDeclaringType;
            dependencyForDeclaringType = this.GetDependencyForDeclaringType(vi);
            return NationalInstruments.MocCommon.SourceModel.TypeDefinitionDependencies.CreateSignatureDependencyForTypeFromDependency(vi, dfirRoot, vi.DeclaringType, dependencyForDeclaringType);
        }

        /// <summary>
        /// Returns the first type definition target of the VI, or null when there is none.
        /// </summary>
        private NationalInstruments.SourceModel.Dependency GetDependencyForDeclaringType(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            return System.Linq.Enumerable.FirstOrDefault(NationalInstruments.PanelCommon.SourceModel.TypeDefinitionSupport.GetTypeDefinitionTargets(vi));
        }

        /// <summary>
        /// Appends a code dependency for the signature dependency's spec and name to the caller's
        /// list. With no source dependency the revision is SemanticRevisionId.Invalid. Otherwise
        /// the revision is the current semantic revision reported by the first CompilerService of
        /// the selected target envoy.
        /// </summary>
        private static void CreateAndAddNonInlinedCodeDependency(NationalInstruments.SourceModel.Dependency dependency, NationalInstruments.Dfir.SignatureDependency signatureDependency, System.Collections.Generic.List<NationalInstruments.Dfir.CodeDependency> codeDependencies)
        {
            NationalInstruments.Dfir.SemanticRevisionId value;
            value = NationalInstruments.Dfir.SemanticRevisionId.Invalid;
            if (dependency != null)
            {
                value = dependency.SelectedTargetEnvoy.QueryService<NationalInstruments.Compiler.CompilerService>().First().GetCurrentSemanticRevisionId(signatureDependency.SpecAndQName);
            }

            NationalInstruments.Dfir.CodeDependency codeDependency;
            codeDependency = new NationalInstruments.Dfir.CodeDependency(signatureDependency.SpecAndQName, value, true);
            codeDependencies.Add(codeDependency);
        }
    }
}
