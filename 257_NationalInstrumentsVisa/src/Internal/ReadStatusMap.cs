/*
 * Converts native read-completion status codes into ReadStatus values by looking each code up in a
 * fixed table; only the native-to-standard direction is exposed.
 */
namespace NationalInstruments.Visa.Internal
{
    using NationalInstruments;
    using Ivi.Visa;

    internal static class ReadStatusMap
    {
        private static BidirectionalMap<ReadStatus, int> _map;

        // Static constructor is required for explicit initialization
        static ReadStatusMap()
        {
            // The two large codes are kept as they stand; a code outside these three depends on
            // how BidirectionalMap's indexer treats a missing key.
            _map = new BidirectionalMap<ReadStatus, int>(){ { ReadStatus.EndReceived, 0 }, { ReadStatus.MaximumCountReached, 1073676294 }, { ReadStatus.TerminationCharacterEncountered, 1073676293 } };
        }

        public static ReadStatus ToStandard(int status)
        {
            return _map[status];
        }
    }
}
