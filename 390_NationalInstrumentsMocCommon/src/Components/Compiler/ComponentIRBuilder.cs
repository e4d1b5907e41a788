using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using CompilerSymbol = NationalInstruments.Dfir.Component.CompilerSymbol;
using CompilerSymbolTableIR = NationalInstruments.Dfir.Component.CompilerSymbolTable;
using NamespaceIR = NationalInstruments.Dfir.Component.Namespace;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Base class for DFIR Builder implementations for a Component.
    /// </summary>
    public abstract class ComponentIRBuilder
    {
        /// <summary>
        /// The RuntimeType on a LibraryIR
        /// </summary>
        public abstract DfirRootRuntimeType RuntimeType { get; }

        /// <summary>
        /// This should return the derived Library Builder implementation of the ComponentRoot that this builder class builds the IR
        /// from.
        /// </summary>
        /// <param name="dfirRoot">This is the DFIR root to use to create the ComponentRoot.</param>
        /// <param name="targetedPlatform">Name of the target platform.</param>
        /// <returns>DFIR for a ComponentRoot</returns>
        protected abstract ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform);

        /// <summary>
        /// Update the library root after is has been created with the properties from the component configuration.
        /// </summary>
        /// <param name="componentRoot">The library root to update</param>
        protected virtual void UpdateComponentRoot(ComponentRoot componentRoot)
        {
        }

        /// <summary>
        /// Update the component member after is has been created with the properties specific to this compilation run.
        /// </summary>
        /// <param name="componentMember">The component member to update</param>
        /// <param name="memberEnvoyInformation">The corresponding member data</param>
        protected virtual void UpdateComponentMember(ComponentMember componentMember, EnvoyInformation memberEnvoyInformation)
        {
        }

        /// <summary>
        /// Gets the component definition.
        /// </summary>
        /// <value>
        /// The component definition.
        /// </value>
        protected ComponentDefinition ComponentDefinition { get; private set; }

        /// <summary>
        /// Gets the active component configuration.
        /// </summary>
        /// <value>
        /// The active component configuration.
        /// </value>
        protected ComponentConfiguration ActiveComponentConfiguration { get; private set; }

        /// <summary>
        /// Gets the component definition envoy.
        /// </summary>
        /// <value>
        /// The component definition configuration.
        /// </value>
        protected Envoy ComponentDefinitionEnvoy => ComponentDefinition?.ReferencingEnvoy;

        private ComponentSymbolTableAggregationService ComponentSymbolTableService { get; set; }

        /// <summary>
        /// Builds the DFIR for this library.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="prebuildFunctor">The prebuild functor.</param>
        /// <returns>
        /// The DFIR for the library
        /// </returns>
        public virtual DfirRoot Build(ComponentDefinition componentDefinition, Action<DfirRoot> prebuildFunctor)
        {      
            // Both arguments are required; a null here fails before any builder state is assigned.
            Verifier.VerifyArgumentIsNotNull(componentDefinition, "componentDefinition");
            Verifier.VerifyArgumentIsNotNull(prebuildFunctor, "prebuildFunctor");

            ComponentDefinition = componentDefinition;
            // The symbol table service must be present on the definition envoy, since First throws
            // when the query yields nothing. It is kept for computing each member's build spec.
            ComponentSymbolTableService = ComponentDefinitionEnvoy.QueryService<ComponentSymbolTableAggregationService>().First();

            // The active configuration may be null, in which case ConfigureComponentRoot skips the
            // namespace tree, members, support files and configuration symbols.
            ActiveComponentConfiguration = ComponentEnvoyExtensions.GetActiveComponentConfiguration(ComponentDefinitionEnvoy);

            // When the definition has no identifier, the empty content id is used so a root name
            // can still be formed.
            var dfirRoot = CreateDfirRoot(ComponentDefinitionEnvoy.CreateContentExtendedQualifiedName(ComponentDefinition?.Identifier ?? ContentId.EmptyId));
            // The prebuild callback runs before the component root exists, so it sees only the
            // bare DFIR root and block diagram.
            prebuildFunctor(dfirRoot);

            // Create and set the component root. XName will be null for a library component.
            var componentRoot = CreateComponentRoot(dfirRoot, ComponentDefinitionEnvoy.QueryInheritedService<ITargetPlatformService>().FirstOrDefault()?.PlatformXName);

            // Later steps dereference the component root, so a subclass returning null breaks the
            // build past this point.
            Log.Assert(componentRoot != null, "The sub-class must actually create a component root!");
            // The root must be attached before configuration, because member and support file
            // creation reach it again through parentNamespace.DfirRoot.GetComponentRoot().
            dfirRoot.SetComponentRoot(componentRoot);

            // Configure the component root
            ConfigureComponentRoot(componentRoot);
            // The subclass hook runs after the base configuration, so its settings can override
            // those copied from the configuration.
            UpdateComponentRoot(componentRoot);

            // Put a licensing dependency on the component version, iff component is licensed
            AddLicensingDependencyIfLicensed(dfirRoot);

            // The returned root holds the full namespace tree and any dependencies added during
            // the build.
            return dfirRoot;
        }

        private void AddLicensingDependencyIfLicensed(DfirRoot dfirRoot)
        {
            // A null licensing envoy means the component is unlicensed and no dependency is added.
            var licensingEnvoy = ComponentDefinition.GetLicensingEnvoy();

            // If the component is not licensed then we we successfully get null back here and don't need to do anything else.
            if (licensingEnvoy != null)
            {
                var targetCompilableDefinitionName = licensingEnvoy.GetCompilableDefinitionName();
                // The dependency gets its own child build spec derived from the root's, keyed by
                // the licensing definition name.
                var dependencyBuildSpec = dfirRoot.BuildSpec.CreateChildBuildSpec(targetCompilableDefinitionName);

                var dependency = new ComponentLicenseLinkingDependency(DfirDependencyName.CreateFromCompilableDefinitionName(targetCompilableDefinitionName, dependencyBuildSpec));
                dfirRoot.AddDependency(dfirRoot, dependency);
            }
        }

        /// <summary>
        /// The same source model id is set on both the root and its block diagram, so either one
        /// maps back to the component editor.
        /// </summary>
        private DfirRoot CreateDfirRoot(ExtendedQualifiedName componentEditorSourceModelId)
        {
            var returnDfirRoot = DfirRoot.Create(componentEditorSourceModelId.CreateCompilableDefinitionName());
            returnDfirRoot.SetSourceModelIds(componentEditorSourceModelId);
            returnDfirRoot.BlockDiagram.SetSourceModelIds(componentEditorSourceModelId);
            returnDfirRoot.RuntimeType = RuntimeType;

            return returnDfirRoot;
        }

        private void ConfigureComponentRoot(ComponentRoot componentRoot)
        {
            // Symbol tables are built even when there is no active configuration; each one is null
            // when its source is missing.
            BuildCompilerSymbolTables(componentRoot);

            if (ActiveComponentConfiguration != null)
            {
                // Set Component subtype information properties on root.
                componentRoot.ComponentSubtypeSemanticProperties = ActiveComponentConfiguration.ComponentSubtype.ComponentSubtypeSemanticProperties;
                componentRoot.SupportedFileTypes = ActiveComponentConfiguration.ComponentSubtype.SupportedFileTypes;

                // Set information from Component Subtype Definition
                componentRoot.RootNamespaceName = ActiveComponentConfiguration.ComponentDefinition.RootNamespace.MakeAbsoluteQualifiedName();
                componentRoot.ProtectWhenBuilt = ActiveComponentConfiguration.ComponentDefinition.ProtectWhenBuilt;

                // The source directory falls back in order: the definition file's folder, then the
                // project root, then the feature set's default save folder.
                var filePath = ComponentDefinitionEnvoy.GetFilePath();
                if (!string.IsNullOrEmpty(filePath))
                {
                    componentRoot.ComponentSourceDirectory = LongPath.GetDirectoryName(filePath);
                }

                if (string.IsNullOrEmpty(componentRoot.ComponentSourceDirectory))
                {
                    componentRoot.ComponentSourceDirectory = ComponentDefinitionEnvoy.Project.RootDirectoryPath;
                }

                if (string.IsNullOrEmpty(componentRoot.ComponentSourceDirectory))
                {
                    componentRoot.ComponentSourceDirectory = ComponentDefinitionEnvoy.Project.FeatureSet.DefaultProjectSaveDirectory;
                }

                // The hierarchy lock is held only while descendants are enumerated and the IR tree
                // is built; ToList takes a full snapshot under the lock.
                using (SourceModelHierarchyLockingManager manager = new SourceModelHierarchyLockingManager())
                {
                    var allEnvoyInformationUnderRoot = ComponentDefinition.EnvoyManager.GetDescendantEnvoyInformation(manager).ToList();
                    CreateComponentIRHierarchy(allEnvoyInformationUnderRoot, componentRoot);
                }
            }
        }

        /// <summary>
        /// Namespaces are created on demand, so a member whose namespace was not listed before it
        /// still gets a parent. The walk relies on depth-first order of the envoy information.
        /// </summary>
        private void CreateComponentIRHierarchy(IEnumerable<EnvoyInformation> envoyInformation,
            ComponentRoot componentRoot)
        {
            // We want to create all namespaces in the ComponentRoot that aren't explicitly declared by a component member.
            // This is possible because all namespaces under the component root are annotated with a unique scoping envoy, and namespaces can't
            // have a model definition come from elsewhere, so any of the component members are local to the component.
            // This might change if dynamic members are implemented. ASSUMPTION: We're iterating over envoy information in a depth-first
            // iteration of the source model hierarchy

            // We pre-populate this with an entry for the root of the search table ( required when memberNameAbsoluteQualifiedName.BeginningSegment = string.Empty.
            var namespaceSearchTable = new Dictionary<QualifiedName, NamespaceIR>();

            // Create the global namespace for the component.
            componentRoot.GlobalNamespace = NamespaceIR.Create(componentRoot, string.Empty);

            // The empty qualified name maps to the global namespace, so a member directly under
            // the root, whose BeginningSegment is empty, finds its parent without recursing.
            namespaceSearchTable.Add(QualifiedName.Empty, componentRoot.GlobalNamespace);

            foreach (var memberEnvoyInformation in envoyInformation)
            {
                // Names are made relative to the definition's parent scope, so search table keys
                // start at the component root rather than at the project.
                var memberNameAbsoluteQualifiedName = MakeRelativeQualifiedNameToComponentRoot(memberEnvoyInformation.MakeAbsoluteQualifiedName());

                // A scoping envoy with no overriding model definition type is a namespace. Any
                // other entry is a member only when it falls under the root namespace.
                if (IsNamespace(memberEnvoyInformation))
                {
                    var namespaceForHierarchy = FindOrCreateNamespace(memberNameAbsoluteQualifiedName, componentRoot, namespaceSearchTable);
                    ((DfirElement)namespaceForHierarchy).SetSourceModelIds(CreateSourceModelId(componentRoot, memberEnvoyInformation));
                }
                else if (IsComponentMember(memberEnvoyInformation))
                {
                    // For a member, its parent namespace is its name without the last identifier.
                    var parentNamespace = FindOrCreateNamespace(memberNameAbsoluteQualifiedName.BeginningSegment, componentRoot, namespaceSearchTable);

                    // External files become support files rather than compiled members.
                    if (memberEnvoyInformation.OverridingModelDefinitionType == NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType.ModelDefinitionTypeKeyword)
                    {
                        CreateAndAddSupportFile(parentNamespace, memberEnvoyInformation);
                    }
                    else
                    {
                        CreateAndAddComponentMember(parentNamespace, memberEnvoyInformation);
                    }
                }
            }
        }

        private bool IsNamespace(EnvoyInformation memberEnvoyInformation)
        {
            if (!memberEnvoyInformation.IsScopingEnvoy)
            {
                return false;
            }

            return memberEnvoyInformation.OverridingModelDefinitionType.IsEmpty();
        }

        private bool IsComponentMember(EnvoyInformation memberEnvoyInformation)
        {
            var rootNamespaceqName = ComponentDefinition.RootNamespace.MakeAbsoluteQualifiedName();
            var memberEnvoyInfoQualifiedName = memberEnvoyInformation.MakeAbsoluteQualifiedName();
            // The last identifier is dropped, so the member's containing namespace is compared
            // against the root namespace.
            memberEnvoyInfoQualifiedName = memberEnvoyInfoQualifiedName.BeginningSegment;

            if (memberEnvoyInfoQualifiedName.BeginsWith(rootNamespaceqName))
            {
                return !memberEnvoyInformation.OverridingModelDefinitionType.IsEmpty();
            }

            return false;
        }

        // For the purposes of compiling a dynamic component, we always assume the root is string.Empty / QualifiedName.Empty, which means blank root namespace.
        private QualifiedName MakeRelativeQualifiedNameToComponentRoot(QualifiedName absoluteName)
        {
            // For a general component, the root is any namespace, so this is a really easy calculation.
            return QualifiedName.MakeRelativeQualifiedName(ComponentDefinition.ReferencingEnvoy.ParentScope.MakeAbsoluteQualifiedName(),
                absoluteName);
        }

        // Always works, i.e. if relativeQualifiedName is Foo::Bar::Baz::Qux, and then if we find the "Bar" namespace in the tree, we will create
        // Bar as well as Baz (and if Baz already exists, no problem). If we can't find Bar in the tree, we create it, then search for Baz in Bar (this
        // traverses into the subspace of component root).
        private NamespaceIR FindOrCreateNamespace(QualifiedName relativeQualifiedName, ComponentRoot componentRoot,
            Dictionary<QualifiedName, NamespaceIR> namespaceSearchTable)
        {
            NamespaceIR namespaceInHierarchy;

            // A namespace already in the table is reused, so the same name is never created or
            // added twice.
            if (namespaceSearchTable.TryGetValue(relativeQualifiedName, out namespaceInHierarchy))
            {
                return namespaceInHierarchy;
            }

            // Namespace is not found. We need to create it, as well as its parent namespace (which we may also need to create).
            NamespaceIR parentInIRHierarchy;

            // A single identifier sits directly under the global namespace; longer names first
            // recurse to create every missing ancestor. For example, A::B::C creates A, then A::B,
            // then C.
            if (relativeQualifiedName.NumberOfIdentifiers == 1)
            {
                // Base case. Namespace you're looking for is a child of the Global Namespace.
                parentInIRHierarchy = componentRoot.GlobalNamespace;
            }
            else
            {
                parentInIRHierarchy = FindOrCreateNamespace(relativeQualifiedName.BeginningSegment, componentRoot, namespaceSearchTable);
            }

            NamespaceIR namespaceToAddToHierarchy = NamespaceIR.Create(parentInIRHierarchy, relativeQualifiedName.Last);

            parentInIRHierarchy.AddSubspace(namespaceToAddToHierarchy);
            // Each new namespace is recorded so that later lookups and recursive calls reuse it.
            namespaceSearchTable.Add(relativeQualifiedName, namespaceToAddToHierarchy);

            return namespaceToAddToHierarchy;
        }

        private void BuildCompilerSymbolTables(ComponentRoot componentRoot)
        {
            if (ComponentDefinition != null)
            {
                componentRoot.ComponentCompilerSymbolTable = BuildCompilerSymbolTable(componentRoot, ComponentDefinition.CompilerSymbolTable);
            }

            if (ActiveComponentConfiguration != null)
            {
                componentRoot.ComponentConfigurationCompilerSymbolTable = BuildCompilerSymbolTable(componentRoot, ActiveComponentConfiguration.CompilerSymbolTable);
            }
        }

        private CompilerSymbolTableIR BuildCompilerSymbolTable(ComponentRoot componentRoot, NationalInstruments.SourceModel.CompilerSymbolTable sourceModelSymbolTable)
        {
            // A missing source table yields null instead of an empty table.
            if (sourceModelSymbolTable == null)
            {
                return null;
            }

            CompilerSymbolTableIR returnIR = new CompilerSymbolTableIR(componentRoot);
            returnIR.SetSourceModelIds(sourceModelSymbolTable);

            foreach (var sourceModelSymbol in sourceModelSymbolTable.CompilerSymbols)
            {
                // Symbols are copied in the source table's order, and each one keeps its name,
                // value and source link.
                CompilerSymbol symbolIR = new CompilerSymbol(returnIR, sourceModelSymbol.Name, sourceModelSymbol.Value);
                symbolIR.SetSourceModelIds(sourceModelSymbol);
                returnIR.AddSymbol(symbolIR);
            }

            return returnIR;
        }

        private void CreateAndAddComponentMember(NamespaceIR parentNamespace, EnvoyInformation envoyInformation)
        {
            var dfirRoot = parentNamespace.DfirRoot;
            var componentRoot = dfirRoot.GetComponentRoot();
            var topLevelState = this.GetTopLevelState(envoyInformation);
            var exportedState = this.GetExportedState(envoyInformation);
            var alwaysIncludedState = this.GetAlwaysIncludedState(envoyInformation);
            var memberName = CreateCompileSpecification(envoyInformation);
            var memberBuildSpec = GetMemberBuildSpec(parentNamespace.DfirRoot.BuildSpec, memberName);
            var memberSpec = new CompileSpecification(memberName, memberBuildSpec);
            ComponentMember memberIR = ComponentMember.Create(parentNamespace,
                memberSpec,
                envoyInformation.OverridingModelDefinitionType,
                topLevelState,
                exportedState,
                alwaysIncludedState);

            memberIR.SetSourceModelIds(CreateSourceModelId(componentRoot, envoyInformation));

            // Add to parent namespace. This should be done before defining dependencies to ensure
            // that the component member is part of the src IR.
            parentNamespace.AddComponentMember(memberIR);

            if (this.ShouldComponentHaveDependencyToMember(memberIR))
            {
                var memberDfirDependencies = GetDfirDependencyForRootMember(memberIR).ToEnumerable();
                // No dependency is added when the member yields none.
                if (memberDfirDependencies.Any())
                {
                    // Dependencies are attached now only when the eager toggle is on and this is
                    // not a component build. Otherwise they are queued on the component root for
                    // lazy creation.
                    if (this.ShouldEstablishDependenciesDuringDfirBuild(dfirRoot.BuildSpec.IsComponentBuild()))
                    {
                        dfirRoot.AddDependencies(memberIR, memberDfirDependencies);
                    }
                    else
                    {
                        componentRoot.AddDependenciesForLazyDependencyCreation(memberDfirDependencies);
                    }
                }
            }

            // The subclass hook runs last, so it sees the member after its placement and
            // dependencies are settled.
            UpdateComponentMember(memberIR, envoyInformation);
        }

        private TopLevelState GetTopLevelState(EnvoyInformation envoyInformation)
        {
            // Membership in the configuration's top-level list decides the state; anything not
            // listed is treated as not top level.
            if (!ActiveComponentConfiguration.TopLevelMembers.Contains(envoyInformation))
            {
                return TopLevelState.NotTopLevel;
            }

            return TopLevelState.TopLevel;
        }

        private ExportedState GetExportedState(EnvoyInformation envoyInformation)
        {
            if (!ActiveComponentConfiguration.ExportedMembers.Contains(envoyInformation))
            {
                return ExportedState.NotExported;
            }

            return ExportedState.Exported;
        }

        private AlwaysIncludedState GetAlwaysIncludedState(EnvoyInformation envoyInformation)
        {
            if (!ActiveComponentConfiguration.AlwaysIncludedMembers.Contains(envoyInformation))
            {
                return AlwaysIncludedState.NotAlwaysIncluded;
            }

            return AlwaysIncludedState.AlwaysIncluded;
        }

        private void CreateAndAddSupportFile(NamespaceIR parentNamespace, EnvoyInformation memberEnvoyInformation)
        {
            var supportFile = CreateSupportFile(parentNamespace, memberEnvoyInformation);
            supportFile.SetSourceModelIds(CreateSourceModelId(supportFile.DfirRoot.GetComponentRoot(), memberEnvoyInformation));
            parentNamespace.DfirRoot.GetComponentRoot().AddSupportFile(supportFile);

            // Support file dependencies exist only with the external file compile toggle on;
            // otherwise the file is recorded but nothing depends on it.
            if (CompilerFeatureToggles.IsExternalFileCompileEnabled && ShouldHaveDependencyToSupportFile(supportFile))
            {
                AddDfirDependenciesOnSupportFile(parentNamespace, supportFile);
            }
        }

        private SupportFile CreateSupportFile(NamespaceIR parentNamespace, EnvoyInformation memberEnvoyInformation)
        {
            var supportFileAlwaysIncludedState = GetAlwaysIncludedState(memberEnvoyInformation);
            var supportFilePath = CalculateSupportFileStoragePath(memberEnvoyInformation, ComponentDefinition);

            // A compile specification is attached only when external files compile, which matches
            // the dependency in AddDfirDependenciesOnSupportFile that reads it.
            if (CompilerFeatureToggles.IsExternalFileCompileEnabled)
            {
                var memberName = CreateCompileSpecification(memberEnvoyInformation);
                var memberBuildSpec = GetMemberBuildSpec(parentNamespace.DfirRoot.BuildSpec, memberName);

                var compileSpec = new CompileSpecification(memberName, memberBuildSpec);
                return new SupportFile(
                    parentNamespace,
                    memberEnvoyInformation.Name.Last,
                    supportFileAlwaysIncludedState,
                    supportFilePath,
                    compileSpec);
            }

            return new SupportFile(parentNamespace, memberEnvoyInformation.Name.Last, supportFileAlwaysIncludedState, supportFilePath);
        }

        private void AddDfirDependenciesOnSupportFile(NamespaceIR parentNamespace, SupportFile supportFile)
        {
            var dfirRoot = parentNamespace.DfirRoot;
            var componentRootIR = dfirRoot.GetComponentRoot();
            var dependencies = GetDfirDependencyForAlwaysIncludedSupportFile(supportFile).ToEnumerable();
            if (ShouldEstablishDependenciesDuringDfirBuild(dfirRoot.BuildSpec.IsComponentBuild()))
            {
                dfirRoot.AddDependencies(supportFile, dependencies);
            }
            else
            {
                componentRootIR.AddDependenciesForLazyDependencyCreation(dependencies);
            }
        }

        private string CalculateSupportFileStoragePath(EnvoyInformation envoyInformation, ComponentDefinition componentDefinition)
        {
            var parentNamespacePath = CalculateNamespaceStoragePath(componentDefinition, envoyInformation);

            return ComponentPathUtilities.CalculateComponentMemberStoragePath(string.Empty,
                parentNamespacePath,
                envoyInformation.Name.Last,
                envoyInformation.ModelDefinitionType,
                componentDefinition.ReferencingEnvoy.Project);
        }

        // Calculates the path under root component hierarchy. For Example, the storage location for ns1::ns2::ns3::Member would be Ns1\Ns2\Ns3
        private string CalculateNamespaceStoragePath(ComponentDefinition componentDefinition, EnvoyInformation envoyInformation)
        {
            QualifiedName rootNamespace;
            // A pending new root namespace takes precedence over the current one, so paths follow
            // the renamed root.
            if (componentDefinition.NewRootNamespace != null)
            {
                rootNamespace = componentDefinition.NewRootNamespace.MakeAbsoluteQualifiedName();
            }
            else
            {
                rootNamespace = componentDefinition.RootNamespace.MakeAbsoluteQualifiedName();
            }

            var envoyInformationAbsoluteQualifiedName = envoyInformation.MakeAbsoluteQualifiedName();
            // The last identifier, the member itself, is removed to leave its namespace. For
            // example, ns1::ns2::Member becomes ns1::ns2.
            QualifiedName trimmedEnvoyInformationQualifiedName = envoyInformationAbsoluteQualifiedName.RemoveIdentifiers(envoyInformationAbsoluteQualifiedName.NumberOfIdentifiers - 1, 1);
            // Each remaining identifier becomes one path segment, relative to the root namespace.
            return LongPath.Combine(QualifiedName.MakeRelativeQualifiedName(rootNamespace, trimmedEnvoyInformationQualifiedName).Split().Select(qname => qname.Last).ToArray());
        }

        private BuildSpec GetMemberBuildSpec(BuildSpec componentBuildSpec, CompilableDefinitionName memberName)
        {
            // Every member gets its symbol table from the aggregation service, while reusing the
            // component's target compiler identity.
            var memberSpecificSymbolTable = ComponentSymbolTableService.ComputeMemberSymbolTable();
            return new BuildSpec(componentBuildSpec.TargetCompilerIdentity, memberSpecificSymbolTable);
        }

        private CompilableDefinitionName CreateCompileSpecification(EnvoyInformation envoyInformation)
        {
            return new CompilableDefinitionName(envoyInformation.MakeAbsoluteQualifiedName(), ComponentDefinition.ComponentName);
        }

        private ExtendedQualifiedName CreateSourceModelId(ComponentRoot componentRoot, EnvoyInformation envoyInformation)
        {
            return componentRoot.DfirRoot.Name.CreateExtendedQualifiedName().CreateContentName(envoyInformation.Identifier);
        }

        private DfirDependency GetDfirDependencyForRootMember(ComponentMember componentMember)
        {
            return new RunnableExistenceDependency(componentMember.NameAsDependencyName);
        }

        /// <summary>
        /// The dependencies on a root member when its envoy is at hand (the older form, which GllIRBuilder still
        /// overrides for libraries built as GLLs); by default the member's existence dependency.
        /// </summary>
        [Obsolete("The builder works from envoy snapshots; kept for the GLL builder's override until the TreatSourceLibrariesAsGlls toggle goes.")]
        protected virtual IEnumerable<DfirDependency> GetDfirDependencyForRootMember(Envoy memberEnvoy, ComponentMember componentMember)
        {
            yield return GetDfirDependencyForRootMember(componentMember);
        }

        private DfirDependency GetDfirDependencyForAlwaysIncludedSupportFile(SupportFile supportFile)
        {
            return new RunnableExistenceDependency(supportFile.CompileSpecification.AsDependencyName);
        }

        /// <summary>
        /// Specifies whether or not the ComponentMember should have a dependency to it to pull it into the build graph.
        /// </summary>
        /// <param name="componentMember">The ComponentMember that forms the basis of the decision.</param>
        /// <returns>Boolean indicating whether or not the member should have a dependency.</returns>
        protected virtual bool ShouldComponentHaveDependencyToMember(ComponentMember componentMember)
        {
            // By default, only hierarchy roots get a dependency pulling them into the build graph.
            return componentMember.IsHierarchyRoot;
        }

        /// <summary>
        /// Specifies whether or not the supportFile should have a dependency to it to pull it into the build graph.
        /// </summary>
        /// <param name="supportFile">The ComponentMember that forms the basis of the decision.</param>
        /// <returns>Boolean indicating whether or not the supportFile should have a dependency.</returns>
        protected virtual bool ShouldHaveDependencyToSupportFile(SupportFile supportFile)
        {
            return supportFile.AlwaysIncludedState == AlwaysIncludedState.AlwaysIncluded;
        }

        /// <summary>
        /// Specifies whether compiler should establish the dependency during DFIR build or compile stage.
        /// </summary>
        /// <param name="isForComponentBuild">Indicates whether it is a component build<value>true</value> or
        /// if it is an intermediate build<value>false</value>.</param>
        protected virtual bool ShouldEstablishDependenciesDuringDfirBuild(bool isForComponentBuild)
        {
            var isEagerCompileAndMemberDependenciesEnabled = CompilerFeatureToggles.IsComponentEagerCompileAndMemberDependenciesEnabled;
            // Build-time dependencies require the eager toggle, and they are never set up for a
            // full component build.
            return isEagerCompileAndMemberDependenciesEnabled && !isForComponentBuild;
        }
    }
}
