/*
 * Plugs screen captures for control definition panel editors into the comparison report through
 * MEF. The report side gets an executor built over the root element's content wrappers. For the
 * overview image, the panel canvas is captured only over the area that the edit panel's designer
 * says it needs.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.TypeDefinitionCompare.Report
{
   /// <summary>
   /// The metadata ties this generator to ControlDefinitionDocumentEditControl, the editor type
   /// that the canvas lookups expect.
   /// </summary>
   [Export(typeof(IEditorScreenCaptureGenerator))]
   [ExportMetadata("SupportedEditorTypes", typeof(ControlDefinitionDocumentEditControl), IsMultiple = true)]
   public class ControlPanelScreenCaptureGenerator: IEditorScreenCaptureGenerator
   {
      /// <summary>
      /// Create ScreenCaptureExecutor
      /// </summary>
      /// <param name="rootElement"></param>
      /// <param name="definitionContent"></param>
      /// <param name="generator"></param>
      /// <returns></returns>
      public ScreenCaptureExecutor CreateScreenCaptureExecutor(Element rootElement, IDefinitionContentInformation definitionContent, ScreenCaptureGenerator generator)
      {
         // rootElement must be a Content or the cast throws, and which wrappers come back depends
         // on the definitionContent given.
         return new ControlPanelScreenCaptureExecutor(rootElement, definitionContent.GetContentWrappersInOwner((Content)rootElement), generator);
      }

      /// <summary>
      /// Generate overview screen capture
      /// </summary>
      /// <param name="documentEditControl"></param>
      /// <param name="screenCaptureGenerator"></param>
      /// <param name="screenCapturePath"></param>
      /// <returns></returns>
      public Task GenerateOverviewScreenCaptureAsync(DocumentEditControl documentEditControl, ScreenCaptureGenerator screenCaptureGenerator, string screenCapturePath)
      {
         var cpCanvas = documentEditControl.FindVisualChild<ControlDefinitionPanelCanvas>();
         // The bounds come from the designer's edit panel, not from the canvas found above, so the
         // capture covers only the area in use.
         var areaToCapture = NationalInstruments.Design.DesignerSurfaceProperties.GetNeededBounds(documentEditControl.Designer.EditPanel);
         return screenCaptureGenerator.GenerateScreenCaptureForCertainAreaOfEditorCoreAsync(cpCanvas, areaToCapture, screenCapturePath);
      }
   }
}
