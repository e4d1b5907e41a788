/*
 * Translates collection changes, size changes, item range edits and thumb clicks on a timeline
 * viewer into updates of its items panel, scroll position and axis, and into events that the
 * viewer raises. Each handler reads the target's ItemsPanel, Root, Axis or TimelineSource when it
 * is called, and the class keeps no state besides the target reference. Items are matched by
 * position: the n-th child of ItemsPanel stands for the n-th entry of TimelineSource. The panel
 * must therefore stay in source order, which HandleItemsChanged keeps by inserting and removing at
 * the indices the collection change reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
namespace NationalInstruments.Controls.Internal
{
    /// <summary>
/// Provides a way to build, maintain, and coordinate temporary information about user interactions with a TimelineViewer during callbacks triggered by user interaction or external data updates.
/// </summary>
	internal class TimelineViewerInteractor
	{
    
    /// <summary>
/// Initializes a new instance of the TimelineViewerInteractor class.
/// </summary>
/// <param name="target">
/// Target TimelineViewer control.
/// </param>
        public TimelineViewerInteractor(TimelineViewer target)
        {
            this._target = target;
        }
        private TimelineViewer _target;
        /// <summary>
        /// Widens the axis when the scroll viewer is wider than the content root. The width ratio
        /// (for example 1200 / 800 = 1.5) is mapped back through the axis data mapper, and the
        /// resulting value, multiplied by 1000, becomes the new axis range. Nothing changes if the
        /// viewer is not wider or the inverse map fails.
        /// </summary>
        public void HandleScrollViewerSizeChanged()
        {
            if (_target.ScrollViewer.ActualWidth > _target.Root.ActualWidth)
            {
                var mapper = _target.Axis.GetDataMapper();
                double t = 0;
                double percent = (_target.ScrollViewer.ActualWidth / _target.Root.ActualWidth);
                if (mapper.TryInverseMap(percent, out t))
                {

                    _target.UpdateAxisRange(t * 1000);

                }
            }
        }
        /// <summary>
        /// Mirrors a collection change onto the ItemsPanel children. Only Add, Remove and Replace
        /// are handled, and nothing happens while ItemsPanel or the relevant item list is null.
        /// </summary>
        public void HandleItemsChanged(NotifyCollectionChangedAction action, IList oldItems, int oldStartingIndex, IList newItems, int newStartingIndex)
        {
            if (action == NotifyCollectionChangedAction.Add)
            {
                if ((newItems != null) && (_target.ItemsPanel != null))
                {
                    int i = 0;
                    foreach (object val in newItems)
                    {
                        // Each added value gets its own element built from the template and sized
                        // to the root width. The elements go to consecutive positions from
                        // newStartingIndex, so adding two items at index 3 places them at 3 and 4.
                        FrameworkElement newItem = _target.CreateTimelineFromTemplate(val);
                        newItem.Width = _target.Root.Width;
                        _target.ItemsPanel.Children.Insert(newStartingIndex + i, newItem);
                        i++;
                    }
                }
            }
            else if (action == NotifyCollectionChangedAction.Remove)
            {
                if ((oldItems != null) && (_target.ItemsPanel != null))
                {
                    // Removes from the highest index down so that each removal does not shift the
                    // positions still waiting to be removed.
                    for (int i = oldItems.Count - 1; i >= 0; i--)
                    {
                        _target.ItemsPanel.Children.RemoveAt(oldStartingIndex + i);
                    }
                }
            }
            else if (action == NotifyCollectionChangedAction.Replace)
            {
                if ((newItems != null) && (_target.ItemsPanel != null))
                {
                    for (int i = 0; i < newItems.Count; i++)
                    {
                        FrameworkElement item = (FrameworkElement)_target.ItemsPanel.Children[newStartingIndex + i];
                        // Clearing DataContext first makes the following assignment a real
                        // property change even when the new item is the same object as the old
                        // one.
                        item.DataContext = null;
                        item.DataContext = newItems[i];
                    }
                }
            }
        }
        /// <summary>
        /// While an item's range is being edited, scrolls to follow the edge that moved. If the
        /// first key frame's time changed, the view follows the start; otherwise it follows the
        /// last key frame's time. The axis range is then set to the new last time. Items not found
        /// in ItemsPanel are ignored. Both key frame lists must be non-empty, because index 0 and
        /// Count - 1 are read.
        /// </summary>
        public void HandleItemRangeChanging(TimelineViewerItem item, TimelineData oldRange, TimelineData newRange)
        {

            TimelineViewerItem timeline = item;
            int itemIndex = _target.ItemsPanel.Children.IndexOf(timeline);
            if (itemIndex >= 0)
            {
                double pos = 0;
                int newTime = newRange.KeyFrames[newRange.KeyFrames.Count - 1].Time;
                if (newRange.KeyFrames[0].Time != oldRange.KeyFrames[0].Time)
                {
                    pos = timeline.TimeToPos(newRange.KeyFrames[0].Time);
                }
                else
                {
                    pos = timeline.TimeToPos(newTime);
                }
                _target.UpdateScrollViewer(pos);
                _target.UpdateAxisRange(newTime);
            }

        }

        /// <summary>
        /// Gets the item's position by counting ItemsPanel children until one matches; if the item
        /// is absent, the index ends equal to the child count. That index is sent as TimelineIndex,
        /// together with the old and new ranges, in the raised event.
        /// </summary>
        public void HandleItemRangeChanged(TimelineViewerItem item, TimelineData oldRange, TimelineData newRange)
        {
            int itemIndex = 0;
            foreach (TimelineViewerItem timeline in _target.ItemsPanel.Children)
            {
                if (timeline == item)
                {
                    break;
                }
                itemIndex++;
            }

            int timelineIndex = 0;
            foreach (TimelineData tl in _target.TimelineSource)
            {
                if (timelineIndex == itemIndex)
                {
                    TimelineData data = tl;
                    break;
                }
                timelineIndex++;
            }
            TimelineRangeChangedEventArgs args = new TimelineRangeChangedEventArgs();
            args.OldRange = oldRange;
            args.NewRange = newRange;
            args.TimelineIndex = itemIndex;
            _target.RaiseTimelineDataChanged(args);
        }

        /// <summary>
        /// Finds the clicked item's index the same way and pairs it with the TimelineSource entry
        /// at that position. foundData stays null if the source has no entry at that index. The
        /// thumb, the key frame index and the original mouse args are passed on unchanged.
        /// </summary>
        public void HandleThumbClick(TimelineViewerItem item, UIElement thumb, int keyFrameIndex, MouseButtonEventArgs originalEventArgs)
        {
            int itemIndex = 0;
            foreach (TimelineViewerItem timeline in _target.ItemsPanel.Children)
            {
                if (timeline == item)
                {
                    break;
                }
                itemIndex++;
            }

            TimelineData foundData = null; // We could be in a method in between creating and
            //                                updating an instance of a timeline from the template,
            //                                so the instance may not even be in the _target (yet).
            int timelineIndex = 0;
            foreach (TimelineData data in _target.TimelineSource)
            {
                if (timelineIndex == itemIndex)
                {
                    foundData = data;
                    break;
                }
                timelineIndex++;
            }
            TimelineDataSelectedEventArgs args = new TimelineDataSelectedEventArgs();
            args.Thumb = thumb;
            args.TimelineIndex = itemIndex;
            args.TimelineData = foundData;
            args.KeyFrameIndex = keyFrameIndex;
            args.OriginalEventArgs = originalEventArgs;
            _target.RaiseTimelineDataSelectedEvent(args);
        }
	}
}
