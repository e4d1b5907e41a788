using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Serialization
{
    /// <summary>
    /// The event-source query the JSON type walker asks of a registration's members.
    /// </summary>
    internal static class EventSourceTypeExtensions
    {
        /// <summary>
        /// Indicates whether a registration member (or, for a field, its data type) is an event source type itself: a class whose
        /// member events are selected from (405's EventDataTypes.AddEventToRegistration), rather than an event or an array or
        /// cluster of events.
        /// </summary>
        public static bool IsTypeRegisteredAsEventSource(this ValriTor member)
        {
            ValriTor type = (member.IsField() ? member.GetDataType() : member).GetTypeWithoutAttribute();
            return type.IsClass() && type.GetMembers().Any(m => m.IsEvent());
        }
    }
}
