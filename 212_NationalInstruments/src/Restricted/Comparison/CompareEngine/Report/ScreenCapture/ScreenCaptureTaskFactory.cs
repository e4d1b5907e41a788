/*
 * Builds the list of screen capture tasks for an overview compare result view model by walking
 * each grouped result and its single results. Source and target elements are captured separately,
 * each with its owning component as root. The tuple's Item1 path is used for the source side and
 * Item2 for the target side. A grouped result with an actual group first gets up to two combined
 * tasks covering all its results' elements, and then each single result with a path entry gets up
 * to two tasks of its own.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison;
using System.Collections.ObjectModel;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.ScreenCapture
{
   /// <summary>
   /// This factory is to build tasks for a compare result view model
   /// </summary>
   public static class ScreenCaptureTaskFactory
   {
      public static List<ScreenCaptureTask> CreateScreenCaptureTasks(OverviewCompareResultViewModel compareResultViewModel,
         IDictionary<ViewModelBase, System.Tuple<string, string>> screenCapturePaths)
      {
         var tasks = new List<ScreenCaptureTask>();

         foreach (var groupedResultViewModel in compareResultViewModel.GroupedResultViewModels)
         {
            // These components become each task's RootElement, so every capture is taken in the
            // context of the component that owns the elements.
            Content source = groupedResultViewModel.BelongingSourceComponent;
            Content target = groupedResultViewModel.BelongingTargetComponent;

            Collection<ElementWrapper> sourceElementsForGrouped = new Collection<ElementWrapper>();
            Collection<ElementWrapper> targetElementsForGrouped = new Collection<ElementWrapper>();

            // Null sides are skipped, so a result that exists on only one side adds an element to
            // just one of the two collections.
            foreach (var singleCompareResultViewModel in groupedResultViewModel.SingleCompareResults)
            {
               if (singleCompareResultViewModel.CompareResult.Source != null)
               {
                  sourceElementsForGrouped.Add(singleCompareResultViewModel.CompareResult.Source);
               }
               if (singleCompareResultViewModel.CompareResult.Target != null)
               {
                  targetElementsForGrouped.Add(singleCompareResultViewModel.CompareResult.Target);
               }
            }

            if (groupedResultViewModel.ResultGroup.HasActualGroup)
            {
               System.Tuple<string,string> screenCapturePathsForGroupedCompareResult = null;
                  // The GroupedResultViewModel always has an entry since one is always created for every
                  // Grouped view model, even if it isn't easy to see because it isn't showing the sub result node
                  if (screenCapturePaths.TryGetValue(groupedResultViewModel, out screenCapturePathsForGroupedCompareResult))
                  {
                     if (!sourceElementsForGrouped.IsEmpty())
                     {
                        // Group-level tasks carry no CompareResult because they cover every result
                        // of the group at once.
                        tasks.Add(new ScreenCaptureTask(sourceElementsForGrouped, screenCapturePathsForGroupedCompareResult.Item1, null, source));
                     }
                     if (!targetElementsForGrouped.IsEmpty())
                     {
                        tasks.Add(new ScreenCaptureTask(targetElementsForGrouped, screenCapturePathsForGroupedCompareResult.Item2, null, target));
                     }
                  }
            }
            foreach (var singleCompareResultViewModel in groupedResultViewModel.SingleCompareResults)
            {
               System.Tuple<string, string> screenCapturePathsForCompareResult = null;
               // A single result with no dictionary entry gets no capture, and a missing side adds
               // no task, so one result yields zero, one or two tasks.
               if (screenCapturePaths.TryGetValue(singleCompareResultViewModel, out screenCapturePathsForCompareResult))
               {
                  if (singleCompareResultViewModel.CompareResult.Source != null)
                  {
                     tasks.Add(new ScreenCaptureTask(singleCompareResultViewModel.CompareResult.Source.ToEnumerable(), screenCapturePathsForCompareResult.Item1, singleCompareResultViewModel.CompareResult, source));
                  }
                  if (singleCompareResultViewModel.CompareResult.Target != null)
                  {
                     tasks.Add(new ScreenCaptureTask(singleCompareResultViewModel.CompareResult.Target.ToEnumerable(), screenCapturePathsForCompareResult.Item2, singleCompareResultViewModel.CompareResult, target));
                  }
               }
            }
         }
         return tasks;
      }
   }
}
