using System;
using System.Json;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// Defines an interface for an object that can be used by an HTML Panel. It provides update and event messages relevant to
    /// MockCommunicationItems defined by the HTML panel.
    /// </summary>
    public interface IHtmlRuntimeUpdateService : IHtmlUpdateService
    {
        /// <summary>
        /// Invoked by the host to indicate that a value on the block diagram has changed.
        /// </summary>
        /// <param name="viName">The VI's name.</param>
        /// <param name="dataItemName">The data item's name.</param>
        /// <param name="value">The value the item has changed to.</param>
        void DiagramValueChanged(string viName, string dataItemName, JsonValue value);

        /// <summary>
        /// Invoked by the host to indicate that a value on the block diagram has changed.
        /// </summary>
        /// <param name="viName">The VI's name.</param>
        /// <param name="dataItemName">The data item's name.</param>
        /// <param name="value">The string representation of the value the item has changed to.</param>
        void DiagramValueChanged(string viName, string dataItemName, string value);

        /// <summary>
        /// Invoked by the host to indicate that all of the items to be sent to the HTML panel from the
        /// originating VI have been sent.
        /// </summary>
        /// <param name="viName">The VI's name.</param>
        void FinishedSendingUpdates(string viName);

        /// <summary>
        /// Occurs when the update service is ready for updates.
        /// </summary>
        event EventHandler<RuntimeUpdateServiceReadyForUpdatesEventArgs> ReadyForUpdates;

        /// <summary>
        /// Occurs when the update service wants to change a panel control.
        /// </summary>
        event EventHandler<RuntimeUpdateServicePanelControlChangedEventArgs> PanelControlChanged;

        /// <summary>
        /// Occurs when the update service receives a panel control event.
        /// </summary>
        event EventHandler<RuntimeUpdateServicePanelControlEventOccurredEventArgs> PanelControlEventOccurred;

        /// <summary>
        /// Occurs when navigation url change attempted.
        /// </summary>
        event EventHandler<EventArgs> NavigationAttempted;
    }
}
