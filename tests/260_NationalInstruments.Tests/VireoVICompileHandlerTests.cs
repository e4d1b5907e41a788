using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Vireo;
using NationalInstruments.Vireo.Compiler;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The web compile handler over the web target compiler of a project (its root envoy gives the compiler lookup):
    /// transforms, node check, allocation and code generation into a built package of the web runtime's text.
    /// Its deployer hands the built package to the web execution target.
    /// </summary>
    public class VireoVICompileHandlerTests
    {
        [Fact]
        public async Task TheWebCompileHandlerCompilesAnAddOfTwoDoublesIntoAPackageOfTheWebRuntimesText()
        {
            var (package, _, _) = await CompileAddAsync();

            // A double is a type the web runtime holds (the node check refuses no terminal); the inputs x and y are
            // written first, then the output.
            var text = Encoding.UTF8.GetString(package.GetBinary());
            Assert.Contains("ce(dv(.Double 2)c2)", text);
            Assert.Contains("ce(dv(.Double 3)c1)", text);
            Assert.Contains("Add(c2 c1 local3)", text);
        }

        /// <summary>
        /// The web deployer hands a top-level built package to its execution target: the target tells the handlers
        /// registered for the VI's name of an executable that runs the stitched code.
        /// </summary>
        [Fact]
        public async Task TheWebDeployerHandsATopLevelPackageToItsExecutionTargetAsAnExecutableOfTheStitchedCode()
        {
            var (package, name, host) = await CompileAddAsync();
            var target = new VireoExecutionTarget(host);
            IExecutable created = null;
            target.RegisterExecutableLifetimeManagementHandlers(name, (executable, isClone) => created = executable, executable => { });
            var deployer = new VireoTargetDeployer(null, null, target);

            var deployed = (VireoDeployedPackage)await deployer.DeploySinglePackageAsync(package, true);

            Assert.Same(deployed.Executable, created);
            Assert.Contains("Add(c2 c1 local3)", deployed.Executable.ViaCode);
        }

        private static async Task<(VireoBuiltPackage, CompilableDefinitionName, ICompositionHost)> CompileAddAsync()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(AnyMocCompiler), typeof(TargetCompilerLookupServiceFactory)));
            var activities = new ScheduledActivityManager { Host = host };
            var batch = new CompositionBatch();
            batch.AddExportedValue(activities);
            batch.AddExportedValue<IScheduledActivityManager>(activities);
            batch.AddExportedValue<ISourceModelLoader>(new SourceModelLoader());
            host.Compose(batch);
            var project = new Project(host, new FileStorageManager(), null);
            var identity = new TargetCompilerIdentity(ContentId.NewContentId(), new QualifiedName(new[] { "Web Server" }));
            var compiler = new VireoTargetCompiler(project, host, identity, new CompiledCodeCacheService(), new ITargetCompileHandlerFactory[0], null);
            var handler = new VireoVICompileHandlerFactory().Create(compiler, activities);

            var name = new CompilableDefinitionName(new QualifiedName(new[] { string.Empty, "Add.gvi" }), "Application");
            var root = DfirRoot.Create(name);
            var add = AddPrimitive.Create(root.BlockDiagram);
            Wire.Create(root.BlockDiagram, Constant.Create(root.BlockDiagram, 2.0, SolvaNia.Double).OutputTerminal, add.XTerminal);
            Wire.Create(root.BlockDiagram, Constant.Create(root.BlockDiagram, 3.0, SolvaNia.Double).OutputTerminal, add.YTerminal);
            var specification = new CompileSpecification(name, compiler.CreateDefaultBuildSpec(name, new SymbolTable(Enumerable.Empty<Symbol>())));

            var compiled = await handler.CompileCoreAsync(specification, root, CompileCancellationToken.NonCancellableToken, new ProgressToken(), null);
            return ((VireoBuiltPackage)compiler.Cache.BuiltPackageCache[compiled.Item1.BuiltPackageToken], name, host);
        }
    }
}
