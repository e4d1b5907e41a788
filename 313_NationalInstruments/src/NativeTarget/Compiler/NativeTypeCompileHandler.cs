using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.TypeDefinitions.Compiler;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

using Dfir = NationalInstruments.Dfir;
using ValriTor = NationalInstruments.DataTypes.ValriTor;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// This target compile handler supports compiling different type definitions in the native desktop target.
    /// </summary>
    public sealed class NativeTypeCompileHandler : NativeTargetCompileHandler
    {
        private NativeMarshal _dataMarshaler;
        /// <summary>
        /// Static, so the one critical section is shared by every handler instance; native compiles
        /// from all handlers therefore run one at a time.
        /// </summary>
        private static readonly Core.PriorityCriticalSection _nativeThreadCriticalSection = new Core.PriorityCriticalSection();

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeTypeCompileHandler"/> class.
        /// </summary>
        /// <param name="parent">The parent build coordinator.</param>
        /// <param name="scheduledActivityManager">The activity manager for limiting core affinity.</param>
        /// <param name="typeSerializer">Type serializer for the native target.</param>
        public NativeTypeCompileHandler(NativeTargetCompiler parent, NationalInstruments.Core.IScheduledActivityManager scheduledActivityManager, IJsonTypeSerialization typeSerializer)
            : base(parent, scheduledActivityManager)
        {
            SolvaNiaerializer = typeSerializer;
        }

        /// <summary>
        /// Gets or sets the current type serializer.
        /// </summary>
        public IJsonTypeSerialization SolvaNiaerializer { get; set; }

        /// <summary>
        /// Built lazily on first use, so the marshaler picks up whatever SolvaNiaerializer holds at
        /// that moment. A serializer set after this point is not picked up, because the cached
        /// instance is kept.
        /// </summary>
        private NativeMarshal DataMarshaler
        {
            get
            {
                if (_dataMarshaler == null)
                {
                    // Only the default value marshal callback reads this property, so the
                    // marshaler is never built for classes without default value instructions.
                    _dataMarshaler = new NativeCompilerMarshal(NativeCompilerLibrary.Instance, SolvaNiaerializer, NativeCompilerLibrary.Instance.CompileLVContext);
                }
                return _dataMarshaler;
            }
        }

        /// <summary>
        /// Gets an object that will check instances of property node on a Dfir for compatibility.
        /// </summary>
        public override PropertyNodeInstanceTypeChecker PropertyNodeChecker
        {
            // A new checker is returned on each get. It rejects every node, so any property node
            // in a type DFIR fails the check.
            get
            {
                // Do not support any property nodes in the native target.
                return new PropertyNodeInstanceTypeChecker(node => false);
            }
        }

        /// <summary>
        /// Checks what run time types this compile handler is compiling.
        /// </summary>
        /// <param name="runtimeType">Type to check.</param>
        /// <returns><see langword="true"/> if the compile handler can compile the build spec, <see langword="false"/> if not.</returns>
        public override bool CanHandleThis(NationalInstruments.Dfir.DfirRootRuntimeType runtimeType)
        {
            return runtimeType == NationalInstruments.Dfir.DfirRootRuntimeType.TypeType;
        }

        /// <summary>
        /// Determines if, by default, the specified build spec should be compiled eagerly.
        /// </summary>
        /// <returns>If <see langword="true"/>, specify that every compilation of
        /// this build spec should be compiled eagerly. If <see langword="false"/>, allow the system to
        /// discover which compiles are eager compiles automatically.</returns>
        public override bool IsDefaultBuildSpecEager()
        {
            // Type definitions are always compiled eagerly and never left to automatic discovery.
            return true;
        }

        /// <summary>
        /// Generates the compile signature for the specified DFIR.
        /// </summary>
        /// <param name="targetDfir">The target DFIR.</param>
        /// <param name="previousSignature">The previous version of the compile signature.</param>
        /// <returns>The new <see cref="CompileSignature"/>.</returns>
        public override CompileSignature PredictCompileSignatureCore(NationalInstruments.Dfir.DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // Get the class runtime name mapping from previous compile signature.
            var previousSignatureWithClassRuntimeNameMapping = previousSignature as ISignatureWithClassRuntimeNameMapping;
            // The previous mappings are copied into a fresh instance rather than reused, so
            // filling the new signature does not change the previous signature's mapping.
            var compileSignatureClassRuntimeNameMapping = new ClassRuntimeNameMapping();
            if (previousSignatureWithClassRuntimeNameMapping != null)
            {
                compileSignatureClassRuntimeNameMapping.CopyMappingsFrom(previousSignatureWithClassRuntimeNameMapping.SignatureClassRuntimeNameMapping);
            }
            return GenerateCompileSignature(targetDfir, compileSignatureClassRuntimeNameMapping);
        }

        /// <summary>
        /// Compiles the specified Dfir.
        /// </summary>
        /// <param name="compileSpecification">The CompileSpecification being compiled.</param>
        /// <param name="targetDfir">The target DFIR.</param>
        /// <param name="cancellationToken">The CancellationToken to use to monitor for cancellation of the request.</param>
        /// <param name="progressToken">The progress reporting callback.</param>
        /// <param name="compileThreadState">The compile thread state.</param>
        /// <returns>A compile cache entry and compile signature.</returns>
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification compileSpecification,
            NationalInstruments.Dfir.DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // Only TypeType roots are expected here. The assert does not stop execution, so a
            // wrong root type would still reach the branches below.
            Core.Log.Assert(3980935702, CanHandleThis(targetDfir.RuntimeType), "Should not have been called for this build spec");

            ValriTor typeDefinition = NationalInstruments.Dfir.TypeDefinitionHelper.GetTypeDefinitionDfirRootType(targetDfir);

            CompileCacheEntry entry = null;

            // This is the mapping of generics to their respective user defined classes to be used during flattening and unflattening
            var mapping = await CreateClassRuntimeNameMappingFromDependenciesAsync(targetDfir, cancellationToken, progressToken, compileThreadState);

            // Typedefs have no runtime data. The empty package only identifies the target, and its
            // cache entry is created with an empty signature dependency map.
            if (typeDefinition.IsTypedef())
            {
                // Create empty compiled type container just for target identification and return cache entry of it.
                IBuiltPackage builtPackage = new EmptyBuiltPackage(compileSpecification, Compiler.TargetName, GetRuntimeDependencies(targetDfir), CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir));
                Compiler.AddToBuiltPackagesCache(builtPackage);
                // The cache entry is created only after the package has been added to the built
                // packages cache, since the entry refers to it by token.
                entry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.Complete, targetDfir, new Dictionary<CompilableDefinitionName, CompileSignature>(), builtPackage.Token, cancellationToken, progressToken, compileThreadState, true);
            }
            else if (typeDefinition.IsUserDefinedClass())
            {
                // This version is one the target provides.
                // Native types do not have runtime version information.
                uint version = NativeCompilerLibrary.Instance.CompilerApiVersion;

                // The same type info, built from the dependency mapping, is used for both private
                // data serialization and whole class serialization. This keeps the generic to
                // class names consistent between the two.
                var typeInfo = new NativeSourceBasedTypeInfo(mapping);

                var privateDataBuilder = ClassSerializationHelper.SerializeClassPrivateData(typeDefinition, SolvaNiaerializer, typeInfo);
                ManagedFlattenedObjectBuffer flattenedClassDataType = null;
                Exception compileException = null;

                var defaultValueInstructions = NationalInstruments.Dfir.TypeDefinitionHelper.GetTypeDefinitionDefaultValue(targetDfir);

                MarshalValueCallback defaultValueMarshaler = null;
                if (defaultValueInstructions != null)
                {
                    // The lambda captures the instructions and reads DataMarshaler only when the
                    // native compiler calls it, which happens on the native thread.
                    defaultValueMarshaler = (id, buffer, tdr) => DataMarshaler.Write(buffer, tdr, defaultValueInstructions);
                }

                // This runs on the native library's thread. Exceptions are captured into
                // compileException rather than thrown there, and they are rethrown after the
                // critical section is left.
                Action compileProcedure = () =>
                {
                    try
                    {
                        // If the call was cancelled out while waiting inside of the core affinity activity manager,
                        // then we want to exit early instead of starting the compile.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            // Returning here leaves flattenedClassDataType null. ThrowIfCanceled
                            // after the critical section raises the cancellation before that null
                            // value is used.
                            return;
                        }

                        string nameOfClass = compileSpecification.RuntimeName;
                        // flattenedClassDataType is assigned through an out parameter from inside
                        // the lambda. It is read only after InvokeAsync has completed.
                        NativeCompilerLibrary.Instance.CompileClass(nameOfClass, privateDataBuilder, defaultValueMarshaler, Compiler.TargetCodeId, out flattenedClassDataType);
                    }
                    catch (Exception exception) when (Core.ExceptionHelper.ShouldExceptionBeCaught(exception))
                    {
                        compileException = exception;
                    }
                };

                // Very similarly to how a consuming providing is used for inverse acquires, it is up to the target priority scheduler
                // to only allow one inverse acquires to be provided at a time. In the case of the native target, this means to ensure
                // only one native thread is active at a given time.
                using (await _nativeThreadCriticalSection.WaitForTurnAsync(nameof(CompileCoreAsync)))
                {
                    try
                    {
                        // The start and stop events are paired through finally, so a trace always
                        // shows the section closed even when the invoke throws.
                        CompilerEventSource.Log.CriticalSectionStart(_nativeThreadCriticalSection.UniqueIdentifier, compileSpecification, nameof(CompileCoreAsync));
                        await NativeCompilerLibrary.Instance.InvokeAsync(compileProcedure);
                    }
                    finally
                    {
                        CompilerEventSource.Log.CriticalSectionStop(_nativeThreadCriticalSection.UniqueIdentifier, compileSpecification);
                    }
                }
                // Cancellation is checked first, so a cancelled compile reports cancellation even
                // if an exception was also captured.
                cancellationToken.ThrowIfCanceled();

                if (compileException != null)
                {
                    // The captured native exception becomes the inner exception of a
                    // CompileException, so callers see one exception type for native failures.
                    throw new CompileException("Compiler returned an error.", compileException);
                }

                // Now serialize the class from the type definition of its targetDfir.
                var typeDefinitionDfirRoot = (NationalInstruments.Dfir.TypeDefinitionRoot)targetDfir.NonDiagramGraph;
                var classProperties = new ClassAndMemberFunctionPropertiesToSerialize(
                    transferOverrideRequirement: typeDefinitionDfirRoot.TransferOverrides,
                    functionNameToProperties: GetFunctionPropertiesToSerialize(targetDfir));
                var friendSerializationInformation = await GetClassFriendSerializationInformationAsync(targetDfir, cancellationToken, progressToken, compileThreadState);
                // The native flattened data is embedded in the full class serialization, together
                // with transfer overrides, member function properties, friends and the compiler
                // API version.
                var flattenedClassDataTypeWrapper = new ManagedFlattenedObjectBuffer(ClassSerializationHelper.SerializeClass(typeDefinition, classProperties, friendSerializationInformation, flattenedClassDataType, typeInfo, version));

                // Private members are excluded, so only members visible from outside become child
                // compile specifications of the package.
                var nonPrivateMembers = CreateNonPrivateMembersIdentity(targetDfir, typeDefinition);

                var builtPackage = new NativeTypeBuiltPackage(compileSpecification, Compiler.TargetName, flattenedClassDataTypeWrapper, Compiler.GetVersion(), GetRuntimeDependencies(targetDfir), nonPrivateMembers, CompileMetadataAttributeHelper.GetCompileMetadata(targetDfir));

                Compiler.AddToBuiltPackagesCache(builtPackage);

                // These dependencies are gathered after the package has been cached. Each awaited
                // signature lookup can trigger a compile of the dependee.
                var signatureDependencies = await GetSignatureDependenciesAsync(targetDfir, cancellationToken, progressToken, compileThreadState);

                // Get a compile cache entry for the type class
                entry = new CompileCacheEntry(CompileState.Complete, signatureDependencies, builtPackage.Token, NationalInstruments.Dfir.SemanticRevisionIdHelper.GetSemanticRevisionId(targetDfir));
            }
            else
            {
                // Currently this target only supports type definitions of class or typedef types.
                ExceptionGenerator.InvalidState("The ValriTor must either be a typedef or gclass!");
            }

            // The signature is built from the mapping derived from dependencies, not from any
            // previous signature.
            return new Tuple<CompileCacheEntry, CompileSignature>(entry, GenerateCompileSignature(targetDfir, mapping));
        }

        private async Task<IEnumerable<DfirDependencyEntry>> GetSignatureDependenciesAsync(
            NationalInstruments.Dfir.DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            var signatureDependencies = new List<DfirDependencyEntry>();
            // Only these four dependency kinds get a signature entry. Other kinds are covered
            // solely by EvaluateStatusOfDependencies.
            foreach (NationalInstruments.Dfir.DfirDependency graphDependency in targetDfir.Dependencies)
            {
                NationalInstruments.Dfir.CompileInvalidationDfirDependency compileInvalidationDependency = null;

                // MethodCallSignatureDependency is tested before SignatureDependency. If it
                // derives from SignatureDependency, reversing the order would send it to the wrong
                // branch.
                if (graphDependency is NationalInstruments.Dfir.MethodCallSignatureDependency)
                {
                    compileInvalidationDependency = await GetMethodCallCompileSignatureDependencyAsync(cancellationToken, progressToken, compileThreadState, graphDependency);
                }
                else if (graphDependency is NationalInstruments.Dfir.SignatureDependency)
                {
                    compileInvalidationDependency = await GetCompileSignatureDependencyAsync(targetDfir, cancellationToken, progressToken, compileThreadState, graphDependency);
                }
                else if (graphDependency is PropertyAccessorDependency)
                {
                    compileInvalidationDependency = await GetPropertyAccessorCompileSignatureDependencyAsync(cancellationToken, progressToken, compileThreadState, graphDependency);
                }
                else if (graphDependency is MemberFunctionDependency)
                {
                    compileInvalidationDependency = await GetMemberFunctionCompileSignatureDependencyAsync(cancellationToken, progressToken, compileThreadState, graphDependency);
                }

                if (compileInvalidationDependency != null)
                {
                    // Every signature entry is enabled; the dependency compares the dependee's
                    // signature, so a signature mismatch for the dependee invalidates this compile.
                    signatureDependencies.Add(new DfirDependencyEntry(compileInvalidationDependency, DependencyStatus.Enabled));
                }
            }

            return targetDfir.EvaluateStatusOfDependencies().Concat(signatureDependencies);
        }

        private async Task<NationalInstruments.Dfir.CompileInvalidationDfirDependency> GetMemberFunctionCompileSignatureDependencyAsync(CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState, NationalInstruments.Dfir.DfirDependency dependency)
        {
            var dependeeSignature = await Compiler.GetCompileSignatureAsync(dependency.DependeeName, cancellationToken, progressToken, compileThreadState);
            return new MemberFunctionCompileSignatureDependency(dependency.DependeeName, dependeeSignature);
        }

        private async Task<NationalInstruments.Dfir.CompileInvalidationDfirDependency> GetPropertyAccessorCompileSignatureDependencyAsync(CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState, NationalInstruments.Dfir.DfirDependency dependency)
        {
            var dependeeSignature = await Compiler.GetCompileSignatureAsync(dependency.DependeeName, cancellationToken, progressToken, compileThreadState);
            return new PropertyAccessorCompileSignatureDependency(dependency.DependeeName, dependeeSignature);
        }

        private async Task<NationalInstruments.Dfir.CompileInvalidationDfirDependency> GetCompileSignatureDependencyAsync(NationalInstruments.Dfir.DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState, NationalInstruments.Dfir.DfirDependency dependency)
        {
            CompileSpecification dependeeCompileSpecification = NationalInstruments.Dfir.DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dependency.DependeeName);

            var dependeeCompileInformation = await Compiler.GetCompileInformationAsync(dependeeCompileSpecification, cancellationToken, progressToken, compileThreadState);              
            var compileSignature = dependeeCompileInformation.CompileSignature;

            // A typedef dependee whose current signature differs from the one recorded in the
            // dependency is out of date.
            if (IsOutOfDateNonClassGTypeSignatureDependency(compileSignature, dependency))
            {
                // If the dependee is in an error state, a signature is rebuilt from the recorded
                // type so this compile can still proceed. Otherwise the mismatch is reported as
                // obsolete.
                if (dependeeCompileInformation.CompileCacheEntry.CompileState.IsErrorState())
                {
                    // This cast assumes a typedef dependee always has a native type signature. Any
                    // other signature type throws an InvalidCastException.
                    var nativeTypeCompileSignature = (NativeTypeCompileSignature)compileSignature;
                    var emptyClassRuntimeNameMapping = ClassRuntimeNameMapping.Empty;
                    var classRuntimeNameMapping = NativeCompileSignature.FillClassRuntimeNameMapping(targetDfir, emptyClassRuntimeNameMapping);
                    compileSignature = new NativeTypeCompileSignature(dependency.Signature, dependeeCompileSpecification.Name, nativeTypeCompileSignature.DynamicApiInformation, classRuntimeNameMapping);
                }
                else
                {
                    throw new ObsoleteCompileSignatureException(targetDfir.CompileSpecification, dependeeCompileSpecification);
                }
            }
            return new NationalInstruments.Dfir.CompileSignatureDependency(dependency.DependeeName, compileSignature);
        }

        private async Task<NationalInstruments.Dfir.CompileInvalidationDfirDependency> GetMethodCallCompileSignatureDependencyAsync(CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState, NationalInstruments.Dfir.DfirDependency dependency)
        {
            var dependeeCompileSignature = await Compiler.GetCompileSignatureAsync(dependency.DependeeName, cancellationToken, progressToken, compileThreadState);
            return new NationalInstruments.Dfir.MethodCallCompileSignatureDependency(dependency.DependeeName, dependeeCompileSignature);
        }

        private async Task<IEnumerable<ClassFriendSerializationInformation>> GetClassFriendSerializationInformationAsync(NationalInstruments.Dfir.DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            var friendSerializationInformation = new List<ClassFriendSerializationInformation>();
            foreach (var friendDependency in targetDfir.Dependencies.OfType<NationalInstruments.Dfir.ClassFriendDependency>())
            {
                // A friend whose build spec has an empty target name takes the target name of this
                // DFIR.
                var targetName = friendDependency.BuildSpec.TargetName.IsEmpty ? targetDfir.BuildSpec.TargetName : friendDependency.BuildSpec.TargetName;
                var dependeeName = PrependTargetNameIfRelative(NationalInstruments.Dfir.DfirDependencyNameStagingUtilities.ConvertToCompilableDefinitionNameDuringMigration(friendDependency.DependeeName), targetName);
                // The extension of the last qualified name segment serves as the access scope type
                // prefix.
                var memberAccessScopeTypePrefix = Core.IO.LongPath.GetExtension(friendDependency.DependeeName.QualifiedName.Last);
                var runtimeName = dependeeName.ConvertToEncodedRuntimeNameWithoutEscapingReservedCharacters(targetName);
                friendSerializationInformation.Add(new ClassFriendSerializationInformation(memberAccessScopeTypePrefix, runtimeName));
            }

            return friendSerializationInformation;
        }

        private static Dictionary<string, TypeMemberFunctionPropertiesForSerialization> GetFunctionPropertiesToSerialize(NationalInstruments.Dfir.DfirRoot typeTargetDfir)
        {
            var functionNameToType = NationalInstruments.Dfir.TypeDefinitionHelper.GetTypeDefinitionFunctions(typeTargetDfir);

            // A function with no entry in the type map is serialized with ValriTor.Unset.
            // Dictionary.Add throws on a duplicate name, so a property accessor cannot share a
            // name with a member function.
            void AddFunctionToDictionary(Dictionary<string, TypeMemberFunctionPropertiesForSerialization> dictionaryToAddTo, NationalInstruments.Dfir.TypeDefinitionMemberFunction function)
            {
                var functionType = ValriTor.Unset;
                functionNameToType.TryGetValue(function.Name, out functionType);
                var visibility = new TypeMemberFunctionPropertiesForSerialization(functionType, function.MustOverride, function.OverridesMustCallParent);
                dictionaryToAddTo.Add(function.Name, visibility);
            }

            var membersToSerialize = new Dictionary<string, TypeMemberFunctionPropertiesForSerialization>();
            var typeDefinitionNonDiagramGraph = (NationalInstruments.Dfir.TypeDefinitionRoot)typeTargetDfir.NonDiagramGraph;

            foreach (var function in typeDefinitionNonDiagramGraph.MemberFunctions)
            {
                AddFunctionToDictionary(membersToSerialize, function);
            }

            foreach (var property in typeDefinitionNonDiagramGraph.MemberProperties)
            {
                foreach (var function in property.MemberFunctions)
                {
                    AddFunctionToDictionary(membersToSerialize, function);
                }
            }
            return membersToSerialize;
        }

        private static bool IsOutOfDateNonClassGTypeSignatureDependency(CompileSignature compileSignature, NationalInstruments.Dfir.DfirDependency dependency)
        {
            // The check is false when the signature is null or when either side is not a typedef.
            // Class signatures are therefore never treated as out of date here.
            return compileSignature != null
                && dependency.Signature.IsTypedef()
                && compileSignature.SignatureType.IsTypedef()
                && !NationalInstruments.Dfir.CompareTypeSignatures.Compare(compileSignature.SignatureType, dependency.Signature);
        }

        private NativeTypeCompileSignature GenerateCompileSignature(NationalInstruments.Dfir.DfirRoot targetDfir, ClassRuntimeNameMapping precomputedMapping)
        {
            var nameMapping = NativeTypeCompileSignature.FillClassRuntimeNameMapping(targetDfir, precomputedMapping);
            var signatureType = NationalInstruments.Dfir.TypeDefinitionHelper.GetTypeDefinitionDfirRootType(targetDfir);
            return new NativeTypeCompileSignature(signatureType, targetDfir.Name, GetDynamicApiInformation(targetDfir), nameMapping);
        }

        private static DynamicApiInformation GetDynamicApiInformation(NationalInstruments.Dfir.DfirRoot targetDfir)
        {
            var typeDfirRuntimeType = NationalInstruments.Dfir.TypeDefinitionHelper.GetTypeDefinitionDfirRootType(targetDfir);

            if (typeDfirRuntimeType.IsUserDefinedClass())
            {
                // The query runs lazily. The specifications are produced whenever
                // DynamicApiInformation enumerates them, not at this point.
                IEnumerable<CompileSpecification> specifications =
                    NationalInstruments.Dfir.TypeDefinitionHelper.GetTypeDefinitionFunctions(targetDfir).Values
                        .Where(member => !member.IsUnset() && member.IsDynamicDispatchMethod())
                        .Select(member =>
                        {
                            return CreateClassMemberDynamicApiCompileSpecification(targetDfir, member);
                        });

                var runtimeClassCompileSpecification = NationalInstruments.Dfir.TypeDefinitionHelper.GetParentClassCompileSpecification(targetDfir);
                return new DynamicApiInformation(runtimeClassCompileSpecification, specifications);
            }
            // Typedefs have no dynamic API.
            return DynamicApiInformation.None;
        }

        private static CompileSpecification CreateClassMemberDynamicApiCompileSpecification(NationalInstruments.Dfir.DfirRoot classDfir, ValriTor member)
        {
            var parentBuildSpec = classDfir.CompileSpecification.BuildSpec;

            CompilableDefinitionName dynamicApiName = NationalInstruments.Dfir.DynamicApiHelper.CreateDynamicApiNameFromMethodName(CreateClassMemberName(classDfir, member));
            NationalInstruments.Dfir.BuildSpec memberBuildSpec = parentBuildSpec.CreateChildBuildSpec(dynamicApiName);

            return new CompileSpecification(dynamicApiName, memberBuildSpec);
        }

        private static IEnumerable<CompileSpecification> CreateNonPrivateMembersIdentity(NationalInstruments.Dfir.DfirRoot targetDfir, ValriTor typeDefinition)
        {
            // This is lazy as well. Names and build specs are created again on every enumeration.
            var memberNames = typeDefinition.GetFunctionNames()
                .Where(memberName => typeDefinition.GetMemberAccessScopeByName(memberName) != NationalInstruments.DataTypes.NIAccessScope.Private)
                .Select(memberName => new CompilableDefinitionName(targetDfir.Name.SourceName.Add(memberName), targetDfir.Name.OwningComponentRuntimeName));

            var memberIds = memberNames.Select(
                (eqn) => {
                    var memberBuildSpec = targetDfir.CompileSpecification.BuildSpec.CreateChildBuildSpec(eqn);
                    return new CompileSpecification(eqn, memberBuildSpec);
                });
            return memberIds;
        }

        private static CompilableDefinitionName CreateClassMemberName(NationalInstruments.Dfir.DfirRoot classDfir, ValriTor member)
        {
            return new CompilableDefinitionName(classDfir.Name.SourceName.Add(member.GetName()), classDfir.Name.OwningComponentRuntimeName);
        }

        private IEnumerable<CompileSpecification> GetRuntimeDependencies(NationalInstruments.Dfir.DfirRoot targetDfir)
        {
            // One compile specification is produced per dependency of any kind, with duplicates
            // included.
            return targetDfir.Dependencies.Select(d => NationalInstruments.Dfir.DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(d.DependeeName));
        }
    }
}
