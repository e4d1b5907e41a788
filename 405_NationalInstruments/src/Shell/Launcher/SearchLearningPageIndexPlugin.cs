using System.ComponentModel.Composition;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Search;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Export the search index for the Learning page.
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata("Lobby::Learning", typeof(LocalizedStrings), nameof(LocalizedStrings.LobbySearchCategoryNames_LobbyLearning), "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.3)]
    public class SearchLearningPageIndexPlugin : SearchLauncherPageIndexPlugin
    {
        /// <summary>
        /// Gets the category identifier for the learning page model.
        /// </summary>
        public const string LearningCategoryId = "Lobby::Learning";

        /// <summary>
        /// Specify page identifier to work with <see cref="SearchLauncherPageIndexPlugin"/>.
        /// </summary>
        protected override System.Guid PageIdentifier
        {
            // The lessons and examples indexes use this same page identifier.
            get { return CommonPageIdentifiers.LearningPageId; }
        }

        /// <summary>
        /// Set to true for this index, which indexes the hierarchy for the <see cref="SearchLessonsIndex.LessonsCategoryId"/> and <see cref="SearchExamplesIndex.ExamplesCategoryId"/> categories as well.
        /// </summary>
        protected override bool ShouldIndexHierarchy
        {
            // This is the only one of the three Learning indexes that indexes the hierarchy,
            // including the lessons and examples subpages.
            get { return true; }
        }

        /// <summary>
        /// Set to true for this index and the category <see cref="SearchLessonsIndex.LessonsCategoryId"/> and <see cref="SearchExamplesIndex.ExamplesCategoryId"/> which refer to this same category.
        /// </summary>
        protected override bool ShouldIndexGuidedHelp
        {
            get { return true; }
        }
    }
}
