using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Comparison;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;

namespace NationalInstruments.Restricted.Comparison.VICompare.Report.ScreenCapture
{
    /// <summary>
    /// Exports and implements the screen capture for the front panel editor when generating a related compare report 
    /// </summary>
    [Export(typeof(IEditorScreenCaptureGenerator))]
    [ExportMetadata("SupportedEditorTypes", typeof(VIPanelControl), IsMultiple = true)]
    public class FrontPanelScreenCaptureGenerator : IEditorScreenCaptureGenerator
    {
        /// <summary>
        /// Creates a screen capture executor
        /// </summary>
        /// <param name="rootElement">The root element in the given scope</param>
        /// <param name="definitionContent">All the element wrappers for all elements in the current definition</param>
        /// <param name="generator">class envelope to perform screen capture operations</param>
        /// <returns>The created screen capture object</returns>
        public ScreenCaptureExecutor CreateScreenCaptureExecutor(Element rootElement,
            IDefinitionContentInformation definitionContent,
            ScreenCaptureGenerator generator)
        {
            // Only VI definitions are supported, so the content information is cast directly.
            VIFullContentInformation vi = (VIFullContentInformation)definitionContent;
            // A direct cast, so any definition that is not a VirtualInstrument throws here.
            var definition = (VirtualInstrument)vi.Definition; 

            // Placed front panel items go to the panel executor. Items on the panel's unplaced
            // palette go to the unplaced executor, with elements from the model and wrappers from
            // the content information.
            FrontPanelScreenCaptureExecutor diagramScreenCapture = new FrontPanelScreenCaptureExecutor(rootElement, vi.FrontPanelItems.Values, generator);
            UnplacedItemScreenCaptureExecutor unplacedScreenCapture = new UnplacedItemScreenCaptureExecutor(definition.PanelUnplacedItems, vi.FrontPanelUnplacedItems.Values, generator);

            // The composite runs both executors for the same root, so one request covers placed
            // and unplaced panel changes.
            return new CompositeScreenCaptureExecutor(rootElement, generator,
                new ScreenCaptureExecutor[] { diagramScreenCapture, unplacedScreenCapture });
        }

        /// <summary>
        /// Captures a screen shot of a panel editor after it has been scaled (for Front Panel only)
        /// </summary>
        /// <param name="documentEditControl">The editor to be captured</param>
        /// <param name="screenCaptureGenerator">The generator to be used for the screen capture</param>
        /// <param name="screenCapturePath">The path to where the screen shot is to be saved</param>
        /// <returns>A task representing the screen capture process</returns>
        public Task GenerateOverviewScreenCaptureAsync(NationalInstruments.Shell.DocumentEditControl documentEditControl, ScreenCaptureGenerator screenCaptureGenerator, string screenCapturePath)
        {
            // The image is rendered from the GuidelinePanel but clipped to the bounds the edit
            // panel reports as needed. The overview follows the content extent, not the visible
            // viewport.
            var root = NationalInstruments.Core.VisualTreeWalker.FindVisualChild<NationalInstruments.Controls.GuidelinePanel>(documentEditControl);
            Rect neededBounds = NationalInstruments.Design.DesignerSurfaceProperties.GetNeededBounds(documentEditControl.Designer.EditPanel);
            return screenCaptureGenerator.GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(root, neededBounds, screenCapturePath);
        }
    }
}
