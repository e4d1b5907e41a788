using NationalInstruments.Controls;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Exports a ColorScaleProxy to EE for instantiation in the build spec
    /// </summary>
    [ExportControlReferenceProxyFactory("NationalInstruments.Controls.ColorScaleDouble")]
    public class ColorScaleProxyFactory : ControlReferenceProxyFactory<ColorScaleProxy>
    {
        public const string ProxyKind = "NationalInstruments.Controls.ColorScaleDouble";

        /// <summary>
        /// This can be retrieved with a model id
        /// </summary>
        /// <param name="modelId">the model Id to be used to retreive the reference</param>
        /// <param name="executable">the executable with which we can create a new reference if one has not already been created</param>
        public static ColorScaleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference found for modelId belongs to a color scale; any other
            // control kind throws InvalidCastException.
            return (ColorScaleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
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
