/*
 * Exposes a graph's active plot, x-scale, y-scale and cursor as indices, plus references to the
 * items those indices select. Every index property first checks IsOnHtmlPanel and, when true,
 * reads or writes the HTML property of the same name; otherwise it works on the WPF Graph through
 * InvokeGetter or ForceInvokeSetter. Index setters check the value against the count of matching
 * graph children before storing it in an attached property on the proxied object. Reference
 * getters read the stored index, pick that child, give it a proxy identifier and a runtime
 * identifier, ask Owner for a control reference, and return a native buffer pointer holding that
 * reference as a long.
 */
namespace NationalInstruments.Controls.Runtime
{
    using System.Diagnostics.CodeAnalysis;
    using System;
    using System.Linq;
    using System.Windows;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// A Runtime .NET Proxy Class for a .NET Control.  This class allows clients to set/get various properties on the .NET Control that it is proxying.
    /// </summary>
    [HasLocalizableResources("CartesianGraphBaseProxy")]
    public class CartesianGraphBaseProxy : GraphBaseProxy
    {
        /// <summary>
        /// The name of the runtime id property of the x scale.
        /// </summary>
        public const string XScaleRuntimeIdPropertyName = "XScale_RuntimeId";

        /// <summary>
        /// The name of the runtime id property of the y scale.
        /// </summary>
        public const string YScaleRuntimeIdPropertyName = "YScale_RuntimeId";

