using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Provides information about the panel proxy set.
    /// </summary>
    /// <remarks>
    /// The full set contains the full-featured proxy for the control and the corresponding
    /// low-level proxy used to isolate the front panel code from copy issues.
    /// The underlying type on the front panel is where these two proxies meet.
    /// </remarks>
    [StableApi]
    public class ControlProxyInfo
    {
        /// <summary>
        /// Constructor for the proxy info.
        /// </summary>
        /// <param name="proxy">Proxy for a control.</param>
        /// <param name="reference">Reference to communicate with the control through.</param>
        public ControlProxyInfo(ControlReferenceProxy proxy, ControlReference reference)
        {
            // Both halves of the proxy set are stored as given. The constructor does not check
            // either for null.
            this.ControlReferenceProxy = proxy;
            this.ControlReference = reference;
        }

        /// <summary>
        /// Gets the proxy for the control.
        /// </summary>
        public ControlReferenceProxy ControlReferenceProxy { get; }

        /// <summary>
        /// Gets the reference for the control.
        /// </summary>
        public ControlReference ControlReference { get; }
    }
}
