using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// VIA specific target compiler
    /// </summary>
    public class VireoTargetCompiler : DelegatingTargetCompiler
    {
        /// <summary>
        /// The serializer is created on first use of TargetTypeSerializer, and there is one
        /// instance per compiler.
        /// </summary>
        private readonly System.Lazy<VireoTargetTypeSerializer> _runtimeTypeFlattener;

        /// <summary>
        /// Initializes a new instance of the <see cref="VireoTargetCompiler"/> class.
        /// </summary>
        internal VireoTargetCompiler(Project project, ICompositionHost host, TargetCompilerIdentity targetCompilerIdentity, IPersistentCache compileCache, IEnumerable<ITargetCompileHandlerFactory> factories, IsInByReferenceComponent isInByReferenceComponentDelegate)
            : base(host.GetSharedExportedValue<AnyMocCompiler>(),
                host.GetSharedExportedValue<ScheduledActivityManager>(),
                compileCache,
                targetCompilerIdentity,
                factories,
                project.GetTargetCompilerLookup())
        {
            Project = project;
            Host = host;
            // Creation is deferred, so building the compiler does not construct the serializer.
            _runtimeTypeFlattener = new System.Lazy<VireoTargetTypeSerializer>(() => new VireoTargetTypeSerializer());
            IsInByReferenceComponentDelegate = isInByReferenceComponentDelegate;
        }

        /// <summary>
        /// The current project being compiled.
        /// </summary>
        public Project Project { get; }

        /// <summary>
        /// The composition host the compiler was created with.
        /// </summary>
        public ICompositionHost Host { get; }

        /// <summary>
        /// The code identifier for the architecture of the current process.
        /// </summary>
        public override CodeId TargetCodeId
        {
            // This reports the process running the compiler, not the browser runtime. A 64-bit
            // process yields WindowsX64.
            get { return System.Environment.Is64BitProcess ? CodeId.kx86Win64CodeID : CodeId.kx86WinCodeID; }
        }

        /// <summary>
        /// Create a <see cref="BuildSpec"/> for the top level ExtendedQualifiedName.
        /// </summary>
        /// <param name="topLevelSourceModelName">The top level ExtendedQualifiedName involved in the build.</param>
        public override BuildSpec CreateDefaultBuildSpec(CompilableDefinitionName topLevelSourceModelName, IReadOnlySymbolTable symbolTable)
        {
            // The top-level name is the spec's source name.
            Core.Log.Assert(3283509959, topLevelSourceModelName.OwningComponentRuntimeName != null, "Component name must be set in ExtendedQualifiedNames passed to compiler");

            return new BuildSpec(this, symbolTable, topLevelSourceModelName.SourceName);
        }

        /// <summary>
        /// Creates a build spec to build a child of a given build spec.
        /// </summary>
        public override BuildSpec CreateChildBuildSpec(BuildSpec parentBuildSpec, CompilableDefinitionName childQualifiedName)
        {
            return parentBuildSpec.CreateChildBuildSpec(childQualifiedName);
        }

        /// <summary>
        /// The targetKind for via (this must match the corresponding LinkSpec TargetKind)
        /// </summary>
        public override string TargetKind
        {
            get { return "NationalInstruments.Target.VireoTarget"; }
        }

        /// <summary>
        /// Returns the TargetTypeSerializer for Vireo.
        /// </summary>
        public override ITargetTypeSerializer TargetTypeSerializer
        {
            get { return _runtimeTypeFlattener.Value; }
        }

        /// <summary>
        /// Must override because the ProgramComponent does not implement IWindowComponent. Returns an empty set.
        /// </summary>
        public override IEnumerable<string> GetReservedPropertyNames()
        {
            // The same shared empty array is returned on every call.
            return _reservedPropertyNames;
        }

        /// <summary>
        /// Does specialized node checking similar to other targets.
        /// </summary>
        public override Task TargetCheckNodeAsync(Node targetDfirNode)
        {
            var dfirRoot = targetDfirNode as DfirRoot;
            if (dfirRoot != null)
            {
                // Only a DfirRoot is visited. Any other node passes unchecked. The method always
                // completes synchronously.
                dfirRoot.BlockDiagram.AcceptVisitor(new ViaSupportedNodeCheckVisitor());
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns true if the target supports recursion. (VIA does not around 8/2012).
        /// </summary>
        public override bool IsRecursionSupported()
        {
            return false;
        }

        /// <summary>
        /// HTML VIs have error terminals on property nodes.
        /// </summary>
        public override bool SupportsErrorTerminalsOnPropertyNode
        {
            get { return true; }
        }

        /// <summary>
        /// When set the compiler will generate additional glue to enable debugging.
        /// </summary>
        public override bool SupportsDebugging
        {
            get { return false; }
        }

        /// <summary>
        /// Vireo targets cannot infer fixed-size arrays.
        /// </summary>
        public override int MaximumInferredFixedSizeArraySize => -1;

        /// <summary>
        /// Since "dataItem_" is a useful prefix for DataItems, we should make it available for all nodes.
        /// </summary>
        public override string ConvertToValidCompiledName(string name)
        {
            // The prefix is applied after base conversion. For example, a name the base converts
            // to "x" becomes "dataItem_x".
            return "dataItem_" + base.ConvertToValidCompiledName(name);
        }

        /// <summary>
        /// This is a delegate that takes a <see cref="QualifiedName"/> component name and returns
        /// true if the component is in-or-under a by-reference top level VI.
        /// </summary>
        /// <param name="itemName">The qualified name of the component to query</param>
        /// <returns>true if the component is in-or-under a by-reference top level VI. false if the component is in a by-value (i.e. reentrant) VI</returns>
        internal delegate bool IsInByReferenceComponent(QualifiedName itemName);

        internal IsInByReferenceComponent IsInByReferenceComponentDelegate { get; }

        private static readonly string[] _reservedPropertyNames = new string[] { };
    }
}
