/*
 * Supplies the report's screen capture pipeline with what it needs for project diff editors: a
 * per-element capture executor, and an overview image of the editor's single list view, drawn from
 * its enclosing grid.
 */
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture
{
    /// <summary>
    /// Screen capture generator for project editor
    /// </summary>
    [Export(typeof(IEditorScreenCaptureGenerator))]
    [ExportMetadata("SupportedEditorTypes", typeof(ProjectDiffEditControl), IsMultiple = true)]
    public class ProjectScreenCaptureGenerator : IEditorScreenCaptureGenerator
    {
        /// <summary>
        /// The cast requires rootElement to be a Content; any other Element throws
        /// InvalidCastException.
        /// </summary>
        public virtual ScreenCaptureExecutor CreateScreenCaptureExecutor(Element rootElement, IDefinitionContentInformation definitionContent, ScreenCaptureGenerator generator)
        {
            return new ProjectScreenCaptureExecutor(rootElement, definitionContent.GetContentWrappersInOwner((Content)rootElement), generator);
        }

        /// <summary>
        /// Creates the overview screen capture
        /// </summary>
        public Task GenerateOverviewScreenCaptureAsync(DocumentEditControl documentEditControl, ScreenCaptureGenerator screenCaptureGenerator, string screenCapturePath)
        {
            // The edit panel must be a Grid, or the cast throws.
            var panel = (Grid) documentEditControl.Designer.EditPanel;
            // Single throws unless the grid holds exactly one ListView.
            var listView = panel.Children.OfType<ListView>().Single();
            // Height comes from the measured desired size rather than the arranged height, so the
            // rect can extend past what is laid out on screen.
            Rect rect = new Rect(0, 0, listView.ActualWidth, listView.DesiredSize.Height);

            // This overload captures at scale 1.
            return screenCaptureGenerator.GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(panel, rect, screenCapturePath);
        }
    }
}
