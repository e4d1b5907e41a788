/*
 * Checks that a launcher page view model creates its leaves with the leaf factory exported for its
 * model's page identifier. When no factory is exported for the identifier, the page falls back to
 * plain leaves. The page model holds one project entry, so each page yields a single leaf.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>A page's leaves are made by the leaf factory exported for the page's identifier.</summary>
    public class LauncherLeafTests
    {
        /// <summary>
        /// The identifier the factory is exported under. The test gives the page its lower-case
        /// form.
        /// </summary>
        public const string TemplatesPage = "{7B498882-3276-4C51-A84A-D835178F080B}";

        [ExportLeafFactory(TemplatesPage)]
        public sealed class TemplateLeaves : ILeafFactory
        {
            /// <summary>
            /// The leaf is made with true as its third argument. The test checks only the leaf's
            /// type and title.
            /// </summary>
            public ILauncherLeafViewModel CreateLeaf(ILauncherLeafModel leafModel, ICompositionHost host) => new TemplateLeafViewModel(leafModel, host, true);
        }

        private sealed class Page : BaseLauncherPageModel
        {
            public Page(string identifier, string project)
            {
                PageIdentifier = identifier;
                Projects.Add(new LauncherProjectEntry(project));
            }

            public override string PageIdentifier { get; }
        }

        private sealed class PageViewModel : BaseLauncherComponentizedPageViewModel
        {
            public PageViewModel() : base("Templates")
            {
            }
        }

        [Fact]
        public void APagesLeavesComeFromTheFactoryExportedForItsIdentifierAndOtherPagesGetPlainLeaves()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TemplateLeaves)));
            // The identifier is given in lower case and the exported factory is still used, so the
            // match ignores case.
            var page = new PageViewModel { Host = host, Model = new Page(TemplatesPage.ToLowerInvariant(), "/templates/Blank.lvproject") };

            var leaf = Assert.IsType<TemplateLeafViewModel>(page.Leaves.Single());
            // The title is the project file's name without its folder or extension.
            Assert.Equal("Blank", leaf.Title);

            // Replacing the model rebuilds the leaves. No factory is exported for this identifier.
            page.Model = new Page("{00000000-0000-0000-0000-000000000001}", "/other/Example.lvproject");
            Assert.IsType<BaseLauncherLeafViewModel>(page.Leaves.Single());
        }
    }
}
