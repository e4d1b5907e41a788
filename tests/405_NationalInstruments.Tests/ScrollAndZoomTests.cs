using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    // An editor's zoom is kept in its root element's user settings when its edit control is cleaned up, and comes back
    // when the document is opened again; with none kept the edit control takes its unset action.
    public class ScrollAndZoomTests
    {
        public sealed class TestEditControl : DocumentEditControl
        {
            public int UnsetActions { get; private set; }

            protected override void PlatformUnsetScrollAndZoomAction() => UnsetActions++;
        }

        private sealed class TestDocument : SourceFileDocument
        {
            protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
            {
                yield return new DocumentEditControlInfo<TestEditControl>("Test.Editor", this, Envoy.ReferenceDefinition, "Editor", null, null, null);
            }
        }

        private static TestEditControl Open(Envoy envoy)
        {
            var document = new TestDocument();
            document.InitializeToEnvoy(envoy);
            return (TestEditControl)document.OpenEditControl(null);
        }

        [Fact]
        public void AnEditorsZoomComesBackWhenItsDocumentIsOpenedAgain()
        {
            var assembly = typeof(Envoy).Assembly;
            // The settings manager's factory comes before the serializer's it looks up: the composition hands them in any order.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost),
                assembly.GetType("NationalInstruments.SourceModel.UserSettingsManagerServiceFactory"),
                assembly.GetType("NationalInstruments.SourceModel.Persistence.UserSettingsSerializerFactory")));
            var project = new Project(host, null, null);
            var envoy = new EmbeddedDefinitionReference();
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Item");
                envoy.SetEmbeddedDefinition(TestDefinition.Create(ElementCreateInfo.ForNew));
                project.AddEnvoy(envoy);
            });

            var first = Open(envoy);
            Assert.Equal(1, first.UnsetActions);
            first.WindowZoom = 2.5;
            first.Document.FinalizeClose();

            var second = Open(envoy);
            Assert.Equal(2.5, second.WindowZoom);
            Assert.Equal(0, second.UnsetActions);
        }
    }
}
