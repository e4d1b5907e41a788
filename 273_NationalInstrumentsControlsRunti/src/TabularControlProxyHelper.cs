/*
 * Reads and writes the scroll position of a tabular control as a Row/Column cluster exchanged
 * through native buffers. Both methods look for a TabularView in the element's visual tree and
 * take the cluster type descriptor from the element's attached properties. Getting builds the
 * cluster from the viewport index and returns the buffer address as a long. Setting unflattens the
 * cluster, range-checks it and moves the viewport.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using static NationalInstruments.Controls.Runtime.RuntimeAttachedProperties;

namespace NationalInstruments.Controls.Runtime
{
    internal static class TabularControlProxyHelper
    {
        /// <summary>
        /// These names must match the cluster field names in the top-left cell type descriptor,
        /// since both methods address fields by name.
        /// </summary>
        private const string RowPropertyName = "Row";
        private const string ColumnPropertyName = "Column";

        public static long GetTopLeftVisibleCellPointerValue(object proxiedObject, FrontPanelRuntimeOwner proxyOwner)
        {
            var view = (FrameworkElement)proxiedObject;
            var tabularView = VisualTreeWalker.FindVisualChild<TabularView>(view);
            // When no TabularView is found, the origin index is reported instead of failing.
            var viewportIndex = tabularView?.GetViewportIndex() ?? TableIndex.Origin;

            IDotNetExecutionSupport dotNetExecutionSupport = proxyOwner.ExecutableFunction as IDotNetExecutionSupport;

            // The indexes are stored as uint, the same type the setter unboxes from the cluster.
            DynamicCluster cluster = new DynamicCluster(new[] { RowPropertyName, ColumnPropertyName }, new object[] { (uint)viewportIndex.RowIndex, (uint)viewportIndex.ColumnIndex });

            IntPtr refNum = dotNetExecutionSupport.CopyToNativeBuffer(GetTopLeftVisibleCellProxyTypeDescriptor(view), cluster);

            return refNum.ToInt64();
        }

        public static void SetTopLeftVisibleCell(object proxiedObject, FrontPanelRuntimeOwner proxyOwner, long value)
        {
            var view = (FrameworkElement)proxiedObject;
            // If no TabularView is in the visual tree yet, the requested cell is not applied.
            var tabularView = VisualTreeWalker.FindVisualChild<TabularView>(view);

            var dotNetExecutionSupport = proxyOwner.ExecutableFunction as IDotNetExecutionSupport;
            var topLeftVisibleCell = dotNetExecutionSupport.UnflattenToManagedData(GetTopLeftVisibleCellProxyTypeDescriptor(view), new System.IntPtr(value)) as ICluster;

            // Unboxing needs the field to hold a uint; any other boxed type throws
            // InvalidCastException.
            uint rowTLVC = (uint)topLeftVisibleCell.GetValueFromName(RowPropertyName);
            uint columnTLVC = (uint)topLeftVisibleCell.GetValueFromName(ColumnPropertyName);

            // TableIndex takes ints, so larger values are rejected; e.g. a Row of 3000000000
            // exceeds 2147483647 and throws. This check runs even when no TabularView exists.
            if (rowTLVC > int.MaxValue || columnTLVC > int.MaxValue)
            {
                throw new NIErrorException(363557);
            }

            // The null-conditional call skips the update when no TabularView was found.
            tabularView?.SetViewportIndex(new TableIndex((int)rowTLVC, (int)columnTLVC));
        }
    }
}
