/*
 * Builds a minimal project in memory and compiles a script entry point only as far as its source
 * graph. It sets up a composition host with the compiler and target-scope parts and a project with
 * one target holding an envoy named Script.mli. A source file links to that envoy; its definition
 * points at run.m and its entry point has parameters gain and 2x. The entry point's MOC plug-in
 * generates the graph and KeepRoot captures it. The test then checks the single method call's
 * constant inputs, runs the semantic analysis transform, and expects only the 2x accessor to be
 * flagged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Matlab.Compiler;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SourceModel.Envoys;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Xunit;

namespace NationalInstruments.Restricted.Matlab.Tests
{
    // The script entry point's compile: its source graph is one call of the interop library with the script's path and
    // the parameters' names and data, and the entry point's checks flag a parameter name the script language refuses.
    public sealed class MatlabEntryPointCompileTests
    {
        // A target whose build specs the source graph is made for; nothing here compiles it further.
        private sealed class SourceOnlyTarget : TargetCompiler
        {
            /// <summary>
            /// Passes null for everything but the identity. The property members return fixed
            /// false, zero or empty values, and the two compile methods throw
            /// NotSupportedException, so the test fails at once if generation goes further.
            /// </summary>
            public SourceOnlyTarget(TargetCompilerIdentity identity) : base(null, null, null, identity, null) { }
            public override CodeId TargetCodeId => throw new NotSupportedException();
            public override bool IsDefaultBuildSpecEager(DfirRootRuntimeType runtimeType) => false;
            public override string TargetKind => "Test";
            public override IEnumerable<string> GetReservedPropertyNames() => Enumerable.Empty<string>();
            public override Task TargetCheckNodeAsync(NationalInstruments.Dfir.Node targetDfirNode) => Task.FromResult(0);
            public override bool IsRecursionSupported() => false;
            public override bool SupportsErrorTerminalsOnPropertyNode => false;
            public override bool SupportsDebugging => false;
            public override int MaximumInferredFixedSizeArraySize => 0;
            protected override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature) => throw new NotSupportedException();
            protected override Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compileSpecification, DfirRoot targetDfir,
                CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState) => throw new NotSupportedException();
        }

        // Keeps the source graph the plug-in hands to its prebuild step.
        private sealed class KeepRoot : IDfirTransform
        {
            public DfirRoot Root { get; private set; }
            /// <summary>
            /// Keeps only the last root it was handed; Root stays null until Execute runs.
            /// </summary>
            public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken) => Root = dfirRoot;
        }

        [Fact]
        public void TheEntryPointCompilesToOneInteropCallAndABadParameterNameIsFlagged()
        {
            // Both types are looked up by full name in the assemblies of Project and
            // AnyMocCompiler; Type.GetType returns null if a name does not match.
            var targetScopes = typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory");
            var translator = typeof(AnyMocCompiler).Assembly.GetType("NationalInstruments.CommonModel.MessageDescriptorTranslator");
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(AnyMocCompiler), typeof(TargetCompilerLookupServiceFactory), targetScopes, translator));
            var activities = new ScheduledActivityManager { Host = host };
            var batch = new CompositionBatch();
            // The activity manager and the loader are added as ready-made exported values, so
            // parts that import them are satisfied when Compose runs.
            batch.AddExportedValue<IScheduledActivityManager>(activities);
            batch.AddExportedValue<ISourceModelLoader>(new SourceModelLoader());
            host.Compose(batch);
            var project = new Project(host, new FileStorageManager(), null);
            var envoy = new EmbeddedDefinitionReference();
            // The project's model is changed inside a top-level transaction; the target and the
            // envoy are created together in it.
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                var target = project.AddNewScope(TargetScopeService.NullTargetKeyword, new QualifiedName("Target"));
                target.TargetScope.AutomaticallyResolveUp = false;
                envoy.Name = new QualifiedName("Script.mli");
                target.Envoy.AddEnvoy(envoy);
            });

            var definition = MatlabDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, definition);
            // This link lets GetCompilableDefinitionName below find the definition through the
            // envoy.
            file.ReferencingEnvoy = envoy;
            var entryPoint = MatlabEntryPoint.Create(new ElementCreateInfo(host));
            file.TransactionManager.TransactTopLevel("Script", TransactionPurpose.User, () =>
            {
                definition.PlatformSpecificPathToLibrary = "run.m";
                definition.AddComponent(entryPoint);
                entryPoint.AddParameter("gain");
                // The name "2x" begins with a digit, which the script language does not accept as
                // a variable name, while "gain" is valid.
                entryPoint.AddParameter("2x");
            });

            // A new content id is made on every run, and the target is named Desktop.
            var identity = new TargetCompilerIdentity(ContentId.NewContentId(), new QualifiedName(new[] { "Desktop" }));
            var name = envoy.GetCompilableDefinitionName();
            // The build spec has an empty symbol table and an empty qualified name.
            var specification = new CompileSpecification(name, new BuildSpec(new SourceOnlyTarget(identity), new SymbolTable(Enumerable.Empty<Symbol>()), QualifiedName.Empty));
            var keep = new KeepRoot();
            // KeepRoot is passed in as the transform the plug-in runs before building, so the
            // generated root is captured there.
            new MatlabEntryPointMocPlugin(host, null).GenerateMocTransformManagerAndSourceDfir(new DfirCreationArguments(
                specification, entryPoint, null, new ReflectionCancellationToken(), keep, CompileCancellationToken.NonCancellableToken));

            var root = keep.Root;
            var call = root.BlockDiagram.Nodes.OfType<MethodCall>().Single();
            // GetUltimateSourceTerminal follows the wiring back to the node that feeds the
            // terminal, here a Constant holding the path.
            Assert.Equal("run.m", ((Constant)WiringHelpers.GetUltimateSourceTerminal(call.GetTerminalByName("path")).ParentNode).Value);
            // The names come through in the order the parameters were added.
            Assert.Equal(new[] { "gain", "2x" }, (string[])((Constant)WiringHelpers.GetUltimateSourceTerminal(call.GetTerminalByName("inNames")).ParentNode).Value);
            // The two inputs, then error in and error out on the connector pane.
            Assert.Equal(4, root.DataItems.Count());

            // The asynchronous transform is waited on so the messages exist before they are
            // checked.
            new MatlabEntryPointSemanticAnalysisTransform().ExecuteAsync(root, CompileCancellationToken.NonCancellableToken).Wait();
            var flagged = root.DataItems.SelectMany(item => item.DataAccessors).Where(accessor => accessor.GetDfirMessages().Any()).ToList();
            Assert.Equal("2x", flagged.Single().GetMatlabParameterName());
            // The root itself carries no message, so the bad name is reported on its parameter's
            // accessor alone.
            Assert.Empty(root.GetDfirMessages());
        }
    }
}
