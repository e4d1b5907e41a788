using NationalInstruments.Controls;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This class provides the ability to independently create an instance of a proxy object.
    /// </summary>
    [ExportControlReferenceProxyFactory("NationalInstruments.Controls.Cluster")]
    public class ClusterProxyFactory : ControlReferenceProxyFactory<ClusterProxy>
    {
        /// <summary>
        /// The name of the proxy kind of this proxy
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.Cluster";

        /// <summary>
        /// This can be retrieved with a model id
        /// </summary>
        /// <param name="modelId">the model Id to be used to retreive the reference</param>
        /// <param name="executable">the executable with which we can create a new reference if one has not already been created</param>
        public static ClusterProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference found for modelId belongs to a cluster; any other
            // control kind throws InvalidCastException.
            return (ClusterProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// This can be retrieved with a model id
        /// </summary>
        /// <param name="modelId">the model Id to be used to retreive the reference</param>
        /// <param name="executable">the executable with which we can create a new reference if one has not already been created</param>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric reference and creates the proxy first when none exists for
            // modelId.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
