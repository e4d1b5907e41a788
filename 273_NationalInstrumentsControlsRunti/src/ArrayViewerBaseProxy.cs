using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{


/// <summary>
/// Provides proxy support for the ArrayViewer Control.
/// </summary>
[HasLocalizableResources(nameof(NIRuntimeControlsResources.ArrayViewerBaseProxy))]
public class ArrayViewerBaseProxy : ControlProxy
{
    /// <summary>
    /// The descriptor is read once during Initialize and reused for every later read and write of
    /// IndexValues.
    /// </summary>
    private string _indexValuesTypeDescriptor;

    /// <summary>
    /// The key identifier for the TypeDescriptorString for IndexValues.
    /// </summary>
    public const string IndexValuesCustomDiagramTypeId = "ArrayViewerBaseProxy_IndexValues";

    /// <summary>
    /// The <see cref="ArrayViewer"/> represented by this proxy.
    /// </summary>
    internal ArrayViewer View
    {
        get
        {
            return (ArrayViewer)ProxiedObject;
        }
    }

    /// <summary>
    /// Initializes a proxy instance with the given control and executable.
    /// </summary>
    /// <param name="control">The control to proxy values for.</param>
    /// <param name="owner">The <see cref="IPanelExecutable"/> that hosts the Execution Function for the control.</param>
    /// <param name="host">The host in which the proxy belongs to.</param>
    protected override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
    {
        base.Initialize(host, control, owner);
        _indexValuesTypeDescriptor = RuntimeAttachedProperties.GetIndexValuesProxyTypeDescriptor(ProxiedObject);
    }

    /// <summary>
    /// Specifies IndexValues to display when there are more dimensions than what is visible.
    /// </summary>
    [CustomDiagramTypeId(IndexValuesCustomDiagramTypeId)]
    public Int64 IndexValues
    {
        get
        {
            ThrowUnsupportedIfOnHtml();

            // The getter returns the address of a native buffer as an Int64. The execution
            // framework allocates that buffer from the current FirstIndex data.
            return InvokeGetter(() =>
            {
                // Copy the index values to native memory
                IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                IntPtr indexValueBuffer = executionSupport.CopyToNativeBuffer(_indexValuesTypeDescriptor,
                    View.FirstIndex.IndexData.ToArray());

                return indexValueBuffer.ToInt64();
            });
        }
        set
        {
            ThrowUnsupportedIfOnHtml();

            IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
            // The native data is unflattened before the dispatcher call, so the pointer is only
            // read on the calling thread while the caller still owns it.
            int[] indexValues = (int[])dotNetExecutionSupport.UnflattenToManagedData(_indexValuesTypeDescriptor,
                new IntPtr(value));

            ForceInvokeSetter(() =>
            {
                ArrayViewer viewer = (ArrayViewer)ProxiedObject;
                // Only the entries past the caller's count are kept. For example, with FirstIndex
                // (3,4,5,6) and input (7,8), the kept tail is (5,6) and the result is (7,8,5,6).
                // If the caller passes more values than FirstIndex holds, the extra values are
                // kept as given and nothing from the old index remains.
                var firstTwoDimensions = viewer.FirstIndex.IndexData.Where((val, index) =>
                    index >= indexValues.Length);

                var indexData = CoerceIndices(indexValues).Concat(firstTwoDimensions);
                viewer.FirstIndex = new ArrayElementIndex(indexData);

            }, "IndexValues");
        }
    }

    /// <summary>
    /// Ensures that all the indices that are passed in are 0, if a negative value is received.
    /// </summary>
    /// <param name="indices">Collection of indices to coerce.</param>
    /// <returns>Collection of indices having non-negative value.</returns>
    private IEnumerable<int> CoerceIndices(IEnumerable<int> indices)
    {
        // Negative indices are raised to 0, and large values are left unchanged. For example, (-2,
        // 5) becomes (0, 5).
        return indices.Select(index => (index >= 0) ? index : 0);
    }

    /// <summary>
    /// Gets or sets the number of Rows of Values.
    /// </summary>
    /// <value><see cref="UInt32"/> value specifying the number of rows of values</value>
    public uint VisibleRows
    {
        get
        {
            if (IsOnHtmlPanel)
            {
                return GetHtmlProperty<uint>("VisibleRows");
            }
            return InvokeGetter(() => (uint)View.VisibleRows);
        }
        set
        {
            if (IsOnHtmlPanel)
            {
                InvokeSetPackedHtmlProperty("VisibleRows", value, false);
            }
            else
            {
                InvokeSetter(() =>
                {
                    // The unsigned input is clamped to the range 1..Int32.MaxValue before it is
                    // used, so 0 becomes 1 and 4000000000 becomes 2147483647.
                    int visibleRows = ConvertDimension(value);

                    // If the rank is greater than 1, or the orientation is vertical, just set VisibleRows.
                    // Vertical 1D arrays have rows, whereas Horizontal 1D arrays have columns.
                    if (View.ArrayRank != 1 || View.Orientation == Orientation.Vertical)
                    {
                        View.VisibleRows = visibleRows;
                    }
                    else
                    {
                        // We are a 1D array of horizontal orientation.
                        // In order to set VisibleRows and display properly, we have to change dimensionality.

                        // Calling Math.Max in ConvertDimensions ensures this will never be less than one.
                        const int newVisibleColumns = 1;

                        // A request for one row on a horizontal 1D array changes nothing, so the
                        // current columns and orientation are kept. Any other count switches the
                        // array to a vertical layout one column wide. The switch is made before
                        // VisibleRows is set, so that the rows value lands on the vertical axis.
                        if (visibleRows != 1)
                        {
                            View.VisibleColumns = newVisibleColumns;
                            View.Orientation = Orientation.Vertical;
                            View.VisibleRows = visibleRows;
                        }
                    }
                }, "VisibleRows");
            }
        }
    }

    /// <summary>
    /// Gets or sets the number of Columns of Values.
    /// </summary>
    /// <value><see cref="UInt32"/> value specifying the number of columns of values</value>
    public uint VisibleColumns
    {
        get
        {
            if (IsOnHtmlPanel)
            {
                return GetHtmlProperty<uint>("VisibleColumns");
            }
            return InvokeGetter(() => (uint)View.VisibleColumns);
        }
        set
        {
            if (IsOnHtmlPanel)
            {
                InvokeSetPackedHtmlProperty("VisibleColumns", value, false);
            }
            else
            {
                InvokeSetter(() =>
                {
                    int visibleColumns = ConvertDimension(value);

                    // If the rank is greater than 1, or the orientation is Horizontal, just set VisibleColumns
                    // Vertical 1D arrays have rows, whereas Horizontal 1D arrays have columns.
                    if (View.ArrayRank != 1 || View.Orientation == Orientation.Horizontal)
                    {
                        View.VisibleColumns = visibleColumns;
                    }
                    else
                    {
                        // We are a 1D array of Vertical orientation.
                        // In order to set VisibleColumns and display properly, we have to change dimensionality.

                        // Calling Math.Max in ConvertDimensions ensures this will never be less than one.
                        const int newVisibleRows = 1;
                        // This mirrors VisibleRows. A request for one column on a vertical 1D
                        // array changes nothing, and any other count first collapses the array to
                        // one row and a horizontal layout, then applies the column count.
                        if (visibleColumns != 1)
                        {
                            View.VisibleRows = newVisibleRows;
                            View.Orientation = Orientation.Horizontal;
                            View.VisibleColumns = visibleColumns;
                        }
                    }
                }, "VisibleColumns");
            }
        }
    }

    /// <summary>
    /// Clears the data cache, if any, and requests the control to render its visuals.
    /// </summary>
    /// <returns>
    /// Asynchronous task object.
    /// </returns>
    protected override Task UpdateVisualAsync()
    {
        return View.RenderVisualAsync();
    }

    /// <summary>
    /// Gets the suitable size for the control.
    /// </summary>
    /// <value>The suitable size.</value>
    [CustomDiagramTypeId("GObjectProxy_Size")]
    public override long Size
    {
        get
        {
            return base.Size;
        }
    }

    /// <summary>
    /// Gets the resizing mode of the control.
    /// </summary>
    /// <value>
    /// The resizing mode.
    /// </value>
    protected override ResizingMode ResizingMode
    {
        get
        {
            return ResizingMode.ConstrainedDimensions;
        }
    }

    /// <summary>
    /// Converts a <see cref="uint"/> dimension in a runtime array proxy to an <see cref="int"/>.
    /// </summary>
    /// <param name="value"><see cref="uint"/> value to convert.</param>
    /// <returns>
    /// <see cref="int"/> value corresponding to the given <paramref name="value"/>.
    /// </returns>
    [SuppressMessage("NationalInstruments.StyleCop.VS2010.Globalization", "NI1010:CurrentCultureNotInvariant", Justification = "ConvertTo is Invariant Culture.")]
    private static int ConvertDimension(uint value)
    {
        // Clamp lower limit at 1 and upper limit at int maxValue.
        return (int)Math.Max(1, Math.Min((uint)Int32.MaxValue, value));
    }
}
}
