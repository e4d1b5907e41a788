/*
 * Packs one component's compile results into a single LEIF byte buffer through the native compiler
 * library. Build serializes the build spec and walks the built packages bottom-up, splitting them
 * into VI and type buffers with matching runtime names. It encodes entry points, and exported
 * members as a name plus a SHA-256 hash of the serialized compile signature. It also turns the
 * per-component dependency sets into a JSON array of ExternalMemberDependencies records. The
 * native call returns a pointer and a length, which Build copies into a managed array before
 * disposing the native buffer. The imported TypeSerializer must be set before Build runs, because
 * signature hashing uses it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.Restricted.FeatureToggles;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Executable data for the LabVIEW native target.
    /// </summary>
    [Export(typeof(IExecutableDataBuilder))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class LeifBuilder : IExecutableDataBuilder
    {
        /// <summary>
        /// Instances come from MEF composition; with CreationPolicy.Shared the container hands out
        /// a single instance.
        /// </summary>
        private LeifBuilder()
        {
        }

        /// <summary>
        /// Set by MEF composition and passed into SerializeCompileSignature for every signature
        /// hash, both exported and dependency ones.
        /// </summary>
        [Import(typeof(IJsonTypeSerialization))]
        private IJsonTypeSerialization TypeSerializer { get; set; }

        
        /// <summary>
        /// One value in the "dependencies" JSON map; properties still at their defaults (null
        /// strings, false) are left out of the JSON because of DefaultValueHandling.Ignore.
        /// </summary>
        class ExternalMemberDependency
        {
            /// <summary>
            /// Created on the first AddRequiredAncestor call, so RequiredAncestors stays null and
            /// is omitted from JSON until an ancestor is added; the set drops duplicate names.
            /// </summary>
            private HashSet<string> _requiredAncestors;
            
            [JsonProperty("inlineHash", DefaultValueHandling = DefaultValueHandling.Ignore)]
            public string InlineHash { get; set; }

            [JsonProperty("requireRunnable", DefaultValueHandling = DefaultValueHandling.Ignore)]
            public bool RequireRunnable { get; set; }

            [JsonProperty("signatureHash", DefaultValueHandling = DefaultValueHandling.Ignore)]
            public string SignatureHash { get; set; }

            /// <summary>
            /// Returns the live set, or null when no ancestor was added.
            /// </summary>
            [JsonProperty("requiredAncestors", DefaultValueHandling = DefaultValueHandling.Ignore)]
            public IEnumerable<string> RequiredAncestors
            {
                get { return _requiredAncestors; }
            }

            public void AddRequiredAncestor(string requiredAncestor)
            {
                if (_requiredAncestors == null)
                {
                    _requiredAncestors = new HashSet<string>();
                }

                _requiredAncestors.Add(requiredAncestor);
            }
        }

        /// <summary>
        /// Dependency record for the component that owns a group of dependent members, serialized
        /// as componentName, dependencies and externalAssemblyDependencies; _isCurrentComponent has
        /// no JsonProperty and is not written.
        /// </summary>
        class ExternalMemberDependencies
        {
            [JsonProperty("componentName")]
            private readonly string _componentRuntimeName;

            private readonly bool _isCurrentComponent;

            [JsonProperty("dependencies")]
            private readonly Dictionary<string, ExternalMemberDependency> _dependencies = new Dictionary<string, ExternalMemberDependency>();

            [JsonProperty("externalAssemblyDependencies")]
            private readonly Dictionary<string, string> _externalAssemblyDependencies = new Dictionary<string, string>();

            public ExternalMemberDependencies(ComponentBuildResult buildResult, string componentRuntimeName, HashSet<DfirDependency> dependencies, IJsonTypeSerialization typeSerializer)
            {
                _componentRuntimeName = componentRuntimeName;
                // True when these dependencies belong to the component being built; the run,
                // inline and signature steps then add nothing.
                _isCurrentComponent = buildResult.ComponentRuntimeName == componentRuntimeName;

                // Each step goes through GetOrAddExternalMemberDependency, so one dependee named
                // by several kinds of dependency ends up as one entry with several fields set.
                AddRequiredForRunDependencies(dependencies);
                AddInlinedDependencies(dependencies, buildResult);
                AddCompileSignatureDependencies(dependencies, typeSerializer);
                AddRequiredAncestors(dependencies, buildResult);
                AddExternalAssemblyDependencies(dependencies, buildResult);
            }

            public bool IsEmpty()
            {
                // JsonSerializeExternalMemberDependencies leaves a record out of the JSON when
                // this is true.
                return !_dependencies.Any() && !_externalAssemblyDependencies.Any();
            }

            private void AddExternalAssemblyDependencies(HashSet<DfirDependency> dependencies, ComponentBuildResult buildResult)
            {
                // With the toggle off, externalAssemblyDependencies stays empty.
                if (CompilerFeatureToggles.IsExternalFileCompileEnabled)
                {
                    foreach (var externalAssemblyDependency in dependencies.OfType<ExternalAssemblyDfirDependencyBase>())
                    {
                        var componentQualifiedName = externalAssemblyDependency.DependeeName.ConvertToCompilableDefinitionNameDuringMigration();
                        if (buildResult.TryFindCompileInformation(componentQualifiedName,
                                out var compileInformation))
                        {
                            // The cast expects the found package to be an ExternalFileBuiltPackage
                            // and throws InvalidCastException for any other type.
                            var packageRelativePath =
                                ((ExternalFileBuiltPackage)compileInformation.BuiltPackage)
                                .PathRelativeToComponentRoot;
                            // Maps assembly name to the package path relative to the component
                            // root; Dictionary.Add throws if two dependencies share an assembly
                            // name.
                            _externalAssemblyDependencies.Add(externalAssemblyDependency.AssemblyName,
                                packageRelativePath);
                        }

                    }
                }
            }

            private void AddRequiredForRunDependencies(IEnumerable<DfirDependency> dfirDependencies)
            {
                if(_isCurrentComponent)
                {
                    return;    // "requireRunnable" is only needed for cross-component dependencies.
                }

                // Each RunnableExistenceDependency marks its dependee's entry with
                // requireRunnable.
                foreach (var requiredForRunDependency in dfirDependencies.OfType<RunnableExistenceDependency>())
                {
                    GetOrAddExternalMemberDependency(requiredForRunDependency.DependeeName).RequireRunnable = true;
                }
            }

            private void AddInlinedDependencies(IEnumerable<DfirDependency> dfirDependencies, ComponentBuildResult buildResult)
            {
                if(_isCurrentComponent)
                {
                    return;    // "inlineHash" is only needed for cross-component dependencies.
                }

                foreach (var inlineDependency in dfirDependencies.OfType<InlinedCodeDependency>())
                {
                    var depListSigName =
                        inlineDependency.DependeeName.ConvertToCompilableDefinitionNameDuringMigration();

                    // A dependee with no compile information in this build result gets no entry
                    // from this step.
                    if (buildResult.TryFindCompileInformation(depListSigName, out var inlineSignature))
                    {
                        if (!(inlineSignature.BuiltPackage is NativeVIBuiltPackage inlinedViPackage))
                        {
                            continue;   // Some members don't generate an inlined VI package.
                        }

                        // Stores the Base64 form of the dependee's compiled code hash.
                        GetOrAddExternalMemberDependency(inlineDependency.DependeeName).InlineHash = inlinedViPackage.CompiledCodeHash.Base64Encoding;
                    }
                }
            }

            private void AddCompileSignatureDependencies(IEnumerable<DfirDependency> dfirDependencies, IJsonTypeSerialization typeSerializer)
            {
                if (_isCurrentComponent)
                {
                    return;    // "signatureHash" is only needed for cross-component dependencies.
                }

                // One SHA-256 instance is reused for every signature in the loop and disposed
                // afterwards.
                using (var provider = HashAlgorithmHelper.CreateSHA256())
                {
                    foreach (var compileSignatureDependency in dfirDependencies.OfType<CompileSignatureDependency>())
                    {
                        var dependency = GetOrAddExternalMemberDependency(compileSignatureDependency.DependeeName);

                        var serializedSignature = SerializeCompileSignature(compileSignatureDependency.CompileSignature,
                            typeSerializer);
                        // Hashed with the same serializer and Encoding.Default bytes as
                        // GetMemberSignatureHash, so both paths yield the same string for the same
                        // signature.
                        dependency.SignatureHash = Convert.ToBase64String(
                            provider.ComputeHash(Encoding.Default.GetBytes(serializedSignature)));
                    }
                }
            }

            private void AddRequiredAncestors(IEnumerable<DfirDependency> dfirDependencies, ComponentBuildResult buildResult)
            {
                // Unlike the other steps, this one also runs for the current component; an entry
                // is skipped only when both the derived class and the ancestor are in the
                // component being built.
                foreach (var requiredAncestorsDependency in dfirDependencies.OfType<ClassInheritanceRequirementDependency>())
                {
                    if (!AreAncestorAndDerivedBothInCurrentComponent(requiredAncestorsDependency, buildResult))
                    {
                        GetOrAddExternalMemberDependency(requiredAncestorsDependency.DependeeName).AddRequiredAncestor(requiredAncestorsDependency.RequiredAncestorRuntimeName);
                    }
                }
            }

            private bool AreAncestorAndDerivedBothInCurrentComponent(
                ClassInheritanceRequirementDependency dependency,
                ComponentBuildResult buildResult)
                {
                    // Both component names come from the runtime name strings and are compared
                    // with the build result's component runtime name.
                    var derivedComponentName = RuntimeNameHelper.GetComponentNameFromRuntimeString(dependency.DerivedRuntimeName);
                    var ancestorComponentName = RuntimeNameHelper.GetComponentNameFromRuntimeString(dependency.RequiredAncestorRuntimeName);
                    return derivedComponentName == buildResult.ComponentRuntimeName && ancestorComponentName == buildResult.ComponentRuntimeName;
                }

            private ExternalMemberDependency GetOrAddExternalMemberDependency(DfirDependencyName dependeeName)
            {
                // Entries are keyed by the dependee's runtime name, so repeated calls for the same
                // dependee return the same object.
                var dependeeRuntimeName = dependeeName.ConvertToCompileSpecificationDuringMigration().RuntimeName;
                if (!_dependencies.TryGetValue(dependeeRuntimeName, out var dependency))
                {
                    dependency = new ExternalMemberDependency();
                    _dependencies[dependeeRuntimeName] = dependency;
                }

                return dependency;
            }
        }

        /// <summary>
        /// Returns the LEIF bytes for the component; the native library fills dataLength with the
        /// size of its output buffer.
        /// </summary>
        public byte[] Build(
            BuildSpec buildSpec,
            ComponentBuildResult componentBuildResult,
            QualifiedName targetName,
            IEnumerable<string> sharedLibraryDependencyRelativePaths,
            string serializedLeifConfiguration,
            CompileCancellationToken cancellationToken
        )
        {
            // Cancellation is checked only here, before any work starts.
            cancellationToken.ThrowIfCanceled();

            int dataLength;
            var buildSpecString = new BuildSpecSerializer().Serialize(buildSpec);

            ExtractRuntimeNamesAndObjectsFromComponentBuildResults(
                componentBuildResult,
                out var viObjectNames,
                out var viObjectSerializedData,
                out var typeObjectNames,
                out var typeObjectSerializedData);

            // Both Select queries are lazy; the encoding and the signature hashing run when the
            // native library enumerates them.
            var entryPoints =
                componentBuildResult.TopLevelMemberNames.Select(editorName =>
                    editorName.ConvertToEncodedRuntimeName(targetName));

            var exportedNames = componentBuildResult.ExportedMemberNames.Select(exportedMemberName =>
                GetExportedMember(targetName, exportedMemberName, componentBuildResult));
            
            // The name lists and buffer arrays are parallel, so the name at index i belongs to the
            // buffer at index i.
            var leifByteData = NativeCompilerLibrary.Instance.BuildLeif(
                entryPoints,
                exportedNames,
                viObjectNames,
                viObjectSerializedData.ToArray(),
                typeObjectNames,
                typeObjectSerializedData.ToArray(),
                buildSpecString,
                componentBuildResult.BinaryDependencies.Select(dependency => dependency.EnvoyName.QualifiedName.Last).ToArray(),
                JsonSerializeExternalMemberDependencies(componentBuildResult),
                sharedLibraryDependencyRelativePaths,
                serializedLeifConfiguration,
                out dataLength);

            // The native data is copied into a managed array, then the native buffer is released,
            // so the returned bytes do not depend on native memory.
            var bytes = new byte[dataLength];
            Marshal.Copy(leifByteData.DataPointer, bytes, 0, dataLength);
            leifByteData.Dispose();

            return bytes;
        }

        /// <summary>
        /// Pairs the encoded runtime name with the signature hash that
        /// JsonSerializeExternalMemberDependencies also produces for cross-component signature
        /// dependencies.
        /// </summary>
        private (string, string) GetExportedMember(QualifiedName targetName, CompilableDefinitionName exportedMemberName, ComponentBuildResult componentBuildResult)
        {
            // Construct a tuple holding the member's full name and signature hash for exported functions.
            return (
                exportedMemberName.ConvertToEncodedRuntimeName(targetName),
                GetMemberSignatureHash(exportedMemberName, componentBuildResult)
            );
        }
        
        /// <summary>
        /// Keeps the bottom-up package order in the output lists. VI and type packages are
        /// collected; ignorable packages are skipped; any other package type throws an
        /// ArgumentException naming its type and target identity.
        /// </summary>
        private static void ExtractRuntimeNamesAndObjectsFromComponentBuildResults(
            ComponentBuildResult componentBuildResult,
            out IEnumerable<string> viNames,
            out IEnumerable<ManagedFlattenedObjectBuffer> viObjects,
            out IEnumerable<string> typeNames,
            out IEnumerable<ManagedFlattenedObjectBuffer> typeObjects)
        {
            var viObjectNames = new List<string>();
            var viObjectSerializedData = new List<ManagedFlattenedObjectBuffer>();
            var typeObjectNames = new List<string>();
            var typeObjectSerializedData = new List<ManagedFlattenedObjectBuffer>();

            foreach (var buildPackage in
                componentBuildResult.GetComponentMemberBuiltPackagesBottomUp())
            {
                // The buffer and its runtime name are appended together so the two lists stay
                // aligned.
                if (buildPackage is NativeVIBuiltPackage vi)
                {
                    viObjectSerializedData.Add(vi.BuiltVI);
                    viObjectNames.Add(buildPackage.RuntimeEntityIdentity.RuntimeName);
                    continue;
                }

                if (buildPackage is NativeTypeBuiltPackage type)
                {
                    typeObjectSerializedData.Add(type.BuiltType);
                    typeObjectNames.Add(buildPackage.RuntimeEntityIdentity.RuntimeName);
                    continue;
                }

                if (ShouldBuiltPackageBeIgnored(buildPackage))
                {
                    continue;
                }
                throw new ArgumentException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Member compile results contains an unsupported built package: Type = {0} Identity = {1}",
                    buildPackage.GetType().ToString(),
                    buildPackage.TargetIdentity));
            }

            viNames = viObjectNames;
            viObjects = viObjectSerializedData;
            typeNames = typeObjectNames;
            typeObjects = typeObjectSerializedData;
        }

        /// <summary>
        /// Builds one record per MemberDependencies entry, named after the component runtime name
        /// of the entry's key, and serializes the non-empty ones as a JSON array, which is "[]"
        /// when every record is empty.
        /// </summary>
        private string JsonSerializeExternalMemberDependencies(ComponentBuildResult buildResult)
        {
            var externalMemberDependenciesList = new List<ExternalMemberDependencies>();
            foreach (var compileSpecToDependencies in buildResult.MemberDependencies)
            {
                var externalMemberDependencies = new ExternalMemberDependencies(
                    buildResult,
                    compileSpecToDependencies.Key.EnvoyName.QualifiedName.ToComponentRuntimeName(),
                    compileSpecToDependencies.Value,
                    TypeSerializer);

                if (!externalMemberDependencies.IsEmpty())
                {
                    externalMemberDependenciesList.Add(externalMemberDependencies);
                }
            }

            return JsonConvert.SerializeObject(externalMemberDependenciesList);
        }

        private string GetMemberSignatureHash(CompilableDefinitionName memberName, ComponentBuildResult buildResult)
        {
            using (var provider = HashAlgorithmHelper.CreateSHA256())
            {
                // Looks up the member through the CompileInformation indexer rather than a Try
                // lookup.
                var compileInformation = buildResult.CompileInformation[memberName];
                var serializedSignature = SerializeCompileSignature(compileInformation.CompileSignature,
                    TypeSerializer);

                return Convert.ToBase64String(provider.ComputeHash(Encoding.Default.GetBytes(serializedSignature)));
            }
        }

        private static string SerializeCompileSignature(CompileSignature compileSignature, IJsonTypeSerialization typeSerializer)
        {
            // The mapping stays empty unless the signature carries its own class runtime name
            // mapping; either way it is handed to NativeSourceBasedTypeInfo for type
            // serialization.
            var mapping = new ClassRuntimeNameMapping();
            if (compileSignature is ISignatureWithClassRuntimeNameMapping signatureWithMapping)
            {
                signatureWithMapping.SignatureClassRuntimeNameMapping.CopyMappingsTo(mapping);
            }

            var sourceBasedTypeInfo = new NativeSourceBasedTypeInfo(mapping);
            return typeSerializer.BasicTypeFromValriTor(compileSignature.SignatureType, true, sourceBasedTypeInfo);
        }

        /// <summary>
        /// Some built packages don't need to be included in LEIF.
        /// </summary>
        private static bool ShouldBuiltPackageBeIgnored(IBuiltPackage builtPackage)
        {
            // Empty, external-file, embedded-library and self-deploying packages carry no VI or
            // type data, so they are left out of the LEIF.
            return builtPackage is EmptyBuiltPackage ||
                builtPackage is IDependsOnExternalFiles ||
                builtPackage is IEmbeddedLibraryBuiltPackage ||
                builtPackage is SelfDeployingBuiltPackage;
        }
    }

    /// <summary>
    /// Holds the build hierarchy and build signatures; SerializeToJsonString writes both under
    /// their C# property names, with null values written as null.
    /// </summary>
    public class LeifConfiguration
    {
        public string BuildHierarchySignature { get; set; }
        public string BuildSignature { get; set; }

        public string SerializeToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
