using System.ComponentModel.Composition;
using NationalInstruments.Search;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Export the Learning page hit as a <see cref="HitActions"/> plugin.
    /// </summary>
    [Export(typeof(HitActions))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [HitActionsMetadata("Lobby::Learning")]
    public class SearchLearningAction : SearchLauncherPageActionPlugin
    {
        /// <summary>
        /// Specify page identifier required by <see cref="SearchLauncherPageActionPlugin"/>.
        /// </summary>
        protected override System.Guid PageIdentifier
        {
            // Learning hits open the same page identifier as lessons and examples hits.
            get { return CommonPageIdentifiers.LearningPageId; }
        }
    }
}
