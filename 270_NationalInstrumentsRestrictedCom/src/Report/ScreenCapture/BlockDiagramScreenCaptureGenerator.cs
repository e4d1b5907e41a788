using System;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Comparison;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;

namespace NationalInstruments.Restricted.Comparison.VICompare.Report.ScreenCapture
{
    /// <summary>
    /// Exports and implements the screen capture for the block diagram editor when generating a related compare report 
    /// </summary>
    [Export(typeof(IEditorScreenCaptureGenerator))]
    [ExportMetadata("SupportedEditorTypes", typeof(VIDiagramControl), IsMultiple = true)]
    public class BlockDiagramScreenCaptureGenerator : DiagramScreenCaptureGenerator
    {
        /// <summary>
        /// Creates a screen capture executor
        /// </summary>
        /// <param name="rootElement">The root element in the given scope</param>
        /// <param name="definitionContent">All the element wrappers for all elements in the current definition</param>
        /// <param name="generator">class envelope to perform screen capture operations</param>
        /// <returns>The created screen capture object</returns>
        public override ScreenCaptureExecutor CreateScreenCaptureExecutor(Element rootElement,
            IDefinitionContentInformation definitionContent,
            ScreenCaptureGenerator generator)
        {
            // Only VI definitions are supported, so the content information is cast directly.
            VIFullContentInformation vi = (VIFullContentInformation)definitionContent;
            // The definition is cast directly, so anything other than a VirtualInstrument throws.
            // Unplaced elements come from the model, and their wrappers from the content
            // information.
            var definition = (VirtualInstrument)vi.Definition; 

            // Placed block diagram items are captured from the virtual canvas. The unplaced
            // executor covers the diagram's unplaced palette items.
            VirtualCanvasScreenCaptureExecutor diagramScreenCapture =
                new VirtualCanvasScreenCaptureExecutor(rootElement, vi.BlockDiagramItems.Values, generator);
            UnplacedItemScreenCaptureExecutor unplacedScreenCapture =
                new UnplacedItemScreenCaptureExecutor(definition.DiagramUnplacedItems, vi.DiagramUnplacedItems.Values, generator);

            // The composite runs both executors for the same root, so one request covers placed
            // and unplaced changes.
            return new CompositeScreenCaptureExecutor(rootElement, generator,
                new ScreenCaptureExecutor[] { diagramScreenCapture, unplacedScreenCapture });
        }
    }
}
