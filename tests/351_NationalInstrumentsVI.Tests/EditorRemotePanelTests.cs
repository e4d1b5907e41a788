using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.WebServer;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// A VI opened for a remote panel from the editor's project runs as the clone of a call in a hidden caller VI, which
    /// the instance adds to the VI's target and removes again when it stops.
    /// </summary>
    public class EditorRemotePanelTests
    {
        [Fact]
        public async Task ARemotePanelsVIIsCalledFromAHiddenCallerVIThatStoppingRemoves()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(new[] {
                typeof(CompositionHost), typeof(VirtualInstrumentPersistenceTests.TestFeatureSet), typeof(FileTypeManager), typeof(VIDocumentType), typeof(VirtualInstrument), typeof(MocCommonMethodCall),
                typeof(VIFunctionSignatureCacheServiceFactory), typeof(Icon), typeof(IconPanelModel), typeof(IconTemplateModel),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory") }));
            var project = new Project(host, null, null);
            Envoy target = null;
            Envoy vi = null;
            project.TransactionManager.TransactTopLevel("New VI", TransactionPurpose.User, () =>
            {
                target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Target")).Envoy;
                vi = project.CreateNewFile(target, EnvoyCreateInfo.CreateForNew(VirtualInstrument.ModelDefinitionTypeKeyword, "Sub.gvi")).Envoy;
            });
            var instance = new EditorRemotePanelVIInstance(project, vi.MakeRelativeDependencyName());

            // The project's target has no execution service here, so the run stops once the caller is built.
            await Assert.ThrowsAsync<System.InvalidOperationException>(() => instance.StartAsync());
            var caller = project.EnvoysInSourceFile.Single(e => e.Name.Last.StartsWith("_RP_"));
            var call = ((VirtualInstrument)caller.ReferenceDefinition).BlockDiagram.Nodes.OfType<MocCommonMethodCall>().Single();
            Assert.Equal(vi.GetMethodCallTarget().Name, call.Target);

            await instance.StopAsync();
            Assert.DoesNotContain(project.EnvoysInSourceFile, e => e.Name.Last.StartsWith("_RP_"));
        }
    }
}