        /// <summary>
        /// Gets or sets the currently active plot.
        /// </summary>
        public int ActivePlot
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<int>("ActivePlot");
                }
                // The active plot index lives in an attached property on the proxied object, which
                // the setter below writes only after a range check.
                return InvokeGetter(() =>
                {
                    return RuntimeAttachedProperties.GetActivePlot(ProxiedObject);
                });
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("ActivePlot", value, true);
                    return;
                }

                ForceInvokeSetter(() =>
                {
                    // The valid range is 0 through AllPlots.Count - 1. For example, with 3 plots
                    // the values 0, 1 and 2 are stored, while -1 or 3 raises 363532 and leaves the
                    // stored index unchanged.
                    int plotNumbers = ((Graph)ProxiedObject).AllPlots.Count;
                    if (value < 0 || value >= plotNumbers)
                    {
                        throw new NIErrorException(363532);
                    }

                    RuntimeAttachedProperties.SetActivePlot(ProxiedObject, value);
                }, false, true, "ActivePlot");
            }
        }

        /// <summary>
        /// Gets a reference to the currently active plot.
        /// </summary>
        [CustomDiagramTypeId("CartesianGraphProxy_Plot")]
        public long Plot
        {
            get
            {
                // Plot has no HTML branch, and this check runs before any access to the Graph.
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    var ourGraph = ((Graph)ProxiedObject);
                    // Only the upper bound is checked here because the ActivePlot setter already
                    // rejects negative values. The check still matters because plots can be
                    // removed after the index was set.
                    if (ActivePlot >= ourGraph.AllPlots.Count)
                    {
                        throw new NIErrorException(363533);
                    }

                    // The collection entry is unwrapped to the underlying Plot, so the identifiers
                    // and the reference below attach to that object.
                    var plot = Proxy.UnwrapTo<Plot>(ourGraph.AllPlots[ActivePlot]);

                    PanelProxyHelper.SetProxyIdentifier(plot, "NationalInstruments.Controls.Plot");

                    // Get a unique identifier for the plot (the plot does not expose a model id to us to access in the runtime)
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(plot) == 0)
                    {
                        // A runtime identifier of 0 means none has been assigned yet. A new one is
                        // drawn from Owner only in that case, so repeated reads of the same plot
                        // keep its first identifier.
                        FrontPanelViewProperties.SetRuntimeIdentifier(plot, Owner.GetNextRuntimeIdentifier());
                    }

                    // The handle is copied into a native buffer described by ReferenceTypeString.
                    // The caller receives the buffer's address as a long, not the handle itself.
                    var handle = this.Owner.GetControlReferenceForControl(new PlatformVisual(plot));
                    // Pass the proxy reference by copying it to a native buffer
                    var pointer = ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, handle);
                    return pointer.ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets or sets the currently active x-scale for the graph.
        /// </summary>
        public int ActiveXScale
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<int>("ActiveXScale");
                }
                return InvokeGetter(() =>
                {
                    return RuntimeAttachedProperties.GetActiveXScale(ProxiedObject);
                });
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("ActiveXScale", value, true);
                    return;
                }

                ForceInvokeSetter(() =>
                {
                    // Only horizontal axes count as x-scales. For example, a graph with one
                    // horizontal and two vertical axes accepts only ActiveXScale 0, and 1 raises
                    // 363534.
                    int numberOfScales = ((Graph)ProxiedObject).Axes.Where(a => a.Orientation == System.Windows.Controls.Orientation.Horizontal).Count();
                    if (value < 0 || value >= numberOfScales)
                    {
                        throw new NIErrorException(363534);
                    }

                    RuntimeAttachedProperties.SetActiveXScale(ProxiedObject, value);
                }, false, true, "ActiveXScale");
            }
        }

        /// <summary>
        /// Gets a reference to the active X scale on the graph.
        /// </summary>
        [CustomDiagramTypeId("CartesianGraphProxy_Scale")]
        public long XScale
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    DependencyProperty rangeProxyTypeDescriptorProperty = RuntimeAttachedProperties.RangeProxyTypeDescriptorProperty;
                    // On an HTML panel no index lookup happens here. The reference is built from
                    // the x-scale runtime id property name and the AxisDouble kind, with the range
                    // type descriptor property passed as the only extra property.
                    return CopyControlSubpartReferenceToNativeBuffer(XScaleRuntimeIdPropertyName, "NationalInstruments.Controls.AxisDouble", ProxiedObject, EnumerableHelper.ToEnumerable(rangeProxyTypeDescriptorProperty));
                }
                return InvokeGetter(() =>
                {
                    // The filter keeps the order of Axes, so index N selects the Nth horizontal
                    // axis in that order, which matches how the setter counted them.
                    var scales = ((Graph)ProxiedObject).Axes.Where(a => a.Orientation == System.Windows.Controls.Orientation.Horizontal).ToList();
                    if (ActiveXScale >= scales.Count())
                    {
                        throw new NIErrorException(363535);
                    }

                    // The axis is cast to DependencyObject because the proxy and runtime
                    // identifiers below are attached values set on it.
                    var scale = (DependencyObject)scales[ActiveXScale];
                    PanelProxyHelper.SetProxyIdentifier(scale, "NationalInstruments.Controls.AxisDouble");

                    // Get a unique identifier for the scale
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(scale) == 0)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(scale, Owner.GetNextRuntimeIdentifier());
                    }

                    var handle = this.Owner.GetControlReferenceForControl(new PlatformVisual(scale));
                    var pointer = ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, handle);
                    return pointer.ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets or sets the currently active y-scale for the graph.
        /// </summary>
        public int ActiveYScale
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<int>("ActiveYScale");
                }
                return InvokeGetter(() =>
                {
                    return RuntimeAttachedProperties.GetActiveYScale(ProxiedObject);
                });
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("ActiveYScale", value, true);
                    return;
                }

                ForceInvokeSetter(() =>
                {
                    // Y-scales are the vertical axes, counted the same way the x-scale setter
                    // counts horizontal ones. With two vertical axes, 0 and 1 pass and 2 raises
                    // 363536.
                    int numberOfScales = ((Graph)ProxiedObject).Axes.Where(a => a.Orientation == System.Windows.Controls.Orientation.Vertical).Count();
                    if (value < 0 || value >= numberOfScales)
                    {
                        throw new NIErrorException(363536);
                    }

                    RuntimeAttachedProperties.SetActiveYScale(ProxiedObject, value);
                }, false, true, "ActiveYScale");
            }
        }

        /// <summary>
        /// Gets a reference to the active y scale on the graph.
        /// </summary>
        [CustomDiagramTypeId("CartesianGraphProxy_Scale")]
        public long YScale
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    DependencyProperty rangeProxyTypeDescriptorProperty = RuntimeAttachedProperties.RangeProxyTypeDescriptorProperty;
                    // This mirrors the x-scale HTML path but uses the y-scale runtime id property
                    // name.
                    return CopyControlSubpartReferenceToNativeBuffer(YScaleRuntimeIdPropertyName, "NationalInstruments.Controls.AxisDouble", ProxiedObject, EnumerableHelper.ToEnumerable(rangeProxyTypeDescriptorProperty));
                }
                return InvokeGetter(() =>
                {
                    // Index N selects the Nth vertical axis in Axes order, which is the same order
                    // the ActiveYScale setter counted.
                    var scales = ((Graph)ProxiedObject).Axes.Where(a => a.Orientation == System.Windows.Controls.Orientation.Vertical).ToList();
                    if (ActiveYScale >= scales.Count())
                    {
                        throw new NIErrorException(363537);
                    }

                    // The scale gets the same AxisDouble proxy kind as an x-scale, so both
                    // orientations produce the same kind of reference.
                    var scale = (DependencyObject)scales[ActiveYScale];
                    PanelProxyHelper.SetProxyIdentifier(scale, "NationalInstruments.Controls.AxisDouble");

                    // Get a unique identifier for the scale
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(scale) == 0)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(scale, Owner.GetNextRuntimeIdentifier());
                    }

                    var handle = this.Owner.GetControlReferenceForControl(new PlatformVisual(scale));
                    var pointer = ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, handle);
                    return pointer.ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets or sets the currently active cursor.
        /// </summary>
        public int ActiveCursor
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<int>("ActiveCursor");
                }
                return InvokeGetter(() =>
                {
                    return RuntimeAttachedProperties.GetActiveCursor(ProxiedObject);
                });
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("ActiveCursor", value, true);
                    return;
                }

                ForceInvokeSetter(() =>
                {
                    // Cursors are the graph's Children of type CursorBase, in child order.
                    var numberOfCursors = ((Graph)ProxiedObject).Children.OfType<CursorBase>().Count();
                    // Zero is accepted even when the graph has no cursors, so resetting to the
                    // first cursor never fails; any other value must be below the cursor count.
                    // With 2 cursors, 0 and 1 pass and 2 raises 1077; with no cursors, only 0
                    // passes.
                    if (value < 0 || (value >= numberOfCursors && value != 0))
                    {
                        throw new NIErrorException(1077);
                    }

                    RuntimeAttachedProperties.SetActiveCursor(ProxiedObject, value);
                }, false, true, "ActiveCursor");
            }
        }

        /// <summary>
        /// Gets a reference to the active cursor on the graph.
        /// </summary>
        [CustomDiagramTypeId("GraphProxy_Cursor")]
        public long Cursor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    var cursors = ((Graph)ProxiedObject).Children.OfType<CursorBase>().ToList();
                    // The Count == 0 test covers the index 0 that the setter allows on a graph
                    // without cursors, so reading Cursor there raises 363539 instead of indexing
                    // an empty list.
                    if (ActiveCursor >= cursors.Count || cursors.Count == 0)
                    {
                        throw new NIErrorException(363539);
                    }

                    var cursor = cursors[ActiveCursor];

                    // The cursor is tagged with the CursorBase kind, whatever its concrete cursor
                    // type.
                    PanelProxyHelper.SetProxyIdentifier(cursor, "NationalInstruments.Controls.Primitives.CursorBase");

                    // Get a unique identifier for the cursor
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(cursor) == 0)
                    {
                        // As with plots and scales, the runtime identifier is assigned only once,
                        // so later reads of the same cursor reuse it.
                        FrontPanelViewProperties.SetRuntimeIdentifier(cursor, Owner.GetNextRuntimeIdentifier());
                    }

                    var handle = this.Owner.GetControlReferenceForControl(new PlatformVisual(cursor));

                    // Pass the proxy reference by copying it to a native buffer
                    var pointer = ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, handle);
                    return pointer.ToInt64();
                });
            }
        }
    }
}
