/*
 * Carries a connection event's type and optional payload, and formats trace lines for it. Log
 * builds a line from an action label, the connection ID, the event type's display string and, when
 * an event object is given, its Data; the instance Log passes its own type and itself.
 * Heartbeat-send and transmit-buffer-flush events are suppressed unless trace tag 50 is on, so
 * their frequent timer ticks stay out of ordinary traces.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal class ConnectionEvent : EventArgs
    {
        readonly EventTypes _eventType;
        /// <summary>
        /// Payload for whoever handles the event type; it stays null when the one-argument
        /// constructor is used.
        /// </summary>
        Object _data;

        internal ConnectionEvent(EventTypes eventType)
        {
            _eventType = eventType;
            _data = null;
        }

        internal ConnectionEvent(EventTypes eventType, Object data)
        {
            _eventType = eventType;
            _data = data;
        }

        internal EventTypes EventType
        {
            get { return _eventType; }
        }

        internal Object Data
        {
            get 
            { 
                return _data; 
            }
        }

        internal void Log(int trcTag, String FuncName, ushort connectionID, EventActions eventAction)
        {
            Log(trcTag, FuncName, connectionID, eventAction, _eventType, this);
        }

        /// <summary>
        /// The static form lets callers such as ConnectionTimer trace an event that has no
        /// ConnectionEvent object by passing null for evt, which drops the data field from the
        /// message. Nothing is formatted unless the event passes the noise filter and trcTag is
        /// enabled.
        /// </summary>
        internal static void Log(int trcTag, String FuncName, ushort connectionID, EventActions eventAction, EventTypes type, ConnectionEvent evt)
        {
            if (FilterNoisyEvents(type) && TraceTags.IsEnabled(trcTag))
            {
                String msg;
                // Each action maps to a fixed label of at most eight characters; an unlisted value
                // prints question marks rather than throwing.
                switch (eventAction)
                {
                    case EventActions.Post:
                        msg = "EV_POST";
                        break;

                    case EventActions.Process:
                        msg = "EV_PROC";
                        break;

                    case EventActions.Schedule:
                        msg = "EV_SCHED";
                        break;

                    case EventActions.Cancel:
                        msg = "EV_CANCL";
                        break;

                    default:
                        msg = "????????";
                        break;
                }

                if (evt != null)
                {
                    TraceTags.Log(trcTag, FuncName, "{0}: cn={1} | t={2} | data={3}",
                        msg,
                        connectionID,
                        EventTypeDisplayString(type),
                        evt.Data);
                }
                else
                {
                    TraceTags.Log(trcTag, FuncName, "{0}: cn={1} | t={2}",
                        msg,
                        connectionID,
                        EventTypeDisplayString(type));
                }

            }
        }

        /// <summary>
        /// The &amp;&amp; binds tighter than the ||, so this is true when the type is neither
        /// TransmitBufferFlushTimeout nor HeartbeatSendTimer, or whenever tag 50 is enabled; e.g. a
        /// HeartbeatSendTimer event with tag 50 off returns false and is not logged.
        /// </summary>
        private static bool FilterNoisyEvents(EventTypes type)
        {
            return EventTypes.TransmitBufferFlushTimeout != type &&
                   EventTypes.HeartbeatSendTimer != type
                   || TraceTags.IsEnabled(50);
        }

        public override String ToString()
        {
            return EventTypeDisplayString(_eventType);
        }

        /// <summary>
        /// Maps each EventTypes value to an upper-case trace name; any value without a case falls
        /// to the default text instead of throwing.
        /// </summary>
        internal static String EventTypeDisplayString(EventTypes eventType)
        {
            switch(eventType)
            {
                case EventTypes.Invalid:                            return "INVALID_EVENT_TYPE";
                case EventTypes.InactivityTimeout:                  return "INACTIVITY_TIMEOUT";
                case EventTypes.TransmitBufferFlushTimeout:         return "XMITBUFF_FLUSH_TIMEOUT";
                case EventTypes.HeartbeatCheckTimer:                return "HEARTBEAT_CHECK_TIME";
                case EventTypes.ReceivedAuthMessage:                return "RECVD_AUTH_MESSAGE";
                case EventTypes.ReceivedAuthResponse:               return "RECV_AUTH_RESPONSE";
                case EventTypes.HeartbeatSendTimer:                 return "HEARTBEAT_SEND_TIME";
                case EventTypes.OutboundPeerConnected:              return "OUTBOUND_PEER_CONNECTED";
                case EventTypes.NewStateDestructo:                  return "NEW_STATE_DESTRUCTO";
                case EventTypes.NewStateDialingOut:                 return "NEW_STATE_DIALING_OUT";
                case EventTypes.NewStateAwaitAuthResponse:          return "NEW_STATE_AWAIT_AUTH_RESPONSE";
                case EventTypes.NewStateAwaitAuthMessage:           return "NEW_STATE_AWAIT_AUTH_MESSAGE";
                case EventTypes.NewStateConnected:                  return "NEW_STATE_CONNECTED";
                case EventTypes.ReceivedServiceConnectRequest:      return "RECVD_SVC_CONNECT_REQUEST";
                case EventTypes.ReceivedServiceConnectResponse:     return "RECVD_SVC_CONNECT_RESPONSE";
                case EventTypes.ReceivedUserChangeNotification:     return "RECVD_USER_CHANGE_NOTIFICATION";
                case EventTypes.ReceivedServiceDisconnectRequest:   return "RECVD_SVC_DISCONNECT_REQUEST";
                case EventTypes.ConnectionHeartbeatTimeout:         return "CONNECTION_HEARTBEAT_TIMEOUT";
                case EventTypes.HeartbeatParametersChanged:         return "HEARTBEAT_PARAMETERS_CHANGED";
                case EventTypes.HeartbeatParametersReceivedFromPeer: return "HEARTBEAT_PARAMETERS_RECEIVED_FROM_PEER";
                case EventTypes.InitiateShutdown:                   return "INITIATE_SHUTDOWN";
                case EventTypes.AllSocketsClosed:                   return "ALL_SOCKETS_CLOSED";
                case EventTypes.DestroySelf:                        return "DESTROY_SELF";
                case EventTypes.PeerDisconnected:                   return "PEER_DISCONNECTED";

                // Just in case...
                default:                                      return ">> UNKNOWN EVENT TYPE <<";
            }
        }

    }
}
