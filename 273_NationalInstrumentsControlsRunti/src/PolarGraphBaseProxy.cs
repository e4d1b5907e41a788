/*
 * Exposes a polar graph's active plot and active cursor indices, and hands out native references
 * to the active plot, the active cursor and both axes. The two indices are stored as runtime
 * attached properties on the proxied graph. The Plot and Cursor getters read the current
 * ActivePlot or ActiveCursor to choose which child to return. Each reference getter tags the child
 * with its proxy kind and gives it a runtime identifier from Owner if it has none. It then gets a
 * control reference from Owner and copies it into a native buffer whose address is returned.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using System.Linq;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A proxy for a NationalInstruments.Controls.PolarGraphBase.
    /// </summary>
    [HasLocalizableResources("PolarGraphBaseProxy")]
    public class PolarGraphBaseProxy : GraphBaseProxy
    {
        /// <summary>
        /// Gets or sets the active plot for the graph.
        /// </summary>
        public int ActivePlot
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() => RuntimeAttachedProperties.GetActivePlot(ProxiedObject));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(
                    () =>
                    {
                        // Valid indices are 0 to count - 1; with three plots, 3 throws 363532, and
                        // with no plots every value throws.
                        var count = ((PolarGraph)ProxiedObject).AllPlots.Count;
                        if (value < 0 || value >= count)
                        {
                            throw new NIErrorException(363532);
                        }
                        RuntimeAttachedProperties.SetActivePlot(ProxiedObject, value);
                    }, false, true, nameof(ActivePlot));
            }
        }

        /// <summary>
        /// Gets the active plot for the graph.
        /// </summary>
        [CustomDiagramTypeId("PolarGraphProxy_Plot")]
        public long Plot
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    var polarGraph = (PolarGraph)ProxiedObject;

                    // Re-reads ActivePlot through its own getter; only the upper bound is checked,
                    // because the setter already rejects negative values.
                    if (ActivePlot >= polarGraph.AllPlots.Count)
                    {
                        throw new NIErrorException(363533);
                    }

                    // Entries in AllPlots are unwrapped to the PolarPlot they carry before being
                    // referenced.
                    var plot = Proxy.UnwrapTo<PolarPlot>(polarGraph.AllPlots[ActivePlot]);

                    // The proxy kind is set before the control reference is created below, so the
                    // reference is made for a child already tagged with its kind.
                    PanelProxyHelper.SetProxyIdentifier(plot, "NationalInstruments.Controls.PolarPlot");

                    // Plots may not be assigned runtime identifiers if the plot is not on the original panel
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(plot) == 0)
                    {
                        // A runtime identifier of zero means none has been assigned; the fresh
                        // value from Owner is stored on the plot, so later calls reuse it.
                        FrontPanelViewProperties.SetRuntimeIdentifier(plot, Owner.GetNextRuntimeIdentifier());
                    }

                    // Create the plot ControlReference.
                    var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(plot));

                    // The control reference is copied into a native buffer through the executable
                    // function, and the buffer's address is returned as a 64-bit value.
                    return ((IDotNetExecutionSupport)this.Owner.ExecutableFunction).CopyToNativeBuffer(this.ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets or sets the active cursor for the graph.
        /// </summary>
        public int ActiveCursor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() => RuntimeAttachedProperties.GetActiveCursor(ProxiedObject));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(
                    () =>
                    {
                        var cursors = ((PolarGraph)ProxiedObject).Children.OfType<CursorBase>();
                        // Zero is accepted even when the graph has no cursors; with two cursors, 2
                        // throws 1077, and with none, 0 passes while 1 throws.
                        if (value < 0 || (value >= cursors.Count() && value != 0))
                        {
                            throw new NIErrorException(1077);
                        }

                        RuntimeAttachedProperties.SetActiveCursor(ProxiedObject, value);
                    }, false, true, nameof(ActiveCursor));
            }
        }

        /// <summary>
        /// Gets the active cursor for the graph.
        /// </summary>
        [CustomDiagramTypeId("GraphProxy_Cursor")]
        public long Cursor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    // The cursors are materialized into a list so they can be indexed; an
                    // ActiveCursor of 0 on a graph without cursors passes the setter but fails
                    // here with 363539.
                    var cursors = ((PolarGraph)ProxiedObject).Children.OfType<CursorBase>().ToList();

                    if (ActiveCursor >= cursors.Count)
                    {
                        throw new NIErrorException(363539);
                    }

                    // Cursor indices follow the order of CursorBase children in Children, so
                    // adding or reordering children changes which cursor an index picks.
                    var cursor = cursors[ActiveCursor];

                    PanelProxyHelper.SetProxyIdentifier(cursor, "NationalInstruments.Controls.Primitives.CursorBase");

                    // Cursors may not be assigned runtime identifiers if the cursor is not on the original panel
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(cursor) == 0)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(cursor, Owner.GetNextRuntimeIdentifier());
                    }

                    // Create the cursor ControlReference.
                    var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(cursor));

                    return ((IDotNetExecutionSupport)this.Owner.ExecutableFunction).CopyToNativeBuffer(this.ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets the angular axis.
        /// </summary>
        [CustomDiagramTypeId("PolarGraphProxy_AngularScale")]
        public long AngularScale
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    var axis = ((PolarGraph)ProxiedObject).AngularAxis;

                    // This tag matches PolarAngularAxisProxyFactory.ProxyKind.
                    PanelProxyHelper.SetProxyIdentifier(axis, "NationalInstruments.Controls.PolarAngularAxis");

                    // Axes may not be assigned runtime identifiers if the axis is not on the original panel
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(axis) == 0)
                    {
                        // As with plots and cursors, an unassigned axis receives the owner's next
                        // runtime identifier once, and later calls reuse it.
                        FrontPanelViewProperties.SetRuntimeIdentifier(axis, Owner.GetNextRuntimeIdentifier());
                    }

                    // Create the axis ControlReference.
                    var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(axis));

                    return ((IDotNetExecutionSupport)this.Owner.ExecutableFunction).CopyToNativeBuffer(this.ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets the radius axis.
        /// </summary>
        [CustomDiagramTypeId("PolarGraphProxy_RadiusScale")]
        public long RadiusScale
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    // The radius axis follows the same reference path as AngularScale, tagged with
                    // the radius axis kind.
                    var axis = ((PolarGraph)ProxiedObject).RadiusAxis;

                    PanelProxyHelper.SetProxyIdentifier(axis, "NationalInstruments.Controls.PolarRadiusAxis");

                    // Axes may not be assigned runtime identifiers if the axis is not on the original panel
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(axis) == 0)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(axis, Owner.GetNextRuntimeIdentifier());
                    }

                    // Create the axis ControlReference.
                    var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(axis));

                    // The radius axis reference is returned as the address of the native buffer,
                    // like the other reference getters.
                    return ((IDotNetExecutionSupport)this.Owner.ExecutableFunction).CopyToNativeBuffer(this.ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <inheritdoc/>
        protected override ResizingMode ResizingMode => ResizingMode.Graph;
    }
}
