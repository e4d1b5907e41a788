using System.Json;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Web.RemotePanel;

namespace NationalInstruments.PanelRuntime
{
#pragma warning disable CA1200

    /// <summary>
    /// Allows scripting libraries to receive Panel's control events and send updates.
    /// </summary>
    public interface IRemotePanel
    {
        /// <summary>
        /// Raised when an event occurs that should be sent to the Graphical Script library.
        /// </summary>
        /// <param name="viName">The VI name.</param>
        /// <param name="controlId">The control ID.</param>
        /// <param name="eventName">The event type.</param>
        /// <param name="eventJson">The event data.</param>
        void OnControlEventOccurred(string viName, int controlId, string eventName, string eventJson);

        /// <summary>
        /// Raised when an event occurs that should be sent to the Graphical Script library.
        /// </summary>
        /// <param name="viName">The VI name.</param>
        /// <param name="controlId">The control ID.</param>
        /// <param name="eventName">The event type.</param>
        /// <param name="eventData">The event data.</param>
        void OnControlEventOccurred(string viName, int controlId, string eventName, JsonObject eventData);

        /// <summary>
        /// Raised when graphical script needs to update a property of a control
        /// </summary>
        /// <param name="controlChangedData">How to update the control</param>
        void ControlChanged(RemotePanelControlChanged controlChangedData);

        /// <summary>
        /// Gets the control's executable, or null if the remote panel hasn't been initialized yet.
        /// </summary>
        IExecutable Executable { get; }
    }
#pragma warning restore CA1200
}
