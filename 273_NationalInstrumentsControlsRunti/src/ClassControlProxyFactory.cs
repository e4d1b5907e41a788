using NationalInstruments.Controls;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This class provides the ability to independently create an instance of a proxy object.
    /// </summary>
    [ExportControlReferenceProxyFactory("NationalInstruments.Controls.ValueClassControl")]
    public class ClassControlProxyFactory : ControlReferenceProxyFactory<ClassControlProxy>
    {
        /// <summary>
        /// The name of the proxy kind of this proxy
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.ValueClassControl";

        /// <summary>
        /// This can be retrieved with a model id.
        /// </summary>
        /// <param name="modelId">the model Id to be used to retreive the reference</param>
        /// <param name="executable">the executable with which we can create a new reference if one has not already been created</param>
        public static ClassControlProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference found for modelId belongs to a class control; any
            // other control kind throws InvalidCastException.
            return (ClassControlProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// This can be retrieved with a model id
        /// </summary>
        /// <param name="modelId">the model Id to be used to retreive the reference</param>
        /// <param name="executable">the executable with which we can create a new reference if one has not already been created</param>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric control reference and creates the proxy first when none exists
            // for modelId.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
