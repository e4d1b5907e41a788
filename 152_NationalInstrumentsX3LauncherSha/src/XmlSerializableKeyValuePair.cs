namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Class designed for being able to serialize out a key/value pair to an xml document.
    /// </summary>
    public class XmlSerializableKeyValuePair
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }
    }
}
