/*
 * Helpers for report screen captures. They compute the absolute bounding box of content wrappers
 * and pad a box into a capture rectangle clipped to an outer bound. They also flatten changed
 * element wrappers into an element set, apply opacity decoration in an editor, and wait for
 * pending virtualized grid renders before a capture.
 */
using ComparisonViewModel = NationalInstruments.Restricted.Comparison.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.Comparison;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture
{
   public static class ScreenCaptureUtilities
   {
      public static SMRect BoundingRectOfElements(IEnumerable<ContentWrapper> contentWrappers)
      {
         // Starts empty and takes the first non-empty bounds as they are, then unions later ones;
         // an empty input yields SMRect.EmptySMRect.
         var boundingRect = SMRect.EmptySMRect;
         foreach (var contentWrapper in contentWrappers)
         {
            var absoluteBounds = CompareEngineUtilityFunctions.GetAbsoluteBoundsWithFollowers(contentWrapper);
            if (boundingRect.IsEmpty)
            {
               boundingRect = absoluteBounds;
            }
            else
            {
               boundingRect.Union(absoluteBounds);
            }
         }
         return boundingRect;
      }

      public static void SetOpacityForElements(DocumentEditControl editor, HashSet<Element> changedContents)
      {
         CompareViewDecorationUtilities.SetOpacityAndUpdateModelToViewModelMapping(editor, changedContents, null, ComparisonViewModel.DecorationOption.DisplayGroupAndObject);
      }

      internal static Task WaitForViewHierarchyReadyAsync(PlatformVisual view)
      {
         // Only grids whose viewport is still dirty need to be awaited; if there are none, the
         // returned task is already complete.
         var virtualizedGrids = new HashSet<VirtualizedGrid>(view.FindVisualChildren<VirtualizedGrid>().Where(x => x.IsViewportDirty));
         if (virtualizedGrids.Count == 0)
         {
            return Task.CompletedTask;
         }
         var task = new TaskCompletionSource<bool>();
         // Declared before it is assigned so the lambda can refer to itself and unsubscribe from
         // each grid that raises the event.
         EventHandler<EventArgs> RenderCompletedEventHandler = null;
         RenderCompletedEventHandler = ((sender, args) => {
            if (sender is VirtualizedGrid vg)
            {
               virtualizedGrids.Remove(vg);
               vg.RenderCompleted -= RenderCompletedEventHandler;
               // The task completes only after every awaited grid has raised RenderCompleted; a
               // grid that never renders leaves it pending.
               if (virtualizedGrids.Count == 0)
               {
                  task.SetResult(true);
               }
            }
         });
         foreach (var grid in virtualizedGrids)
         {
            grid.RenderCompleted += RenderCompletedEventHandler;
         }
         return task.Task;
      }

      public static HashSet<Element> GetChangedContentsWithComponents(HashSet<ElementWrapper> changedTopElements)
      {
         // The HashSet keeps an element reached from several top wrappers only once.
         var diffThatNeedsViewChange = new HashSet<Element>();
         foreach (var changedElement in changedTopElements)
         {                  
            CompareViewDecorationUtilities.AddElementWrapperAndDescendantsToHashSet(diffThatNeedsViewChange, changedElement);
         }
         return diffThatNeedsViewChange;
      }

      public static SMRect GetScreenCaptureRect(SMRect rect, SMRect boundingRect)
      {
         //DES208283:Diff screen shot are too small for changes in terminal connections
         float minWidth = 300;
         float minHeight = 200;
         float horizontalPadding = 200;
         float verticalPadding = 200;

         // A narrow rectangle is widened to the minimum around its centre, and a wider one gets
         // half the padding on each side. For example, X=50 with Width=100 becomes X=-50 with
         // Width=300, and X=0 with Width=400 becomes X=-100 with Width=600. Height is handled the
         // same way.
         if (rect.Width < minWidth)
         {
            rect.X -= minWidth / 2 - rect.Width / 2;
            rect.Width = minWidth;
         }
         else
         {
            rect.X -= horizontalPadding / 2;
            rect.Width += horizontalPadding;
         }
         if (rect.Height < minHeight)
         {
            rect.Y -= minHeight / 2 - rect.Height / 2;
            rect.Height = minHeight;
         }
         else
         {
            rect.Y -= verticalPadding/2;
            rect.Height += verticalPadding;
         }
         //end of DES208283
         if (boundingRect != SMRect.EmptySMRect)
         {
            return SMRect.Intersect(rect,boundingRect);
         }
         return rect;
      }
   }
}
