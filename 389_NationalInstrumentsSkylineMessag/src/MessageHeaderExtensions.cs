/*
 * Adds read helpers that look up User, Origin and MessageId in a header's Properties map.
 */
using System.Linq;

namespace NationalInstruments.Skyline.MessageBus
{
    public static class MessageHeaderExtensions
    {
        public static string User(this MessageHeader header)
        {
            return GetProperty(header, "User");
        }

        public static string Origin(this MessageHeader header)
        {
            return GetProperty(header, "Origin");
        }

        public static string MessageId(this MessageHeader header)
        {
            return GetProperty(header, "MessageId");
        }

        private static string GetProperty(this MessageHeader header, string key)
        {
            // Returns null when the key is missing, unlike MessageHeader.GetProperty, which
            // returns an empty string.
            return header.Properties.FirstOrDefault(obj => obj.Key == key).Value;
        }
    }
}
