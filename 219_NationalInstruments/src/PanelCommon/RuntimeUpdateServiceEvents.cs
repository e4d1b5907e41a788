using NationalInstruments.PanelCommon;
using System;
using System.Json;

namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// Event arguments for RuntimeUpdateService.  Specifies the VI that is ready for updated data.
    /// </summary>
    /// <remarks>
    /// Send data. This event argument will only include the VI name because sending multiple control values at
    /// one time is more efficient.  Data should be sent through the specialized API PanelRuntime.SendData(Json:string,VI:string).
    /// </remarks>
    public class RuntimeUpdateServiceReadyForUpdatesEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the VIName associated with this event.
        /// </summary>
        public string VIName { get; set; }
    }

    /// <summary>
    /// Event arguments for RuntimeUpdateService.  Specifies the VI, Control, and Data changed by the user.
    /// </summary>
    /// <remarks>
    /// Receive data. The Data property contains the new Data value provided by the user.
    /// </remarks>
    public class RuntimeUpdateServicePanelControlChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the VIName associated with this event.
        /// </summary>
        public string VIName { get; set; }

        /// <summary>
        /// Gets or sets the DataItemName associated with this event.
        /// </summary>
        public string DataItemName { get; set; }

        /// <summary>
        /// Gets or sets the Data associated with this event.
        /// </summary>
        public JsonValue Data { get; set; }
    }

    /// <summary>
    /// Event arguments for RuntimeUpdateService.  Specifies the VI, Control, and EventType of the event which occured.
    /// </summary>
    /// <remarks>
    /// Receive event. The EventData property contains the JSON serialized data for the event.
    /// </remarks>
    public class RuntimeUpdateServicePanelControlEventOccurredEventArgs : EventArgs
    {
        /// <summary>
        /// The VI for which the event occurs.
        /// </summary>
        public string VIName { get; set; }

        /// <summary>
        /// The identifier of the model for which the event occurs.
        /// </summary>
        public string ModelIdentifier { get; set; }

        /// <summary>
        /// The ID of the event being raised.
        /// </summary>
        public uint EventType { get; set; }

        /// <summary>
        /// The JSON serialized data for the event.
        /// </summary>
        public JsonValue EventData { get; set; }
    }
}
