using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Shell;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Tests.PlatformFramework.Design;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    using IDebugHost = NationalInstruments.Core.IDebugHost;

    /// <summary>A debug host that keeps its messages in a plain list: the output window's view model listens to an
    /// observable one through WPF's CollectionChangedEventManager, which Mono's WindowsBase doesn't implement.</summary>
    [Export(typeof(IDebugHost))]
    public sealed class ListDebugHost : IDebugHost
    {
        private readonly List<IDebugMessage> _messages = new List<IDebugMessage>();

        public IEnumerable<IDebugMessage> Messages => _messages;

        public void LogMessage(IDebugMessage message) => _messages.Add(message);

        public void DisplayDebugAssert(string message, Action<DebugAssertResult> displayComplete)
        {
        }
    }

    /// <summary>
    /// The output window: the shell opens it by its id, it lists the messages logged to the debug host, searches them
    /// and leads from a message's source to its file.
    /// </summary>
    public class OutputWindowTests
    {
        private static (ICompositionHost Host, OutputWindowViewModel ViewModel) Open()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(ListDebugHost), typeof(DocumentManager), typeof(FindTestFeatureSet)));
            var site = new DocumentEditSite(host);
            var viewModel = new OutputWindowViewModel { Host = host, EditSite = new ToolWindowEditSite(site, StandardToolWindowIDs.OutputWindowID) };
            return (host, viewModel);
        }

        private static DebugMessage Log(ICompositionHost host, string source, string text)
        {
            var message = new DebugMessage(source, DebugMessageSeverity.Info, text);
            host.GetSharedExportedValue<IDebugHost>().LogMessage(message);
            return message;
        }

        [Fact]
        public void TheShellFindsTheOutputWindowAndTheDebugHostKeepsWhatIsLoggedForIt()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(RootDebugHost), typeof(OutputWindowControlType)));
            Assert.True(new DocumentEditSite(host).ToolWindowExists(StandardToolWindowIDs.OutputWindowID));
            Assert.IsType<OutputWindowControlType>(host.GetExports<IToolWindowType, IDictionary<string, object>>().Single().Value);

            var first = Log(host, string.Empty, "Build started");
            var second = Log(host, string.Empty, "Build finished");

            // The view model's Messages: the list the window shows, which tells it of each message added.
            var messages = host.GetSharedExportedValue<IDebugHost>().Messages;
            Assert.Equal(new IDebugMessage[] { first, second }, messages);
            Assert.IsAssignableFrom<INotifyCollectionChanged>(messages);
        }

        [Fact]
        public void FindNextSearchesAfterTheSelectionCaseSensitivelyAndWrapsAround()
        {
            var (host, viewModel) = Open();
            var alphaOne = Log(host, string.Empty, "alpha one");
            Log(host, string.Empty, "Alpha beta");
            var alphaTwo = Log(host, string.Empty, "alpha two");

            Assert.False(viewModel.CanFindNext());
            viewModel.SearchText = "alpha";
            Assert.True(viewModel.CanFindNext());

            viewModel.FindNext();
            Assert.Same(alphaOne, viewModel.SelectedMessage);
            viewModel.FindNext();
            Assert.Same(alphaTwo, viewModel.SelectedMessage);
            viewModel.FindNext();
            Assert.Same(alphaOne, viewModel.SelectedMessage);
        }

        [Fact]
        public async Task AMessageSourceLeadsToItsFileAndOtherSourcesDoNothing()
        {
            var (host, viewModel) = Open();
            var project = new Project(host, null, null);
            var envoy = new EmbeddedDefinitionReference();
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Panel.gvi");
                project.AddEnvoy(envoy);
                envoy.SetEmbeddedDefinition(new TestViewDefinition());
            });
            var manager = (DocumentManager)host.GetSharedExportedValue<IDocumentManager>();
            manager.ActiveProject = project;

            // A message with no source, or one that is no encoded name, leads nowhere.
            viewModel.SelectedMessage = Log(host, string.Empty, "No source");
            await viewModel.HighlightSelectedMessageAsync();
            viewModel.SelectedMessage = Log(host, "Panel.gvi", "Not encoded");
            await viewModel.HighlightSelectedMessageAsync();
            Assert.Null(manager.ActiveDocument);

            // The encoded name of the file: its document is opened and shown.
            viewModel.SelectedMessage = Log(host, "[" + envoy.MakeAbsoluteQualifiedName().ToEncodedString() + "]12:3", "Found it");
            await viewModel.HighlightSelectedMessageAsync();
            Assert.Same(envoy, manager.ActiveDocument.Envoy);
        }
    }
}
