namespace NationalInstruments.ExecutionFramework
{
    // Written new (no part declares it): the name and value pairs a breakpoint condition hands to the
    // execution target (MocCommon's conditions make them, the targets serialize them as JSON).

    /// <summary>
    /// One property of a breakpoint condition, as sent to the execution target.
    /// </summary>
    public sealed class SerializableBreakpointConditionProperty
    {
        /// <summary>
        /// Creates a property named <paramref name="name"/> holding <paramref name="value"/>.
        /// </summary>
        public SerializableBreakpointConditionProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>Gets the property's name.</summary>
        public string Name { get; }

        /// <summary>Gets the property's value.</summary>
        public object Value { get; }
    }
}
