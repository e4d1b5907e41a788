/*
 * Exposes a table control's top-left visible cell and its row and column headers to the execution
 * side as long values that hold native buffer addresses. Initialize captures the header type
 * descriptor, which every header getter and setter relies on, so it must run before them. Header
 * getters turn the control's sparse index-to-text dictionary into a dense string array and copy it
 * to a native buffer. Header setters unflatten a buffer back into a string array and rebuild the
 * dictionary. Top-left cell access is handed to TabularControlProxyHelper, and each accessor first
 * calls ThrowUnsupportedIfOnHtml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A proxy for the Table and related controls.
    /// </summary>
    [HasLocalizableResources("TableBaseProxy")]
    public class TableBaseProxy : ControlProxy
    {
        /// <summary>
        /// Custom diagram type id for the TopLeftVisibleCell CustomProperty.
        /// </summary>
        public const string TopLeftVisibleCellCustomDiagramTypeId = "TableProxy_TopLeftVisibleCell";

        /// <summary>
        /// Custom diagram type id for the RowHeaders and ColumnHeaders CustomProperties.
        /// </summary>
        public const string HeadersCustomDiagramTypeId = "TableBaseProxy_Headers";

        /// <summary>
        /// Descriptor of the string-array type used to flatten and unflatten headers; set once in
        /// Initialize and shared by both header properties.
        /// </summary>
        private string _headersTypeDescriptor;

        /// <summary>
        /// The cast runs on each access, so a proxied object that is not a Table throws
        /// InvalidCastException whenever View is used.
        /// </summary>
        internal Table View => (Table)ProxiedObject;

        /// <inheritdoc />
        protected override void Initialize(NationalInstruments.Composition.ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // Captured once here; the RowHeaders and ColumnHeaders accessors read it on every
            // call.
            _headersTypeDescriptor = RuntimeAttachedProperties.GetHeadersProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Sets or gets the value of the TopLeftVisibleCell.
        /// </summary>
        [CustomDiagramTypeId(TopLeftVisibleCellCustomDiagramTypeId)]
        public long TopLeftVisibleCell
        {
            get
            {
                ThrowUnsupportedIfOnHtml();

                return InvokeGetter(() =>
                {
                    // The helper builds a Row/Column cluster from the viewport, copies it to a
                    // native buffer and returns that address as a long.
                    return TabularControlProxyHelper.GetTopLeftVisibleCellPointerValue(View, Owner);
                });
            }

            set
            {
                ThrowUnsupportedIfOnHtml();

                ForceInvokeSetter(() =>
                {
                    // The value is a native buffer address of a Row/Column cluster; the helper
                    // throws if either index is above int.MaxValue.
                    TabularControlProxyHelper.SetTopLeftVisibleCell(View, Owner, value);
                });
            }
        }

        /// <summary>
        /// Sets or gets the value of the RowHeaders.
        /// </summary>
        [CustomDiagramTypeId(HeadersCustomDiagramTypeId)]
        public long RowHeaders
        {
            get
            {
                ThrowUnsupportedIfOnHtml();

                return InvokeGetter(() =>
                {
                    IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                    // The sparse dictionary becomes a dense array, e.g. {0:"A", 3:"D"} gives
                    // ["A","","","D"], which is copied to a native buffer whose address is
                    // returned.
                    IntPtr refNum = dotNetExecutionSupport.CopyToNativeBuffer(_headersTypeDescriptor, ConvertHeadersDictionaryToArray(View.RowHeaders));

                    return refNum.ToInt64();
                });
            }

            set
            {
                ThrowUnsupportedIfOnHtml();

                IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                // Unflattening happens before InvokeSetter, so only the assignment to
                // View.RowHeaders runs inside it.
                var rowHeaders = (string[])dotNetExecutionSupport.UnflattenToManagedData(_headersTypeDescriptor, new IntPtr(value));

                InvokeSetter(() =>
                {
                    // Null or empty entries are dropped, so the control receives only indexes that
                    // carry text.
                    View.RowHeaders = ConvertHeadersArrayToDictionary(rowHeaders);
                });
            }
        }

        /// <summary>
        /// Sets or gets the value of the ColumnHeaders.
        /// </summary>
        [CustomDiagramTypeId(HeadersCustomDiagramTypeId)]
        public long ColumnHeaders
        {
            get
            {
                ThrowUnsupportedIfOnHtml();

                return InvokeGetter(() =>
                {
                    IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                    // Same dense-array conversion as RowHeaders, applied to the column headers.
                    IntPtr refNum = dotNetExecutionSupport.CopyToNativeBuffer(_headersTypeDescriptor, ConvertHeadersDictionaryToArray(View.ColumnHeaders));

                    return refNum.ToInt64();
                });
            }

            set
            {
                ThrowUnsupportedIfOnHtml();

                InvokeSetter(() =>
                {
                    IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                    // Here the unflatten runs inside InvokeSetter together with the assignment,
                    // unlike in the RowHeaders setter.
                    var array = (string[])dotNetExecutionSupport.UnflattenToManagedData(_headersTypeDescriptor, new IntPtr(value));
                    View.ColumnHeaders = ConvertHeadersArrayToDictionary(array);
                });
            }
        }

        /// <inheritdoc />
        protected override async Task UpdateVisualAsync() => await View.RenderVisualAsync();

        /// <summary>
        /// Sizes the array as the largest key plus one and fills gaps with empty strings; null or
        /// empty input yields a zero-length array. For {1:"B", 4:"E"}, maxKey is 4, so the result
        /// is ["","B","","","E"].
        /// </summary>
        private static string[] ConvertHeadersDictionaryToArray(IDictionary<int, string> headers)
        {
            if (headers is null || headers.Count == 0)
            {
                return new string[0];
            }

            int maxKey = Enumerable.Max(headers.Keys);
            var array = Enumerable.Repeat(string.Empty, maxKey + 1).ToArray();
            foreach (var header in headers)
            {
                array[header.Key] = header.Value;
            }

            return array;
        }

        /// <summary>
        /// Reverse of ConvertHeadersDictionaryToArray: array position becomes the key and null or
        /// empty strings are skipped, so ["A","","C"] gives {0:"A", 2:"C"}. Text headers survive a
        /// round trip, but an explicitly empty header is not stored.
        /// </summary>
        private static IDictionary<int, string> ConvertHeadersArrayToDictionary(string[] headers)
        {
            var dictionary = new Dictionary<int, string>();
            for (var i = 0; i < headers.Length; i++)
            {
                var header = headers[i];
                if (!string.IsNullOrEmpty(header))
                {
                    dictionary[i] = header;
                }
            }

            return dictionary;
        }
    }
}
