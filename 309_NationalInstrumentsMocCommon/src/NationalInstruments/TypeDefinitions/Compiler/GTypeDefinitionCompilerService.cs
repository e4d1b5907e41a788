/*
 * Compiles a type definition's source model into a DFIR root and tracks whether its exports count
 * as saved. Once MEF imports are satisfied, the service creates its nested plugin and fetches the
 * owning-component provider from the host. Through base-class overrides, the plugin records
 * dependencies on the base type, property accessors and friends. It also builds the type root,
 * member functions, properties and data items together with their initial messages. The outer
 * service reacts to saves and to transactions on the referenced element, keeping a cached saved
 * flag so the not-saved linking handler hears only real changes of that flag.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    internal sealed class GTypeDefinitionCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Returned unchanged by GetSignatureObserverProperties for every method call target; it
        /// holds only the must-override and must-call-parent change property names of the cache.
        /// </summary>
        private static readonly string[] _cacheSignatureObservedProperties = new string[]
            {
                TypeDefinitionCache.MustOverrideChangedPropertyName,
                TypeDefinitionCache.MustCallParentChangedPropertyName
            };

        /// <summary>
        /// Set by the composition container, which fills property imports before it calls
        /// OnImportsSatisfied.
        /// </summary>
        [Import]
        public PropertyNodeDecompositionManager PropertyNodeDecompositionManager { get; set; }        
        /// <summary>
        /// Fetched from the host in OnImportsSatisfied and null before that call.
        /// </summary>
        private IOwningComponentProvider OwningComponentProvider { get; set; }

        /// <summary>
        /// Backing field for MocPlugin; it stays null until OnImportsSatisfied creates the
        /// GTypeMocPlugin, so MocPlugin returns null before composition completes.
        /// </summary>
        private TypeDefinitionMocPlugin _mocPlugin;
        /// <summary>
        /// Gets an instance of type-specific hooks into the compile service.
        /// </summary>
        protected override MocPlugin MocPlugin
        {
            get { return _mocPlugin; }
        }

        /// <summary>
        /// Last saved state reported to the not-saved handler. NotifySavedStateChanged compares
        /// against it to suppress repeated notifications, and RegisterForTransactionStateChanged
        /// seeds it.
        /// </summary>
        private bool _previousSaveState = false;

        /// <inheritdoc />
        public void OnImportsSatisfied()
        {
            // The plugin takes both the host and this service, so it is built here once imports
            // are available rather than at construction.
            _mocPlugin = new GTypeMocPlugin(Host, this);
            OwningComponentProvider = Host.GetSharedExportedValue<IOwningComponentProvider>();
        }

        private sealed class GTypeMocPlugin : TypeDefinitionMocPlugin
        {

            public GTypeMocPlugin(NationalInstruments.Composition.ICompositionHost host, GTypeDefinitionCompilerService compilerService) 
                : base(host, compilerService)
            {
            }

            /// <summary>
            /// Adds dependencies after the base ones in a fixed order: base type, then property
            /// accessors, then friends. The cast throws InvalidCastException if any other
            /// TypeDefinition subtype is passed.
            /// </summary>
            public override void SetDependencies(TypeDefinition typeDefinition, DfirRoot dfirRoot)
            {
                base.SetDependencies(typeDefinition, dfirRoot);

                var gType = (GTypeDefinition)typeDefinition;
                AddSignatureDependencyForBaseType(dfirRoot, gType);
                AddDependenciesForPropertyAccessors(dfirRoot, gType);
                AddDependenciesForFriends(dfirRoot, gType);
            }

            private static void AddSignatureDependencyForBaseType(DfirRoot dfirRoot, GTypeDefinition gtypeDefinition)
            {
                var typeDefinitionType = dfirRoot.GetTypeDefinitionDfirRootType();
                // Only a user-defined class contributes a base type; anything else is treated as
                // SolvaNia.Void, which the next check skips.
                ValriTor baseType = PFTypes.IsUserDefinedClass(typeDefinitionType) ? typeDefinitionType.GetBaseType() : SolvaNia.Void;

                // When the base is GObject or Void, no base dependency is added and the parent
                // class compile specification is left untouched.
                if (!baseType.IsGObject() && !baseType.IsVoid())
                {
                    // An existing dependency on the root whose name matches the base type is
                    // reused; only if none is found is a new one created from the expected base
                    // type target.
                    DfirDependencyName existingSignatureDependencyName = GetExistingSignatureDependencyName(dfirRoot, gtypeDefinition);
                    if (DependencyNotYetResolved(existingSignatureDependencyName))
                    {
                        existingSignatureDependencyName = SetSignatureDependencyBasedOnExpectedTarget(gtypeDefinition, dfirRoot, baseType);
                    }

                    // The same dependee name feeds both the BaseTypeDependency and the parent
                    // class compile specification, so both refer to one dependency entry.
                    SetBaseTypeDependency(gtypeDefinition, dfirRoot, existingSignatureDependencyName);

                    dfirRoot.SetParentClassCompileSpecification(existingSignatureDependencyName.ConvertToCompileSpecificationDuringMigration());
                }
            }

            private static void SetBaseTypeDependency(GTypeDefinition typeDefinition, DfirRoot dfirRoot, DfirDependencyName baseName)
            {
                var dependency = new BaseTypeDependency(baseName);
                dfirRoot.AddDependency(dfirRoot, dependency);
            }

            private void AddDependenciesForPropertyAccessors(DfirRoot dfirRoot, GTypeDefinition gtypeDefinition)
            {
                var declaringType = dfirRoot.GetTypeDefinitionDfirRootType();
                var dependencyList = new List<DfirDependency>();

                // One dependency is produced per accessor. The signature comes from the selected
                // source-model target when it has one set, otherwise it is synthesized from the
                // last target segment and the declaring type.
                foreach (var propertyAccessor in gtypeDefinition.GetAllPropertyAccessors())
                {
                    var signature = HasValidSourceModelSignature(propertyAccessor.SelectedMethodCallTarget)
                        ? propertyAccessor.SelectedMethodCallTarget.Signature
                        : GetSignatureForTypeDefinitionMemberFunction(propertyAccessor.Target.Last, declaringType);

                    dependencyList.Add(GetDependencyForPropertyAccessor(dfirRoot, signature, propertyAccessor.MemberDependency));
                }

                // All accessor dependencies are added in a single call after the loop.
                dfirRoot.AddDependencies(dfirRoot, dependencyList);
            }

            private void AddDependenciesForFriends(DfirRoot dfirRoot, GTypeDefinition typeDefinition)
            {
                var dependencyList = new List<ClassFriendDependency>();
                // Only FriendDependency entries among AllDependencies produce a
                // ClassFriendDependency; other dependency kinds are ignored here.
                foreach (var dependency in typeDefinition.AllDependencies.OfType<FriendDependency>())
                {
                    CompilableDefinitionName compilableFriendName;
                    ValriTor friendSignature = ValriTor.Unset;

                    // We have to see if the target envoy has been created and initialized.  If so, we can report the item as being 
                    // resolved and set the external name and signature appropriately.  Otherwise, just use the target name we stored
                    // as the signature and assume the friend will be in the same component.
                    var friendTarget = dependency.SelectedDependencyTargetExport as MethodCallTargetService;
                    // The pattern is true both when the export is not a MethodCallTargetService
                    // (the as-cast gives null) and when it is not yet initialized; the resolved
                    // branch also needs a selected envoy.
                    if (friendTarget is not { Initialized: true } || dependency.SelectedTargetEnvoy == null)
                    {
                        // Unresolved friends keep the stored target name with NoComponent, and
                        // their signature stays ValriTor.Unset.
                        compilableFriendName = new(dependency.Target, CompilableDefinitionName.NoComponent);
                    }
                    else
                    {
                        compilableFriendName = dependency.SelectedTargetEnvoy.GetCompilableDefinitionName();
                        friendSignature = friendTarget.Signature;
                    }

                    // The child build spec is derived from the class root's build spec for the
                    // friend's compilable name, matching how property accessor dependencies are
                    // named.
                    BuildSpec childSpec = dfirRoot.BuildSpec.CreateChildBuildSpec(compilableFriendName);
                    var dfirDependency = new ClassFriendDependency(DfirDependencyName.CreateFromCompilableDefinitionName(compilableFriendName, childSpec), friendSignature);

                    dependencyList.Add(dfirDependency);
                }

                dfirRoot.AddDependencies(dfirRoot, dependencyList);
            }

            private static bool HasValidSourceModelSignature(IMethodCallTarget selectedMethodCallTarget)
            {
                // A null target or an unset signature both count as invalid, which sends the
                // caller to the synthesized signature.
                return selectedMethodCallTarget != null && !selectedMethodCallTarget.Signature.IsUnset();
            }

            private static DfirDependencyName GetExistingSignatureDependencyName(DfirRoot dfirRoot, GTypeDefinition gtypeDefinition)
            {
                // Both the base type name and each dependency name are trimmed against the
                // definition's own absolute qualified name before comparison, so the match is made
                // on what remains after the shared leading segments.
                var qualifiedTypeDefinitionName = gtypeDefinition.ReferencingEnvoy.MakeAbsoluteQualifiedName();
                var baseName = gtypeDefinition.BaseTypeQualifiedName.TrimCommonBeginningSegment(qualifiedTypeDefinitionName);
                // Returns the DependeeName of the first match, or null when no dependency matches.
                return dfirRoot.Dependencies.FirstOrDefault(s =>
                {
                    var name = s.DependeeName.QualifiedName;
                    name = name.TrimCommonBeginningSegment(qualifiedTypeDefinitionName);
                    return name.Equals(baseName);
                })?.DependeeName;
            }

            private static bool DependencyNotYetResolved(DfirDependencyName name)
            {
                // Null is what GetExistingSignatureDependencyName returns when no existing
                // dependency matched.
                return name == null;
            }

            private static DfirDependencyName SetSignatureDependencyBasedOnExpectedTarget(TypeDefinition typeDefinition, DfirRoot dfirRoot, ValriTor baseType)
            {
                // The new dependency is added to the root before its name is returned, so the
                // caller can hand the same name to the base type dependency.
                var baseTypeDependency = typeDefinition.GetBaseTypeTarget();
                var dependency = TypeDefinitionDependencies.CreateDfirDependencyForTypeFromDependency(typeDefinition, dfirRoot, baseType, baseTypeDependency);
                dfirRoot.AddDependency(dfirRoot, dependency);

                return dependency.DependeeName;
            }

            private ValriTor GetSignatureForTypeDefinitionMemberFunction(string functionName, ValriTor declaringType)
            {
                var builder = SolvaNia.Factory.DefineFunction(functionName);
                builder.SetDeclaringType(declaringType);
                // The access scope comes from the declaring type's member of the same name; when
                // that lookup yields null, Public is used.
                builder.AccessScope = declaringType.TryGetMemberAccessScopeByName(functionName) ?? NIAccessScope.Public;
                return builder.CreateType();
            }

            private static DfirDependency GetDependencyForPropertyAccessor(DfirRoot classDfir, ValriTor memberSignature, SourceModel.Dependency memberDependency)
            {
                // Holds the class root's BuildSpec, from which the child spec for the accessor's
                // dependency is created.
                var dependencyName = classDfir.BuildSpec;
                
                var selectedTargetEnvoy = memberDependency.SelectedTargetEnvoy;
                // Same fallback as for friends: without a selected envoy, the target name is
                // paired with NoComponent.
                var compilableFriendName = selectedTargetEnvoy == null
                    ? new(memberDependency.TargetName, CompilableDefinitionName.NoComponent)
                    : selectedTargetEnvoy.GetCompilableDefinitionName();

                return new PropertyAccessorDependency(DfirDependencyName.CreateFromCompilableDefinitionName(compilableFriendName, dependencyName.CreateChildBuildSpec(compilableFriendName)), memberSignature);
            }



            /// <summary>
            /// Runs the base messages first, then adds a deferred-exports message if needed. It
            /// then creates the type root and either checks non-class errors or builds class
            /// members. Finally it creates data items and messages for types that reject updates.
            /// </summary>
            protected override void SetInitialMessagesForDefinition(TypeDefinition typeDefinition, DfirRoot dfirRoot)
            {
                base.SetInitialMessagesForDefinition(typeDefinition, dfirRoot);

                var gTypeDefinition = (GTypeDefinition)typeDefinition;

                // The deferral message differs only by whether the definition is a class.
                if (gTypeDefinition.ShouldDeferExportsChangedNotifications)
                {
                    if (gTypeDefinition.IsClass)
                    {
                        dfirRoot.SetDfirMessage(TypeDefinitionUserMessages.ClassDeferringExportsChangedNotifications);
                    }
                    else
                    {
                        dfirRoot.SetDfirMessage(TypeDefinitionUserMessages.TypeDefinitionDeferringExportsChangedNotifications);
                    }
                }

                ValriTor typeDefinitionDfirType = dfirRoot.GetTypeDefinitionDfirRootType();
                // The type root is created for every definition, classes and non-classes alike,
                // with its required override members and transfer overrides.
                var typeDefinitionRoot = TypeDefinitionRoot.Create(dfirRoot, typeDefinitionDfirType, gTypeDefinition.GetRequiredOverrideMembers(), gTypeDefinition.TransferOverrides);
                typeDefinitionRoot.SetSourceModelIds(gTypeDefinition);

                // This check and the next one are mutually exclusive: non-class definitions get
                // recursion and decoration checks, while classes get member functions and
                // properties.
                if (!gTypeDefinition.IsClass)
                {
                    CheckErrorsForTypeDefinition(gTypeDefinition, typeDefinitionRoot);
                }

                if (gTypeDefinition.IsClass)
                {
                    BuildTopLevelMemberFunctions(gTypeDefinition, typeDefinitionRoot);
                    BuildProperties(gTypeDefinition, typeDefinitionRoot);
                }

                // The map lets the lambda below find the DFIR data item for each source item. It
                // is built from the same DataItems sequence, so each queried item has an entry;
                // the indexer would throw KeyNotFoundException for one that did not.
                IReadOnlyDictionary<MocCommon.SourceModel.DataItem,Dfir.DataItem> sourceToDfirDataItemMap = BuildDataItems(dfirRoot, typeDefinition.DataItems);

                TypeDefinitionMessageHelpers.CreateMessagesForTypesRejectingUpdates(
                    typeDefinition.DataItems, (dataItem) => sourceToDfirDataItemMap[dataItem]);
            }

            private static IReadOnlyDictionary<MocCommon.SourceModel.DataItem, Dfir.DataItem> BuildDataItems(
                DfirRoot dfirRoot,
                IEnumerable<MocCommon.SourceModel.DataItem> sourceModelDataItems)
            {
                var sourceToDfirDataItemMap = new Dictionary<MocCommon.SourceModel.DataItem, Dfir.DataItem>();

                foreach (var sourceModelDataItem in sourceModelDataItems)
                {
                    // Each item is created with its name, data type (Unset replaced by Void),
                    // default value, buffer size and latching, a false flag and an empty binding
                    // list.
                    var dfirDataItem = dfirRoot.CreateDataItem(
                        sourceModelDataItem.Name,
                        GetDataTypeOrVoid(sourceModelDataItem),
                        sourceModelDataItem.DefaultValue,
                        false,
                        sourceModelDataItem.BufferSize,
                        sourceModelDataItem.IsLatched,
                        Array.Empty<DataItemBindingInfo>());

                    // This is required for the data item nodes to get hooked up to the VisualDataItem worth of info we capture.
                    dfirDataItem.SetSourceModelIds(sourceModelDataItem);
                    // The indexer assignment means a repeated source item replaces the earlier
                    // entry instead of throwing.
                    sourceToDfirDataItemMap[sourceModelDataItem] = dfirDataItem;
                }

                return sourceToDfirDataItemMap;
            }

            private static ValriTor GetDataTypeOrVoid(MocCommon.SourceModel.DataItem sourceDataItem)
            {
                // An unset data type becomes Void so the DFIR data item always receives a type.
                return sourceDataItem.DataType.IsUnset() ? SolvaNia.Void : sourceDataItem.DataType;
            }

            private static void CheckErrorsForTypeDefinition(GTypeDefinition typeDefinition, TypeDefinitionRoot dfirTypeDefinitionRoot)
            {
                // Computed once for the whole type; the per-control recursion message is added
                // only when the type itself is not already an invalid recursive type.
                bool isInvalidRecursive =  dfirTypeDefinitionRoot.DataType.IsInvalidRecursiveType();

                // The explicit element type makes foreach cast each associated control to
                // GTypeControlDefinition, throwing InvalidCastException for any other kind.
                foreach (GTypeControlDefinition associatedControl in typeDefinition.AssociatedControls)
                {
                    if (!isInvalidRecursive && associatedControl.HasRecursiveControlTypeDefinitionDependency)
                    {
                        dfirTypeDefinitionRoot.SetDfirMessage(TypeDefinitionUserMessages.CreateTypeDefinitionCannotBeRecursiveMessage(BuiltInMessageCategory.DfirBuild));
                    }
                    if (associatedControl.HasDecorations())
                    {
                        dfirTypeDefinitionRoot.SetDfirMessage(TypeDefinitionUserMessages.CreateDecorationsWillNotBePlacedWithTypeDefinitionMessage(BuiltInMessageCategory.DfirBuild));
                    }
                }
            }

            private void BuildTopLevelMemberFunctions(GTypeDefinition gtype, TypeDefinitionRoot dfirTypeDefinitionRoot)
            {
                foreach (var memberFunction in gtype.MemberFunctions)
                {
                    // Top-level functions are marked NotAnAccessor, whereas property accessors get
                    // their validity from CheckAccessorValidity.
                    CreateDfirMemberFunction(dfirTypeDefinitionRoot, memberFunction, MemberFunctionPropertyAccessorValidity.NotAnAccessor);
                }
            }

            private static void CreateDfirMemberFunction(TypeDefinitionMemberFunctionOwner owner, MocCommon.SourceModel.TypeDefinitionMemberFunction function,
                MemberFunctionPropertyAccessorValidity propertyAccessorValidity)
            {
                // With no selected target the keyword is null, and a null string is passed to
                // Create.
                var bindingKeyword = function.SelectedMethodCallTarget?.QualifiedTarget.OverridingModelDefinitionType;
                var dfirMemberFunction = Dfir.TypeDefinitionMemberFunction.Create(
                owner,
                function.Target.Last,
                propertyAccessorValidity,
                bindingKeyword?.ToString(),
                function.MustOverride,
                function.OverridesMustCallParent);
                // Links the DFIR member function back to its source-model element.
                dfirMemberFunction.SetSourceModelIds(function);
            }

            private void BuildProperties(GTypeDefinition gtype, TypeDefinitionRoot typeDefinitionRoot)
            {
                foreach (var memberProperty in gtype.MemberProperties)
                {
                    var property = Dfir.TypeDefinitionMemberProperty.Create(memberProperty.MemberPropertyName, typeDefinitionRoot);
                    property.SetSourceModelIds(memberProperty);

                    // The type mismatch check runs only when both getter and setter exist; a
                    // property with a single accessor never gets this message.
                    if (memberProperty.Getter is not null && memberProperty.Setter is not null)
                    {
                        if (!memberProperty.GetterType.Equals(memberProperty.SetterType))
                        {
                            property.SetDfirMessage(TypeDefinitionUserMessages.InvalidPropertyWithMismatchedAccessorTypes);
                        }
                    }

                    foreach (var accessor in memberProperty.Accessors)
                    {
                        // Each accessor becomes a member function owned by the property rather
                        // than by the type root.
                        CreateDfirMemberFunction(property, accessor, accessor.CheckAccessorValidity());
                    }
                }
            }   

            /// <summary>
            /// Dependency-update transactions never dirty the definition. Otherwise the base result
            /// is used, and a transaction that changes a property named Checksum also counts as
            /// dirtying even when the base says it does not.
            /// </summary>
            public override bool HasAnyDirtyingTransaction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions) 
            {
                if (IsDependencyUpdateTransaction(transactions))
                {
                    return false;
                }

                if (!base.HasAnyDirtyingTransaction(purpose, transactions))
                {
                    return transactions.Any(t => t.PropertyName == "Checksum");
                }

                return true;
            }

            /// <summary>
            /// Yields the G type semantic analysis transform, followed by the member function info
            /// transform, in that order.
            /// </summary>
            protected override IEnumerable<IDfirTransformBase> GetAdditionalSemanticAnalysisTransforms()
            {
                // Semantic Analysis
                yield return new GTypeDefinitionSemanticAnalysisTransform(CompilerService.TargetCompiler);
                yield return new PopulateMemberFunctionInfoTransform();
            }

            protected override IEnumerable<IDfirTransformBase> GetAdditionalToTargetDfirTransforms()
            {
                // No extra transforms are added for the target DFIR stage.
                return Enumerable.Empty<IDfirTransformBase>();
            }
        }

        /// <summary>
        /// Recursion checking is switched off for this service.
        /// </summary>
        protected override bool ShouldDoRecursionCheck => false;


        protected override IEnumerable<string> GetSignatureObserverProperties(IMethodCallTarget methodCallTarget)
        {
            // The same array is returned regardless of which target is asked about.
            return _cacheSignatureObservedProperties;
        }

        protected override Task OnModelSavedAsync(Envoy associatedEnvoy)
        {
            // A save triggers semantic analysis and compilation, then reports the saved state as
            // true, before the base save handling runs.
            TriggerSemanticAnalysisAndCompile(CompileInvalidationMode.InvalidateIfSemanticAnalysisChangesDfir);
            NotifySavedStateChanged(isSaved: true);
            return base.OnModelSavedAsync(associatedEnvoy);
        }
        /// <summary>
        /// First handler of that interface among LinkingMessageHandlers, or null when there is
        /// none.
        /// </summary>
        private INotSavedLinkingMessageHandler NotSavedErrorHandler => LinkingMessageHandlers.OfType<INotSavedLinkingMessageHandler>().FirstOrDefault();

        private void NotifySavedStateChanged(bool isSaved)
        {
            // Nothing is reported when the state is unchanged, so repeated transactions with the
            // same outcome produce no notifications.
            if (isSaved == _previousSaveState)
            {
                return;
            }

            _previousSaveState = isSaved;

            var notSavedHandler = NotSavedErrorHandler;
            // The cached flag is updated even when no handler exists, so a handler found later
            // only hears of subsequent changes.
            notSavedHandler?.NotifySavedStateChanged(this, isSaved);
        }

        protected override void RegisterForTransactionStateChanged()
        {
            base.RegisterForTransactionStateChanged();
            // Without a reference element there is no transaction manager to subscribe to, and the
            // state is then taken as saved.
            if (AssociatedEnvoy.ReferenceElement != null)
            {
                AssociatedEnvoy.ReferenceElement.TransactionManager.TransactionStateChanged += HandleSourceFileTransactionOccurred;
                // Starts as saved unless exports-changed notifications are being deferred,
                // matching what HandleSourceFileTransactionOccurred will compute.
                _previousSaveState = !TypeDefinition.ShouldDeferExportsChangedNotifications;
            }
            else
            {
                _previousSaveState = true;
            }
        }

        protected override void UnregisterForTransactionStateChanged()
        {
            base.UnregisterForTransactionStateChanged();
            if (AssociatedEnvoy.ReferenceElement != null)
            {
                // Unsubscribes from the same transaction manager that registration used, and only
                // when the reference element is still present.
                AssociatedEnvoy.ReferenceElement.TransactionManager.TransactionStateChanged -= HandleSourceFileTransactionOccurred;
            }
        }

        private void HandleSourceFileTransactionOccurred(object sender, TransactionEventArgs e)
        {
            // Events are ignored when the service is not in a valid state or no type definition is
            // referenced.
            if (!IsCompilerServiceInValidState || TypeDefinition == null)
            {
                return;
            }

            // Only successful transactions that are not semantic-analysis reflection transactions
            // can change the saved state.
            if (!IsSuccessfulNonSemanticAnalysisReflectionTransaction(e))
            {
                return;
            }

            // The saved state is recomputed from the deferral flag on each qualifying transaction;
            // NotifySavedStateChanged discards it when nothing changed.
            NotifySavedStateChanged(isSaved: !TypeDefinition.ShouldDeferExportsChangedNotifications);
        }

        /// <summary>
        /// Null when there is no envoy or when its reference definition is not a TypeDefinition.
        /// </summary>
        private MocCommon.SourceModel.TypeDefinition TypeDefinition =>
            AssociatedEnvoy == null ? null : AssociatedEnvoy.ReferenceDefinition as MocCommon.SourceModel.TypeDefinition;
    }
}
