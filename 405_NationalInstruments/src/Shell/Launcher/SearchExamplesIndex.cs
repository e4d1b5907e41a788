using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Search;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Export a SearchExamplesIndex as an <see cref="IndexGeneratorNonPersistent"/>.
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata("Lobby::Examples", "{ABF27D00-BA8A-4EE5-B6F1-20EB1472D71A}")]
    public class SearchExamplesIndex : SearchLauncherPageIndexPlugin
    {
        /// <summary>
        /// Gets the category identifier for the examples page model.
        /// </summary>
        public const string ExamplesCategoryId = "Lobby::Examples";

        /// <summary>
        /// Get the Launcher page model for this index.
        /// </summary>
        protected override ILauncherPageModel Model
        {
            // The cast to LearningPageViewModel throws if the page for this identifier is of
            // another type, and First throws if no examples subpage exists.
            get { return ((LearningPageViewModel)LauncherViewModel.GetViewModelForPage(PageIdentifier)).Subpages.OfType<ExamplesPageViewModel>().First().Model; }
        }

        /// <summary>
        /// Specify page identifier to work with <see cref="SearchLauncherPageIndexPlugin"/>.
        /// </summary>
        protected override System.Guid PageIdentifier
        {
            // Examples share the Learning page identifier because they are a subpage of that page.
            get { return CommonPageIdentifiers.LearningPageId; }
        }

        /// <summary>
        /// Should we index the hierarchy structure? Set to false for this index since it's already indexed by the hierarchy index.
        /// </summary>
        protected override bool ShouldIndexHierarchy
        {
            get { return false; }
        }

        /// <summary>
        /// Set to true for this index.
        /// </summary>
        protected override bool ShouldIndexGuidedHelp
        {
            get { return true; }
        }
    }
}
