using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.CommonModel.Transforms;
using NationalInstruments.Core;
using NationalInstruments.CustomExecution.BinaryLibraryFormat;
using NationalInstruments.CustomExecution.ModelSupport;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.ComponentEditor.CommonModel.CompileSupport
{
    /// <summary>
    /// Common logic to build the members of a component in targeted DFIR.
    /// </summary>
    public static class MemberBuilder
    {
        /// <summary>
        /// Build the members of the component in the target DFIR graph with a default build output folder path
        /// </summary>
        /// <param name="componentSpecAndQName">The component's spec and QName</param>
        /// <param name="targetDfir">Target DFIR (typically a build variation)</param>
        /// <param name="memberBuilderBehavior">The behavior of the building for the Member</param>
        /// <param name="owningComponentInformationRetriever">The retriever that can be used to get the owning component information for a member</param>        
        /// <param name="cancellationToken">Compiler cancellation token</param>
        /// <param name="progressToken">Compile Progress Token</param>
        /// <param name="compileThreadState">The compile state of the compilation the transform is occurring in</param>
        /// <returns>A task with the result of the operation. Result.ExtendedQualifiedNames contains the ExtendedQualifiedNames of the members that were built
        /// and Result.RuntimeEntityIdentities contains the RuntimeEntityIdentities of the members that were built</returns>
        public static Task<ComponentBuildResult> BuildMembers(SpecAndQName componentSpecAndQName,
            DfirRoot targetDfir,
            IMemberBuilderBehavior memberBuilderBehavior, 
            OwningComponentInformationRetriever owningComponentInformationRetriever,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken, 
            CompileThreadState compileThreadState)
        {
            // Empty output folder paths are passed when no path symbol translation is required.
            return BuildMembers(componentSpecAndQName, targetDfir, memberBuilderBehavior, owningComponentInformationRetriever, cancellationToken, progressToken, compileThreadState, string.Empty, string.Empty);
        }

        /// <summary>
        /// Build the members of the component in the target DFIR graph
        /// </summary>
        /// <param name="componentSpecAndQName">The component's spec and QName</param>
        /// <param name="targetDfir">Target DFIR (typically a build variation)</param>
        /// <param name="memberBuilderBehavior">The behavior of the building for the Member</param>
        /// <param name="owningComponentInformationRetriever">The retriever that can be used to get the owning component information for a member</param>
        /// <param name="cancellationToken">Compiler cancellation token</param>
        /// <param name="progressToken">Compile Progress Token</param>
        /// <param name="compileThreadState">The compile state of the compilation the transform is occurring in</param>
        /// <param name="temporaryBuildOutputFolderPath">The temporary build output folder path used to assist in path symbol translations</param>
        /// <param name="permanentBuildOutputFolderPath">The permanent build output folder path used to assist in path symbol translations</param>
        /// <returns>A task with the result of the operation. Result.ExtendedQualifiedNames contains the ExtendedQualifiedNames of the members that were built 
        /// and Result.RuntimeEntityIdentities contains the RuntimeEntityIdentities of the members that were built</returns>
        public static async Task<ComponentBuildResult> BuildMembers(SpecAndQName componentSpecAndQName,
            DfirRoot targetDfir,
            IMemberBuilderBehavior memberBuilderBehavior, 
            OwningComponentInformationRetriever owningComponentInformationRetriever,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken, 
            CompileThreadState compileThreadState, 
            string temporaryBuildOutputFolderPath, 
            string permanentBuildOutputFolderPath)
        {
            ComponentRoot componentRoot = targetDfir.GetComponentRoot();
            // Only ComponentMember nodes matter below; all other descendants are skipped.
            IEnumerable<NonDiagramNode> allNodes = targetDfir.GetComponentRoot().EnumerateDescendants();

            List<SpecAndQName> hierarchyRootMemberSpecAndQNames = new List<SpecAndQName>();
            List<ExtendedQualifiedName> topLevelMemberNames = new List<ExtendedQualifiedName>();
            List<ExtendedQualifiedName> exportedMemberNames = new List<ExtendedQualifiedName>();
            List<ExtendedQualifiedName> rootOfMemberHierarchyNames = new List<ExtendedQualifiedName>();
            foreach (NonDiagramNode node in allNodes)
            {
                if (node is ComponentMember componentMember)
                {
                    if (componentMember.IsHierarchyRoot)
                    {
                        hierarchyRootMemberSpecAndQNames.Add(componentMember.SpecAndQName);
                        rootOfMemberHierarchyNames.Add(componentMember.ExtendedQualifiedName);
                    }
                    if (componentMember.TopLevelState == TopLevelState.TopLevel)
                    {
                        topLevelMemberNames.Add(componentMember.ExtendedQualifiedName);
                    }
                    if(componentMember.ExportedState == ExportedState.Exported)
                    {
                        exportedMemberNames.Add(componentMember.ExtendedQualifiedName);
                    }
                }
            }

            HashSet<SpecAndQName> compiledItemIdentifiers = new HashSet<SpecAndQName>();
            Dictionary<SpecAndQName, CompileInformation> compileInformations = new Dictionary<SpecAndQName, CompileInformation>();
            // Traversal starts from the hierarchy roots and grows through each built package's
            // dependencies, so members reachable from no root are never compiled.
            Stack<SpecAndQName> itemsToCompileStack = new Stack<SpecAndQName>(hierarchyRootMemberSpecAndQNames);
            Dictionary<ExtendedQualifiedName, IEnumerable<QualifiedName>> sourceLibraryNameToMemberNameMap = new Dictionary<ExtendedQualifiedName, IEnumerable<QualifiedName>>();
            Dictionary<IRuntimeEntityIdentity, SpecAndQName> memberToOwningSourceLibrarySpecAndQNameMap = new Dictionary<IRuntimeEntityIdentity, SpecAndQName>();
            ComponentDependencyInformationCache owningComponentInformationCache = new ComponentDependencyInformationCache(targetDfir, owningComponentInformationRetriever, temporaryBuildOutputFolderPath, permanentBuildOutputFolderPath);
            while (itemsToCompileStack.Any())
            {
                SpecAndQName memberIdentifier = itemsToCompileStack.Pop();
                // A member can be pushed several times before it is popped, so this check keeps
                // each member from being compiled twice.
                if (compiledItemIdentifiers.Contains(memberIdentifier)) continue;

                CompileInformation compileInformation = await memberBuilderBehavior.GetCompileInformation(memberIdentifier, cancellationToken, progressToken, compileThreadState);
                // Marked compiled right after the fetch, even if the member is later skipped, so a
                // skipped member is never retried.
                compiledItemIdentifiers.Add(memberIdentifier);

                // Members of this component go straight to compilation; members of other
                // components first need their owning component checked.
                if (!memberIdentifier.QualifiedName.ComponentName.Equals(componentRoot.ComponentName))
                {
                    OwningComponentInformation componentInformation = await owningComponentInformationCache.GetOwningComponentInformationAsync(memberIdentifier);
                    // owningComponentInformationCache has already called the compiler's BackEnd CompileErrorsReporter to report an error for the component root diagram
                    if (!componentInformation.Valid)
                    {
                        // The error was already reported by the cache, so the member is dropped
                        // without adding dependencies or results.
                        continue;
                    }
                    // If the member is owned by a component or library in any state other than disk, then the target transform will handle it at load time.
                    // We only handle source libraries here, which need extra handling of dependents on component include/exclude.
                    if (componentInformation.IsInEditComponent)
                    {
                        if (!componentInformation.IsSourceIncludeLibrary)
                        {
                            continue;
                        }
                        UpdateOwningSourceLibraryMaps(memberIdentifier, componentInformation, sourceLibraryNameToMemberNameMap, memberToOwningSourceLibrarySpecAndQNameMap);
                    }
                }

                // Dependencies are added before the null package check, so a broken member still
                // records its code dependency in non-component builds.
                AddDfirDependencies(componentRoot, memberIdentifier, compileInformation);

                IBuiltPackage builtPackage = compileInformation.BuiltPackage;
                if (builtPackage == null)
                {
                    // Outside a component build a broken member is kept with a null package and
                    // its dependencies are not followed; in a component build it aborts the whole
                    // compile.
                    if (!ComponentBuildSpecHelpers.IsComponentBuild(componentSpecAndQName.BuildSpec))
                    {
                        compileInformations.Add(memberIdentifier, compileInformation);
                        continue;
                    }
                    ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(targetDfir, ComponentModelOfComputationUserMessage.ComponentTargetCompileEncounteredBrokenMember);
                    throw new ComponentTargetCompileFailedException("Encountered broken members during member compile");
                }

                // Add would throw on a duplicate key, but the compiled set guarantees each member
                // reaches this line once.
                compileInformations.Add(memberIdentifier, compileInformation);

                foreach (object dependency in builtPackage.GetDependencies())
                {
                    // The cast assumes every package dependency is a SpecAndQName; any other type
                    // throws InvalidCastException.
                    SpecAndQName dependencyMemberIdentifier = (SpecAndQName)dependency;
                    if (!compiledItemIdentifiers.Contains(dependencyMemberIdentifier))
                    {
                        itemsToCompileStack.Push(dependencyMemberIdentifier);
                    }
                }
            }

            Dictionary<ExtendedQualifiedName, CompileInformation> qualifiedNameToCompileInformationMap = new Dictionary<ExtendedQualifiedName, CompileInformation>();
            compileInformations.Keys.ForEach(memberSpecAndQName =>
            {
                // Add throws if two specs share one qualified name, so members must be unique by
                // name across build specs.
                qualifiedNameToCompileInformationMap.Add(memberSpecAndQName.QualifiedName, compileInformations[memberSpecAndQName]);
            });
            return new ComponentBuildResult(
                new ReadOnlyDictionary<ExtendedQualifiedName, CompileInformation>(qualifiedNameToCompileInformationMap),
                componentRoot.ComponentName,
                rootOfMemberHierarchyNames,
                topLevelMemberNames,
                exportedMemberNames,
                owningComponentInformationCache.BinaryDependencies,
                owningComponentInformationCache.SourceLibraryDependencies,
                sourceLibraryNameToMemberNameMap,
                memberToOwningSourceLibrarySpecAndQNameMap);
        }

        private static void AddDfirDependencies(ComponentRoot componentRoot, SpecAndQName memberIdentifier, CompileInformation memberCompileInformation)
        {
            DfirRoot dfirRoot = componentRoot.DfirRoot;
            // Component builds skip recording DFIR dependencies entirely.
            if (ComponentBuildSpecHelpers.IsComponentBuild(dfirRoot.BuildSpec))
            {
                return;
            }
            dfirRoot.AddDependencies(
                dfirRoot,
                new CodeDependency(memberIdentifier, memberCompileInformation.CompileCacheEntry.SemanticRevisionId).ToEnumerable());
            // With the eager compile toggle on, only the code dependency is recorded and the
            // per-member signature and existence dependencies are skipped.
            if (CompilerFeatureToggles.IsComponentEagerCompileAndMemberDependenciesEnabled)
            {
                return;
            }
            // We add any (actually not "any" in that in some compile modes for GComponent, we add signature and runnable existence dependencies.
            // Why? Instance members that are exported for GComponents build interface objects. The compiler builds their members and thus needs their dependencies to be present.
            // See GetDfirDependencyForRootMember in BuildableComponentIRBuilder.cs for our compile modes for GComponent
            foreach (DfirDependency dependency in componentRoot.DependenciesToEstablishDuringCompile.Where(d => d.SpecAndQName == memberIdentifier))
            {
                DfirDependency dependencyToAdd;
                // The object that builds runnables is responsible for maintaining the signature type
                // that it is building and must keep the signature dependency up to date
                if (dependency is SignatureDependency)
                {
                    // The signature is rebuilt from the fresh compile result rather than copied,
                    // so it matches what was actually compiled.
                    dependencyToAdd =
                        new SignatureDependency(memberIdentifier,
                                                memberCompileInformation.CompileSignature.SignatureType);
                }
                else
                {
                    dependencyToAdd = dependency;
                }
                dfirRoot.AddDependency(dfirRoot, dependencyToAdd);
            }
        }

        // Updates the maps comprising the transitive closure of member to source library name, which supports dependencies on source library inclusion/exclusion
        private static void UpdateOwningSourceLibraryMaps(SpecAndQName memberIdentifier, OwningComponentInformation componentInformation, Dictionary<ExtendedQualifiedName, IEnumerable<QualifiedName>> sourceLibraryNameToMemberNameMap, Dictionary<IRuntimeEntityIdentity, SpecAndQName> memberToOwningSourceLibrarySpecAndQNameMap)
        {
            var sourceLibraryComponentEqn = componentInformation.ComponentSpecAndQName.QualifiedName;
            if (!sourceLibraryNameToMemberNameMap.ContainsKey(sourceLibraryComponentEqn))
            {
                // A HashSet is stored behind the IEnumerable value so the cast below can add to
                // it; any other value type for this key would throw.
                sourceLibraryNameToMemberNameMap[sourceLibraryComponentEqn] = new HashSet<QualifiedName>();
            }
            // Method names are unique per component/library, so there is no possibility of key collision
            ((HashSet<QualifiedName>)sourceLibraryNameToMemberNameMap[sourceLibraryComponentEqn]).Add(memberIdentifier.QualifiedName.Name);
            // Add throws if the same member is mapped twice; the compiled set in the caller keeps
            // that from happening.
            memberToOwningSourceLibrarySpecAndQNameMap.Add(memberIdentifier, componentInformation.ComponentSpecAndQName);
        }

        private sealed class ComponentDependencyInformationCache
        {
            private bool _failedToLookUpComponentInfo;
            private readonly HashSet<SpecAndQName> _binaryDependencySpecAndQNames = new HashSet<SpecAndQName>();
            private readonly HashSet<SpecAndQName> _sourceLibraryDependencySpecAndQNames = new HashSet<SpecAndQName>();
            private readonly Dictionary<string, OwningComponentInformation> _owningComponentInformations = new Dictionary<string, OwningComponentInformation>();
            private readonly DfirRoot _targetDfir;
            private readonly string _temporaryBuildOutputFolderPath;
            private readonly string _permanentBuildOutputFolderPath;
            private readonly OwningComponentInformationRetriever _retriever;

            public ComponentDependencyInformationCache(DfirRoot targetDfir, OwningComponentInformationRetriever retriever, string temporaryBuildOutputFolderPath, string permanentBuildOutputFolderPath)
            {
                _targetDfir = targetDfir;
                _retriever = retriever;
                _temporaryBuildOutputFolderPath = temporaryBuildOutputFolderPath;
                _permanentBuildOutputFolderPath = permanentBuildOutputFolderPath;
            }

            public async Task<OwningComponentInformation> GetOwningComponentInformationAsync(SpecAndQName specAndQName)
            {
                string componentName = specAndQName.ComponentName;
                // Only in-edit component results are cached, so invalid and other lookups are
                // retried for each member of that component.
                if (_owningComponentInformations.ContainsKey(componentName))
                {
                    return _owningComponentInformations[componentName];
                }
                OwningComponentInformation information = await _retriever.RetrieveOwningComponentInformationAsync(specAndQName);
                if (!information.Valid)
                {
                    AddBackendCompileError();
                    return information;
                }
                if (information.IsInEditComponent)
                {
                    // Path symbols are added before caching and before the spec is put into the
                    // dependency sets, so both see the translated spec.
                    information.AddPathSymbolsToComponentSpecAndQName(_temporaryBuildOutputFolderPath, _permanentBuildOutputFolderPath);
                    _owningComponentInformations[componentName] = information;
                    if (information.IsSourceIncludeLibrary)
                    {
                        _sourceLibraryDependencySpecAndQNames.Add(information.ComponentSpecAndQName);
                    }
                    else
                    {
                        _binaryDependencySpecAndQNames.Add(information.ComponentSpecAndQName);
                    }
                }
                return information;
            }

            private void AddBackendCompileError()
            {
                // The flag keeps repeated failed lookups from reporting the same compile error
                // more than once.
                if (_failedToLookUpComponentInfo)
                {
                    return;
                }
                ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(_targetDfir, GeneralBackEndCompileUserMessage.BackEndCompileException);
                _failedToLookUpComponentInfo = true;
            }

            /// <summary>
            /// Wrapped read-only so callers cannot change the collected set.
            /// </summary>
            public IEnumerable<SpecAndQName> BinaryDependencies => new ReadOnlySet<SpecAndQName>(_binaryDependencySpecAndQNames);

            public IEnumerable<SpecAndQName> SourceLibraryDependencies => new ReadOnlySet<SpecAndQName>(_sourceLibraryDependencySpecAndQNames);
        }
    }
}
