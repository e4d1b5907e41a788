/*
 * Exposes a digital graph's active bus and active cursor indices, and hands out references to its
 * bus plot, horizontal axis, digital axis and cursor for the panel runtime. Every getter and
 * setter runs its work through InvokeGetter or ForceInvokeSetter, and every member except
 * ActiveCursor rejects HTML panels. The reference getters share one pattern: tag the child object
 * with a proxy kind string, give it a runtime identifier from Owner if it has none, look up its
 * control reference, and copy that reference into a native buffer typed by ReferenceTypeString.
 * Bus and Cursor pick their child by the index last stored through ActiveBus or ActiveCursor.
 */
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using Type = System.Type;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Base for digital graph proxies; ProxiedObject is cast to DigitalGraph throughout, so a
    /// proxied object of any other type makes those casts throw.
    /// </summary>
    [HasLocalizableResources("DigitalGraphBaseProxy")]

    public class DigitalGraphBaseProxy : GraphBaseProxy
    {
        /// <summary>
        /// Used to set and retrieve the plot index of the selected bus in the graph.
        /// </summary>
        public int ActiveBus
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // The active plot index is an attached property stored on the graph object itself,
                // not in a field of the proxy.
                return InvokeGetter(() => RuntimeAttachedProperties.GetActivePlot(ProxiedObject));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                {
                    // The valid range is 0 to plot count minus 1; e.g. with 3 plots, 0 to 2 are
                    // stored, while 3 or -1 throw before the attached property changes.
                    var numberOfPlots = ((DigitalGraph)ProxiedObject).AllPlots.Count;
                    if (value < 0 || value >= numberOfPlots)
                    {
                        throw new NIErrorException(363545);
                    }

                    RuntimeAttachedProperties.SetActivePlot(ProxiedObject, value);
                }, false, true, nameof(ActiveBus));
            }
        }

        /// <summary>
        /// Gets the Bus of the current digital graph.
        /// </summary>
        [CustomDiagramTypeId("DigitalGraphProxy_Bus")]
        public long Bus
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    var graph = (DigitalGraph)ProxiedObject;
                    // ActiveBus is read again here, through its own InvokeGetter, and only its
                    // upper bound is rechecked against the current plot list.
                    if (ActiveBus >= graph.AllPlots.Count)
                    {
                        throw new NIErrorException(363546);
                    }

                    var plot = graph.AllPlots[ActiveBus].UnwrapTo<DigitalPlot>();
                    // The DigitalPlot kind string matches DigitalPlotProxyFactory.ProxyKind, so
                    // the reference resolves to a DigitalPlotProxy.
                    PanelProxyHelper.SetProxyIdentifier(plot, "NationalInstruments.Controls.DigitalPlot");
                    // A runtime identifier of 0 means none is assigned; a new one is taken only
                    // then, so repeated reads keep the plot's existing identifier.
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(plot) == 0)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(plot, Owner.GetNextRuntimeIdentifier());
                    }

                    var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(plot));
                    // The reference is copied into a native buffer described by
                    // ReferenceTypeString, and the buffer pointer is returned as a 64-bit integer.
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets the XScale of the current graph.
        /// </summary>
        [CustomDiagramTypeId("CartesianGraphProxy_Scale")]
        public long XScale
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    // HorizontalAxis is cast to DependencyObject so the attached-property helpers
                    // can tag it, here with the AxisDouble kind.
                    var axis = (DependencyObject)((DigitalGraph)ProxiedObject).HorizontalAxis;
                    PanelProxyHelper.SetProxyIdentifier(axis, "NationalInstruments.Controls.AxisDouble");
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(axis) == 0)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(axis, Owner.GetNextRuntimeIdentifier());
                    }

                    var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(axis));
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets the YScale of the current digital graph.
        /// </summary>
        [CustomDiagramTypeId("DigitalGraphProxy_YScale")]
        public long YScale
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    var axis = ((DigitalGraph)ProxiedObject).DigitalAxis;
                    // The DigitalAxis kind string matches DigitalAxisProxyFactory.ProxyKind, so
                    // the reference resolves to a DigitalAxisProxy.
                    PanelProxyHelper.SetProxyIdentifier(axis, "NationalInstruments.Controls.DigitalAxis");
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(axis) == 0)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(axis, Owner.GetNextRuntimeIdentifier());
                    }

                    var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(axis));
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <summary>
        /// Used to set and retrieve the index of the selected cursor in the graph.
        /// </summary>
        public int ActiveCursor
        {
            get
            {
                // Unlike the other members, ActiveCursor also works on HTML panels, where it reads
                // and writes a packed HTML property instead of the attached property.
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<int>(nameof(ActiveCursor));
                }
                else
                {
                    return InvokeGetter(() => RuntimeAttachedProperties.GetActiveCursor(ProxiedObject));
                }
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(nameof(ActiveCursor), value, true);
                }
                else
                {
                    ForceInvokeSetter(() =>
                    {
                        // Cursors are counted as the graph's children of type CursorBase; Cursor
                        // indexes the same filtered list.
                        var numberOfCursors = ((DigitalGraph)ProxiedObject).Children.OfType<CursorBase>().Count();
                        // Valid indices are 0 to cursor count minus 1, and 0 always passes even
                        // with no cursors; e.g. with 2 cursors, 0 and 1 pass while 2 and -1 throw;
                        // with none, only 0 passes.
                        if (value < 0 || (value >= numberOfCursors && value != 0))
                        {
                            throw new NIErrorException(1077);
                        }

                        RuntimeAttachedProperties.SetActiveCursor(ProxiedObject, value);
                    }, false, true, nameof(ActiveCursor));
                }
            }
        }

        /// <summary>
        /// Gets the proxy for the currently active cursor in the digital graph. 
        /// </summary>
        [CustomDiagramTypeId("GraphProxy_Cursor")]
        public long Cursor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    var cursors = ((DigitalGraph)ProxiedObject).Children.OfType<CursorBase>().ToList();
                    // An empty cursor list throws even for index 0, which the setter accepts; an
                    // index at or past the end also throws.
                    if (ActiveCursor >= cursors.Count || cursors.Count == 0)
                    {
                        throw new NIErrorException(363539);
                    }
                    var cursor = cursors[ActiveCursor];
                    PanelProxyHelper.SetProxyIdentifier(cursor, "NationalInstruments.Controls.Primitives.CursorBase");
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(cursor) == 0)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(cursor, Owner.GetNextRuntimeIdentifier());
                    }
                    var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(cursor));
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }
    }
}
