/*
 * Decides which groups of a GroupsPanel should have their elements realized or virtualized, and
 * reports each decision through the GroupRealized and GroupVirtualized events for handlers to act
 * on. UpdateVisibleGroups arms a calculation timer with VirtualizationDelay. When it ticks, groups
 * with nonzero height plus AdjacentGroupCount neighbours on each side are queued for realization,
 * and the rest are queued for virtualization. Realizations are raised one per realization-timer
 * tick on the UI dispatcher, while virtualizations are held back until more than
 * MinimumVirtualizationGroupCount groups wait. Subclasses choose which groups count as visible and
 * which status is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Controls.Tables.View
{
    internal abstract class GroupsVirtualizationManagerBase
    {
        private PlatformDispatcherTimer _calculationTimer;
        private PlatformDispatcherTimer _realizationTimer;
        /// <summary>
        /// Set by UpdateScrollTime and read only by UpdateVisibleGroups.
        /// </summary>
        private DateTime _lastScrollTime;

        private readonly Queue<GroupLayoutInfo> _groupsToRealize = new Queue<GroupLayoutInfo>();

        /// <summary>
        /// Not readonly because RemoveRealizedGroupFromVirtualizeQueue replaces it with a filtered
        /// copy.
        /// </summary>
        private Queue<GroupLayoutInfo> _groupsToVirtualize = new Queue<GroupLayoutInfo>();

        public event EventHandler<GroupVirtualizationEventArgs> GroupRealized;

        public event EventHandler<GroupVirtualizationEventArgs> GroupVirtualized;

        public GroupsPanel GroupsPanel { get; }

        public TimeSpan VirtualizationDelay { get; set; }

        public int AdjacentGroupCount { get; set; }

        public int MinimumVirtualizationGroupCount { get; set; }

        /// <summary>
        /// True while a calculation is pending or realizations remain queued, since the realization
        /// timer is enabled exactly when its queue is non-empty.
        /// </summary>
        public bool IsUpdating => _calculationTimer?.IsEnabled == true || _realizationTimer?.IsEnabled == true;

        protected GroupsVirtualizationManagerBase(GroupsPanel groupsPanel)
        {
            GroupsPanel = groupsPanel;
            InitializeTimers();
        }

        /// <summary>
        /// Recreates timers disposed by CleanUp; timers that still exist are kept.
        /// </summary>
        internal void Initialize()
        {
            InitializeTimers();
        }

        private void InitializeTimers()
        {
            if (_calculationTimer == null)
            {
                _calculationTimer = new PlatformDispatcherTimer(
                    TimeSpan.FromMilliseconds(1),
                    PlatformDispatcher.UIDispatcher,
                    PlatformDispatcherPriority.Normal,
                    CalculationTimerTicked);
            }

            if (_realizationTimer == null)
            {
                _realizationTimer = new PlatformDispatcherTimer(
                    TimeSpan.FromMilliseconds(1),
                    PlatformDispatcher.UIDispatcher,
                    PlatformDispatcherPriority.Normal,
                    RealizationTimerTicked);
            }
        }

        protected abstract bool VirtualizedElementIsVisibleInTable(GroupLayoutInfo group);

        protected abstract VirtualizationStatus GetVirtualizationStatus(GroupLayoutInfo group);

        public void UpdateScrollTime()
        {
            _lastScrollTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Returns early only when a calculation is already pending and the last UpdateScrollTime
        /// is more than VirtualizationDelay ago. Otherwise it re-applies the interval and enables
        /// the timer. E.g. with a 200 ms delay, a call 50 ms after the last scroll sets the timer
        /// again.
        /// </summary>
        public void UpdateVisibleGroups()
        {
            // After CleanUp the timers are null and updates are ignored until Initialize.
            if (_calculationTimer == null)
            {
                return;
            }

            bool calculationAndScrollDelayHaveFinished = _lastScrollTime + VirtualizationDelay < DateTime.UtcNow;

            if (_calculationTimer.IsEnabled && calculationAndScrollDelayHaveFinished)
            {
                return;
            }

            _calculationTimer.Interval = VirtualizationDelay;
            _calculationTimer.IsEnabled = true;
        }

        /// <summary>
        /// Raises GroupVirtualized for every group in the panel regardless of status and drops
        /// pending virtualizations; the realization queue is left as it is.
        /// </summary>
        public void Clear()
        {
            foreach (GroupLayoutInfo group in GroupsPanel.Groups)
            {
                OnGroupVirtualized(group);
            }

            _groupsToVirtualize.Clear();
        }

        private void OnGroupRealized(GroupLayoutInfo group)
        {
            GroupRealized?.Invoke(this, new GroupVirtualizationEventArgs { Group = group });
        }

        private void OnGroupVirtualized(GroupLayoutInfo group)
        {
            GroupVirtualized?.Invoke(this, new GroupVirtualizationEventArgs { Group = group });
        }

        private void CalculationTimerTicked(object sender, EventArgs e)
        {
            // The timer acts once per arming: it is disabled before calculating, so a later
            // UpdateVisibleGroups call can arm it again.
            _calculationTimer.IsEnabled = false;
            CalculateGroupsToRealizeAndVirtualize();
        }

        private void CalculateGroupsToRealizeAndVirtualize()
        {
            var allGroups = GroupsPanel.GroupsLayoutManager.Groups.ToList();
            // With MinimumVirtualizationGroupCount or fewer groups, every group is queued for
            // realization and none is virtualized.
            if (allGroups.Count <= MinimumVirtualizationGroupCount)
            {
                RealizeInViewAndAdjacentGroups(allGroups, Array.Empty<GroupLayoutInfo>());
                return;
            }

            var visibleGroups = allGroups.Where(VirtualizedElementIsVisibleInTable).ToList();
            var (inViewGroups, firstInViewIndex, lastInViewIndex) = FindInViewGroups(visibleGroups);
            var adjacentGroups = FindAdjacentGroups(visibleGroups, firstInViewIndex, lastInViewIndex);

            RealizeInViewAndAdjacentGroups(inViewGroups, adjacentGroups);
            VirtualizeOtherGroups(allGroups, inViewGroups, adjacentGroups);
        }

        /// <summary>
        /// Skips groups whose visual has no height. firstInViewIndex is the first remaining group
        /// without children and lastInViewIndex the last remaining group; both index the input
        /// list, not the returned one, and stay -1 if no group qualifies.
        /// </summary>
        private static (IReadOnlyList<GroupLayoutInfo> visibleGroups, int firstInViewIndex, int lastInViewIndex)
            FindInViewGroups(IReadOnlyList<GroupLayoutInfo> visibleGroups)
        {
            var visibleGroupsList = new List<GroupLayoutInfo>();

            var firstInViewIndex = -1;
            var lastInViewIndex = -1;

            for (int i = 0; i < visibleGroups.Count; i++)
            {
                var group = visibleGroups[i];
                if (group.Visual.ActualHeight <= 0.0)
                {
                    continue;
                }

                visibleGroupsList.Add(group);

                if (firstInViewIndex == -1 && !group.HasChildren)
                {
                    firstInViewIndex = i;
                }

                lastInViewIndex = i;
            }

            return (visibleGroupsList, firstInViewIndex, lastInViewIndex);
        }

        /// <summary>
        /// Takes up to AdjacentGroupCount groups before firstInViewIndex and after lastInViewIndex,
        /// clamped to the list. E.g. 10 groups, in view 4..6 and a count of 2 give indices 2, 3, 7,
        /// 8. If both indices are -1, the first AdjacentGroupCount groups are kept.
        /// </summary>
        private IReadOnlyList<GroupLayoutInfo> FindAdjacentGroups(
            IReadOnlyList<GroupLayoutInfo> visibleGroups,
            int firstInViewIndex,
            int lastInViewIndex)
        {
            var firstAdjacentGroupIndex = Math.Max(firstInViewIndex - AdjacentGroupCount, 0);
            var lastAdjacentGroupIndex = Math.Min(lastInViewIndex + AdjacentGroupCount, visibleGroups.Count - 1);
            var groupsToStayRealized = new List<GroupLayoutInfo>();

            for (var index = firstAdjacentGroupIndex; index <= firstInViewIndex - 1; index++)
            {
                groupsToStayRealized.Add(visibleGroups[index]);
            }

            for (var index = lastInViewIndex + 1; index <= lastAdjacentGroupIndex; index++)
            {
                groupsToStayRealized.Add(visibleGroups[index]);
            }

            return groupsToStayRealized;
        }

        /// <summary>
        /// Groups are enqueued without a duplicate check, so one group can be raised as realized
        /// more than once; enqueuing also withdraws it from pending virtualization.
        /// </summary>
        private void RealizeInViewAndAdjacentGroups(
            IReadOnlyList<GroupLayoutInfo> inViewGroups,
            IReadOnlyList<GroupLayoutInfo> adjacentGroups)
        {
            foreach (var group in inViewGroups.Concat(adjacentGroups))
            {
                _groupsToRealize.Enqueue(group);
                RemoveRealizedGroupFromVirtualizeQueue(group);
            }

            _realizationTimer.IsEnabled = _groupsToRealize.Any();
        }

        /// <summary>
        /// Only groups whose status, as chosen by the subclass, is not already Virtualized are
        /// queued.
        /// </summary>
        private void VirtualizeOtherGroups(
            IEnumerable<GroupLayoutInfo> allGroups,
            IReadOnlyList<GroupLayoutInfo> inViewGroups,
            IReadOnlyList<GroupLayoutInfo> adjacentGroups)
        {
            foreach (var group in allGroups)
            {
                if (!inViewGroups.Contains(group) &&
                    !adjacentGroups.Contains(group) &&
                    GetVirtualizationStatus(group) != VirtualizationStatus.Virtualized)
                {
                    EnqueueGroupForVirtualization(group);
                }
            }
        }

        /// <summary>
        /// Duplicates are ignored. Once more than MinimumVirtualizationGroupCount groups wait, the
        /// oldest is dequeued and reported, so newer ones stay pending and a later realization can
        /// still withdraw them. E.g. with a minimum of 3, the fourth queued group triggers
        /// GroupVirtualized for the first.
        /// </summary>
        private void EnqueueGroupForVirtualization(GroupLayoutInfo group)
        {
            if (_groupsToVirtualize.Contains(group))
            {
                return;
            }

            _groupsToVirtualize.Enqueue(group);
            if (_groupsToVirtualize.Count <= MinimumVirtualizationGroupCount)
            {
                return;
            }

            OnGroupVirtualized(_groupsToVirtualize.Dequeue());
        }

        /// <summary>
        /// Queue has no removal by value, so it is rebuilt from the other groups in their existing
        /// order.
        /// </summary>
        private void RemoveRealizedGroupFromVirtualizeQueue(GroupLayoutInfo group)
        {
            if (!_groupsToVirtualize.Contains(group))
            {
                return;
            }

            _groupsToVirtualize = new Queue<GroupLayoutInfo>(_groupsToVirtualize.Where(g => !g.Equals(group)));
        }

        /// <summary>
        /// Raising one group per tick spreads realization work across dispatcher turns, and the
        /// timer disables itself when the queue empties.
        /// </summary>
        private void RealizationTimerTicked(object sender, EventArgs e)
        {
            if (_groupsToRealize.Any())
            {
                var group = _groupsToRealize.Dequeue();
                OnGroupRealized(group);
            }

            _realizationTimer.IsEnabled = _groupsToRealize.Any();
        }

        /// <summary>
        /// Disposes and nulls both timers; UpdateVisibleGroups is ignored until Initialize
        /// recreates them.
        /// </summary>
        internal void CleanUp()
        {
            _calculationTimer?.Dispose();
            _realizationTimer?.Dispose();

            _realizationTimer = null;
            _calculationTimer = null;
        }
    }
}
