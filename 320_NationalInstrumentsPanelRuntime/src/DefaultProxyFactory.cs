using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// The default proxy factory for the panel.
    /// This is used for all controls that do not have a specific proxy type.
    /// </summary>
    [ExportControlReferenceProxyFactory(DefaultProxyFactory.ProxyKind)]
    public class DefaultProxyFactory : ControlReferenceProxyFactory<ControlReferenceProxy>
    {
        /// <summary>
        /// The proxy kind string for the datalogging object
        /// </summary>
        public const string ProxyKind = "String.Object";

        /// <summary>
        /// Locates the proxy reference for the given model id in the VI's runtime panel.
        /// </summary>
        /// <param name="modelId">Control's model id</param>
        /// <param name="executable">VI containing the control</param>
        /// <returns>Reference to the native proxy for the control.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The info is dereferenced below without a null check, so a missing panel or id throws
            // a NullReferenceException.
            var controlInfo = ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable);
            
            // we do not have a thing on the front panel side supporting the datalogging object
            // but we want to support labels of a given control
            Log.ReportErrorInternal(2418511622u, String.Format("Created default proxy for {0}.  Need to add a proxy factory for this type.", controlInfo.ControlReferenceProxy.ProxiedObject?.ToString()));
            // The reference is narrowed through int to uint, which preserves the bit pattern for
            // negative values.
            return (uint)(int)controlInfo.ControlReference;
        }
    }
}
