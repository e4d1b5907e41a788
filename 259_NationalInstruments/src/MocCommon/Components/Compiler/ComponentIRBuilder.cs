using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// This class will be used to create the IR for the new component type.
    /// </summary>
    public abstract class ComponentIRBuilder : IComponentIRBuilder
    {
        private const string TypeDefinitionKeyword = "NationalInstruments.MocCommon.Modeling.TypeDefinition";

        /// <summary>
        /// Gets the runtime type that is assigned to the DfirRoot created by this builder.
        /// </summary>
        public abstract DfirRootRuntimeType RuntimeType { get; }

        /// <summary>
        /// Function to build the dependency for the root component member.
        /// </summary>
        /// <param name="memberEnvoy">The current member envoy.</param>
        /// <param name="componentMember">The current component member.</param>
        /// <returns>Dependency go to the component member</returns>
        protected virtual IEnumerable<DfirDependency> GetDfirDependencyForRootMember(Envoy memberEnvoy,
            ComponentMember componentMember)
        {
            yield return new RunnableExistenceDependency(componentMember.SpecAndQName);
        }
        
        /// <summary>
        /// Returns whether this ComponentDefinition should have a dependency from itself to a member.
        /// </summary>
        /// <param name="memberEnvoy">The member</param>
        /// <param name="componentMember">The current component member.</param>
        /// <returns>A value indicating whether this ComponentDefinition should depend on a member.</returns>
        protected virtual bool ShouldComponentHaveDependencyToMember(Envoy memberEnvoy,
            ComponentMember componentMember)
        {
            return componentMember.IsHierarchyRoot && memberEnvoy.GetOwningComponentDefinitionEnvoy() == ComponentDefinitionEnvoy;
        }
        
        /// <summary>
        /// Determines if dependencies are created during the Dfir build process or delayed to when they are needed by broken dependency resolution
        /// </summary>
        /// <param name="isForComponentBuild">For component builds we never create the dependencies eagerly because they are generated in a separate build.</param>
        protected virtual bool ShouldEstablishDependenciesDuringDfirBuild(bool isForComponentBuild)
        {
            return CompilerFeatureToggles.IsComponentEagerCompileAndMemberDependenciesEnabled && !isForComponentBuild;
        }
        
        /// <summary>
        /// This method will create the component root for the new component type being supported.
        /// This should create an instance of the specific component root for the new component type.
        /// </summary>
        protected abstract ComponentRoot CreateComponentRoot(DfirRoot dfirRoot, XName targetedPlatform);

        /// <summary>
        /// This method allows any additional manipulation of the component root.
        /// </summary>
        /// <param name="componentRoot">The root component.</param>
        protected virtual void UpdateComponentRoot(ComponentRoot componentRoot) { }

        /// <summary>
        /// This method allows any additional manipulation of the IR for children members.
        /// </summary>
        /// <param name="componentMember">The current component member.</param>
        /// <param name="memberEnvoy">The corresponding envoy.</param>
        protected virtual void UpdateComponentMember(ComponentMember componentMember, Envoy memberEnvoy) { }

        /// <summary>
        /// Gets the <see cref="ComponentDefinition"/> associated with this <see cref="ComponentDefinitionEnvoy"/>.
        /// </summary>
        protected ComponentDefinition ComponentDefinition { get; private set; }

        /// <summary>
        /// Gets the active <see cref="ComponentConfiguration"/> associated with this <see cref="ComponentDefinitionEnvoy"/>.
        /// </summary>
        protected ComponentConfiguration ActiveComponentConfiguration { get; private set; }
        
        /// <summary>
        /// Gets the <see cref="ComponentDefinitionEnvoy"/> that this component builder was initially created with.
        /// </summary>
        /// <remarks>
        /// The environment for this envoy is essentially unwound to what would be the environment if the #cd
        /// preprocessor symbol was defined via the command line.  In other words, it's how we can be guaranteed the 
        /// intrinsic configuration for the component and be assured no other unknown configurations were applied.  In
        /// this way, we can use the component definition's EnvoyId as the EnvoyId for the entire component.
        /// </remarks>
        protected Envoy ComponentDefinitionEnvoy { get; private set; }
        
        private ComponentSymbolTableAggregationService ComponentSymbolTableService { get; set; }

        /// <summary>
        /// Builds intermediate representation for the component specified by <see cref="componentEnvoy"/>.
        /// </summary>
        /// <param name="componentEnvoy">The envoy that specifies the component to build.</param>
        /// <param name="prebuildFunctor">An optional function to be called after the DfirRoot is created but before the ComponentRoot is created.</param>
        /// <returns>The DfirRoot that represents the built intermediate representation.</returns>
        public DfirRoot Build(Envoy componentEnvoy, Action<DfirRoot> prebuildFunctor)
        {
            Verifier.VerifyArgumentIsNotNull(componentEnvoy, "componentEnvoy");
            Verifier.VerifyArgumentIsNotNull(prebuildFunctor, "prebuildFunctor");

            // These properties are overwritten on each call, so one builder instance holds the
            // state of only the most recent Build call.
            ComponentDefinitionEnvoy = componentEnvoy;
            // First() throws if the envoy offers no symbol table aggregation service; member build
            // specs depend on it in GetMemberBuildSpec.
            ComponentSymbolTableService = ComponentDefinitionEnvoy.QueryService<ComponentSymbolTableAggregationService>().First();
            ComponentDefinition = componentEnvoy.GetAssociatedComponentDefinition();
            ActiveComponentConfiguration = componentEnvoy.GetActiveComponentConfiguration();

            // With no component definition, the empty content id is used, so the root still gets a
            // name.
            var dfirRoot = CreateDfirRoot(componentEnvoy.CreateContentExtendedQualifiedName(ComponentDefinition?.Identifier ?? ContentId.EmptyId));

            // Runs after the DfirRoot has its name, source model id and runtime type, but before
            // any component root exists, so the callback sees an empty graph it may still adjust.
            prebuildFunctor(dfirRoot);

            //set the component root property. Platform var is for component extension points.
            var componentRoot = CreateComponentRoot(dfirRoot, ComponentDefinitionEnvoy.QueryInheritedService<ITargetPlatformService>().FirstOrDefault()?.PlatformXName);
            // The subclass must return a component root; a null one would fail in SetComponentRoot
            // and in every later step that reads component properties.
            Core.Log.Assert(!(componentRoot is null), "The sub-class must actually create a component root!");
            // The root is attached before configuration because later steps reach it back through
            // DfirRoot.GetComponentRoot when adding support files and dependencies.
            dfirRoot.SetComponentRoot(componentRoot);
            ConfigureComponentRoot(componentRoot);
            // The subclass hook runs last, so it sees the fully built namespace hierarchy, symbol
            // tables and source directory.
            UpdateComponentRoot(componentRoot);

            return dfirRoot;
        }

        /// <summary>
        /// Creates an empty DfirRoot object.
        /// </summary>
        private DfirRoot CreateDfirRoot(ExtendedQualifiedName componentEditorName)
        {
            // The block diagram is given the same source model id as the root because code that
            // resolves the root expects it to contain the diagram under that id.
            var dfirRoot = DfirRoot.Create(componentEditorName);
            dfirRoot.SetSourceModelId(componentEditorName.CreateContentName(componentEditorName.SourceModelId));
            
            // There's a dependency that DfirRoot's Contains the BD. So, the BD should have the same source model id as the DfirRoot.
            dfirRoot.BlockDiagram.SetSourceModelId(componentEditorName.CreateContentName(componentEditorName.SourceModelId));

            // It is also important to set the build type here.
            dfirRoot.RuntimeType = RuntimeType;

            return dfirRoot;
        }

        /// <summary>
        /// This method appropriately assigns the properties into the ComponentRoot
        /// </summary>
        private void ConfigureComponentRoot(ComponentRoot componentRoot)
        {
            // Symbol tables are built even when there is no active configuration; each missing
            // source table just leaves its property null.
            BuildCompilerSymbolTables(componentRoot);

            // Without an active configuration, no namespace hierarchy, subtype properties or
            // source directory are set, and the root stays almost empty.
            if (ActiveComponentConfiguration != null)
            {
                componentRoot.ComponentSubtypeSemanticProperties = ActiveComponentConfiguration.ComponentSubtype.ComponentSubtypeSemanticProperties;
                componentRoot.SupportedFileTypes = ActiveComponentConfiguration.ComponentSubtype.SupportedFileTypes;

                componentRoot.RootNamespaceName = ActiveComponentConfiguration.ComponentDefinition.RootNamespace.MakeAbsoluteQualifiedName();
                componentRoot.ProtectWhenBuilt = ActiveComponentConfiguration.ComponentDefinition.ProtectWhenBuilt;

                // The source directory is used for referencing the compile code for files that don't have absolute paths in file references. If there isn't a
                // path in the XML, this will result in a blank string that causes the VI to break. As a fall back, you use the project's default
                // save directory at this point (path of the project file if you have one).
                var filePath = ComponentDefinitionEnvoy.GetFilePath();
                // Fallback order: the component file's directory, then the project root directory,
                // then the feature set's default save directory. Each is used only if the one
                // before it gave an empty string.
                if (!string.IsNullOrEmpty(filePath))
                    componentRoot.ComponentSourceDirectory = LongPath.GetDirectoryName(filePath);
                if (string.IsNullOrEmpty(componentRoot.ComponentSourceDirectory))
                    componentRoot.ComponentSourceDirectory = ComponentDefinitionEnvoy.Project.RootDirectoryPath;
                if (string.IsNullOrEmpty(componentRoot.ComponentSourceDirectory))
                    componentRoot.ComponentSourceDirectory = ComponentDefinitionEnvoy.Project.FeatureSet.DefaultProjectSaveDirectory;
            
                // The whole member hierarchy is read under the model read lock, so the envoy tree
                // cannot change partway through the walk.
                using (ComponentDefinition.AcquireModelReadLock())
                {
                    // The global namespace has an empty name; subspaces below it take the last
                    // segment of their envoy name.
                    componentRoot.GlobalNamespace = Namespace.Create(componentRoot, string.Empty);

                    CreateComponentIRHierarchy(componentRoot.GlobalNamespace, ComponentDefinition.AssociatedEnvoyHierarchyRoot);
                }
            }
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

        /// <summary>
        /// Copies each source model symbol into a new compiler symbol that keeps a source model id
        /// pointing back at the original. A null source table gives a null result, not an empty
        /// table.
        /// </summary>
        private NationalInstruments.Dfir.Component.CompilerSymbolTable BuildCompilerSymbolTable(ComponentRoot componentRoot, NationalInstruments.SourceModel.CompilerSymbolTable sourceModelSymbolTable)
        {
            if (sourceModelSymbolTable is null)
            {
                return null;
            }

            var symbolTable = new NationalInstruments.Dfir.Component.CompilerSymbolTable(componentRoot);
            symbolTable.SetSourceModelId(sourceModelSymbolTable);

            foreach (var sourceModelCompilerSymbol in sourceModelSymbolTable.CompilerSymbols)
            {
                var compilerSymbol = new NationalInstruments.Dfir.Component.CompilerSymbol(symbolTable, sourceModelCompilerSymbol.Name, sourceModelCompilerSymbol.Value);
                compilerSymbol.SetSourceModelId(sourceModelCompilerSymbol);
                symbolTable.AddSymbol(compilerSymbol);
            }

            return symbolTable;
        }

        /// <summary>
        /// Recursive walk: scoping envoys become namespaces and are descended into, external files
        /// become support files, and everything else becomes a component member.
        /// </summary>
        private void CreateComponentIRHierarchy(
            Namespace namespaceElement,
            Envoy envoy)
        {
            foreach (var childEnvoy in envoy.Envoys)
            {
                // Create a Namespace if we got a scoping envoy.
                if (childEnvoy.IsScopingEnvoy())
                {
                    CreateAndAddSubspace(namespaceElement, childEnvoy);
                }
                else if (childEnvoy.IsExternalFile())
                {
                    CreateAndAddSupportFile(namespaceElement, childEnvoy);
                }
                else
                {
                    CreateAndAddComponentMember(namespaceElement, childEnvoy);
                }
            }
        }

        private void CreateAndAddComponentMember(Namespace parentNamespace, Envoy memberEnvoy)
        {
            var dfirRoot = parentNamespace.DfirRoot;
            var componentRoot = dfirRoot.GetComponentRoot();
            
            // The top-level, exported and always-included flags are read from the active
            // configuration, so this path requires ActiveComponentConfiguration to be non-null,
            // which ConfigureComponentRoot guarantees.
            var topLevelValue = ActiveComponentConfiguration.IsTopLevelEnvoy(memberEnvoy) ? TopLevelState.Yes : TopLevelState.No;
            var exportedValue = ActiveComponentConfiguration.IsExportedEnvoy(memberEnvoy) ? ExportedState.Yes : ExportedState.No;
            var alwaysIncluded = ActiveComponentConfiguration.IsAlwaysIncludedEnvoy(memberEnvoy) ? AlwaysIncludedState.Yes : AlwaysIncludedState.No;

            // Make absolute name, used for referencing the member in the component.
            var memberName = CreateExtendedQualifiedNameForItemUnderActualTarget(memberEnvoy);
            var dfirQualifiedName = new SpecAndQName(GetMemberBuildSpec(parentNamespace.DfirRoot.BuildSpec, memberName), memberName);
            
            ComponentMember newMember;
            // Type definitions become GTypeMembers, which also receive member functions below;
            // every other member becomes a plain ComponentMember that carries an inlined flag.
            if (memberEnvoy.OverridingModelDefinitionType == (BindingKeyword)TypeDefinitionKeyword)
            {
                var gTypeDefinitionCache = memberEnvoy.GetGTypeDefinitionCache();
                // If the type definition cache or its data type is missing, the member is treated
                // as not being an object class.
                bool ObjectTypeClass = gTypeDefinitionCache?.DataType.IsClass() ?? false;
                newMember = GTypeMember.Create(parentNamespace, dfirQualifiedName, memberEnvoy.OverridingModelDefinitionType, 
                    topLevelValue, exportedValue, alwaysIncluded, ObjectTypeClass);
            }
            else
            {
                var inlined = ComponentMemberAccessibilityProvider.IsMemberInlined(memberEnvoy);
                newMember = ComponentMember.Create(parentNamespace, dfirQualifiedName, memberEnvoy.OverridingModelDefinitionType, 
                    topLevelValue, exportedValue, alwaysIncluded, inlined);
            }
            
            newMember.SetSourceModelId(memberEnvoy);
            // The member is added to its namespace before its functions are created, because
            // GTypeMemberFunction.Create takes the member as its parent.
            parentNamespace.AddComponentMember(newMember);

            if (memberEnvoy.OverridingModelDefinitionType == (BindingKeyword)TypeDefinitionKeyword)
            {
                CreateAllGTypeMemberFunctions(
                    memberEnvoy,
                    (GTypeMember) newMember);
            }

            //Only actual top-level members should have an inherent dependency. In particular, subsidiary members should not
            if (ShouldComponentHaveDependencyToMember(memberEnvoy, newMember))
            {
                var dfirComponentDependency = GetDfirDependencyForRootMember(memberEnvoy, newMember);
                // The dependency sequence is lazy and is enumerated again when used; an empty
                // sequence adds nothing.
                if (dfirComponentDependency.Any())
                {
                    // For regular component, the dependency could still be pointing to something that doesn't exist.
                    // Still need to keep the functionality for broken dependency resolution. If it's a component build,
                    // we don't establish the dependency because there is nothing to resolve the dependency once it is broken.
                    if (ShouldEstablishDependenciesDuringDfirBuild(dfirRoot.BuildSpec.IsComponentBuild()))
                    {
                        dfirRoot.AddDependencies(newMember, dfirComponentDependency);
                    }
                    else
                    {
                        componentRoot.AddDependenciesForLazyDependencyCreation(dfirComponentDependency);
                    }
                }
            }
            
            // The subclass hook runs after the member, its functions and its dependencies already
            // exist.
            UpdateComponentMember(newMember, memberEnvoy);
        }

        private void CreateAllGTypeMemberFunctions(Envoy memberEnvoy, GTypeMember gTypeMember)
        {
            // The direct cast throws if the referenced envoy manager is of some other type; a null
            // manager falls back to the cache.
            var gTypeEnvoyManagerFile = (EnvoyManagerFile)memberEnvoy.GetReferencedEnvoyManager();
            if (!(gTypeEnvoyManagerFile is null))
            {
                // If we can get the envoy manager, we can construct the GType members and the relations are there. If the
                // result is null, we use the GTypeDefinitionCache for non-virtual GType functions.
                CreateAllGTypeMemberFunctionsFromEnvoyManagerFile(
                    gTypeEnvoyManagerFile,
                    gTypeMember);
                return;
            }
            CreateAllGTypeMemberFunctionsFromCache(memberEnvoy, gTypeMember);
        }

        private void CreateAllGTypeMemberFunctionsFromCache(Envoy gTypeEnvoy,
            GTypeMember gTypeMember)
        {
            var gTypeCache = gTypeEnvoy.GetGTypeDefinitionCache();
            if (gTypeCache is null)
            {
                return;
            }

            // The cache path never creates virtual functions, because those have an empty model
            // definition type and are skipped.
            foreach (var memberName in gTypeCache.DependencyTargetNames)
            {
                var modelDefinitionType = gTypeCache.GetMemberFunctionModelDefinitionType(memberName.Last);
                // When checking the result from cache. we need to also exclude the virtual functions.
                if (modelDefinitionType != BindingKeyword.Empty)
                {
                    CreateGTypeMemberFunctionFromCache(memberName, gTypeMember, gTypeEnvoy, modelDefinitionType);
                }
            }
        }
        
        private void CreateAllGTypeMemberFunctionsFromEnvoyManagerFile(EnvoyManagerFile envoyManagerFile,
            GTypeMember componentMember)
        {
            // Only source file references under the root definition become member functions; other
            // child envoys are ignored.
            var memberEnvoys = envoyManagerFile.RootDefinitionEnvoy.Envoys.Where(item => item.IsSourceFileReference());
            foreach (var memberEnvoy in memberEnvoys)
            {
                var isInlined = ComponentMemberAccessibilityProvider.IsMemberInlined(memberEnvoy);
                CreateGTypeMemberFunctionWithMemberEnvoy(componentMember, memberEnvoy, isInlined);
            }
        }
        
        private GTypeMemberFunction CreateGTypeMemberFunctionWithMemberEnvoy(GTypeMember parentGType, Envoy memberEnvoy, bool isInlined)
        {
            var memberName = CreateExtendedQualifiedNameForItemUnderActualTarget(memberEnvoy);
            var dfirQualifiedName = GetMemberBuildSpec(parentGType.DfirRoot.BuildSpec, memberName);
            
            var gTypeMemberFunction = GTypeMemberFunction.Create(parentGType, dfirQualifiedName, memberName,
                memberEnvoy.OverridingModelDefinitionType, isInlined);
            gTypeMemberFunction.SetSourceModelId(memberEnvoy);
            return gTypeMemberFunction;
        }
        
        private void CreateGTypeMemberFunctionFromCache(QualifiedName memberName,
            GTypeMember gTypeMember, Envoy gTypeEnvoy, BindingKeyword modelDefinitionType)
        {
            // The cache holds names relative to the component, so they are prefixed with the
            // component definition's absolute parent scope to match the names made from envoys.
            var parentScope = ComponentDefinitionEnvoy.ParentScope.MakeAbsoluteQualifiedName();

            // Convert memberName into a fully-qualified name such that we can find the envoy.
            // Note the following merges two names together:
            // parentScope: ("TelveRex", "TelveRex", "Source", "Source", "User") + Member names: ("ClassName", BD). 
            var memberNameWithParentScope = QualifiedName.Join(
                parentScope, 
                memberName);
            var overridingMemberName = ExtendedQualifiedName.CreateDefinitionName(memberNameWithParentScope,
                ComponentDefinition.ComponentName);
            var dfirQualifiedName = GetMemberBuildSpec(
                gTypeMember.DfirRoot.BuildSpec,
                overridingMemberName);
            
            var inlined = ComponentMemberAccessibilityProvider.IsGTypeMemberFunctionInlined(gTypeEnvoy,
                memberName.Last);
            // Create is called only for its side effect of attaching the function to gTypeMember;
            // its return value is not needed.
            GTypeMemberFunction.Create(gTypeMember, dfirQualifiedName, overridingMemberName,
                modelDefinitionType, inlined);
        }

        private void CreateAndAddSubspace(Namespace parentNamespace, Envoy subspaceEnvoy)
        {
            // Create the subspace.
            var subspace = Namespace.Create(parentNamespace, subspaceEnvoy.Name.Last);
            subspace.SetSourceModelId(subspaceEnvoy);
            parentNamespace.AddSubspace(subspace);

            // Create the children.
            CreateComponentIRHierarchy(subspace, subspaceEnvoy);
        }
        
        private void CreateAndAddSupportFile(Namespace parentNamespace, Envoy supportFileEnvoy)
        {
            var alwaysIncluded = ActiveComponentConfiguration.IsAlwaysIncludedEnvoy(supportFileEnvoy) ? AlwaysIncludedState.Yes : AlwaysIncludedState.No;
            var supportFile = new SupportFile(parentNamespace, supportFileEnvoy.Name.Last, alwaysIncluded);
            supportFile.SetSourceModelId(supportFileEnvoy);
            // Support files are registered on the component root rather than the namespace,
            // although the namespace is still given as the parent.
            parentNamespace.DfirRoot.GetComponentRoot().AddSupportFile(supportFile);
        }

        /// <summary>
        /// This method creates a <see cref="ExtendedQualifiedName"/> for a child decidable design entity under its actual target.
        /// </summary>
        /// <remarks>
        /// The <see cref="ExtendedQualifiedName"/> generated by this method will be absolute and the component's name
        /// and source model ID will be included in the ExtendedQualifiedName, but the name returned by this method
        /// will not contain the name of the component itself.
        ///
        /// Thus, if you have a VI
        ///
        ///     TelveRex.lvlib::TelveRex.Source.Source.Tasks::InitiateAcquisition.vi
        ///
        /// this method will produce an ExtendedQualifiedName of
        ///
        ///     [TelveRex.lvlib::TelveRex.Source.Source.User,Tasks::InitiateAcquisition.vi,TelveRexId]
        ///
        /// This method is different from <see cref="DfirResolvers.CreateExtendedQualifiedNameForItemUnderActualTarget"/> in that
        /// it makes the ExtendedQualifiedName absolute.  That is, the name is interpreted from the root of the project, not
        /// relative to the parent component name.
        /// </remarks>
        private ExtendedQualifiedName CreateExtendedQualifiedNameForItemUnderActualTarget(Envoy envoy)
        {
            // The name relative to the referencing envoy's scope is joined under the definition
            // envoy's absolute scope, so the target segment is dropped, as in the example above.
            var parentScope = ComponentDefinition.ReferencingEnvoy.ParentScope;
            var parentWithoutTarget = ComponentDefinitionEnvoy.ParentScope.MakeAbsoluteQualifiedName();
            var actualEnvoyName = envoy.MakeRelativeQualifiedName(parentScope);
            var extendedResultName = QualifiedName.Join(parentWithoutTarget, actualEnvoyName);

            return ExtendedQualifiedName.CreateDefinitionName(
                extendedResultName,
                ComponentDefinition.ComponentName);
        }

        private BuildSpec GetMemberBuildSpec(BuildSpec componentBuildSpec, ExtendedQualifiedName memberName)
        {
            //Create a new qname for the ref contained in the component.
            //For now, we use the component's name as this enables us to map from the component's objfile's qname to a filepath.
            //There are probably other ways to do this, but this has the nice property of reusing existing namemangling techniques.
            var qnWithoutComponentName = memberName.Name;
            // Replaces the first identifier of the member name with the first part of the
            // component's output name, so each member object file is named under the component's
            // output. Each member gets its own ObjFile spec that shares the component's target
            // compiler.
            return new BuildSpec(
                ExtendedQualifiedName.CreateName(qnWithoutComponentName.ReplaceIdentifier(componentBuildSpec.OutputName.Name.First, 0)
                    ,memberName.ComponentName
                    ,memberName.ExtraInfo
                    , memberName.SourceModelId
                    , memberName.SubpartId),
                "ObjFile",
                ComponentSymbolTableService.ComputeMemberSymbolTable(),
                componentBuildSpec.TargetCompiler,
                new[] { memberName }
            );
        }
    }
}
