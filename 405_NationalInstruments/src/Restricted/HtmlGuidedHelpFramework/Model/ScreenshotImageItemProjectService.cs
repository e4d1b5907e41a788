using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model
{
    /// <summary>
    /// This <see cref="ProjectService"/> will run immediately when the associated
    /// <see cref="ScreenshotImageItem"/> is bound.
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    internal class ScreenshotImageItemProjectService : ProjectService
    {
        /// <inheritdoc />
        public override Task OnProjectSaveAsync()
        {
            // Ask the IDefinition to write to storage.
            if (AssociatedItem != null)
            {
                // Only screenshot definitions are written; any other referenced definition type is
                // skipped.
                ScreenshotImageItem screenshotImageItem = AssociatedItem.ReferenceDefinition as ScreenshotImageItem;
                if (screenshotImageItem != null)
                {
                    // The item's content is written to storage during each project save, keeping
                    // it in step with the project file.
                    screenshotImageItem.WriteToStorage();
                }
            }
    
            return AsyncHelpers.CompletedTask;
        }
    }
}
