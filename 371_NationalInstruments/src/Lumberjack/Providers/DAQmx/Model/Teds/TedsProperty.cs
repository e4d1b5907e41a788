namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    ///     Represents a property with its name and its value as string, to present them in the DeviceExplorerTree.
    /// </summary>
    public class TedsProperty
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="TedsProperty"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public TedsProperty(string name, string value)
        {
            // No null checks are made, so ToString prints an empty name or value for null.
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Formats the property as "Name: Value", for example "Sensitivity: 10 mV/V".
            return Name + ": " + Value;
        }
    }
}
