/*
 * Checks the order of the commands on the document tool bar that the shell builds for the active
 * edit control. The document's own button comes first, then its edit control's, then the one an
 * exported plug-in pushes. The document and the edit control each add one command to the left
 * group inside a document tool bar scope. The plug-in is found through the edit site's composition
 * host by its export and keyword. The test sets the site's editor to a document editor holding the
 * opened edit control, then reads the commands of the resulting tool bar.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>The edit control of the test: it adds its own button to its document's tool bar.</summary>
    public sealed class OwnContentEditControl : DocumentEditControl
    {
        /// <summary>
        /// Only its UniqueId is compared, and it is expected second on the tool bar, between the
        /// document's button and the plug-in's.
        /// </summary>
        public static readonly ShellRelayCommand Align = new ShellRelayCommand { UniqueId = "Test.Align" };

        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // The base content is added first, so this button follows anything the base call puts
            // into the same scope.
            base.CreateCommandContentForDocument(context, document);
            using (context.AddDocumentToolBarContent())
            using (context.AddGroup(ShellToolBar.LeftGroupCommand))
            {
                context.Add(Align);
            }
        }
    }

    /// <summary>A plug-in's button pushed for the test's edit control.</summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.Tests.PlatformFramework.Shell.OwnContentEditControl")]
    public sealed class OwnContentPluginContent : PushCommandContent
    {
        /// <summary>
        /// Expected last on the tool bar, after both the document's and the edit control's buttons.
        /// </summary>
        public static readonly ShellRelayCommand Export = new ShellRelayCommand { UniqueId = "Test.Export" };

        /// <summary>
        /// It is tied to the edit control by the keyword above, which is that control's full type
        /// name. No group is opened, so the button goes straight into the document tool bar
        /// content.
        /// </summary>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            using (context.AddDocumentToolBarContent())
            {
                context.Add(Export);
            }
        }
    }

    /// <summary>
    /// The active document's own command content (a definition document's error status button) and its edit control's
    /// reach the content the shell builds for the active edit control, before what the plug-ins push.
    /// </summary>
    public class DocumentOwnCommandContentTests
    {
        /// <summary>
        /// Private and not exported, so no document manager creates it. The test makes it directly
        /// and attaches it to its envoy with InitializeToEnvoy.
        /// </summary>
        private sealed class ErrorStatusDocument : SourceFileDocument
        {
            public static readonly ShellRelayCommand ErrorStatus = new ShellRelayCommand { UniqueId = "Test.ErrorStatus" };

            protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
            {
                // The editor is built over the envoy's referenced definition, so the envoy must
                // have one before OpenEditControl is called.
                yield return new DocumentEditControlInfo<OwnContentEditControl>("Test.Editor", this, Envoy.ReferenceDefinition, "Editor", null, null, null);
            }

            protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
            {
                base.CreateCommandContentForDocument(context);
                using (context.AddDocumentToolBarContent())
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // Put in the left group and expected first of the three commands.
                    context.Add(ErrorStatus);
                }
            }
        }

        [Fact]
        public void TheActiveDocumentsAndItsEditControlsOwnContentComeBeforeThePluginsContent()
        {
            // The catalog holds only the composition host and the plug-in content, so the
            // plug-in's button is the only pushed one.
            var site = new DocumentEditSite(CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(OwnContentPluginContent))));
            var project = new Project(null, null, null);
            var envoy = new EmbeddedDefinitionReference();
            // Naming the envoy, embedding its definition and adding it to the project all run in
            // one top-level transaction.
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Panel.gcdl");
                envoy.SetEmbeddedDefinition(TestDefinition.Create(ElementCreateInfo.ForNew));
                project.AddEnvoy(envoy);
            });
            var document = new ErrorStatusDocument();
            document.InitializeToEnvoy(envoy);

            site.DocumentEditor = new DocumentEditor(document) { Content = document.OpenEditControl(null) };

            var toolBar = site.CommandContentManager.ActiveEditControlContext.GetContent<DocumentToolBarContent>();
            // The expected order is document first, then edit control, then plug-in.
            Assert.Equal(new[] { "Test.ErrorStatus", "Test.Align", "Test.Export" }, toolBar.GetAllCommands().Select(command => command.UniqueId));
        }
    }
}
