/*
 * Caches what the layout managers need about one group's visual. Layout values come from its
 * SctGroupViewModel and the GroupsPanel. Parts are found in its visual tree: the root Grid, two
 * named scroll viewers, the DataViewer and the owning ScalableConfigurationTable. UpdateLayoutInfo
 * and UpdateDataViewer refresh the values that can change, while the Grid, scroll viewers and
 * table are found once, in the constructor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Controls.Tables.View
{
    public class GroupLayoutInfo
    {
        public GroupLayoutInfo(FrameworkElement visual, Range<double> offsetRange, GroupsPanel groupsPanel)
        {
            Visual = visual;
            HeaderVirtualizeStatus = VirtualizationStatus.None;
            DataViewerVirtualizeStatus = VirtualizationStatus.None;
            // Layout values are read before the tree search. When no Grid is found, Valid is false
            // and the get-only scroll viewers stay null for the life of the object.
            UpdateLayoutInfo(offsetRange, groupsPanel);
            RootGrid = VisualTreeWalker.FindVisualChild<Grid>(Visual);
            ScalableConfigurationTable = VisualTreeWalker.FindAncestorOfType<ScalableConfigurationTable>(Visual);
            // `DataViewer` will be null if the `DataContext` is disposed.
            // We get in that situation during scrollbar dragging while the list is rebuilding the underlying items.
            if (RootGrid != null)
            {
                DataViewerScrollViewer = FindScrollViewer("DataViewerScrollViewer");
                GroupScrollViewer = FindScrollViewer("GroupScrollViewer");
                UpdateDataViewer();
            }
        }

        public void UpdateLayoutInfo(Range<double> offsetRange, GroupsPanel groupsPanel)
        {
            // DataContext is cast directly, so any type other than SctGroupViewModel throws
            // InvalidCastException. NonRowHeight is the header and footer height plus the column
            // header height when visible, meaning everything in the group except its rows.
            SctGroupViewModel = (SctGroupViewModel)Visual.DataContext;
            OffsetRange = offsetRange;
            NonRowHeight = groupsPanel.HeaderFooterHeight(SctGroupViewModel) + groupsPanel.ColumnHeaderHeightIfVisible(SctGroupViewModel);
            HeaderFooterHeight = groupsPanel.HeaderFooterHeight(SctGroupViewModel);
            // Path is null when the group description value is not a GroupPathData.
            Path = SctGroupViewModel.GroupDescription.Value as GroupPathData;
            RowCount = SctGroupViewModelExtensions.GetExpandedRowCount(SctGroupViewModel);
            HasChildren = SctGroupViewModel.Children.Any();
        }

        public bool UpdateDataViewer()
        {
            var newDataViewer = VisualTreeWalker.FindVisualChild<DataViewer>(Visual);
            // Compares references: returns true when the DataViewer found now is a different
            // instance, including a change to or from null, and false otherwise.
            if (DataViewer != newDataViewer)
            {
                DataViewer = newDataViewer;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first ScrollViewer below Visual whose Name matches.
        /// </summary>
        private ScrollViewer FindScrollViewer(string name) =>
            VisualTreeWalker.FindVisualChild<ScrollViewer>(Visual, scroller => scroller.Name == name);

        public FrameworkElement Visual { get; }
        public Grid RootGrid { get; }
        public Range<double> OffsetRange { get; private set; }
        public int RowCount { get; private set; }
        public double NonRowHeight { get; private set; }
        public double HeaderFooterHeight { get; private set; }
        /// <summary>
        /// Set from outside; the layout managers walk it upward to find sticky headers and to add
        /// up ancestor header heights.
        /// </summary>
        public GroupLayoutInfo Parent { get; set; }
        public bool HasChildren { get; private set; }
        public bool Valid => RootGrid != null;
        internal ScrollViewer DataViewerScrollViewer { get; }
        internal ScrollViewer GroupScrollViewer { get; }
        internal ScalableConfigurationTable ScalableConfigurationTable { get; }
        internal DataViewer DataViewer { get; private set; }
        internal SctGroupViewModel SctGroupViewModel { get; private set; }
        public GroupPathData Path { get; private set; }
        public VirtualizationStatus DataViewerVirtualizeStatus { get; set; }
        public VirtualizationStatus HeaderVirtualizeStatus { get; set; }
    }
}
