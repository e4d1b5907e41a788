namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Provides information about an enumeration value.
    /// </summary>
    public class EnumInfo
    {
        private string _name;
        private object _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public EnumInfo(string name, object value)
        {
            _name = name;
            _value = value;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public object Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }
    }
}
