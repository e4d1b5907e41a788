using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.LifecycleControl;
using NationalInstruments.PanelRuntime.Server;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// The default proxy factory for creating proxies.
    /// </summary>
    /// <remarks>This factory will be used whenever there is not an exact match for the control for
    /// another proxy factory.</remarks>
    [ExportControlReferenceProxyFactory(typeof(object))]
    public class DefaultProxyFactory : ControlReferenceProxyFactory<ControlReferenceProxy>
    {
        private const uint DefaultProxyCreation = 2418511622;

        /// <summary>
        /// Find or Create a proxy used for referencing objects.  For use only by the expression node.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The IPanelExecutable.</param>
        /// <returns>The control reference.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            var info = ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable);
            // This is reported on every call, so each control that falls back to the default proxy
            // logs once per lookup rather than once per type.
            Log.ReportErrorInternal(DefaultProxyCreation, $"Created default proxy for {info.ControlReferenceProxy.ProxiedObject}.  Need to add a proxy factory for this type.");
            // The control reference is narrowed to uint here, so callers of this method get an
            // unsigned value.
            return (uint)info.ControlReference;
        }
    }
}
