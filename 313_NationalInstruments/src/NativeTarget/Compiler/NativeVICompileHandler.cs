/*
 * Compiles a function-type DFIR root with the native compiler and produces the cache entry and
 * compile signature for it. CompileCoreAsync runs the transform list from DefaultDfirTransforms on
 * the root. It then fetches connector pane settings for called subroutines in forked activities
 * and serializes the transformed DFIR to JSON. The JSON goes to NativeCompilerLibrary inside a
 * process-wide priority critical section, and the output is wrapped in a built package and cache
 * entry. Dependency signatures are gathered into a shared dictionary under locks and checked
 * against the types the DFIR expects; a mismatch on a dependency that is not in an error state
 * raises ObsoleteCompileSignatureException, which CompileCoreAsync usually turns into a
 * NotCompiledDueToError entry with no signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.NativeTarget.Compiler.Resources;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

// Suppress a warning related to officially obsolete types like Transform and PROCESS. We cannot remove them yet or the deserialization
// of old files will fail. If you are bitten by the issue please create a new type and remove the attribute in derived classes.
#pragma warning disable 0612

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// The OEM specific methods used bi the MOC Language process compiler
    /// </summary>
    public class NativeVICompileHandler : NativeTargetCompileHandler
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent language process compiler</param>
        /// <param name="typeSerializer">Implementation of type serializer interface</param>
        /// <param name="scheduledActivityManager"> Provides activity tracking and scheduling. This will be treated as provided by the compiler.</param>
        /// <param name="propertyNodeDecompositionManager">Property Node Decomposition manager</param>
        /// <param name="templateRepository">The Template Repository</param>
        public NativeVICompileHandler(
            NativeTargetCompiler parent,
            IScheduledActivityManager scheduledActivityManager,
            IJsonTypeSerialization typeSerializer,
            PropertyNodeDecompositionManager propertyNodeDecompositionManager,
            ITemplateRepository templateRepository,
            NativeMethodCallPreambleDfirTransformManager methodCallPreambleDfirTransformManager)
            : base(parent, scheduledActivityManager)
        {
            // The collaborators are stored as given, with no null checks.
            // PropertyNodeDecompositionManager, MethodCallPreambleDfirTransformManager and
            // TemplateRepository are dereferenced when the property node checker or the transform
            // list is built, so they must be set before either is used.
            TemplateRepository = templateRepository;
            TypeSerializer = typeSerializer;
            PropertyNodeDecompositionManager = propertyNodeDecompositionManager;
            MethodCallPreambleDfirTransformManager = methodCallPreambleDfirTransformManager;
        }
        #endregion

        /// <summary>
        /// The file allows the serialization and deserialization of type information to disk.
        /// </summary>
        public IJsonTypeSerialization TypeSerializer { get; set; }

        /// <summary>
        /// The template repository.
        /// </summary>
        public ITemplateRepository TemplateRepository { get; private set; }

        /// <summary>
        /// A utility object for performing property node decompositions
        /// </summary>
        public PropertyNodeDecompositionManager PropertyNodeDecompositionManager { get; set; }

        /// <summary>
        /// A utility object for creating method call node preambles
        /// </summary>
        public NativeMethodCallPreambleDfirTransformManager MethodCallPreambleDfirTransformManager { get; set; }

        internal const int MaxRecompiles = 3;

        // This string is the end-of-line symbol for Windows.
        // The Linux and Mac Targets have a different EOL symbol. They define EndOfLineConstantValue
        // separately, overriding this value
        private const string WindowsEndOfLineValue = "\r\n";
        /// <summary>
        /// Message category used by this handler for its own top-level messages: it is marked as
        /// changed at the start of each compile and is the category of the missing-runtime-name
        /// error.
        /// </summary>
        private const string TopLevelNativeTargetTransformCategory = "TopLevelNativeTargetCompiler";
        /// <summary>
        /// Passed to EndOfLineNodeDecomposition in the transform list, so a derived target that
        /// overrides this property changes the line ending that end-of-line nodes produce.
        /// </summary>
        protected virtual string EndOfLineConstantValueOnTarget => WindowsEndOfLineValue;

        /// <summary>
        /// Keys a sparse attribute on each DfirRoot that holds the dictionary of compile signatures
        /// used by GetCompileSignaturesAsync, so repeated calls from different transforms on the
        /// same root add to one shared dictionary.
        /// </summary>
        private static readonly AttributeDescriptor _usedCompileSignaturesAttributeDescriptor =
            new AttributeDescriptor("NationalInstruments.NativeTarget.Compiler.NativeVICompileHander.UsedCompileSignatures", false);

        /// <summary>
        /// Static, so every handler instance in the process waits on this one section, and only one
        /// native compile runs at a time.
        /// </summary>
        private static readonly PriorityCriticalSection _nativeThreadCriticalSection = new PriorityCriticalSection();

        /// <summary>
        /// A new checker is created on each read of the property; it delegates every decision to
        /// PropertyNodeCheckerInDecomposer.
        /// </summary>
        public override PropertyNodeInstanceTypeChecker PropertyNodeChecker => new PropertyNodeInstanceTypeChecker(PropertyNodeCheckerInDecomposer);

        private bool PropertyNodeCheckerInDecomposer(PropertyNode node)
        {
            // The first decomposer that accepts the node's instance data type is used, so the
            // order of Decomposers decides which one checks the node when several match.
            var decomposer = PropertyNodeDecompositionManager.Decomposers.FirstOrDefault(d => d.CanDecomposeInstanceDataType(node.InstanceDataType));
            if (decomposer == null)
            {
                // No decomposer can handle this instance type, so the checker reports the node as
                // unsupported.
                return false;
            }

            (decomposer as IPropertyNodeTypePropagation)?.CheckPropertyNode(node);
            // A matching decomposer that does not implement IPropertyNodeTypePropagation still
            // accepts the node; only the extra type-propagation check is skipped.
            return true;
        }

        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // Only function-type roots are compiled here; CompileCoreAsync asserts this on entry.
            return runtimeType.Equals(DfirRootRuntimeType.FunctionType);
        }

        public override bool IsDefaultBuildSpecEager() => true;

        /// <summary>
        /// Returns true only when a previous native signature exists, the parameter counts are
        /// equal and every parameter type compares equal, position by position. For example, a
        /// previous (int, string) against a current (int, double) fails on the second pair, so the
        /// connector pane settings are rebuilt.
        /// </summary>
        private bool CanReuseConnectorPaneAndParameterSettings(NativeCompileSignature previousNativeCompileSignature, IEnumerable<CompileSignatureParameter> currentParameters)
        {
            if (previousNativeCompileSignature == null)
                return false;

            // The count check must come first because Zip stops at the end of the shorter
            // sequence; without it, a parameter added at the end would never be compared and the
            // old settings would be reused.
            if (previousNativeCompileSignature.Parameters.Count() != currentParameters.Count())
                return false;

            foreach (var pair in previousNativeCompileSignature.Parameters.Zip(currentParameters))
            {
                // Only parameter types are compared here; any other difference between the
                // parameters does not block reuse.
                if (!NationalInstruments.Dfir.CompareTypeSignatures.Compare(pair.Key.ParameterType, pair.Value.ParameterType))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Predicts the signature without compiling. Yielding, functional, thread affinity,
        /// inlining preference, priority and calling convention get fixed values here; name,
        /// parameters, reentrancy and forced inlining come from the DFIR.
        /// </summary>
        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            var name = targetDfir.Name;
            var parameters = GenerateParameters(targetDfir, out var compileReferencedCallableNames, true);
            var reentrancy = targetDfir.Reentrancy;
            var isYielding = false;
            var isFunctional = false;
            var threadAffinity = ThreadAffinity.Either;
            var shouldAlwaysInline = targetDfir.InlineIntoCaller;
            var mayWantToInline = false;
            var priority = ExecutionPriority.Normal;
            var callingConvention = System.Runtime.InteropServices.CallingConvention.StdCall;

            // check previousSignature and connector pane settings versus current settings
            var previousNativeCompileSignature = previousSignature as NativeCompileSignature;
            // The class runtime name mapping starts from the previous signature's mapping when
            // that signature is native and its mapping is a ClassRuntimeNameMapping; otherwise it
            // starts from ClassRuntimeNameMapping.Empty.
            var classRuntimeNameMapping = NativeCompileSignature.FillClassRuntimeNameMapping(targetDfir, previousNativeCompileSignature?.SignatureClassRuntimeNameMapping as ClassRuntimeNameMapping ?? ClassRuntimeNameMapping.Empty);
            // When the parameter types are unchanged, the previous connector pane settings,
            // parameter settings and connector pane checksum are carried over, so the layout stays
            // stable across recompiles. Otherwise fresh settings with 512u, null parameter
            // settings and checksum 0 are used.
            if (CanReuseConnectorPaneAndParameterSettings(previousNativeCompileSignature, parameters))
            {
                var reusedSettings = previousNativeCompileSignature.ConnectorPaneSettings;
                return new NativeCompileSignature(name, parameters, targetDfir.GetDeclaringType(), reentrancy, isYielding, isFunctional,
                    threadAffinity, shouldAlwaysInline, mayWantToInline, priority, callingConvention,
                    reusedSettings, previousNativeCompileSignature.GetParameterSettings(),
                    compileReferencedCallableNames, previousNativeCompileSignature.ConnectorPaneChecksum, classRuntimeNameMapping);
            }

            // If the connector pane cannot be reused, the settings are reinitialized.
            return new NativeCompileSignature(name, parameters, targetDfir.GetDeclaringType(), reentrancy, isYielding, isFunctional,
                threadAffinity, shouldAlwaysInline, mayWantToInline, priority, callingConvention,
                new ConnectorPaneSettings(512u), null,
                compileReferencedCallableNames, 0, classRuntimeNameMapping);
        }

        /// <summary>
        /// Compiles the VI.
        /// </summary>
        /// <param name="compileSpecification">Specification of the VI to compile.</param>
        /// <param name="targetDfir">Dfir of the VI to compile.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <param name="progressToken">Progress token.</param>
        /// <param name="compileThreadState">Compile thread state.</param>
        /// <exception cref="CompileCanceledException">Thrown if the compile is canceled, using the cancellation token.</exception>
        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            // Guards against being called for a root that CanHandleThis rejects, such as a
            // non-function runtime type.
            Log.Assert(2450955959u, CanHandleThis(targetDfir.RuntimeType), "Should not have been called for this build spec");

            // These locals are filled by the compile closure through out parameters. They keep
            // these initial values only if the closure returns early because of cancellation, and
            // then the cancellation check after the critical section throws before they are read.
            uint newConnectorPaneFlags = 0;
            uint[] newParameterFlags = null;
            int newChecksum = 0;
            var newCompiledCodeHash = Sha256Hash.DefaultHash;

            // Runs before any transform, so the top-level category is marked on the root before
            // this attempt adds messages in it.
            DfirMessageHelper.MarkErrorCategoryChanged(targetDfir, TopLevelNativeTargetTransformCategory);

            try
            {
                // The transforms change targetDfir in place; every later step, including
                // serialization, works on the transformed graph.
                await ApplyDfirTransformsAsync(compileSpecification, targetDfir, cancellationToken, progressToken, compileThreadState);
            }
            catch (TargetCompileAbortedDueToErrorException)
            {
                // this exception is thrown only when the target compile has aborted due to error message(s).
                return new Tuple<CompileCacheEntry, CompileSignature>(
                    await ReflectErrorsAndCreateErrorCacheEntryAsync(
                        targetDfir, cancellationToken, progressToken, compileThreadState), null);
            }
            catch (ObsoleteCompileSignatureException)
            {
                // A dependency's signature changed during the transforms. The result is an error
                // entry with no messages reflected and a null signature, unlike the error path
                // just above.
                return CreateErrorEntryForRestart();
            }

            // Filled by concurrent forked signature lookups during connector pane collection;
            // GetSignatureAsync takes a lock on it for each access.
            var compileSignatures = new Dictionary<CompilableDefinitionName, CompileSignature>();
            ManagedFlattenedObjectBuffer builtVI = null;
            Exception compileException = null;

            // The mapping is built from the dependencies before serialization. The type info then
            // resolves runtime names both while the DFIR is serialized and for the declaring class
            // below.
            var precomputedMapping = await CreateClassRuntimeNameMappingFromDependenciesAsync(
                targetDfir, cancellationToken, progressToken, compileThreadState);
            var typeInfo = new NativeSourceBasedTypeInfo(precomputedMapping);

            // The serializer is disposed when this block ends, and the JSON string and the
            // MarshalValue callback both come from it, so the native compile must finish inside
            // the block.
            using (var serializer = new JsonSerializer(TypeSerializer, compileSpecification.BuildSpec.TargetName))
            {
                try
                {
                    // Forks signature lookups for called subroutines, waits for all of them, then
                    // serializes the DFIR into the serializer.
                    await GetAllConnectorPanesAndSerializeDfirAsync(targetDfir, cancellationToken, progressToken, compileThreadState, compileSignatures, serializer, typeInfo);
                }
                catch (ObsoleteCompileSignatureException)
                {
                    return CreateErrorEntryForRestart();
                }
                catch (FailedToGetRuntimeNameException failed)
                {
                    // A type without a runtime name becomes an error message on the root that
                    // carries the missing type name, and then an error cache entry with a null
                    // signature is returned.
                    DfirMessageHelper.SetDfirMessage(targetDfir, new DfirMessage(
                        MessageSeverity.Error, TopLevelNativeTargetTransformCategory, NativeTargetCompilerErrorMessage.MissingRuntimeName,
                        NativeTargetCategoryAttributeTitles.MissingType, failed.MissingTypeName));

                    return new Tuple<CompileCacheEntry, CompileSignature>(await ReflectErrorsAndCreateErrorCacheEntryAsync(
                        targetDfir, cancellationToken, progressToken, compileThreadState), null);
                }

                // Stays null when the root is not declared in a user-defined class, and is passed
                // to the native compiler in that form.
                string declaringClassRuntimeName = null;

                var declaringType = targetDfir.GetDeclaringType();
                if (declaringType.IsUserDefinedClass())
                {
                    declaringClassRuntimeName = typeInfo.GetRuntimeName(declaringType);

                    // The member's runtime name must fall under the declaring class's current
                    // runtime name. This throw sits outside the catch blocks above, so the
                    // ObsoleteCompileSignatureException leaves CompileCoreAsync instead of
                    // becoming a restart entry.
                    if (!IsMemberRuntimeNameConsistentWithDeclaringClassRuntimeName(compileSpecification.RuntimeName, declaringClassRuntimeName))
                    {
                        // If the new declaring class name graph is not consistent with the old declaring class runtime name, then abort.
                        throw new ObsoleteCompileSignatureException();
                    }
                }
                // Read only after serialization has finished inside
                // GetAllConnectorPanesAndSerializeDfirAsync.
                var jsonString = serializer.JsonString;

                // Lets the native compiler call back into the serializer to marshal values while
                // it compiles, which depends on the serializer not yet being disposed.
                var marshalValueCallback = new MarshalValueCallback(serializer.MarshalValue);

                // The closure returns nothing. It writes the compiler's outputs into captured
                // locals and stores any catchable exception, so the failure is rethrown after the
                // critical section has been released and the stop event has been logged.
                Action compileProcedure = () =>
                {
                    try
                    {
                        // Skips the native compile when cancellation was requested after the
                        // closure was queued.
                        if (cancellationToken.IsCancellationRequested)
                            return;

                        // CodeId is virtual, so a derived handler can choose which code identity
                        // the native compiler builds.
                        NativeCompilerLibrary.Instance.Compile(
                            CodeId,
                            jsonString,
                            marshalValueCallback,
                            targetDfir.Reentrancy,
                            declaringClassRuntimeName,
                            out builtVI,
                            out newConnectorPaneFlags,
                            out newChecksum,
                            out newParameterFlags,
                            out newCompiledCodeHash);
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        // Only exceptions that ExceptionHelper.ShouldExceptionBeCaught accepts are
                        // stored; any other exception escapes the closure.
                        compileException = e;
                    }
                };

                // The native compiler is not thread safe. We need a critical section to ensure that no other native compile is going
                // until the native compiler is finished.
                cancellationToken.ThrowIfCanceled();
                // The awaited turn is a disposable that releases the section at the end of the
                // using block; the method name passed in identifies who is waiting.
                using (await _nativeThreadCriticalSection.WaitForTurnAsync(nameof(CompileCoreAsync)))
                {
                    try
                    {
                        // Start and stop events are paired by the finally block, so a cancellation
                        // thrown inside still logs the stop.
                        CompilerEventSource.Log.CriticalSectionStart(_nativeThreadCriticalSection.UniqueIdentifier, compileSpecification, nameof(CompileCoreAsync));
                        // Checked again after the wait, because waiting for the section can take
                        // long and the compile may have been canceled meanwhile.
                        cancellationToken.ThrowIfCanceled();
                        await NativeCompilerLibrary.Instance.InvokeAsync(compileProcedure);
                    }
                    finally
                    {
                        CompilerEventSource.Log.CriticalSectionStop(_nativeThreadCriticalSection.UniqueIdentifier, compileSpecification);
                    }
                }

                // Cancellation during the native compile takes precedence over both a stored
                // compiler exception and the compiler's results.
                cancellationToken.ThrowIfCanceled();

                // The stored exception becomes the inner exception of a CompileException, thrown
                // after the critical section has been released.
                if (compileException != null)
                    throw new CompileException("Compiler returned an error.", compileException);
            }

            // Uses the mapping held by typeInfo after serialization instead of the precomputed
            // mapping it started from.
            return await CreateSuccessfulCompileCacheEntryAsync(compileSpecification, targetDfir, cancellationToken, progressToken, compileThreadState,
                newConnectorPaneFlags, newParameterFlags, newChecksum, newCompiledCodeHash, compileSignatures, builtVI, typeInfo.ClassRuntimeNameMapping);
        }

        /// <summary>
        /// Parses both names and compares the beginning segment of the member's source name with
        /// the whole source name of the declaring class.
        /// </summary>
        private static bool IsMemberRuntimeNameConsistentWithDeclaringClassRuntimeName(string memberRuntimeName, string declaringClassRuntimeName)
        {
            var declaringClassNameParts = CompilableDefinitionNameExtensions.ParseSimpleFullyQualifiedNameWithSubscope(declaringClassRuntimeName);
            var memberNameParts = CompilableDefinitionNameExtensions.ParseSimpleFullyQualifiedNameWithSubscope(memberRuntimeName);
            return memberNameParts.SourceName.BeginningSegment == declaringClassNameParts.SourceName;
        }

        /// <summary>
        /// Builds and caches the built package, then resolves runtime signature dependencies into
        /// compileSignatures, creates a Complete cache entry from them, and finally generates the
        /// native signature from the flags and checksum the native compiler returned.
        /// </summary>
        private async Task<Tuple<CompileCacheEntry, CompileSignature>> CreateSuccessfulCompileCacheEntryAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState,
            uint newConnectorPaneFlags,
            uint[] newParameterFlags,
            int newChecksum,
            Sha256Hash compiledCodeHash,
            Dictionary<CompilableDefinitionName, CompileSignature> compileSignatures,
            ManagedFlattenedObjectBuffer builtVI,
            ClassRuntimeNameMapping precomputedMapping)
        {
            var frontPanel = targetDfir.GetFrontPanel();
            // Per the CreateBuiltPackage parameters, Item1 is the name-to-index map of data items
            // and Item2 holds one storage entry for each index.
            var dataItemInformation = targetDfir.GetDataItemInformation();

            // Runtime dependencies combine the called targets already recorded in
            // compileSignatures with the enabled runtime dependencies of the root.
            var builtPackage = CreateBuiltPackage(compileSpecification, this.Compiler.TargetName, builtVI, frontPanel,
                dataItemInformation.Item1, dataItemInformation.Item2, this.Compiler.GetVersion(), targetDfir,
                GetRuntimeDependencies(targetDfir, compileSignatures.Keys), compiledCodeHash);

            // The package is cached before the cache entry is created, so the token stored in the
            // entry refers to a package the compiler already holds.
            Compiler.AddToBuiltPackagesCache(builtPackage);

            // Only signature and property-node instance type dependencies whose signature is a
            // typedef or user-defined class are resolved here, so their signatures are recorded
            // alongside the called methods.
            var runtimeDependencies = targetDfir.Dependencies.Where(dependency =>
                (dependency is SignatureDependency || dependency is PropertyNodeInstanceTypeSignatureDependency) &&
                (dependency.Signature.IsTypedef() || dependency.Signature.IsUserDefinedClass()));

            foreach (var dependency in runtimeDependencies)
            {
                // Each lookup is awaited in turn on the original thread state. The dependency
                // object is passed on so the class check can recognise property-node instance type
                // dependencies.
                await GetSignatureAsync(dependency.DependeeName.ConvertToCompilableDefinitionNameDuringMigration(), dependency, dependency.Signature, compileSignatures, targetDfir, cancellationToken,
                    progressToken, compileThreadState);
            }

            var entry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(
                CompileState.Complete, targetDfir, compileSignatures, builtPackage.Token, cancellationToken, progressToken,
                compileThreadState);

            // Built after the cache entry, from the connector pane flags, parameter flags and
            // checksum returned by the native compiler.
            var nativeSignature = GenerateCompileSignature(targetDfir, newConnectorPaneFlags, newParameterFlags, newChecksum, false, precomputedMapping);
            return new Tuple<CompileCacheEntry, CompileSignature>(entry, nativeSignature);
        }

        private async Task ApplyDfirTransformsAsync(
            CompileSpecification compileSpecification,
            DfirRoot targetDfir,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            CompileThreadState compileThreadState)
        {
            string[] transformTypesToSkip = new string[0];
            Symbol transformTypesToSkipString;
            // The optional SkipTransforms symbol is a semicolon-separated list of transform type
            // names; for example "SquareSimplificationTransform;FixedSizeArrayRemover" gives two
            // names to drop.
            if (compileSpecification.BuildSpec.TryGetSymbol("SkipTransforms", out transformTypesToSkipString))
            {
                transformTypesToSkip = transformTypesToSkipString.Value.Split(';');
            }

            IEnumerable<IDfirTransformBase> transforms = DefaultDfirTransforms(compileSpecification.BuildSpec, targetDfir, progressToken, compileThreadState);
            if (transformTypesToSkip.Any())
            {
                // Names are compared exactly against GetType().Name only, so listing a type such
                // as TransformSemanticAnalysisPerformingTransform removes every instance of it.
                // The filter is lazy, and skipped transforms are still constructed while the
                // iterator runs.
                transforms = transforms.Where(t => !transformTypesToSkip.Contains(t.GetType().Name));
            }

            // Applies the transforms to this single root through the shared activity manager, with
            // cancellation and progress reporting.
            await DfirTransformSchedulerHelper.ApplyTransformsAsync(
                new[] { targetDfir }, transforms, cancellationToken, progressToken, ScheduledActivityManager);
        }

        /// <summary>
        /// Retrieves the connector pane settings for call site nodes and serializes the dfir for a target dfir.
        /// </summary>
        /// <param name="targetDfir">The target dfir.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="compileThreadState">State of the compile thread.</param>
        /// <param name="compileSignatures">The compile signatures.</param>
        /// <param name="serializer">The json serializer.</param>
        /// <param name="typeInfo">The container of name information that serializer use.</param>
        /// <exception cref="FailedToGetRuntimeNameException">Thrown when the Runtime name for a dependency cannot be found.</exception>
        private async Task GetAllConnectorPanesAndSerializeDfirAsync(DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken,
            CompileThreadState compileThreadState, Dictionary<CompilableDefinitionName, CompileSignature> compileSignatures, JsonSerializer serializer, NativeSourceBasedTypeInfo typeInfo)
        {
            // Collects the forked thread states created by the signature callback; the finally
            // block disposes them whether or not the lookups succeed.
            var forkedStates = new List<ForkedCompileThreadState>();
            NativeConnectorPaneInfoMapping connectorPaneMapping = null;
            try
            {
                // Every callback invocation forks its own thread state, so concurrent connector
                // pane lookups never share one. A null dependency is passed, so the property-node
                // instance check in CheckDependencySignatureMatchesCompileSignatureAsync does not
                // apply to these lookups.
                var getSignature = new GetCompileSignature(async (name, signature) =>
                {
                    var newThreadState = ForkThreadState(compileThreadState, forkedStates);
                    return (NativeCompileSignature)await GetSignatureAsync(name, null, signature, compileSignatures, targetDfir, cancellationToken, progressToken, newThreadState);
                });
                connectorPaneMapping = new NativeConnectorPaneInfoMapping(getSignature);

                // Get all connector panes before serialization
                var tasksToWaitOn = new List<Task>();
                // Only source-based subroutine calls that are not called by reference are looked
                // up, each in its own forked activity, so these lookups run concurrently.
                foreach (var methodCall in targetDfir.GetAllNodesIncludingSelf().OfType<MethodCall>().Where(call => call.IsSourceBasedSubroutine))
                {
                    if (!methodCall.IsCalledByReference)
                        tasksToWaitOn.Add(ForkGetConnectorPaneSettingsAsync(connectorPaneMapping, methodCall.TargetName, methodCall.MethodSignature));
                }

                // Strictly typed static VI references are looked up one at a time on this thread
                // while the forked lookups may still be running.
                foreach (var vi in targetDfir.GetAllNodesIncludingSelf().OfType<StaticVIReferenceNode>())
                {
                    if (vi.StrictlyTypedVIReference)
                       await connectorPaneMapping.GetConnectorPaneSettingsAsync(vi.TargetName, vi.ReferencedVIConnectorPaneType);
                }

                // Cancellation is rechecked after the wait because the forked lookups swallow
                // CompileCanceledException and only report an obsolete signature.
                if (tasksToWaitOn.Any())
                {
                    await Task.WhenAll(tasksToWaitOn.ToArray());
                    cancellationToken.ThrowIfCanceled();
                }
            }
            finally
            {
                // Runs before serialization, so the forked thread states are already disposed when
                // the DFIR is serialized.
                CleanupForkedThreadState(forkedStates);
            }

            if (connectorPaneMapping != null)
            {
                // Embedded library binaries are registered before SerializeAsync, so the
                // serializer has them when the DFIR is written.
                RegisterDependentBuiltPackageDataToSerialize(targetDfir, serializer, cancellationToken);

                await serializer.SerializeAsync(targetDfir, connectorPaneMapping, typeInfo);
            }
        }

        private void RegisterDependentBuiltPackageDataToSerialize(
            DfirRoot targetDfir,
            JsonSerializer serializer,
            CompileCancellationToken cancellationToken)
        {
            // Each embedded library dependency must already have a built package in the compiler's
            // cache. A missing package fails the null check, and a package of another type fails
            // the cast.
            foreach (EmbeddedLibraryDependency dependency in targetDfir.Dependencies.OfType<EmbeddedLibraryDependency>())
            {
                var builtPackageToRegister = (IEmbeddedLibraryBuiltPackage)Compiler.GetBuiltPackage(dependency.DependeeName.ConvertToCompileSpecificationDuringMigration());
                builtPackageToRegister.VerifyValueIsNotNull(nameof(builtPackageToRegister), "Built package should exist for this dependency");
                serializer.RegisterExternalLibraryFlattenedBytes(builtPackageToRegister.LibraryName, builtPackageToRegister.GetBinary());
            }
            // Cancellation is checked once, after every library has been registered.
            cancellationToken.ThrowIfCanceled();
        }

        /// <summary>
        /// Builds an error entry with no dependencies, default values for the remaining fields and
        /// a null signature.
        /// </summary>
        private Tuple<CompileCacheEntry, CompileSignature> CreateErrorEntryForRestart()
        {
            return new Tuple<CompileCacheEntry, CompileSignature>(
                new CompileCacheEntry(CompileState.NotCompiledDueToError, new DfirDependencyEntry[0], default, default), null);
        }

        /// <summary>
        /// The list is locked because forks can come from concurrent callbacks; forking and adding
        /// under the same lock means every forked state gets recorded for disposal.
        /// </summary>
        private CompileThreadState ForkThreadState(CompileThreadState state, List<ForkedCompileThreadState> forkedStates)
        {
            lock (forkedStates)
            {
                var newState = state.Fork();
                forkedStates.Add(newState);
                return newState;
            }
        }

        /// <summary>
        /// Disposes every recorded state and empties the list, so the list can be reused.
        /// </summary>
        private void CleanupForkedThreadState(List<ForkedCompileThreadState> forkedStates)
        {
            foreach (var state in forkedStates)
            {
                state.Dispose();
            }

            forkedStates.Clear();
        }

        /// <summary>
        /// Returns a task that completes when the settings are available and rethrows an
        /// obsolete-signature exception recorded by the forked work.
        /// </summary>
        private Task ForkGetConnectorPaneSettingsAsync(NativeConnectorPaneInfoMapping connectorPaneMapping, CompilableDefinitionName targetName, ValriTor signature)
        {
            Exception exceptionToThrow = null;

            // Settings already present in the mapping need no forked activity, so a completed task
            // is returned at once.
            if (connectorPaneMapping.TryGetExistingConnectorPaneSettings(targetName, signature, out _))
            {
                return Task.CompletedTask;
            }
            try
            {
                // The forked activity stores an obsolete-signature exception instead of throwing
                // it, and AwaitForkAndRethrowAsync reads that exception after the forked task
                // completes and throws it to whoever awaits the returned task.
                return AwaitForkAndRethrowAsync(ScheduledActivityManager.ForkActivityAsync("Get Connector Pane Settings", async () =>
                {
                    try
                    {
                        await connectorPaneMapping.GetConnectorPaneSettingsAsync(targetName, signature);
                    }
                    catch (CompileCanceledException)
                    {
                        // CompileCanceledException is thrown by ForkedCompileThreadState.ThrowIfCanceled
                        // It should be ignored at this level of the call stack and re-thrown later.
                    }
                    catch (ObsoleteCompileSignatureException e)
                    {
                        // ObsoleteCompileSignatureException is a signal that we should retry the compile, which this method is part of
                        // It cannot be rethrown here or we would crash the current bundle.
                        // Instead we mark it to be rethrown by the caller.
                        exceptionToThrow = e;
                    }
                    return;
                }), () => exceptionToThrow);
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from starting the forked activity is reported as a
                // compile cancellation.
                CompileCanceledException.ThrowIt();
            }

            if (exceptionToThrow != null)
            {
                throw exceptionToThrow;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The stored exception is read only after the forked task has completed, so the value the
        /// forked code wrote is the one seen here. It is rethrown from this method.
        /// </summary>
        private static async Task AwaitForkAndRethrowAsync(Task forkedTask, Func<Exception> getStoredException)
        {
            await forkedTask;
            var storedException = getStoredException();
            if (storedException != null)
            {
                throw storedException;
            }
        }

        /// <summary>
        /// Creates a code built package.
        /// </summary>
        /// <param name="identity">The compile specification of the built code.</param>
        /// <param name="targetIdentity">The target for which the code is build.</param>
        /// <param name="builtVI">The flattened built vi from the compiler.</param>
        /// <param name="frontPanel">The compiled front panel for the code.</param>
        /// <param name="dataItemMap">The name to index map of the data items.</param>
        /// <param name="dataItemStorageArray">The array of data item storage (one for each index).</param>
        /// <param name="compilerVersion">The version of the compiler that created the built package.</param>
        /// <param name="dfirRoot">The Dfir root that was used to create the built package.</param>
        /// <param name="dependencies">The set of dependencies calculated for this built package.</param>
        /// <param name="compiledCodeHash">Hash of the compiled code.</param>
        /// <returns>The built package.</returns>
        protected virtual NativeVIBuiltPackage CreateBuiltPackage(CompileSpecification identity,
            QualifiedName targetIdentity, ManagedFlattenedObjectBuffer builtVI, ICompiledPanel frontPanel,
            Dictionary<string, int> dataItemMap, INativeDataItemStorage[] dataItemStorageArray, uint compilerVersion,
            DfirRoot dfirRoot, IEnumerable<CompileSpecification> dependencies, Sha256Hash compiledCodeHash)
        {
            // Virtual so a derived target can build its own package type; compile metadata is
            // taken from the DFIR root.
            return new NativeVIBuiltPackage(identity, targetIdentity, builtVI, frontPanel, dataItemMap, dataItemStorageArray,
                compilerVersion, dependencies, compiledCodeHash, dfirRoot.GetCompileMetadata());
        }

        #region ReferencedSignature

        /// <summary>
        /// Passed as a delegate to transforms that need dependency signatures during the pipeline.
        /// Results accumulate in the dictionary stored on the root under the used-signatures
        /// attribute, so later calls see signatures found by earlier ones. Each dependee is looked
        /// up concurrently on its own forked thread state.
        /// </summary>
        private protected async Task<IDictionary<CompilableDefinitionName, CompileSignature>> GetCompileSignaturesAsync(DfirRoot dfirRoot, IEnumerable<CompileSpecificationAndSignature> dependees,
            CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            var forkedStates = new List<ForkedCompileThreadState>();
            var attributeToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<Dictionary<CompilableDefinitionName, CompileSignature>>(_usedCompileSignaturesAttributeDescriptor);
            // The dictionary returned here is the same object that is later returned, so callers
            // get every signature accumulated on this root, not only those for the current
            // dependees.
            var compileSignatures = attributeToken.GetAttribute(dfirRoot);

            try
            {
                var tasksToWaitOn = new List<Task<CompileSignature>>();
                foreach (var dependee in dependees)
                {
                    var newThreadState = ForkThreadState(compileThreadState, forkedStates);
                    tasksToWaitOn.Add(GetSignatureAsync(dependee.CompileSpecification, null, dependee.Signature, compileSignatures,
                        dfirRoot, cancellationToken, progressToken, newThreadState));
                }

                if (tasksToWaitOn.Any())
                {
                    // Checked before waiting so a canceled compile does not wait for lookups it no
                    // longer needs.
                    cancellationToken.ThrowIfCanceled();
                    await Task.WhenAll(tasksToWaitOn.ToArray());
                    cancellationToken.ThrowIfCanceled();
                }
            }
            finally
            {
                CleanupForkedThreadState(forkedStates);
            }

            return compileSignatures;
        }
        #endregion

        #region DFIR Transforms

        /// <summary>
        /// Lazy iterator, so each transform is created only when the scheduler enumerates it. Most
        /// decompositions are followed by a semantic analysis pass named after them, and everything
        /// after TransformSemanticAnalysisEndTransform runs without further analysis passes.
        /// </summary>
        protected virtual IEnumerable<IDfirTransformBase> DefaultDfirTransforms(BuildSpec buildSpec, DfirRoot dfirRoot, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            yield return new TransformSemanticAnalysisStartTransform(Compiler, host: null);

            // Uses the target-specific line ending, so derived targets change only that property
            // to get their own end-of-line value.
            yield return new EndOfLineNodeDecomposition(EndOfLineConstantValueOnTarget);
            yield return new TransformSemanticAnalysisPerformingTransform(true, nameof(EndOfLineNodeDecomposition));

            //This changes the wire types inside MassDataChannel classes.
            yield return new ChannelWireTypeReplaceTransform(Compiler.AnyMocCompiler);
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(ChannelWireTypeReplaceTransform));

            yield return new PreInliningAutomaticErrorHandlingDecomposition();

            // Subroutines are inlined after the pre-inlining error handling decomposition and
            // before the structure and coercion decompositions that follow.
            yield return new InlineSubroutineTransform(Compiler, Compiler.AnyMocCompiler, new VIDefineInlining(), progressToken);

            yield return new DisableStructureDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(DisableStructureDecomposition));

            yield return new FixedSizedArraysBehaviorEnforcer();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(FixedSizedArraysBehaviorEnforcer));

            // The first of three coercion passes: this one inserts explicit coercions, and two
            // later passes decompose coercions with different flag settings.
            yield return CoercionNodeDecomposition.CreateForExplicitCoercionInsertion(Compiler, true);
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CoercionNodeDecomposition));

            // Property and plugin node decomposition runs here and again after the control method
            // and VI server decompositions, so property and plugin nodes present at that later
            // point are decomposed too.
            yield return CreatePropertyNodeDecompositionTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, "Plugin Node Decomposition");

            yield return new Transforms.UnbundleBundleReadPoserClassDependenciesTransform();
            yield return new SanityCheckTypeDefinitionDependenciesTransform();
            yield return new NativeMethodCallPreambleDfirTransform(MethodCallPreambleDfirTransformManager.Preambles.Select(t => t.Value));
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(NativeMethodCallPreambleDfirTransform));

            // The polymorphic decomposer receives its semantic analysis pass as an argument
            // instead of having it yielded after it.
            yield return new PolymorphicDecomposerDfirTransform(new TransformSemanticAnalysisPerformingTransform(false, nameof(PolymorphicDecomposerDfirTransform)));

            // Math primitive decompositions come from the scheduler for this build spec and are
            // yielded in the order it returns them.
            foreach (var mathPrimitiveDecompostionTransform in MathPrimitiveDecompositionScheduler.DecomposeAll(buildSpec, TemplateRepository, Compiler))
            {
                yield return mathPrimitiveDecompostionTransform;
            }

            yield return new NativeConfigurableDataTypeConversionInserterTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(NativeConfigurableDataTypeConversionInserterTransform));

            yield return CreateControlMethodNodeTransform();

            // The analysis passes after the control method, VI server and second property node
            // decompositions all carry the CompoundDecomposition name.
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CompoundDecomposition));

            yield return CreateVIServerNodesTransform();

            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CompoundDecomposition));

            yield return CreatePropertyNodeDecompositionTransform();

            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CompoundDecomposition));

            yield return new MethodCallToDynamicDispatchTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(MethodCallToDynamicDispatchTransform));

            yield return new LoopConditionInfiniteModeTransform();

            yield return new TimestampDecomposition(TemplateRepository, Compiler);
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(TimestampDecomposition));

            yield return new PropertyNodeModeDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(PropertyNodeModeDecomposition));

            yield return new TimedLoopDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(TimedLoopDecomposition));

            yield return new WireInstanceOutAroundReadPropertyNodeTransform<PropertyNode>();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(WireInstanceOutAroundReadPropertyNodeTransform<PropertyNode>));

            yield return new WireInstanceOutAroundReadPropertyNodeTransform<ValueClassFieldAccessorNode>(type => true);
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(WireInstanceOutAroundReadPropertyNodeTransform<ValueClassFieldAccessorNode>));

            yield return new CompoundArithmeticSimplificationDfirTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CompoundArithmeticSimplificationDfirTransform));

            yield return new SquareSimplificationTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(SquareSimplificationTransform));

            // Second coercion decomposition, with the flag pair reversed from the final one below.
            yield return CoercionNodeDecomposition.CreateForCoercionDecomposition(Compiler, false, true);
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CoercionNodeDecomposition));

            yield return new CoercionNodeSimplification();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CoercionNodeSimplification));

            yield return new ComplexFixedPointSimplificationDfirTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(ComplexFixedPointSimplificationDfirTransform));

            yield return new FixedPointIntegerConversionWordLengthReductionModeTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(FixedPointIntegerConversionWordLengthReductionModeTransform));

            // Timing node base decomposition
            yield return new NodeDecompositionUsingVITemplate<TimingNodeBase>(new TimingNodeBaseDecomposition(), buildSpec, TemplateRepository, Compiler);

            // This must occur after TimingNodeBase decomposition since it needs the specialized forms created in CreateTimingNodeBase
            yield return new TimingNodeDecomposition();

            // Native primitive decomposition runs after the timing node decompositions above.
            yield return new NativePrimitiveDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(NativePrimitiveDecomposition));

            yield return new AutomaticErrorHandlingDecomposition();

            // Remove useless output data accessors, which may have been added during code generation prior to the start of the frame.
            // We do not want to run this any later to ensure that things like uninitialized shift register detection and negative feedback sample
            // views have a minimalistic DFIR to work with.
            yield return new RemoveUnwiredOutputDataAccessors();
            yield return new TransformSemanticAnalysisPerformingTransform(true, nameof(RemoveUnwiredOutputDataAccessors));

            yield return new Restricted.NativeTarget.Compiler.Transforms.WireFeedbackNodeInitializer();
            yield return new TransformSemanticAnalysisPerformingTransform(true, nameof(Restricted.NativeTarget.Compiler.Transforms.WireFeedbackNodeInitializer));

            yield return new UnwiredStackedStructureTunnelDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(UnwiredStackedStructureTunnelDecomposition));

            yield return new EnableFrontPanelUpdatesOnReserveTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(true, nameof(EnableFrontPanelUpdatesOnReserveTransform));

            yield return CoercionNodeDecomposition.CreateForCoercionDecomposition(Compiler, true, false);
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CoercionNodeDecomposition));

            // Receives GetCompileSignaturesAsync, so the dependency signatures it looks up are
            // stored in the root's used-signatures dictionary.
            yield return new OpenUdrSessionAtComponentBoundaryTransform(GetCompileSignaturesAsync, progressToken, compileThreadState);
            yield return new TransformSemanticAnalysisPerformingTransform(true, nameof(OpenUdrSessionAtComponentBoundaryTransform));

            yield return new ButtonDialogDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(true, nameof(ButtonDialogDecomposition));

            // Closes semantic analysis; the transforms after this point get no analysis pass.
            yield return new TransformSemanticAnalysisEndTransform();

            // Runs after semantic analysis has ended, whereas the fixed-size array behaviour
            // enforcer runs near the start of the pipeline.
            yield return new FixedSizeArrayRemover();

            // Like the next transform, it resolves dependency signatures through
            // GetCompileSignaturesAsync after semantic analysis has ended.
            yield return new AddStaticVIReferencesForReserveDependencies(GetCompileSignaturesAsync, progressToken, compileThreadState);

            yield return new ClassCoercionDependencyCreatorTransform(GetCompileSignaturesAsync, progressToken, compileThreadState);

            // Last transform in the pipeline.
            yield return new Transforms.CodeProcedureSemanticAnalysisTransform();
        }

        /// <summary>
        /// A new compound decomposition is built on each call. The class field accessor decomposer
        /// is appended to the manager's decomposers, so it is tried after them.
        /// </summary>
        private CompoundDecomposition CreatePropertyNodeDecompositionTransform()
        {
            var decomposers = PropertyNodeDecompositionManager.Decomposers.Append(new NativeClassFieldAccessorPropertyNodeDecomposition());
            return new CompoundDecomposition(DecomposeStrategy.AfterSemanticAnalysis,
                new PluginNodeDecompositionStep(OverloadedPluginNodesBehavior.Decompose, Compiler),
                new PropertyNodeDecompositionStep(decomposers, Compiler));
        }

        private CompoundDecomposition CreateControlMethodNodeTransform()
        {
            // Steps are listed in the order they are given to one compound decomposition; the
            // final plugin step handles plugin nodes the earlier steps create, as its comment
            // says.
            return new CompoundDecomposition(DecomposeStrategy.AfterSemanticAnalysis,
                new BusyNodesDecompositionStep(),
                new FitScaleOnceNodesDecompositionStep(),
                new SaveControlImageNodeDecompositionStep(),
                new SavePanelImageNodeDecompositionStep(),
                new MenuItemNodesDecompositionStep(),
                new ReinitializeToDefaultNodeDecompositionStep(),
                new TreeItemNodesDecompositionStep(),
                new ControlProxyMethodDecomposition(),
                new VIPanelNodesDecompositionStep(),
                new WindowNodesDecompositionStep(),
                new PluginNodeDecompositionStep(OverloadedPluginNodesBehavior.Decompose, Compiler) // This must come last. The above transforms can create new PluginNodes
                );
        }

        private CompoundDecomposition CreateVIServerNodesTransform()
        {
            // A compound decomposition with a single component node step.
            return new CompoundDecomposition(DecomposeStrategy.AfterSemanticAnalysis,
                new ComponentNodesDecompositionStep()
            );
        }

        #endregion DFIR Transforms

        /// <summary>
        /// This is a string representing the code to be compiled i.e., "test.vi".
        /// </summary>
        protected virtual CodeId CodeId => NativeCompilerLibrary.DefaultCodeId;

        /// <summary>
        /// This method recursively gets the signature all call method node dependencies.
        /// </summary>
        /// <param name="dependencyName"></param>
        /// <param name="dependency"></param>
        /// <param name="dependencySignature">The dependency's type signature.</param>
        /// <param name="compileSignatures">The dictionary containing all signatures.</param>
        /// <param name="targetDfir"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="progressToken"></param>
        /// <param name="compileThreadState"></param>
        private Task<CompileSignature> GetSignatureAsync(CompilableDefinitionName dependencyName, DfirDependency dependency, ValriTor dependencySignature, IDictionary<CompilableDefinitionName,
            CompileSignature> compileSignatures, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // Takes the build spec of the first dependency whose converted name matches. First
            // throws InvalidOperationException when no dependency matches, and a match whose build
            // spec is null also ends in an InvalidOperationException.
            var buildSpec = targetDfir.Dependencies.First(d => d.DependeeName.ConvertToCompilableDefinitionNameDuringMigration() == dependencyName).BuildSpec;

            if (buildSpec == null)
            {
                throw new InvalidOperationException("dependency with null build spec:" + dependencyName);
            }

            var dependencyCompileSpecification = new CompileSpecification(dependencyName, buildSpec);

            return GetSignatureAsync(dependencyCompileSpecification, dependency, dependencySignature, compileSignatures,
                targetDfir, cancellationToken, progressToken, compileThreadState);
        }

        /// <summary>
        /// Looks in the shared dictionary, always fetches the dependency's current signature from
        /// the compiler, and checks it against the expected type. A name seen before is replaced
        /// only under the rule in UpdateCompileSignatureIfCompileComplete; a new name is added,
        /// even with a null signature. The value returned is whatever the dictionary holds
        /// afterwards, so concurrent callers for one name share one signature.
        /// </summary>
        private async Task<CompileSignature> GetSignatureAsync(CompileSpecification dependencyCompileSpecification, DfirDependency dependency, ValriTor dependencySignature, IDictionary<CompilableDefinitionName, CompileSignature> compileSignatures,
            DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            cancellationToken.ThrowIfCanceled();

            CompileSignature cachedSignature = null;
            bool isDependencyCompileSignatureCached;
            // Each dictionary access takes the lock briefly, not for the whole method. Two
            // concurrent callers can both find the name missing; the ContainsKey check made under
            // the lock when adding keeps the first signature added.
            lock (compileSignatures)
            {
                isDependencyCompileSignatureCached = compileSignatures.TryGetValue(dependencyCompileSpecification.Name, out cachedSignature);
            }

            // The compiler is asked even when a signature is already cached, so a changed
            // dependency is still detected.
            var (compileSignature, compileState) = await GetCompileSignatureAsync(dependencyCompileSpecification, cancellationToken, progressToken, compileThreadState);
            if (compileSignature != null)
            {
                // A mismatch here either throws ObsoleteCompileSignatureException or replaces the
                // fetched signature with one built from the expected type, depending on the
                // dependency's compile state.
                compileSignature = await CheckDependencySignatureMatchesCompileSignatureAsync(dependencyCompileSpecification, dependency, dependencySignature, targetDfir,
                    compileSignature, compileState);
            }

            if (isDependencyCompileSignatureCached)
            {
                // If the signature is not null, update the signature. Otherwise, don't actually retrieve the new signature because then we could not match this signature with the one used previously.
                UpdateCompileSignatureIfCompileComplete(dependencyCompileSpecification, compileSignatures, cachedSignature, compileSignature, compileState);
            }
            else
            {
                lock (compileSignatures)
                {
                    if (!compileSignatures.ContainsKey(dependencyCompileSpecification.Name))
                        compileSignatures.Add(dependencyCompileSpecification.Name, compileSignature);
                }
            }
            lock (compileSignatures)
            {
                cachedSignature = compileSignatures[dependencyCompileSpecification.Name];
            }
            return cachedSignature;
        }

        /// <summary>
        /// The parameter named cachedSignature receives the signature just fetched from the
        /// compiler. Functions compare method call signatures without modifiers. Typedefs compare
        /// only when both sides are typedefs. User-defined classes compare their field clusters
        /// when the class declares the root being compiled, and otherwise compare for equality only
        /// for property-node instance type dependencies.
        /// </summary>
        private async Task<CompileSignature> CheckDependencySignatureMatchesCompileSignatureAsync(CompileSpecification dependencyCompileSpecification, DfirDependency dependency, ValriTor dependencySignature, DfirRoot targetDfir,
            CompileSignature cachedSignature, CompileState compileState)
        {
            if (dependencySignature.IsFunction())
            {
                var referencedTypeSignature = cachedSignature.SignatureType.GetTypeWithoutModifier();
                var dependencyTypeSignature = dependencySignature.GetTypeWithoutModifier();
                if (!CompareMethodCallSignatures.Compare(referencedTypeSignature, dependencyTypeSignature))
                {
                    // When the dependency compiled without errors, a mismatch means the DFIR was
                    // built against an outdated signature, so the compile is restarted.
                    if (!compileState.IsErrorState())
                    {
                        // If the referenced DFIR is obsolete, we can abort this attempt and restart it later.
                        throw new ObsoleteCompileSignatureException(targetDfir.CompileSpecification, dependencyCompileSpecification);
                    }
                    else
                    {
                        // If we are going to make an unusable compiled binary, we should just make a new compile signature with the correct signature
                        // so people see the most recent version of the source in the errors they see and we reduce the size of the feedback cycle.
                        var classRuntimeNameMapping = NativeCompileSignature.FillClassRuntimeNameMapping(targetDfir, ClassRuntimeNameMapping.Empty);
                        // Keeps the fetched signature's execution flags, takes parameters and
                        // declaring type from the expected signature, and uses the parameter type
                        // names as the referenced names.
                        return new NativeCompileSignature(dependencyCompileSpecification.Name,
                            dependencySignature.GetCompileParameters(), dependencySignature.GetDeclaringType(),
                            cachedSignature.Reentrancy, cachedSignature.IsYielding, cachedSignature.IsFunctional, cachedSignature.ThreadAffinity,
                            cachedSignature.ShouldAlwaysInline, cachedSignature.MayWantToInline, cachedSignature.Priority, cachedSignature.CallingConvention,
                            dependencySignature.GetParameters().Select(type => type.GetName()), classRuntimeNameMapping);
                    }
                }
            }
            else if (dependencySignature.IsTypedef() && cachedSignature.SignatureType.IsTypedef())
            {
                // Only reached when both the expected and fetched signatures are typedefs; a
                // typedef on only one side returns the fetched signature unchanged.
                if (!CompareTypeSignatures.Compare(dependencySignature, cachedSignature.SignatureType))
                {
                    // If we are going to make an unusable compiled binary, we should just make a new compile signature with the correct signature
                    // so people see the most recent version of the source in the errors they see and we reduce the size of the feedback cycle.
                    return CreateMismatchedTypeCompileSignatureOrThrow(dependencyCompileSpecification, dependencySignature, targetDfir, (NativeTypeCompileSignature)cachedSignature, compileState,
                        dependencySignature, cachedSignature.SignatureType);
                }
            }
            else if (dependencySignature.IsUserDefinedClass())
            {
                // The declaring class is identified by comparing type definition qualified names.
                if (targetDfir.GetDeclaringType().GetTypeDefinitionQualifiedName() == cachedSignature.SignatureType.GetTypeDefinitionQualifiedName())
                {
                    // If this class is the declaring type for the dfir being compiled,
                    // we should check for changes to private and protected members of the class
                    // that would not be apparent by checking only the cached signature.
                    // This is a different hiearchy type than the cached signature because
                    // otherwise there will always be equality.
                    var dependencySignatureClusterFromFields = dependencySignature.CreateClusterFromClassFields();
                    var cachedSignatureClusterFromFields = cachedSignature.SignatureType.CreateClusterFromClassFields();
                    if (!CompareTypeSignatures.Compare(dependencySignatureClusterFromFields, cachedSignatureClusterFromFields))
                    {
                        // If we are going to make an unusable compiled binary, we should just make a new compile signature with the correct signature
                        // so people see the most recent version of the source in the errors they see and we reduce the size of the feedback cycle.
                        return CreateMismatchedTypeCompileSignatureOrThrow(dependencyCompileSpecification, dependencySignature, targetDfir, (NativeTypeCompileSignature)cachedSignature, compileState,
                            dependencySignatureClusterFromFields, cachedSignatureClusterFromFields);
                    }
                }
                else if (dependency is PropertyNodeInstanceTypeSignatureDependency && !dependencySignature.Equals(cachedSignature.SignatureType))
                {
                    // If we are going to make an unusable compiled binary, we should just make a new compile signature with the correct signature
                    // so people see the most recent version of the source in the errors they see and we reduce the size of the feedback cycle.
                    return CreateMismatchedTypeCompileSignatureOrThrow(dependencyCompileSpecification, dependencySignature, targetDfir, (NativeTypeCompileSignature)cachedSignature, compileState,
                        dependencySignature, cachedSignature.SignatureType);
                }
            }

            // No mismatch was found, or the signature is of another kind, so the fetched signature
            // is returned unchanged.
            return cachedSignature;
        }

        /// <summary>
        /// A dependency in an error state gets a new type signature built from the expected type,
        /// keeping the fetched signature's DynamicApiInformation; any other state throws
        /// ObsoleteCompileSignatureException so the compile restarts.
        /// </summary>
        private static CompileSignature CreateMismatchedTypeCompileSignatureOrThrow(CompileSpecification dependencyCompileSpecification, ValriTor dependencySignature, DfirRoot targetDfir,
            NativeTypeCompileSignature nativeTypeSignature, CompileState compileState, ValriTor dependencySignatureCompared, ValriTor cachedSignatureCompared)
        {
            if (compileState.IsErrorState())
            {
                // The mapping is filled from the target DFIR starting from an empty mapping, not
                // from the fetched signature.
                var classRuntimeNameMapping = NativeCompileSignature.FillClassRuntimeNameMapping(targetDfir, ClassRuntimeNameMapping.Empty);
                return new NativeTypeCompileSignature(dependencySignature,
                    dependencyCompileSpecification.Name, nativeTypeSignature.DynamicApiInformation, classRuntimeNameMapping);
            }
            else
            {
                throw new ObsoleteCompileSignatureException(targetDfir.CompileSpecification, dependencyCompileSpecification);
            }
        }

        private async Task<(CompileSignature, CompileState)> GetCompileSignatureAsync(CompileSpecification compileSpecification, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // The state comes from the dependency's cache entry and decides whether a mismatch
            // throws or yields a replacement signature.
            var compileInformation = await Compiler.GetCompileInformationAsync(compileSpecification, cancellationToken, progressToken, compileThreadState);

            var compileSignature = compileInformation.CompileSignature;
            var compileState = compileInformation.CompileCacheEntry.CompileState;

            return (compileSignature, compileState);
        }

        private void UpdateCompileSignatureIfCompileComplete(CompileSpecification compileSpecification,
                                                             IDictionary<CompilableDefinitionName, CompileSignature
                > compileSignatures,
                                                             CompileSignature cachedSignature,
                                                             CompileSignature newSignature,
                                                             CompileState compileState)
        {
            if (newSignature != null)
            {
                // The reference comparison means an equal but different object still replaces the
                // cached one, but only on CompileState.Complete.
                if (newSignature != cachedSignature && compileState == CompileState.Complete)
                {
                    lock (compileSignatures)
                    {
                        compileSignatures[compileSpecification.Name] = newSignature;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the set of compile specifications the built package needs at runtime. Duplicates
        /// are removed according to CompileSpecification equality.
        /// </summary>
        private IEnumerable<CompileSpecification> GetRuntimeDependencies(DfirRoot targetDfir, IEnumerable<CompilableDefinitionName> calledMethodTargets)
        {
            var runtimeDependencies = new HashSet<CompileSpecification>();

            foreach (var dependencyName in calledMethodTargets)
            {
                // Every called target must have a matching dependency on the root; First throws
                // InvalidOperationException otherwise.
                var buildSpec = targetDfir.Dependencies.First(d => d.DependeeName.ConvertToCompilableDefinitionNameDuringMigration() == dependencyName).BuildSpec;
                runtimeDependencies.Add(new CompileSpecification(dependencyName, buildSpec));
            }

            // Only dependencies that are needed at runtime and are enabled are added.
            var dependencies = targetDfir.EvaluateStatusOfDependencies().Where(d => d.Dependency.IsDependencyNeededAtRuntime && d.DependencyStatus == DependencyStatus.Enabled);
            foreach (var depdency in dependencies)
            {
                runtimeDependencies.Add(depdency.CompileSpecification);
            }

            return runtimeDependencies;
        }
    }
}
#pragma warning restore 0612
