/*
 * Translates native event-queue status codes into EventQueueStatus values, and only that direction
 * is exposed.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    internal static class EventQueueStatusMap
    {
        private static BidirectionalMap<EventQueueStatus, int> _map;

        static EventQueueStatusMap()
        {
            _map = new BidirectionalMap<EventQueueStatus, int>
            {
                { EventQueueStatus.Success, 0 },
                { EventQueueStatus.QueueEmpty, 0x3fff0004 },
                { EventQueueStatus.QueueNotEmpty, 0x3fff0080 }
            };
        }

        /// <summary>
        /// A status outside the three listed codes throws KeyNotFoundException rather than mapping
        /// to a default.
        /// </summary>
        public static EventQueueStatus ToStandard(int status)
        {
            return _map[status];
        }
    }
}
