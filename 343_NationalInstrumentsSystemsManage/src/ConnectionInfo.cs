using NationalInstruments.SystemsManagement.Json;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents the connection status between an agent (Minion) and the Systems Management Server (Master).
    /// </summary>
    public class ConnectionInfo
    {
        /// <summary>
        /// Initializes a new instance of the ConnectionInfo class.
        /// </summary>
        /// <param name="state">The state of the agent's connection to the master.</param>
        /// <param name="jobId">The last finished job Id from the last connection attempt.</param>
        public ConnectionInfo(ConnectionState state, string jobId)
        {
            State = state;
            JobId = jobId;
        }

        /// <summary>
        /// Initializes a new instance of the ConnectionInfo class and initializes the properties
        /// based on a supplied JsonObject.
        /// </summary>
        /// <param name="jsonObject">The ConnectionInfoJson object used to initialize the ConnectionInfo instance.</param>
        internal ConnectionInfo(ConnectionInfoJson jsonObject)
        {
            CopyPropertiesFromJson(jsonObject);
        }

        /// <summary>
        /// The state of the agent's connection to the master.
        /// </summary>
        public ConnectionState State { get; private set; }

        /// <summary>
        /// The last finished job Id from the last connection attempt.
        /// If the job that last contacted and registered the minion has not yet finished, this value is null.
        /// </summary>
        public string JobId { get; private set; }

        private void CopyPropertiesFromJson(ConnectionInfoJson jsonObject)
        {
            // JobId is set before the switch because state 2 reads it to pick success or failure.
            JobId = jsonObject.last_connect_jid;

            switch (jsonObject.state)
            {
                // Negative states are pre-connection stages: -2 maps to Activated and -1 to
                // Approved.
                case -2:
                    State = ConnectionState.Activated;
                    break;
                case -1:
                    State = ConnectionState.Approved;
                    break;
                case 0:
                    State = ConnectionState.Disconnected;
                    break;
                case 1:
                    State = ConnectionState.ConnectedUpdatePending;
                    break;
                case 2:
                    // For state 2, a null, empty or "0" job id counts as success; any other id
                    // marks the update as failed. For example, state 2 with id "0" gives
                    // ConnectedUpdateSuccessful, and with id "20230101" gives
                    // ConnectedUpdateFailed.
                    if (string.IsNullOrEmpty(JobId) || JobId == "0")
                    {
                        State = ConnectionState.ConnectedUpdateSuccessful;
                    }
                    else
                    {
                        State = ConnectionState.ConnectedUpdateFailed;
                    }
                    break;
                default:
                    // Any state code outside -2..2 maps to Unsupported rather than throwing.
                    State = ConnectionState.Unsupported;
                    break;
            }
        }
    }
}
