using System.Collections.Generic;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture
{
   /// <summary>
   /// Represents tasks of creating screen captures for a group of element wrappers 
   /// </summary>
   public class ScreenCaptureTask
   {
      /// <summary>
      /// The element wrappers that need to be captured
      /// </summary>
      public IEnumerable<ElementWrapper> ElementWrappers { get; private set; }

      /// <summary>
      /// The path that the screen captured image will be saved to
      /// </summary>
      public string ScreenCapturePath { get; set; }

      /// <summary>
      /// one single result that this task will work on
      /// </summary>
      public CompareResult CompareResult { get; private set; }

      /// <summary>
      /// Screen capture has to be done within the context of target component, since the component may have just been updated
      /// by UpdateCompareGridViewWithDescriptionCompareModelsOnHighlightChanged, we need to keep the reference and get screen capture on it.
      /// For those content wrapper when here, are supposed to be available for showing screen capture.
      /// </summary>
      public Element RootElement { get; private set; }

      /// <summary>
      /// CompareResult is null for a whole-group capture and set for a single-result capture.
      /// ElementWrappers is stored as passed. ScreenCapturePath can be changed later; the other
      /// values cannot.
      /// </summary>
      public ScreenCaptureTask(IEnumerable<ElementWrapper> elementWrappers, string screenCapturePath, CompareResult compareResult, Element rootElement)
      {
         this.ElementWrappers = elementWrappers;
         this.ScreenCapturePath = screenCapturePath;
         this.RootElement = rootElement;
         this.CompareResult = compareResult;
      }
   }
}
