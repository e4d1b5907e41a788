/*
 * Exposes a digital plot's color, line width, transition location, label format and display mode,
 * the color and line width of its first signal plot, and references to all of its signal plots.
 * Initialize caches the plot's signals type descriptor, which Signals later uses to describe the
 * native buffer it fills, so Initialize must run before Signals is read. Every accessor first
 * rejects HTML panels, then runs through InvokeGetter or ForceInvokeSetter, converting uint colors
 * to brushes and bus formats to radix bases via helper classes. The factory resolves a model id to
 * this proxy or to its numeric control reference.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.Primitives;
using System.Windows.Media;
using Type = System.Type;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// The proxy of the DigitalPlot class.
    /// </summary>
    [HasLocalizableResources("DigitalPlotProxy")]
    public class DigitalPlotProxy : PlotBaseProxy
    {
        /// <summary>
        /// Type descriptor for the signals array, read from an attached property of the proxied
        /// control in Initialize; it is null until Initialize has run.
        /// </summary>
        string _signalsTypeString;

        /// <inheritdoc/>
        protected override void Initialize(NationalInstruments.Composition.ICompositionHost host,
            DependencyObject control,
            [AllowNull]FrontPanelRuntimeOwner owner)
        {
            // base.Initialize runs first; the descriptor is then read from the control argument
            // rather than from ProxiedObject.
            base.Initialize(host, control, owner);

            _signalsTypeString = RuntimeAttachedProperties.GetDigitalPlotSignals(control);
        }

        /// <summary>
        /// new hides the base View so members here get the DigitalPlot type; the cast throws if the
        /// proxied object is any other type.
        /// </summary>
        internal new DigitalPlot View
        {
            get { return (DigitalPlot)ProxiedObject; }
        }

        /// <summary>
        /// The color of the DigitalPlot.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint Color
        {
            get 
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                    {
                        // PlotHelpers returns the plot color already packed as a uint.
                        return PlotHelpers.GetPlotColor((DigitalPlot)ProxiedObject); 
                    }
                ); 
            }
            set 
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                    {
                        DigitalPlot view = (DigitalPlot)ProxiedObject;
                        // The uint is turned into a Brush first, because the plot color is applied
                        // as a brush.
                        Brush brush = BrushToUInt32Converter.ConvertUInt32ToBrush(value);
                        PlotHelpers.SetPlotColor(view, brush);
                    }, nameof(Color)
                );
            }
        }

        /// <summary>
        /// The color of the DigitalSignalPlot.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint SignalColor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                    {
                        var plot = (DigitalPlot)ProxiedObject;
                        // Only the first signal plot is read, so with several signals this reports
                        // the color of SignalPlots[0].
                        uint signalColor = PlotHelpers.GetPlotColor(View.SignalPlots[0]);
                        return signalColor;
                    }
                );
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                    {
                        var plot = (DigitalPlot)ProxiedObject;
                        Brush signalColor = BrushToUInt32Converter.ConvertUInt32ToBrush(value);
                        // Likewise only SignalPlots[0] is recolored; any other signal plots keep
                        // their colors.
                        PlotHelpers.SetPlotColor(View.SignalPlots[0], signalColor);
                    }, nameof(SignalColor)
                );
            }
        }

        /// <summary>
        /// The Signals of the DigitalPlot.
        /// </summary>
        [CustomDiagramTypeId("DigitalPlotProxy_Signals")]
        public Int64 Signals
        {
            get 
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    var managedExecutableFunction = (IDotNetExecutionSupport)Owner.ExecutableFunction;

                    // One slot per signal plot, filled in index order; e.g. 4 signal plots give a
                    // 4-element array whose entry i refers to SignalPlots[i].
                    var proxyList = new uint[View.SignalPlots.Count];
                    for (int i = 0; i < View.SignalPlots.Count; i++)
                    {
                        var plot = View.SignalPlots[i];
                        // The DigitalSignalPlot kind string matches
                        // DigitalSignalPlotProxyFactory.ProxyKind, so each reference resolves to a
                        // DigitalSignalPlotProxy.
                        PanelProxyHelper.SetProxyIdentifier(plot, "NationalInstruments.Controls.DigitalSignalPlot");
                        // Identifier 0 means unassigned; a fresh one is taken from Owner only
                        // then, so repeated reads keep each signal plot's identifier.
                        if (FrontPanelViewProperties.GetRuntimeIdentifier(plot) == 0)
                        {
                            FrontPanelViewProperties.SetRuntimeIdentifier(plot, Owner.GetNextRuntimeIdentifier());
                        }
                        var proxyRef = Owner.GetControlReferenceForControl(new PlatformVisual(plot));
                        // Each control reference is cast to uint to fit the array element type.
                        proxyList[i] = (uint)proxyRef;
                    }
                    // The whole array is copied into a native buffer described by the descriptor
                    // cached in Initialize, and the buffer pointer is returned as a long.
                    var ptrRef = managedExecutableFunction.CopyToNativeBuffer(_signalsTypeString,
                        proxyList);

                    return ptrRef.ToInt64();
                });
            }
        }

        /// <summary>
        /// The transition locations of the DigitalPlot.
        /// </summary>
        public NationalInstruments.Controls.Rendering.DigitalTransitionLocation TransitionLocation
        {
            get 
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                { 
                    return PlotHelpers.GetDigitalTransitionLocation(View);
                });
            }
            set 
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>{
                    PlotHelpers.SetDigitalTransitionLocation(View, value);
                    }, nameof(TransitionLocation)
                );
            }
        }

        /// <summary>
        /// The line width of the DigitalPlot.
        /// </summary>
        public double LineWidth
        {
            get 
            { 
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() => PlotHelpers.GetLineWidth(View)); 
            }
            set 
            {
                ThrowUnsupportedIfOnHtml();
                // The value stored is the result of CoercePlotLineWidth, so a later read can
                // return a different number than the one given.
                ForceInvokeSetter(() =>
                    PlotHelpers.SetLineWidth(View, PlotHelpers.CoercePlotLineWidth(value)), nameof(LineWidth)
                ); 
            }
        }

        /// <summary>
        /// The line width of the DigitalPlot's SignalPlot.
        /// </summary>
        public double SignalLineWidth
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // Reads and writes only SignalPlots[0], with the same coercion on write as
                // LineWidth.
                return InvokeGetter(() => PlotHelpers.GetLineWidth(View.SignalPlots[0]));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                    PlotHelpers.SetLineWidth(View.SignalPlots[0], PlotHelpers.CoercePlotLineWidth(value)), nameof(SignalLineWidth)
                );
            }
        }

        /// <summary>
        /// The Label Format of the DigitalPlot.
        /// </summary>
        public LVDigitalBusFormat LabelFormat
        {
            get 
            { 
                ThrowUnsupportedIfOnHtml();
                // The plot keeps a radix base; ProxyHelper maps it to and from the
                // LVDigitalBusFormat value exposed to callers, in both directions.
                return InvokeGetter(() => ProxyHelper.ConvertRadixBaseToLVDigitalBusFormat(PlotHelpers.GetDigitalGroupFormat(View)));
            }
            set 
            { 
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                    {
                        PlotHelpers.SetDigitalGroupFormat(View, ProxyHelper.ConvertLVDigitalBusFormatToRadixBase(value));
                    }, nameof(LabelFormat)
                );
            }
        }

        /// <summary>
        /// The Draw Mode of the DigitalPlot.
        /// </summary>
        public DigitalPlotDisplayMode DisplayMode
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // DisplayMode is read and written directly on the DigitalPlot, with no conversion.
                return InvokeGetter(() => ((DigitalPlot)ProxiedObject).DisplayMode);
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() => ((DigitalPlot)ProxiedObject).DisplayMode = value, nameof(DisplayMode));
            }
        }
    }

    /// <summary>
    /// A proxy that represents the DigitalPlot control.
    /// </summary>
    [ExportControlReferenceProxyFactory(DigitalPlotProxyFactory.ProxyKind)]
    public class DigitalPlotProxyFactory : ControlReferenceProxyFactory<DigitalPlotProxy>
    {
        /// <summary>
        /// The control proxy kind for this proxy
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.DigitalPlot";


        /// <summary>
        /// A method used to instantiate the DigitalPlot control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static DigitalPlotProxy FindOrCreateProxy(Int32 modelId, IPanelExecutable executable)
        {
            // The returned object is cast to DigitalPlotProxy, so the cast throws if the model id
            // resolves to a control of another kind.
            return (DigitalPlotProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// A method used to reference this DigitalPlot control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static UInt32 FindOrCreateProxyReference(Int32 modelId, IPanelExecutable executable)
        {
            // Only the numeric control reference from the proxy info is returned, cast to UInt32,
            // rather than the proxy itself.
            return (UInt32)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
