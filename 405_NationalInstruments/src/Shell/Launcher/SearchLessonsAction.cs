using System.ComponentModel.Composition;
using NationalInstruments.Search;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Export a SearchLesonsAction hit as a <see cref="HitActions"/> plugin.
    /// </summary>
    [Export(typeof(HitActions))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [HitActionsMetadata("Lobby::Lessons")]
    public class SearchLessonsAction : SearchLauncherPageActionPlugin
    {
        /// <summary>
        /// Specify page identifier required by <see cref="SearchLauncherPageActionPlugin"/>.
        /// </summary>
        protected override System.Guid PageIdentifier
        {
            // Lessons hits open the Learning page, because lessons are a subpage of it rather than
            // a page of their own.
            get { return CommonPageIdentifiers.LearningPageId; }
        }
    }
}
