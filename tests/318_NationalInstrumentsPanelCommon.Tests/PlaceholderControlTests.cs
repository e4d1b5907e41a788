/*
 * Tests the placeholder control that stands in a panel until the control it represents can be
 * merged in. The script service, which its factory attaches to every envoy, offers two scripts: an
 * empty diagram script and a panel script holding a new array viewer. With an originating envoy
 * and a clipboard format set, the placeholder asks that envoy for the script of its format. If one
 * exists, the placeholder is replaced in its owner by the script's control at the same Left and
 * Top; if not, it stays and ResolveFailed is set.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>The merge scripts of a control's envoy, which dependencies resolve to: an array viewer for panels, and
    /// something else for diagrams.</summary>
    public sealed class TestControlScriptService : EnvoyService, IProvideMergeScriptData, IDependencyTargetExport
    {
        /// <summary>
        /// A placeholder must use this format to be matched to the array viewer script.
        /// </summary>
        public const string PanelFormat = "PanelControl";

        public IEnumerable<MergeScriptData> MergeScriptData => new[]
        {
            new MergeScriptData("<MergeScript xmlns=\"http://www.ni.com/PlatformFramework\" />", "DiagramNode", "Palette"),
            new MergeScriptData(() => CreatePanelScript(AssociatedEnvoy.Host), PanelFormat, "Palette"),
        };

        /// <summary>
        /// Filtering runs over the same two scripts listed above.
        /// </summary>
        public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter) => MergeScriptData.GetFilteredMergeScriptsAsync(filter);

        public Task InitializeAsync(InitializationToken progressToken) => Task.FromResult(0);

        /// <summary>
        /// Initialization finishes at once and the service always reports itself initialized.
        /// </summary>
        public bool Initialized => true;

        /// <summary>
        /// Observers are not kept, since the scripts never change.
        /// </summary>
        public void AddObserver(IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames) { }

        public void RemoveObserver(IDependencyTargetExportChanged observer) { }

        private static string CreatePanelScript(ICompositionHost host)
        {
            var builder = new MergeScriptBuilder(host);
            // The script holds only a new array viewer, so the replacement the tests expect is of
            // that type.
            builder.AddElement(new MergeElementInfo(ArrayViewerModel.Create(ElementCreateInfo.ForNew)));
            return builder.ToString();
        }
    }

    /// <summary>Gives every envoy the control scripts.</summary>
    [ExportEnvoyServiceFactory(typeof(TestControlScriptService))]
    public sealed class TestControlScriptServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService() => new TestControlScriptService();
    }

    // The placeholder a control dropped from an unloaded document stands as: it takes no label, and once its
    // originating envoy is loaded it is replaced at its place by the control of the envoy's script of its format.
    public class PlaceholderControlTests
    {
        /// <summary>
        /// The catalog holds ArrayViewerModel so the merge can create it, and the factory so every
        /// envoy gets the script service.
        /// </summary>
        private static ICompositionHost CreateHost() =>
            CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ArrayViewerModel), typeof(TestControlScriptServiceFactory)));

        private static (ClusterModel cluster, TransientPlaceholderControlModel placeholder) Drop(string clipboardDataFormat)
        {
            var host = CreateHost();
            var project = new Project(host, null, null);
            var envoy = new EmbeddedDefinitionReference();
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Control.gcdl");
                project.AddEnvoy(envoy);
            });
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            var cluster = new ClusterModel();
            var placeholder = TransientPlaceholderControlModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Drop", TransactionPurpose.User, () =>
            {
                definition.AddComponent(cluster);
                // Owner, position and format are all set in one transaction, before any envoy is
                // known.
                cluster.AddChild(placeholder);
                placeholder.Left = 10;
                placeholder.Top = 20;
                placeholder.ClipboardDataFormat = clipboardDataFormat;
            });
            // The envoy is set after the transaction and belongs to a project that the file is not
            // part of.
            placeholder.OriginatingEnvoy = envoy;
            return (cluster, placeholder);
        }

        [Fact]
        public void APlaceholderWhoseEnvoyHasNoScriptOfItsFormatStaysAndFails()
        {
            var (cluster, placeholder) = Drop("OtherFormat");

            // "OtherFormat" matches neither script, so there is nothing to replace the placeholder
            // with.
            Assert.Null(placeholder.GetReplacementMergeScript());
            // With no script to merge, the placeholder remains the cluster's only view element and
            // is marked as failed.
            placeholder.OnOriginatingEnvoyLoadSucceeded();

            Assert.Same(placeholder, cluster.ViewElements.Single());
            Assert.True(placeholder.ResolveFailed);
        }

        [Fact]
        public void APlaceholderDroppedInAProjectFindsItsEnvoyByNameAndIsReplaced()
        {
            var project = new Project(CreateHost(), null, null);
            var control = new EmbeddedDefinitionReference();
            var holder = new EmbeddedDefinitionReference();
            var panel = new PanelTestDefinition();
            var cluster = new ClusterModel();
            // Both envoys are in one project, and the panel is embedded in holder, so the cluster
            // belongs to that project.
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                control.Name = new QualifiedName("Control.gcdl");
                project.AddEnvoy(control);
                control.SetEmbeddedDefinition(new PanelTestDefinition());
                holder.Name = new QualifiedName("Panel.gvi");
                project.AddEnvoy(holder);
                holder.SetEmbeddedDefinition(panel);
                panel.AddComponent(cluster);
            });
            var placeholder = TransientPlaceholderControlModel.Create(ElementCreateInfo.ForNew);

            project.TransactionManager.TransactTopLevel("Drop", TransactionPurpose.User, () =>
            {
                // Only the envoy's name is given here, and adding the placeholder to the cluster
                // inside the project resolves it to the envoy with that name.
                placeholder.OriginatingEnvoyName = new QualifiedName("Control.gcdl");
                placeholder.ClipboardDataFormat = TestControlScriptService.PanelFormat;
                placeholder.Left = 10;
                placeholder.Top = 20;
                cluster.AddChild(placeholder);
            });

            Assert.False(PanelLabel.GetShouldGetLabel(placeholder));
            Assert.Same(control, placeholder.OriginatingEnvoy);
            // By the end of the Drop transaction the array viewer has taken the placeholder's
            // place at 10,20, and the placeholder has no owner.
            var replacement = Assert.IsType<ArrayViewerModel>(cluster.ViewElements.Single());
            Assert.Equal(10f, replacement.Left);
            Assert.Equal(20f, replacement.Top);
            Assert.Null(placeholder.Owner);
            Assert.False(placeholder.ResolveFailed);
        }
    }
}
