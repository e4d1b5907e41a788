/*
 * Captures report screenshots from an editor whose content lives in a VirtualCanvas.
 * ExecuteAllScreenCaptureTasksAsync caches the canvas's first child, the canvas needed bounds and
 * the bounding box of wrappers owned directly by the root element, then hands off to the base
 * class. ExecuteOneScreenCaptureTaskAsync relies on those cached fields, so it has to run after
 * that setup. Task and root rectangles are shifted by the same offset so they share one coordinate
 * origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture
{
   /// <summary>
   /// Executor that works on descendants of VirtualCanvas
   /// </summary>
   public class VirtualCanvasScreenCaptureExecutor : ScreenCaptureExecutor
   {
      private FrameworkElement _areaRoot;
      private SMRect _canvasTopLeft;
      /// <summary>
      /// Bounding box of the wrappers whose owner is RootElement, in shifted coordinates, passed
      /// along with every capture.
      /// </summary>
      private SMRect _rootRect;

      public VirtualCanvasScreenCaptureExecutor(Element rootElement, IEnumerable<ContentWrapper> contentWrappers,ScreenCaptureGenerator generator) :
         base(rootElement, contentWrappers, generator)
      {
      }

      public override Task ExecuteAllScreenCaptureTasksAsync(IEnumerable<ScreenCaptureTask> tasks, DocumentEditControl subEditor)
      {
         var virtualCanvas = CompareViewDecorationUtilities.GetVirtualCanvas(subEditor);
         _canvasTopLeft = (SMRect) DesignerSurfaceProperties.GetNeededBounds(virtualCanvas);
         _areaRoot = (FrameworkElement) (virtualCanvas.Children[0]);
         var elementWrappersForRootElement = ContentWrappers.Where(wrapper => wrapper.Element.Owner == RootElement);
         _rootRect = ScreenCaptureUtilities.BoundingRectOfElements(elementWrappersForRootElement);
         CoordinatesToCanvasTopLeft(_canvasTopLeft, ref _rootRect); 
         return base.ExecuteAllScreenCaptureTasksAsync(tasks, subEditor);
      }

      public override Task ExecuteOneScreenCaptureTaskAsync(ScreenCaptureTask task, IViewModel viewModel)
      {
         // Only ContentWrapper instances add to the capture area; other element wrappers in the
         // task are ignored.
         var taskBoundingRect = ScreenCaptureUtilities.BoundingRectOfElements(task.ElementWrappers.OfType<ContentWrapper>());
         CoordinatesToCanvasTopLeft(_canvasTopLeft, ref taskBoundingRect);
         return ScreenCaptureGenerator.GenerateScreenCaptureForCertainAreaOfEditorAsync(_areaRoot, taskBoundingRect, task.ScreenCapturePath, _rootRect);
      }

      private static void CoordinatesToCanvasTopLeft(SMRect topLeft, ref SMRect rect)
      {         
         // Only negative origins are corrected: with topLeft.X = -40, a rect at X = 10 moves to X
         // = 50, while a non-negative origin leaves the rect unchanged.
         if (topLeft.X < 0)
         {
            rect.X -= topLeft.X;
         }
         if (topLeft.Y < 0)
         {
            rect.Y -= topLeft.Y;
         }
      }
   }
}
