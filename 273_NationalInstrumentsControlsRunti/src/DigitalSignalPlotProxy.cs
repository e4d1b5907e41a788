using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.Primitives;
using Type = System.Type;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// The proxy returned by the SignalPlots[] member of the DigitalPlot class.
    /// </summary>
    [HasLocalizableResources("DigitalSignalPlotProxy")]
    public class DigitalSignalPlotProxy : PlotBaseProxy
    {
        /// <summary>
        /// Exposes the proxied object typed as a DigitalSignalPlot; the cast throws if it is some
        /// other plot type.
        /// </summary>
        internal new DigitalSignalPlot View
        {
            get { return (DigitalSignalPlot)ProxiedObject; }
        }
    }

    /// <summary>
    /// A proxy that represents the DigitalSignalPlot control.
    /// </summary>
    [ExportControlReferenceProxyFactory(DigitalSignalPlotProxyFactory.ProxyKind)]
    public class DigitalSignalPlotProxyFactory : ControlReferenceProxyFactory<DigitalSignalPlotProxy>
    {
        /// <summary>
        /// The control proxy kind for this proxy
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.DigitalSignalPlot";

        /// <summary>
        /// A method used to instantiate the DigitalSignalPlot control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static DigitalSignalPlotProxy FindOrCreateProxy(Int32 modelId, IPanelExecutable executable)
        {
            // Resolves through the shared export table, so an existing proxy for the same model id
            // is returned rather than a new one.
            return (DigitalSignalPlotProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// A method used to reference this DigitalSignalPlot control proxy
        /// </summary>
        /// <param name="modelId">SLE Model Id</param>
        /// <param name="executable">Executable Interface</param>
        public static UInt32 FindOrCreateProxyReference(Int32 modelId, IPanelExecutable executable)
        {
            // Returns only the numeric reference, narrowed to UInt32, not the proxy object.
            return (UInt32)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
