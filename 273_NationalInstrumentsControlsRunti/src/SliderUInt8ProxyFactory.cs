using NationalInstruments.Controls.Runtime;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Handles identification and creation of SliderControl
    /// control references on behalf of the front panel runtime.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class SliderUInt8ProxyFactory : ControlReferenceProxyFactory<SliderUInt8Proxy>
    {
        /// <summary>
        /// The export attribute registers this factory under this string. It names the same control
        /// kind as the SliderUInt8Proxy summary, so the two must change together to keep the
        /// factory and proxy paired.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.SliderUInt8";
        /// <summary>
        /// Finds or creates a proxy object for an instance of the unique
        /// target model element with with given model element number, registers
        /// that the caller needs to be notified when the target model element
        /// exits, and returns the proxy object.
        /// </summary>
        /// <param name="modelId">The model element number of the target
        /// model element of the control reference</param>
        /// <param name="executable">Interface object through which
        /// the control reference factory can learn about and
        /// manage the changing set of control references</param>
        /// <returns>
        /// The proxy object for the target model element.
        /// </returns>
        public static SliderUInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // This is a direct cast. If the reference found for modelId is of another type, it
            // throws InvalidCastException instead of returning null; a null result passes through
            // as null to the caller.
            return (SliderUInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds or creates a proxy object for an instance of the unique
        /// target model element with with given model element number, registers
        /// that the caller needs to be notified when the target model element
        /// exits, and returns the control reference ID for that proxy object.
        /// </summary>
        /// <remarks>
        /// This is a convenience method for clients of the proxy object
        /// mechanism that have NO need even to know of the existence of
        /// the specific proxy type in question.
        /// </remarks>
        /// <param name="modelId">The model element number of the target
        /// model element of the control reference</param>
        /// <param name="executable">Interface object through which
        /// the control reference factory can learn about and
        /// manage the changing set of control references</param>
        /// <returns>
        /// The control reference ID number for the proxy object of
        /// the target model element.
        /// </returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Only ControlReference is kept from the proxy info, explicitly converted to uint.
            // Callers therefore get an ID without ever naming or casting to SliderUInt8Proxy, and
            // no cast to it is made here.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
