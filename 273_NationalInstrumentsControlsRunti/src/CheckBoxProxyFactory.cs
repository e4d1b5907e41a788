using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Exports a CheckBoxProxy to EE for instantiation in the build spec
    /// </summary>
    [ExportControlReferenceProxyFactory("NationalInstruments.Controls.LVCheckBox")]
    public class CheckBoxProxyFactory : ControlReferenceProxyFactory<CheckBoxProxy>
    {
        /// <summary>
        /// Must match the string in the export attribute above, because the factory is looked up by
        /// this kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.LVCheckBox";

        /// <summary>
        /// This can be retrieved with a model id
        /// </summary>
        /// <param name="modelId">the model Id to be used to retreive the reference</param>
        /// <param name="executable">the executable with which we can create a new reference if one has not already been created</param>
        public static CheckBoxProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference found for modelId belongs to a check box; any other
            // control kind throws InvalidCastException.
            return (CheckBoxProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// This can be retrieved with a model id
        /// </summary>
        /// <param name="modelId">the model Id to be used to retreive the reference</param>
        /// <param name="executable">the executable with which we can create a new reference if one has not already been created</param>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The reference is narrowed to uint, so callers receive a numeric handle rather than
            // the proxy object.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
