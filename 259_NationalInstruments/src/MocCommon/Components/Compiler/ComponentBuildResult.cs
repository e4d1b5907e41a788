using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.Components.Compiler
{
	/// <summary>
	/// The result of a build of a component.
	/// </summary>
	public sealed class ComponentBuildResult
	{
		/// <summary>Gets a map of fully qualified names to compile information messages.</summary>
		public ReadOnlyDictionary<ExtendedQualifiedName, CompileInformation> CompileInformation { get; }

		/// <summary>Gets component name.</summary>
		public string ComponentName { get; }

		/// <summary>Gets the root of member hierarchy names.</summary>
		public IEnumerable<ExtendedQualifiedName> RootOfMemberHierarchyNames { get; }

		/// <summary>Gets the top level member names.</summary>
		public IEnumerable<ExtendedQualifiedName> TopLevelMemberNames { get; }

		/// <summary>Gets the exported member names.</summary>
		public IEnumerable<ExtendedQualifiedName> ExportedMemberNames { get; }

		/// <summary>Gets the binary dependencies.</summary>
		public IEnumerable<SpecAndQName> BinaryDependencies { get; }

		/// <summary>Gets the source library dependencies.</summary>
		public IEnumerable<SpecAndQName> SourceLibraryDependencies { get; }

		/// <summary>Gets the all dependencies.</summary>
		public IEnumerable<SpecAndQName> AllDependencies => BinaryDependencies.Concat(SourceLibraryDependencies);

		/// <summary>
		/// Gets the source library dependencies map where key is the actual provider (in the same VI package), and
		/// the value is the collection of actual consumers (in the same VI package). This information is needed in
		/// order to ensure that DLR cache generation, later in the build process, occurs on one .NET type per source
		/// library consuming build spec at a time.
		/// </summary>
		/// <value>The key is the fully qualified name of the provider and the value is the collection of qualified
		/// names for consumers.</value>
		public Dictionary<ExtendedQualifiedName, IEnumerable<QualifiedName>> SourceLibraryDependenciesMap { get; }

		/// <summary>
		/// Gets mapping of library members to build spec that they come from.
		///
		/// NOTE: <see cref="SpecAndQName"/> provides the component name and the build spec name. While the Key for
		/// this map is the source library member that originated from the corresponding build spec, which means that
		/// the member's name qualifier could be different than the build spec's. Therefore,
		/// one should not use the member as part of the SpecAndQName.
		/// </summary>
		public Dictionary<IRuntimeEntityIdentity, SpecAndQName> SourceLibraryMemberToComponentMap { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentBuildResult"/> class.
		/// </summary>
		/// <param name="memberNameToCompileInformationMap">The member name to compile information map.</param>
		/// <param name="componentName">Name of the component.</param>
		/// <param name="rootOfMemberHierarchyNames">The root of member hierarchy names.</param>
		/// <param name="topLevelMemberNames">The top level member names.</param>
		/// <param name="exportedMemberNames">The exported member names.</param>
		/// <param name="binaryDependencies">The binary dependencies.</param>
		/// <param name="sourceLibraryDependencies">The source library dependencies.</param>
		/// <param name="sourceLibraryDependenciesMap">The source library dependencies map where key is the actual provider (in the same VI package), and
		/// the value is the collection of actual consumers (in the same VI package). Therefore the consumer qualifier should be ignored.
		/// This information is needed in order to ensure that DLR cache generation, later in the build process, occurs on one .NET type per source
		/// library consuming build spec at a time. </param>
		/// <param name="sourceLibraryMemberToComponentMap">Mapping of library members to compile-specs that they come from. </param>
		public ComponentBuildResult(
			ReadOnlyDictionary<ExtendedQualifiedName, CompileInformation> memberNameToCompileInformationMap,
			string componentName,
			IEnumerable<ExtendedQualifiedName> rootOfMemberHierarchyNames,
			IEnumerable<ExtendedQualifiedName> topLevelMemberNames,
			IEnumerable<ExtendedQualifiedName> exportedMemberNames,
			IEnumerable<SpecAndQName> binaryDependencies,
			IEnumerable<SpecAndQName> sourceLibraryDependencies,
			Dictionary<ExtendedQualifiedName, IEnumerable<QualifiedName>> sourceLibraryDependenciesMap,
			Dictionary<IRuntimeEntityIdentity, SpecAndQName> sourceLibraryMemberToComponentMap)
		{
			// Every argument is required; an empty collection is accepted, null is not.
			Verifier.VerifyArgumentIsNotNull(componentName, nameof(componentName));
			Verifier.VerifyArgumentIsNotNull(memberNameToCompileInformationMap, nameof(memberNameToCompileInformationMap));
			Verifier.VerifyArgumentIsNotNull(rootOfMemberHierarchyNames, nameof(rootOfMemberHierarchyNames));
			Verifier.VerifyArgumentIsNotNull(topLevelMemberNames, nameof(topLevelMemberNames));
			Verifier.VerifyArgumentIsNotNull(exportedMemberNames, nameof(exportedMemberNames));
			Verifier.VerifyArgumentIsNotNull(binaryDependencies, nameof(binaryDependencies));
			Verifier.VerifyArgumentIsNotNull(sourceLibraryDependencies, nameof(sourceLibraryDependencies));
			Verifier.VerifyArgumentIsNotNull(sourceLibraryDependenciesMap, nameof(sourceLibraryDependenciesMap));
			Verifier.VerifyArgumentIsNotNull(sourceLibraryMemberToComponentMap, nameof(sourceLibraryMemberToComponentMap));

			ComponentName = componentName;

			CompileInformation = memberNameToCompileInformationMap;
			RootOfMemberHierarchyNames = rootOfMemberHierarchyNames;
			TopLevelMemberNames = topLevelMemberNames;
			ExportedMemberNames = exportedMemberNames;
			BinaryDependencies = binaryDependencies;
			SourceLibraryDependenciesMap = sourceLibraryDependenciesMap;
			SourceLibraryMemberToComponentMap = sourceLibraryMemberToComponentMap;
			// The collections are stored as passed, not copied, so later changes by the caller
			// show through these properties.
			SourceLibraryDependencies = sourceLibraryDependencies;

			// Every root member must have compile information, because
			// GetComponentMemberBuiltPackagesBottomUp indexes the map by each root name without a
			// check.
			if (RootOfMemberHierarchyNames.Any(entryPointName => !memberNameToCompileInformationMap.ContainsKey(entryPointName)))
			{
				throw new ArgumentOutOfRangeException(nameof(memberNameToCompileInformationMap), memberNameToCompileInformationMap, LocalizationHelpers.NotLocalized("Attempted to create ComponentBuildResult where the component's root members weren't part of the included compile-informations."));
			}
		}

		/// <summary>
		/// Gets the build package for a component member (including dependencies) built in order of dependence -- from lowest-level contents to top members.
		/// </summary>
		/// <returns>A collection of build packages for the entire hierarchy associated with the build spec.</returns>
		public IEnumerable<IBuiltPackage> GetComponentMemberBuiltPackagesBottomUp()
		{
			// Indexing the map directly relies on the constructor check that every root name is a
			// key.
			IEnumerable<IBuiltPackage> rootBuiltPackageContainers = RootOfMemberHierarchyNames.Select(memberName => CompileInformation[memberName].BuiltPackage);

			GetBuiltPackage getBuiltPackageContainer = (IRuntimeEntityIdentity builtPackageIdentity) =>
				{
					// The hierarchy calculation passes identities that this cast requires to be
					// SpecAndQName; any other identity type throws.
					ExtendedQualifiedName extendedQualifiedName = ((SpecAndQName)builtPackageIdentity).QualifiedName;
					if (!CompileInformation.TryGetValue(extendedQualifiedName, out CompileInformation compileInformation))
					{
						// A missing entry is expected only for an item of a binary dependency
						// component, which is built elsewhere and yields null; any other missing
						// entry is an inconsistent build result.
						if (!ItemBelongsToDependeeComponent(extendedQualifiedName))
						{
							throw new InvalidStateException(string.Format(CultureInfo.CurrentCulture, "Couldn't find compile information for {0}.", extendedQualifiedName));
						}

						return null;
					}

					return compileInformation.BuiltPackage;
				};

			return ComputeHierarchyHelper.CalculateHierarchyBottomUp(rootBuiltPackageContainers.ToArray(), getBuiltPackageContainer);
		}

		private bool ItemBelongsToDependeeComponent(ExtendedQualifiedName itemExtendedQualifiedName)
		{
			string itemComponentName = itemExtendedQualifiedName.ComponentName;
			// Component names are compared with ordinal, case-sensitive string equality.
			return BinaryDependencies.Select(dependeeSpecAndQName => dependeeSpecAndQName.ComponentName).Any(dependeeComponentName => dependeeComponentName.Equals(itemComponentName));
		}

		/// <summary>
		/// Gets the member's build packages of a specified type.
		/// </summary>
		/// <typeparam name="T">Build package container of type <see cref="IBuiltPackage"/>.</typeparam>
		/// <returns>A list of member build packages.</returns>
		public IEnumerable<T> GetMemberBuiltPackagesOfType<T>()
		{
			// Values without a built package of type T are skipped by OfType.
			return CompileInformation.Values.Select(c => c.BuiltPackage).OfType<T>();
		}
	}
}
