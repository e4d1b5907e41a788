using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// Provides a screen capture generator for editor that supports an Icon.
    /// </summary>
    [Export(typeof(IEditorScreenCaptureGenerator))]
    [ExportMetadata("SupportedEditorTypes", typeof(Design.IconAndConnectorPaneDocumentEditControl), IsMultiple = true)]
    [ExportMetadata("SupportedEditorTypes", typeof(Design.IconAndConnectorPaneDocumentEditControl), IsMultiple = true)]
    public class IconScreenCaptureGenerator : IEditorScreenCaptureGenerator
    {
        /// <summary>
        /// Both overview captures are rendered at three times their on-screen size.
        /// </summary>
        private const double Scale = 3d;

        /// <summary>
        /// Creates ScreenCapture Executor intended to capture diffs per connector pane terminal. 
        /// </summary>
        /// <param name="rootElement">the root element for the file</param>
        /// <param name="definitionContent">information about the changed content of the definition</param>
        /// <param name="generator">the class that saves screen captures to file</param>
        /// <returns>screen capture executor for the given editor</returns>
        public ScreenCaptureExecutor CreateScreenCaptureExecutor(Element rootElement, IDefinitionContentInformation definitionContent, ScreenCaptureGenerator generator)
        {
            // The root element is cast to Content, so a root that is not Content throws
            // InvalidCastException here. Only the wrappers owned by the root are handed to the
            // executor.
            return new IconScreenCaptureExecutor(rootElement, definitionContent.GetContentWrappersInOwner((Content)rootElement), generator);
        }

        /// <summary>
        /// Creates overview ScreenCapture needed for an Icon's connector pane and Icon. Left part will be for LHS and right for RHS.
        /// </summary>
        /// <param name="documentEditControl">editor to create overview screen capture</param>
        /// <param name="screenCaptureGenerator">generator that creates the path for the screen capture</param>
        /// <param name="screenCapturePath">path to save it to</param>
        /// <returns>container task for the capture</returns>
        public Task GenerateOverviewScreenCaptureAsync(DocumentEditControl documentEditControl, ScreenCaptureGenerator screenCaptureGenerator, string screenCapturePath)
        {
            // For an Icon root the lookup goes from the first ItemsControl to its first Grid and
            // then to the first Grid inside that. The order matters because the innermost grid
            // supplies the bounds.
            if (documentEditControl.EditorInfo.RootElement is Icon)
            {
                var layout = documentEditControl.Designer.EditPanel.FindVisualChildren<ItemsControl>().FirstOrDefault();
                var grid = layout.FindVisualChildren<Grid>().FirstOrDefault();
                var middle = grid.FindVisualChildren<Grid>().FirstOrDefault();
                var rect = DesignerSurfaceProperties.GetNeededBounds(middle);
                // The capture target is the outer layout, but the area is the innermost grid's
                // needed bounds, so the image covers only that grid's region within the layout.
                return screenCaptureGenerator.GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(layout, rect, screenCapturePath, Scale);
            }
            if (documentEditControl.EditorInfo.RootElement is IconPanelModel)
            {
                // For an IconPanelModel root, the grid bound to IconDocumentEditViewModel is both
                // the capture target and the source of the bounds.
                var grids = VisualTreeWalker.FindVisualChildren<Grid>(documentEditControl.Designer.EditPanel, x => x.DataContext is IconAndConnectorPaneDocumentEditViewModel);
                if (grids != null)
                {
                    var middle = grids.FirstOrDefault();
                    var rect = DesignerSurfaceProperties.GetNeededBounds(middle);
                    return screenCaptureGenerator.GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(middle, rect, screenCapturePath, Scale);
                }
            }
            // Any other root type, or a panel root with no grid sequence, completes at once and
            // writes no capture file.
            return Task.CompletedTask;
        }
    }
}
