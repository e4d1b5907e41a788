using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using ITypeServiceQueryable = NationalInstruments.SourceModel.ITypeServiceQueryable;
namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Compiles code for the in process native target (OIF, custom PIs).
    /// </summary>
    public class NativeTargetCompiler : DelegatingTargetCompiler, IDisposable
    {
        /// <summary>
        /// The native target error category.
        /// </summary>
        public const string NativeTargetErrorCategory = "NativeTargetErrors";

        /// <summary>
        /// The kind of target that this compiler supports.
        /// </summary>
        public const string Kind = "NationalInstruments.Target.NativeDesktop";
        private readonly NativeTargetSyntaxNodeChecker _checker;

        private readonly ISemanticAnalysisTargetInfo _semanticAnalysisInfo;

        // Performance counters for this DLL
        private static int _activeNativeCompileCounter;
        private static int _maxActiveNativeCompileCounter;
        private static int _totalNativeCompileCounter;

        // Debug Performance counter
        private static int _totalNativeUniqueCompileCounter;

        /// <summary>
        /// The handlers for this target
        /// </summary>
        protected IEnumerable<NativeTargetCompileHandler> NativeHandlers { get; private set; }

        /// <summary>
        /// The CodeId for this compiler's target.
        /// </summary>
        /// <remarks>
        /// This kind enum avoids creating a dependency on the entire NativeTarget compiler dll in the project source.
        /// </remarks>
        public override CodeId TargetCodeId
        {
            // The CodeId depends on the bitness of the host process, because the code runs
            // in-process. A 64-bit host gives the 64-bit x86 Windows code id and a 32-bit host
            // the 32-bit one.
            get { return Environment.Is64BitProcess ? CodeId.kx86Win64CodeID : CodeId.kx86WinCodeID; }
        }

        /// <summary>
        /// Returns the version number of the compiler
        /// </summary>
        /// <returns>The version number</returns>
        public uint GetVersion()
        {
            return NativeCompilerLibrary.Instance.CompilerApiVersion;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeTargetCompiler"/> class.
        /// </summary>
        /// <param name="mocCompiler">The moc compiler. This parameter can't be null.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager. This parameter can't be null.</param>
        /// <param name="cache">The compile cache. This parameter can't be null.</param>
        /// <param name="targetCompilerIdentity">The target compiler identity.</param>
        /// <param name="factories">The factories for this target compiler.</param>
        /// <param name="serializer">The serializer.</param>
        /// <param name="targetCompilerLookup">The serializer.</param>
        [Obsolete("TODO TechDebt#1005811 Use NativeTargetCompiler(IAnyMocCompiler, IScheduledActivityManager, IPersistentCache, TargetCompilerIdentity,IEnumerable<ITargetCompileHandlerFactory>, IJsonTypeSerialization, ITargetCompilerLookup, ITypeServiceQueryable) instead.")]
#pragma warning disable CS0618 // Type or member is obsolete
        public NativeTargetCompiler(
            IAnyMocCompiler mocCompiler,
            IScheduledActivityManager scheduledActivityManager,
            IPersistentCache cache,
            TargetCompilerIdentity targetCompilerIdentity,
            IEnumerable<ITargetCompileHandlerFactory> factories,
            IJsonTypeSerialization serializer,
            ITargetCompilerLookup targetCompilerLookup)
            : this(mocCompiler, scheduledActivityManager, cache, targetCompilerIdentity, factories, serializer, targetCompilerLookup, null)
        {
        }
#pragma warning restore CS0618 // Type or member is obsolete

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeTargetCompiler"/> class.
        /// </summary>
        /// <param name="mocCompiler">The moc compiler. This parameter can't be null.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager. This parameter can't be null.</param>
        /// <param name="cache">The compile cache. This parameter can't be null.</param>
        /// <param name="targetCompilerIdentity">The target compiler identity.</param>
        /// <param name="factories">The factories for this target compiler.</param>
        /// <param name="serializer">The serializer.</param>
        /// <param name="targetCompilerLookup">The serializer.</param>
        /// <param name="typeServiceQueryable">The type service</param>
        public NativeTargetCompiler(
            IAnyMocCompiler mocCompiler,
            IScheduledActivityManager scheduledActivityManager,
            IPersistentCache cache,
            TargetCompilerIdentity targetCompilerIdentity,
            IEnumerable<ITargetCompileHandlerFactory> factories,
            IJsonTypeSerialization serializer,
            ITargetCompilerLookup targetCompilerLookup,
            ITypeServiceQueryable typeServiceQueryable)
            : base(mocCompiler, scheduledActivityManager, cache, targetCompilerIdentity, factories, targetCompilerLookup)
        {
            // The handler list is filtered lazily, so each enumeration walks TargetCompileHandlers
            // again and sees only handlers that are NativeTargetCompileHandler instances.
            NativeHandlers = TargetCompileHandlers.OfType<NativeTargetCompileHandler>();
            // No property node decompositions are passed here, so the decomposition check in the
            // shared info always returns false. TargetCheckNodeAsync on this class uses the native
            // handlers instead.
            _semanticAnalysisInfo = GetISemanticAnalysisTargetInfo(Enumerable.Empty<Lazy<IPropertyNodeDecomposition>>(), typeServiceQueryable);
            _checker = new NativeTargetSyntaxNodeChecker(new NativeSyntaxCheckRules(Kind, typeServiceQueryable));
            // The flattener is built on first use. If its type initializer throws, the Lazy holds
            // null, so TargetTypeSerializer returns null rather than throwing, and Dispose has to
            // check for null.
            _runtimeTypeFlattener = new Lazy<ValriTorFlattener>(() =>
                {
                    ValriTorFlattener result = null;
                    try
                    {
                        result = new ValriTorFlattener(serializer);
                    }
                    catch (TypeInitializationException)
                    { }

                    return result;
                }
            );
        }

        /// <summary>Gets information about the target compiler for use in Semantic Analysis. Use this
        /// method instead of the ISemanticAnalysisTargetInformation defined on the NativeTargetCompiler
        /// (or derived classes) to make sure you get the DFIR transformations specific to the target.</summary>
        /// <remarks>
        /// <para>NOTE: This static method is provided purely for use within SAX updates while<br/>
        /// we wait for a full-fledged SAX architecture to come into existence.</para>
        /// </remarks>
        [Obsolete("TODO TechDebt#1005811 Use GetISemanticAnalysisTargetInfo(IEnumerable<Lazy<IPropertyNodeDecomposition>>, ITypeServiceQueryable) instead.")]
        public static ISemanticAnalysisTargetInfo GetISemanticAnalysisTargetInfo(IEnumerable<Lazy<IPropertyNodeDecomposition>> propertyNodeDecompositions)
        {
            // Forwards with a null type service. The syntax rules are then built without one.
            return GetISemanticAnalysisTargetInfo(propertyNodeDecompositions, null);
        }

        /// <summary>Gets information about the target compiler for use in Semantic Analysis. Use this
        /// method instead of the ISemanticAnalysisTargetInformation defined on the NativeTargetCompiler
        /// (or derived classes) to make sure you get the DFIR transformations specific to the target.</summary>
        /// <remarks>
        /// <para>NOTE: This static method is provided purely for use within SAX updates while<br/>
        /// we wait for a full-fledged SAX architecture to come into existence.</para>
        /// </remarks>
        public static ISemanticAnalysisTargetInfo GetISemanticAnalysisTargetInfo(IEnumerable<Lazy<IPropertyNodeDecomposition>> propertyNodeDecompositions, ITypeServiceQueryable typeServiceQueryable)
        {
            // Each call creates a new checker and a new info object, so callers share no state.
            return new NativeTargetSemanticAnalysisTargetInfo(propertyNodeDecompositions, new NativeTargetSyntaxNodeChecker(new NativeSyntaxCheckRules(Kind, typeServiceQueryable)));
        }

        /// <inheritdoc />
        /// <exclude/>
        public override IEnumerable<string> GetReservedPropertyNames()
        {
            return _semanticAnalysisInfo.GetReservedPropertyNames();
        }

        /// <inheritdoc />
        /// <exclude/>
        public override Task TargetCheckNodeAsync(Node targetDfirNode)
        {
            // The property-node check passes when any native handler accepts the node. If there
            // are no handlers, every node fails this check.
            _checker.TargetCheckNode(
                targetDfirNode,
                this,
                new PropertyNodeInstanceTypeChecker(node => NativeHandlers.Any(c => c.PropertyNodeChecker(node))));

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        /// <exclude/>
        public override bool IsRecursionSupported()
        {
            return _semanticAnalysisInfo.IsRecursionSupported();
        }

        /// <inheritdoc />
        /// <exclude/>
        public override bool SupportsErrorTerminalsOnPropertyNode
        {
            get { return _semanticAnalysisInfo.SupportsErrorTerminalsOnPropertyNode; }
        }

        /// <inheritdoc />
        /// <exclude/>
        public override bool SupportsDebugging
        {
            get { return _semanticAnalysisInfo.SupportsDebugging; }
        }

        /// <inheritdoc />
        /// <exclude/>
        public override int MaximumInferredFixedSizeArraySize
        {
            get { return _semanticAnalysisInfo.MaximumInferredFixedSizeArraySize; }
        }

        /// <inheritdoc />
        /// <exclude/>
        public override BuildSpec CreateDefaultBuildSpec(CompilableDefinitionName topLevelSourceModelName, IReadOnlySymbolTable symbolTable)
        {
            // The top-level name is ignored, and every default build spec is built from the same
            // identity and symbol table.
            return new BuildSpec(TargetCompilerIdentity, symbolTable);
        }

        /// <inheritdoc />
        /// <exclude/>
        public override string TargetKind
        {
            get { return Kind; }
        }

        /// <summary>
        /// Semantic-analysis settings for the native target that can be used without a compiler
        /// instance. It pairs the given decompositions with its own syntax checker.
        /// </summary>
        private sealed class NativeTargetSemanticAnalysisTargetInfo : ISemanticAnalysisTargetInfo
        {
            private readonly IEnumerable<Lazy<IPropertyNodeDecomposition>> _propertyNodeDecompositions;
            private readonly NativeTargetSyntaxNodeChecker _checker;

            public NativeTargetSemanticAnalysisTargetInfo(
                IEnumerable<Lazy<IPropertyNodeDecomposition>> propertyNodeDecompositions,
                NativeTargetSyntaxNodeChecker checker)
            {
                _propertyNodeDecompositions = propertyNodeDecompositions;
                _checker = checker;
            }

            public ValriTor GetDefaultNumericType(Terminal terminal, ValriTor defaultType)
            {
                return defaultType;
            }

            public string ConvertToValidCompiledName(string name)
            {
                return CompileHelper.ConvertToValidCompiledName(name);
            }

            public CopyCompareResult CompareTypesForCopy(ValriTor sourceType, ValriTor destinationType)
            {
                return CompareDataTypes.CompareTypesForCopy(sourceType, destinationType);
            }

            public bool SupportsErrorTerminalsOnPropertyNode
            {
                get { return true; }
            }

            public IEnumerable<string> GetReservedPropertyNames()
            {
                return Enumerable.Empty<string>();
            }

            public Task TargetCheckNodeAsync(Node targetDfirNode)
            {
                _checker.TargetCheckNode(
                    targetDfirNode,
                    this,
                    new PropertyNodeInstanceTypeChecker(node => _propertyNodeDecompositions != null && _propertyNodeDecompositions.Any(d => d.Value.CanDecomposeInstanceDataType(node.InstanceDataType))));

                return AsyncHelpers.CompletedTask;
            }

            public bool IsRecursionSupported()
            {
                return true;
            }

            public string TargetKind
            {
                get { return Kind; }
            }

            public bool SupportsDebugging
            {
                get { return true; }
            }

            public int MaximumInferredFixedSizeArraySize
            {
                // -1 is returned as the maximum inferred fixed-size array size.
                get { return -1; }
            }

            public ITargetTypeSerializer TargetTypeSerializer
            {
                // This info never supplies a type serializer. Only the compiler instance exposes
                // the flattener.
                get { return null; }
            }
        }

        private static PlatformPerformanceCounter RegisterCounters()
        {
            var counters = new PlatformPerformanceCounter("Native Target Compiler");
            _activeNativeCompileCounter = counters.AddCounter("Active Compiles", "Number of active native compiles");
            _maxActiveNativeCompileCounter = counters.AddCounter("Max Active Compiles", "Maximum number of parallel native compiles");
            _totalNativeCompileCounter = counters.AddOverviewCounter("Total Compiles", "Total number of native compiles performed");

            // The unique-compile counter is registered in every build, but only NoteCompiledObject
            // sets it, and that method exists only in DEBUG builds, so in release builds the
            // counter keeps its initial value.
            _totalNativeUniqueCompileCounter = counters.AddCounter("Total Unique Compiles", "Total number of native compiles performed");
            counters.Register();
            return counters;
        }

        // This function is marked conditional so it is elided completely in release builds.
        [Conditional("DEBUG")]
        private void NoteCompiledObject(CompileSpecification compileSpecification)
        {
            // _uniqueCompiles is static and shared by every compiler instance and every parallel
            // compile, so all access to it must happen inside this lock. Compiling the same name
            // twice counts only once.
            lock (_uniqueCompiles)
            {
                string name = compileSpecification.Name.ToString();
                if (!_uniqueCompiles.Contains(name))
                {
                    _uniqueCompiles.Add(name);
                    _counters.SetCounterValue(_totalNativeUniqueCompileCounter, _uniqueCompiles.Count);
                }
            }
        }

        /// <summary>
        /// Compile DFIR for the native target
        /// </summary>
        protected async override Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compileSpecification, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // The active-compile count rises here and falls when the using block is disposed, even
            // if the base compile throws or is cancelled. That keeps the count correct across
            // awaits.
            using (CountedLifetime activeCompiles = _counters.CountLifetime(_activeNativeCompileCounter))
            {
                LogBackEndCompileActivity(compileSpecification, activeCompiles, targetDfir);

                return await base.CompileCoreAsync(compileSpecification, targetDfir, cancellationToken, progressToken, compileThreadState);
            }
        }

        private void LogBackEndCompileActivity(CompileSpecification compileSpecification, CountedLifetime activeCompiles, DfirRoot targetDfir)
        {
            // Only log the stats if we are doing a "real" compile, not one just for purposes of serialization.
            if (!MarkWillRecompileOnProjectLoadHelper.IsMarkedWillRecompileOnProjectLoad(targetDfir))
            {
                _counters.IncrementCounter(_totalNativeCompileCounter);
                // NewCount is the number of active compiles, including this one, right after it
                // started. For example, if 3 compiles are already running, this one gives 4, and
                // the maximum is raised to 4 if it was lower.
                _counters.UpdateMaxCounter(_maxActiveNativeCompileCounter, activeCompiles.NewCount);
            }

            // We want to log bundled cRIO compiles, too
            NativeTargetCompilerEventSource.Log.NativeTargetCompile(compileSpecification);
        }

        /// <summary>
        /// The flattener we use to convert types for the target.
        /// </summary>
        public override ITargetTypeSerializer TargetTypeSerializer
        {
            get
            {
                return _runtimeTypeFlattener.Value;
            }
        }

        /// <summary>
        /// Dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose pattern.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only managed state is released, and only on explicit disposal. Checking
            // IsValueCreated stops Dispose from building a flattener that was never used.
            if (disposing)
            {
                if (_runtimeTypeFlattener.IsValueCreated)
                {
                    if (_runtimeTypeFlattener.Value != null)
                    {
                        _runtimeTypeFlattener.Value.Dispose();
                    }
                }
            }
        }

        private readonly Lazy<ValriTorFlattener> _runtimeTypeFlattener;

        private static readonly HashSet<string> _uniqueCompiles = new HashSet<string>();
        /// <summary>
        /// This static initializer calls RegisterCounters, which assigns the static counter ids, so
        /// it has to stay a static initializer. Because it comes after _uniqueCompiles in the file,
        /// that set already exists by the time the counters are in use.
        /// </summary>
        private static PlatformPerformanceCounter _counters = RegisterCounters();
    }
}
