using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model
{
    // Written new (declared in no part): the look-up of a workbook's screenshots that the help server's screenshot
    // content provider calls.

    /// <summary>Helpers of the guided-help (workbook) model.</summary>
    public static class HtmlGuidedHelpHelpers
    {
        /// <summary>
        /// Gets the screenshot image item of a project by its name (the image's file name without its extension), or
        /// null when there is no project or no such screenshot.
        /// </summary>
        public static ScreenshotImageItem GetScreenshotImageItem(Project project, string name)
        {
            return project?.GetDescendantsBreadthFirst()
                .OfType<Envoy>()
                .Where(envoy => envoy.ModelDefinitionType == (BindingKeyword)ScreenshotImageItem.ModelDefinitionTypeString
                    && envoy.Name.Last == name)
                .Select(envoy => envoy.ReferenceDefinition as ScreenshotImageItem)
                .FirstOrDefault(item => item != null);
        }
    }
}
