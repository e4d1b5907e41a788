using System.ComponentModel.Composition;
using NationalInstruments.Search;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    /// <summary>
    /// Export a SearchExamplesAction hit as a <see cref="HitActions"/> plugin.
    /// </summary>
    [Export(typeof(HitActions))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [HitActionsMetadata("Lobby::Examples")]
    public class SearchExamplesAction : SearchLauncherPageActionPlugin
    {
        /// <summary>
        /// Specify page identifier required by <see cref="SearchLauncherPageActionPlugin"/>.
        /// </summary>
        protected override System.Guid PageIdentifier
        {
            // Examples hits open the Learning page, where the examples subpage lives.
            get { return CommonPageIdentifiers.LearningPageId; }
        }
    }
}
