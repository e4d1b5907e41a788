namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The data types of the events a diagram handles.
    /// </summary>
    public static class EventDataTypes
    {
        /// <summary>
        /// Makes the type of the event <paramref name="name"/> whose data is <paramref name="eventDataType"/>: an event
        /// with the data as its single parameter (its element type).
        /// </summary>
        /// <param name="eventDataType">The type of the event's data.</param>
        /// <param name="name">The name of the event.</param>
        /// <returns>The event type.</returns>
        public static ValriTor MakeEvent(this ValriTor eventDataType, string name)
        {
            var builder = SolvaNia.Factory.DefineEvent(name);
            builder.DefineParameter(eventDataType, "event data", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            return builder.CreateType();
        }
    }
}
