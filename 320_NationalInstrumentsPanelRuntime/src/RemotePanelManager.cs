using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Json;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Manages active remote panel web socket connections.
    /// </summary>
    [Export(typeof(RemotePanelManager))]
    public class RemotePanelManager
    {
        /// <summary>
        /// Connections and panels are guarded by separate locks, each held only while reading or
        /// changing its own set, so the two are never locked together.
        /// </summary>
        private readonly HashSet<IRemotePanelConnection> _connections = new HashSet<IRemotePanelConnection>();
        private readonly HashSet<IRemotePanel> _panels = new HashSet<IRemotePanel>();

        /// <summary>
        /// Event that is triggered when web sockets try to open channels for an execution.
        /// </summary>
        public event EventHandler<ConnectionAddedEventArgs>? ConnectionAdded;

        /// <summary>
        /// Event that is triggered when web sockets try to close channels for an execution.
        /// </summary>
        public event EventHandler<ConnectionRemovedEventArgs>? ConnectionRemoved;

        /// <summary>
        /// Checks if there is already connection for the provided executable
        /// </summary>
        /// <param name="executable">The executable to check whether have a connection or not.</param>
        public bool HasConnections(IExecutable executable)
        {
            lock (_connections)
            {
                // Matches by reference to the executable, so a connection whose executable is
                // still null matches only a null argument.
                return _connections.Any(c => c.Executable == executable);
            }
        }

        /// <summary>
        /// Add a new connection for / between clients and the executable
        /// </summary>
        /// <param name="connection"></param>
        public void AddConnection(IRemotePanelConnection connection)
        {
            lock (_connections)
            {
                _connections.Add(connection);
                // The event is raised inside the lock, so handlers run before any other thread can
                // see or remove this connection; a handler that blocks on another thread touching
                // the connections would deadlock.
                ConnectionAdded?.Invoke(this, new ConnectionAddedEventArgs(connection));
            }
        }

        /// <summary>
        /// Remove a connection between clients and the executable
        /// </summary>
        /// <param name="connection"></param>
        public void RemoveConnection(IRemotePanelConnection connection)
        {
            lock (_connections)
            {
                // Raised before removal so handlers still find the connection in the set; adding
                // it twice has no effect, and removing an absent one still raises the event.
                ConnectionRemoved?.Invoke(this, new ConnectionRemovedEventArgs(connection));
                _connections.Remove(connection);
            }
        }

        /// <summary>
        /// Add a new panel for /between clients and the executable
        /// </summary>
        /// <param name="panel"></param>
        public void AddRemotePanel(IRemotePanel panel)
        {
            lock (_panels)
            {
                _panels.Add(panel);
            }
        }

        /// <summary>
        /// Remove a panel between clients and the executable
        /// </summary>
        /// <param name="panel"></param>
        public void RemoveRemotePanel(IRemotePanel panel)
        {
            lock (_panels)
            {
                _panels.Remove(panel);
            }
        }

        /// <summary>
        /// Triggered when a control event occurs
        /// </summary>
        /// <param name="executable">The executable for which connections need to be retrieved and notified of a a control event occurance.</param>
        /// <param name="eventData">The data associated with the event.</param>
        public void ControlEventOccurred(IExecutable executable, JsonObject eventData)
        {
            // Each cast throws if the key is missing or holds the wrong JSON type, and nothing
            // here catches it, so the caller sees the exception.
            var viName = (string)eventData["viName"];
            var controlId = (int)eventData["controlId"];
            var eventType = (string)eventData["eventType"];
            var data = (JsonObject)eventData["eventData"];

            // The panels are copied under the lock and notified outside it, so a panel callback
            // can add or remove panels without deadlocking or changing the set while it is being
            // walked.
            List<IRemotePanel> panels;
            lock (_panels)
            {
                // We need to synchronously notify of this event to ensure we send all messages to remote clients in correct order
                panels = _panels.Where(p => p.Executable == executable).ToList();
            }
            foreach (var panel in panels)
            {
                panel.OnControlEventOccurred(viName, controlId, eventType, data);
            }
        }

        /// <summary>
        /// Triggered when a control changes
        /// </summary>
        /// <param name="executable">The executable for which connections need to be retrieved and notified of a a control event occurance.</param>
        /// <param name="controlChangedData">The data associated with the control change.</param>
        public void ControlChanged(IExecutable executable, NationalInstruments.Web.RemotePanel.RemotePanelControlChanged controlChangedData)
        {
            List<IRemotePanel> panels;
            lock (_panels)
            {
                // We need to synchronously notify of this event to ensure we send all messages to remote clients in correct order
                panels = _panels.Where(p => p.Executable == executable).ToList();
            }
            foreach (var panel in panels)
            {
                panel.ControlChanged(controlChangedData);
            }
        }

        /// <summary>
        /// Triggers text message to all connected remote panel clients.
        /// </summary>
        /// <param name="executable">The executable for which connections need to be retrieved and notified of a request.</param>
        /// <param name="data">The data to send.</param>
        public void SendRemoteMessage(IExecutable executable, Span<byte> data)
        {
            // The snapshot lets sends run without holding the lock; a connection removed after the
            // copy is still sent to and may throw ObjectDisposedException, which reaches the
            // caller and skips the remaining connections.
            List<IRemotePanelConnection> connections;
            lock (_connections)
            {
                connections = _connections.Where(c => c.Executable == executable).ToList();
            }
            foreach (var connection in connections)
            {
                connection.SendRemoteMessage(data);
            }
        }
        /// <summary>
        /// Triggers text message to all connected remote panel clients.
        /// </summary>
        /// <param name="executable">The executable for which connections need to be retrieved and notified of a request.</param>
        /// <param name="data">The data to send.</param>
        public void SendRemoteMessage(IExecutable executable, string data)
        {
            List<IRemotePanelConnection> connections;
            lock (_connections)
            {
                connections = _connections.Where(c => c.Executable == executable).ToList();
            }
            foreach (var connection in connections)
            {
                connection.SendRemoteMessage(data);
            }
        }

        /// <summary>
        /// Triggers text message to all connected remote panel clients.
        /// </summary>
        /// <param name="executable">The executable for which connections need to be retrieved and notified of a request.</param>
        /// <param name="responseId">The ID to tag this message with.</param>
        /// <param name="data">The data to send.</param>
        public async Task<IEnumerable<NationalInstruments.Web.RemotePanel.RemotePanelUpdateResponse>> SendRemoteMessageAsync(IExecutable executable, Guid responseId, Memory<byte> data)
        {
            List<IRemotePanelConnection> connections;
            // All requests are sent before any is awaited, so clients answer in parallel and the
            // total wait is the slowest client rather than the sum.
            var tasks = new List<Task<NationalInstruments.Web.RemotePanel.RemotePanelUpdateResponse>>();
            var results = new List<NationalInstruments.Web.RemotePanel.RemotePanelUpdateResponse>();

            lock (_connections)
            {
                connections = _connections.Where(c => c.Executable == executable).ToList();
            }
            foreach (var connection in connections)
            {
                tasks.Add(connection.SendRemoteMessageAsync(responseId, data));
            }

            // Awaited in connection order; a cancelled task is skipped, but any other exception
            // from one client ends the whole call and drops the results gathered so far.
            foreach (var task in tasks)
            {
                NationalInstruments.Web.RemotePanel.RemotePanelUpdateResponse? result = null;
                try
                {
                    result = await task;
                }
                catch (OperationCanceledException)
                {
                    //Ignore
                }
                if (result != null)
                {
                    // We only add those that returns non-null. Those are successfully connected clients
                    results.Add(result.Value);
                }
            }
            // Empty when no connection matches the executable or every request was cancelled.
            return results;
        }
    }
}
