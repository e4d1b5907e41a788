using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A factory which creates Table ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TableProxyFactory : ControlReferenceProxyFactory<TableProxy>
    {
        /// <summary>
        /// Canonical name for proxy kind exported by this Table proxy factory.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.Table";

        /// <summary>
        /// Finds a Table ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TableProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference registered for modelId was made by this factory; a
            // proxy of another kind throws InvalidCastException.
            return (TableProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a Table ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns only the numeric control reference from the proxy info, not the proxy object
            // itself.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
