using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Comparison.Shell;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture
{
    /// <summary>
    /// Screen capture generator for diagram editor
    /// </summary>
    [Export(typeof(IEditorScreenCaptureGenerator))]
    [ExportMetadata("SupportedEditorTypes", typeof(DiagramDocumentEditControl), IsMultiple = true)]
    public class DiagramScreenCaptureGenerator : IEditorScreenCaptureGenerator
    {
        /// <summary>
        /// Creates a screen capture generator for a VirtualCanvas-based diagram.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="definitionContent">The content infomation of the definition.</param>
        /// <param name="generator">The screen capture generator for the whole definition.</param>
        public virtual ScreenCaptureExecutor CreateScreenCaptureExecutor(Element rootElement, IDefinitionContentInformation definitionContent, ScreenCaptureGenerator generator)
        {
            // The root element must be Content, or the cast throws.
            return new VirtualCanvasScreenCaptureExecutor(rootElement, definitionContent.GetContentWrappersInOwner((Content)rootElement), generator);
        }

        /// <summary>
        /// Creates the overview screen capture
        /// </summary>
        public Task GenerateOverviewScreenCaptureAsync(DocumentEditControl documentEditControl, ScreenCaptureGenerator screenCaptureGenerator, string screenCapturePath)
        {
            // The captured area is the edit panel's needed bounds, but it is drawn from the visual
            // returned by GetRootVisual, the canvas's first child (the edit panel itself when it is no canvas).
            FrameworkElement rootVisual = GetRootVisual(documentEditControl);
            var rect = DesignerSurfaceProperties.GetNeededBounds(documentEditControl.Designer.EditPanel);

            return screenCaptureGenerator.GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(rootVisual, rect, screenCapturePath);
        }

        /// <summary>
        /// Gets the visual element which contains the whole visual tree for the editor.
        /// </summary>
        protected virtual FrameworkElement GetRootVisual(DocumentEditControl editor)
        {
            // Only a VirtualCanvas-based diagram need to adjust the needed containers(elements) for screen capture.
            FrameworkElement rootVisual = editor.Designer.EditPanel;

            // When the edit panel is not a VirtualCanvas this method returns the edit panel.
            VirtualCanvas virtualCanvas = rootVisual as VirtualCanvas;
            FrameworkElement firstChild = null;
            if (virtualCanvas != null)
            {
                var neededBounds = DesignerSurfaceProperties.GetNeededBounds(rootVisual);
                // The canvas must have at least one child. That first child is the visual handed
                // back for capture.
                firstChild = virtualCanvas.Children[0] as FrameworkElement;
                // Visuals are ensured over the needed bounds widened by
                // RecomputeExtentInflateAmount on each axis before any capture, so the area to
                // render plus a margin is covered.
                virtualCanvas.EnsureVisualsWithin(UIElementHelpers.Inflated(neededBounds, virtualCanvas.RecomputeExtentInflateAmount, virtualCanvas.RecomputeExtentInflateAmount));
            }
            return virtualCanvas != null ? firstChild : rootVisual;
        }
    }
}
