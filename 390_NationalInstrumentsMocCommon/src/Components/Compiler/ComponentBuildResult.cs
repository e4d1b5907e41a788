using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Result of a Build
    /// </summary>
    public sealed class ComponentBuildResult
    {
        /// <summary>
        /// A mapping from compile definitions in the scope of this component
        /// to their compile information.
        /// </summary>
        public ReadOnlyDictionary<CompilableDefinitionName, CompileInformation> CompileInformation { get; }

        /// <summary>
        /// Compile information for definitions outside this component; consulted only as a fallback
        /// by TryFindCompileInformation.
        /// </summary>
        private readonly ReadOnlyDictionary<CompilableDefinitionName, CompileInformation> _externalCompileInformation;

        /// <summary>
        /// Gets the compile metadata of all member definitions in the scope of this component.
        /// </summary>
        /// <remarks>
        /// The dictionary key is SourceName already unique within the scope of this component.
        /// </remarks>
        public ReadOnlyDictionary<CompilableDefinitionName, CompileMetadata> MemberMetadata { get; }

        /// <summary>
        /// Gets the compile metadata of this component.
        /// </summary>
        public CompileMetadata ComponentCompileMetadata { get; }

        /// <summary>
        /// Gets the runtime name for the component.
        /// </summary>
        /// <remarks>
        /// The runtime name will be applied to all the member library names.
        /// </remarks>
        public string ComponentRuntimeName { get; }

        /// <summary>
        /// Hierarchical signature of the build.
        /// </summary>
        /// <remarks>
        /// This may factor in build signatures of external dependency libraries (e.g. by embedding a mangled library name).
        /// This is different from <see cref="BuildSignature"/> which is strictly based on the component's source code.
        /// </remarks>
        public string BuildHierarchySignature { get; }

        /// <summary>
        /// Build signature that contains information on the component's source build.
        /// </summary>
        public string BuildSignature { get; }

        /// <summary>
        /// CompilableDefinition names corresponding to the built packages at the roots of the member hierarchy.
        /// </summary>
        public IEnumerable<CompilableDefinitionName> RootOfMemberHierarchyNames { get; }

        /// <summary>
        /// CompilableDefinition names corresponding to the built packages directly used by the top level component.
        /// </summary>
        public IEnumerable<CompilableDefinitionName> TopLevelMemberNames { get; }

        /// <summary>
        /// The built packages exported by this component for consumption by a dependee component.
        /// </summary>
        public IEnumerable<CompilableDefinitionName> ExportedMemberNames { get; }

        /// <summary>
        /// The binary (pre-built) dependencies of this component
        /// </summary>
        public IEnumerable<CompileSpecification> BinaryDependencies { get; }

        /// <summary>
        /// All the source libraries dependencies that must be built
        /// for the component.
        /// </summary>
        public IEnumerable<CompileSpecification> CompilableSourceLibraryDependencies { get; }

        /// <summary>
        /// Maps component definitions names in scope of this component to their compilable source library dependencies.
        /// </summary>
        public Dictionary<CompilableDefinitionName, IEnumerable<QualifiedName>> SourceLibraryDependenciesMap { get; }

        /// <summary>
        /// Maps member definition names in scope of this component to CompileSpecifications of the source library containing
        /// the runtime entity definition.
        /// </summary>
        public Dictionary<IRuntimeEntityIdentity, CompileSpecification> SourceLibraryMemberToComponentMap { get; }

        /// <summary>
        /// A mapping from every CLD belonging to a member model in the scope of this component to its 
        /// node dependencies. Note that this mapping includes only CLDs directed into a <see cref="Dfir.Dataflow"/>.
        /// </summary>
        public Dictionary<CompileSpecification, HashSet<DfirDependency>> MemberDependencies { get; }

        /// <summary>
        /// All member and external dependencies.
        /// </summary>
        public IEnumerable<CompileSpecification> AllDependencies => BinaryDependencies.Concat(CompilableSourceLibraryDependencies);

        /// <summary>
        /// Debug source name paths for all libraries contained in the component.
        /// </summary>
        public IEnumerable<DebugSource> DebugSource { get; }

        internal ComponentBuildResult(
            ReadOnlyDictionary<CompilableDefinitionName, CompileInformation> memberNameToCompileInformationMap,
            ReadOnlyDictionary<CompilableDefinitionName, CompileInformation> externalNameToCompileInformationMap,
            string componentName,
            string buildHierarchySignature,
            string buildSignature,
            IEnumerable<CompilableDefinitionName> rootOfMemberHierarchyNames,
            IEnumerable<CompilableDefinitionName> topLevelMemberNames,
            IEnumerable<CompilableDefinitionName> exportedMemberNames,
            IEnumerable<CompileSpecification> binaryDependencies,
            IEnumerable<CompileSpecification> compilableSourceLibraryDependencies,
            Dictionary<CompilableDefinitionName, IEnumerable<QualifiedName>> sourceLibraryDependenciesMap,
            Dictionary<IRuntimeEntityIdentity, CompileSpecification> sourceLibraryMemberToComponentMap,
            Dictionary<CompileSpecification, HashSet<DfirDependency>> memberDependencies,
            IEnumerable<DebugSource> debugSource,
            ReadOnlyDictionary<CompilableDefinitionName, CompileMetadata> memberNameToMetadata,
            CompileMetadata componentMetadata)
        {
            // buildHierarchySignature, buildSignature and componentMetadata are not checked and
            // may be null.
            Verifier.VerifyArgumentIsNotNull(componentName, nameof(componentName));
            Verifier.VerifyArgumentIsNotNull(memberNameToCompileInformationMap, nameof(memberNameToCompileInformationMap));
            Verifier.VerifyArgumentIsNotNull(externalNameToCompileInformationMap, nameof(externalNameToCompileInformationMap));
            Verifier.VerifyArgumentIsNotNull(rootOfMemberHierarchyNames, nameof(rootOfMemberHierarchyNames));
            Verifier.VerifyArgumentIsNotNull(topLevelMemberNames, nameof(topLevelMemberNames));
            Verifier.VerifyArgumentIsNotNull(exportedMemberNames, nameof(exportedMemberNames));
            Verifier.VerifyArgumentIsNotNull(binaryDependencies, nameof(binaryDependencies));
            Verifier.VerifyArgumentIsNotNull(compilableSourceLibraryDependencies, nameof(compilableSourceLibraryDependencies));
            Verifier.VerifyArgumentIsNotNull(sourceLibraryDependenciesMap, nameof(sourceLibraryDependenciesMap));
            Verifier.VerifyArgumentIsNotNull(sourceLibraryMemberToComponentMap, nameof(sourceLibraryMemberToComponentMap));
            Verifier.VerifyArgumentIsNotNull(memberDependencies, nameof(memberDependencies));
            Verifier.VerifyArgumentIsNotNull(debugSource, nameof(debugSource));
            Verifier.VerifyArgumentIsNotNull(memberNameToMetadata, nameof(memberNameToMetadata));

            ComponentRuntimeName = componentName;
            BuildHierarchySignature = buildHierarchySignature;
            BuildSignature = buildSignature;
            CompileInformation = memberNameToCompileInformationMap;
            _externalCompileInformation = externalNameToCompileInformationMap;
            RootOfMemberHierarchyNames = rootOfMemberHierarchyNames;
            TopLevelMemberNames = topLevelMemberNames;
            ExportedMemberNames = exportedMemberNames;
            BinaryDependencies = binaryDependencies;
            CompilableSourceLibraryDependencies = compilableSourceLibraryDependencies;
            SourceLibraryDependenciesMap = sourceLibraryDependenciesMap;
            SourceLibraryMemberToComponentMap = sourceLibraryMemberToComponentMap;
            MemberDependencies = memberDependencies;
            DebugSource = debugSource;
            MemberMetadata = memberNameToMetadata;
            ComponentCompileMetadata = componentMetadata;
        }

        /// <summary>
        /// Returns all the built packages in the member definition scope of the component.
        /// </summary>
        /// <returns>All the built packages in the member definition scope of the component, ordered bottom-up.</returns>
        public IEnumerable<IBuiltPackage> GetComponentMemberBuiltPackagesBottomUp()
        {
            var hierarchyCalculator = new ComponentMemberBuiltPackageHierarchyCalculator(this);

            // Each root name must be a key of CompileInformation; the indexer throws
            // KeyNotFoundException otherwise.
            return hierarchyCalculator.CalculateBottomUpHierarchy(
                RootOfMemberHierarchyNames.Select(memberName => CompileInformation[memberName].BuiltPackage));
        }

        /// <summary>
        /// True when the name matches the runtime name of a binary dependency; used to tell an
        /// expected missing package from a real inconsistency.
        /// </summary>
        bool IsNameOfDependeeComponent(string itemComponentName)
        {
            return BinaryDependencies.Select(d => d.EnvoyName.QualifiedName.ToComponentRuntimeName())
                                     .Any(dependeeComponentName => dependeeComponentName.Equals(itemComponentName)
                                     );
        }

        /// <summary>
        /// Returns all the built packages of the specified type in the member definition scope of the component.
        /// </summary>
        /// <typeparam name="T">The type of the built packages to return.</typeparam>
        /// <returns>All the built packages in the member definition scope of the component that are of the specified type.</returns>
        public IEnumerable<T> GetMemberBuiltPackagesOfType<T>()
        {
            // Covers member definitions only, never external compile information.
            return CompileInformation.Values.Select(c => c.BuiltPackage).OfType<T>();
        }

        /// <summary>
        /// Tries to find <see cref="CompileInformation"/> for the definition with the specified definition name.
        /// </summary>
        /// <param name="name">The name of the definition.</param>
        /// <param name="compileInformation">Is assigned the corresponding <see cref="CompileInformation"/> if it is found, <see langword="null"/> otherwise.</param>
        public bool TryFindCompileInformation(CompilableDefinitionName name, out CompileInformation compileInformation)
        {
            // Member information takes precedence; external information is looked up only when the
            // name is not a member.
            return CompileInformation.TryGetValue(name, out compileInformation)
                || _externalCompileInformation.TryGetValue(name, out compileInformation);
        }

        private sealed class ComponentMemberBuiltPackageHierarchyCalculator : BuiltPackageHierarchyCalculator
        {
            public ComponentMemberBuiltPackageHierarchyCalculator(ComponentBuildResult componentBuildResult)
            {
                _componentBuildResult = componentBuildResult;
            }

            /// <summary>
            /// Returns null for a dependency with no member compile information when it is a
            /// dynamic API specification or belongs to a binary dependency component; any other
            /// miss throws InvalidStateException.
            /// </summary>
            protected override IBuiltPackage GetBuiltPackage(IRuntimeEntityIdentity builtPackageIdentity)
            {
                // The calculator is only fed identities that are CompileSpecification, so this
                // cast throws InvalidCastException for any other identity.
                var compileSpecification = (CompileSpecification)builtPackageIdentity;
                if (_componentBuildResult.CompileInformation.TryGetValue(compileSpecification.Name, out var compileInformation))
                {
                    return compileInformation.BuiltPackage;
                }
                else if (!compileSpecification.IsDynamicApiCompileSpecification())
                {
                    if (!_componentBuildResult.IsNameOfDependeeComponent(compileSpecification.Name.OwningComponentRuntimeName))
                    {
                        throw new InvalidStateException(string.Format(
                        System.Globalization.CultureInfo.CurrentCulture, "Couldn't find compile information for {0}.", compileSpecification.Name));
                    }
                }

                return null;
            }

            protected override IEnumerable<IRuntimeEntityIdentity> GetDependencyIdentities(IBuiltPackage builtPackage)
            {
                var compileSpecification = (CompileSpecification)builtPackage.RuntimeEntityIdentity;
                if (_componentBuildResult.CompileInformation.TryGetValue(compileSpecification.Name, out var compileInformation))
                {
                    return compileInformation.GetMemberDependenciesForComponentBuild().Select(dfirDependencyEntry => dfirDependencyEntry.CompileSpecification);
                }
                else
                {
                    // A package outside the member scope contributes no dependencies, which stops
                    // the walk at the component boundary.
                    return Enumerable.Empty<IRuntimeEntityIdentity>();
                }
            }

            private readonly ComponentBuildResult _componentBuildResult;
        }
    }
}
