/*
 * Reads workbook XML into an HtmlGuidedHelp model through the source file parser and drives the
 * reader view model over its pages. It also checks that a workbook reference added to a project
 * gets a project service and a tool window, and that the tool window goes away when the reference
 * is deleted. The composition host exports the model types and the project service factory. Page
 * loads are observed through the reader's PageLoadRequested event, which records the current
 * page's title at each raise.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.InteractiveDocumentation.Design;
using NationalInstruments.InteractiveDocumentation.Model;
using NationalInstruments.InteractiveDocumentation.View;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// Workbooks (HTML guided help): the model read from a workbook document, the reader moving through its pages, and
    /// the reader's tool window that a workbook item registers while it is in a project.
    /// </summary>
    public class GuidedHelpTests
    {
        /// <summary>
        /// The first page's Html is escaped inside the attribute, and the test expects the parsed
        /// text unescaped. The other two pages have no Html.
        /// </summary>
        private const string Workbook =
            "<SourceFile xmlns='http://www.ni.com/PlatformFramework'>" +
            "  <HtmlGuidedHelp CustomTitle='Getting started'>" +
            "    <Page Title='Welcome' Html='&lt;p&gt;Hello&lt;/p&gt;' />" +
            "    <Page Title='Wire it' />" +
            "    <Page Title='Run it' />" +
            "  </HtmlGuidedHelp>" +
            "</SourceFile>";

        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own host.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(HtmlGuidedHelp), typeof(Page), typeof(HtmlGuidedHelpProjectServiceFactory)));

        private HtmlGuidedHelp Read(string text)
        {
            var file = new SourceFile(_host, null);
            // The parser's changes to the file are made with transaction recording turned off.
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                // The out value the parser returns is discarded.
                new SourceFileParser(_host, new MemoryStream(Encoding.UTF8.GetBytes(text)), "Lesson.wbx", true).ParseSourceFile(file, out _);
            }
            // The workbook must come out as the file's main definition, or the test fails here.
            return Assert.IsType<HtmlGuidedHelp>(file.MainDefinition);
        }

        [Fact]
        public void AWorkbookIsReadWithItsPagesInOrder()
        {
            var workbook = Read(Workbook);

            Assert.Equal("Getting started", workbook.Title);
            // A CustomTitle in the XML means the default title is not used.
            Assert.False(workbook.UseDefaultTitle);
            Assert.Equal(new[] { "Welcome", "Wire it", "Run it" }, workbook.Pages.Select(p => p.Title));
            Assert.Equal("<p>Hello</p>", workbook.Pages.First().Html);
        }

        [Fact]
        public void TheReaderMovesThroughThePagesAndReloadsThePageShown()
        {
            var reader = HtmlGuidedHelpReaderViewModel.CreateReaderViewModel(Read(Workbook), null);
            var loads = new List<string>();
            // The handler records the page that is current when a load is requested, so the list
            // shows which page each call loaded.
            reader.PageLoadRequested += (sender, e) => loads.Add(reader.CurrentPage.Title);

            Assert.True(reader.IsGuidedHelpReady);
            Assert.Equal("Welcome", reader.CurrentPage.Title);
            Assert.False(reader.CanGoToPreviousPage);

            // Three moves forward from the first of three pages: the first two load "Wire it" and
            // "Run it". The third, made on the last page, adds nothing to the list.
            reader.GoToNextPage();
            reader.GoToNextPage();
            reader.GoToNextPage();
            Assert.Equal("Run it", reader.CurrentPage.Title);
            Assert.False(reader.CanGoToNextPage);

            reader.LoadReaderPage(reader.Pages[0]);
            // A page from a second read of the same XML is not one of the reader's pages. No load
            // is recorded and "Welcome" stays current, which RefreshPage then loads again.
            reader.LoadReaderPage(Read(Workbook).Pages.Last());
            reader.RefreshPage();
            Assert.Equal(new[] { "Wire it", "Run it", "Welcome", "Welcome" }, loads);

            // A workbook with no pages gives a reader that is not ready and has no current page.
            var empty = HtmlGuidedHelpReaderViewModel.CreateReaderViewModel(Read("<SourceFile xmlns='http://www.ni.com/PlatformFramework'><HtmlGuidedHelp /></SourceFile>"), null);
            Assert.False(empty.IsGuidedHelpReady);
            Assert.Null(empty.CurrentPage);
        }

        [Fact]
        public void AWorkbookItemRegistersItsReaderWhileItIsInTheProject()
        {
            // The project file sits under the temp folder, and the workbook's relative storage
            // path is resolved next to it.
            var project = new Project(_host, new FileStorageManager { Host = _host }, Path.Combine(Path.GetTempPath(), "Lessons", "Lessons.lvproject"));
            var workbook = new SourceFileReference
            {
                ModelDefinitionType = (BindingKeyword)HtmlGuidedHelp.ModelDefinitionTypeString,
                StoragePath = "Lesson.wbx",
            };
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                workbook.Name = new QualifiedName("Lesson.wbx");
                project.AddEnvoy(workbook);
            });
            // The id is asked for twice to show it stays the same for the same item.
            var id = HtmlGuidedHelp.GetGuidedHelpId(workbook);
            var site = new DocumentEditSite(_host);

            Assert.NotEqual(System.Guid.Empty, id);
            Assert.Equal(id, HtmlGuidedHelp.GetGuidedHelpId(workbook));
            Assert.Single(workbook.QueryService<HtmlGuidedHelpProjectService>());
            // The tool window is keyed by the id's string form.
            Assert.True(site.ToolWindowExists(id.ToString()));
            // The assets path is the workbook's file in the project's folder, with its extension
            // changed to .wbassets.
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Lessons", "Lesson.wbassets"), HtmlGuidedHelp.GetAssociatedAssetsFileFullPath(workbook));

            // Deleting the item inside a transaction removes its tool window.
            project.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => workbook.Delete());
            Assert.False(site.ToolWindowExists(id.ToString()));
        }
    }
}
