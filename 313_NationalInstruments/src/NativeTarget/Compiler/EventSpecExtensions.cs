using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Only User and Dynamic events carry their own data type. Every other kind is registered as
    /// Void.
    /// </summary>
    internal static class EventSpecExtensions
    {
        /// <summary>
        /// Returns the actual data type to be registered with the runtime, which has the EventExtendedDataName needed
        /// for the panel to subscribe.
        /// </summary>
        internal static ValriTor GetDataTypeToBeRegisteredWithRuntime(this EventSpec eventSpec)
        {
            var eventKind = eventSpec.EventKind;
            if (eventKind == EventKind.User ||
                eventKind == EventKind.NonUdrDynamic)
            {
                // The element type of the event data type is the type that is registered.
                return eventSpec.EventDataType.GetElementType();
            }
            return SolvaNia.Void;
        }
    }
}
