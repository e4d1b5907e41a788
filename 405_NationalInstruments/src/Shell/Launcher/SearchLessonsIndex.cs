using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Search;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Export a SearchLessonsIndex as an <see cref="IndexGeneratorNonPersistent"/>.
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata("Lobby::Lessons", "{ABF27D00-BA8A-4EE5-B6F1-20EB1472D71A}")]
    [PartMetadata("ExportIdentifier", "{8F54AEA0-1E03-422F-91BF-4B9A4A4F7DDA}")]
    public class SearchLessonsIndex : SearchLauncherPageIndexPlugin
    {
        /// <summary>
        /// Gets the category identifier for the lessons page models.
        /// </summary>
        public const string LessonsCategoryId = "Lobby::Lessons";

        /// <summary>
        /// Get the Launcher page models for this index.
        /// </summary>
        protected override ILauncherPageModel Model
        {
            // Takes the first lessons subpage of the Learning page; First throws if none is
            // registered.
            get { return LauncherViewModel.GetViewModelForPage(PageIdentifier).Subpages.OfType<LessonsPageViewModel>().First().Model; }
        }

        /// <summary>
        /// Specify page identifier to work with <see cref="SearchLauncherPageIndexPlugin"/>.
        /// </summary>
        protected override System.Guid PageIdentifier
        {
            get { return CommonPageIdentifiers.LearningPageId; }
        }

        /// <summary>
        /// Should we index the hierarchy structure? Set to false for this index, since the hierarchy is indexed by the Learning index.
        /// </summary>
        protected override bool ShouldIndexHierarchy
        {
            // Hierarchy indexing is left to the Learning index, so the same entries are not
            // indexed twice.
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
