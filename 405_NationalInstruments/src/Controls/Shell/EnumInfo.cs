namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// One item of an <see cref="EnumEditor"/>'s combo box: a value and the name it is shown by (the combo box's
    /// DisplayMemberPath names <see cref="EnumValueName"/>).
    /// </summary>
    public class EnumInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumInfo"/> class.
        /// </summary>
        /// <param name="enumValueName">The name shown for the value.</param>
        /// <param name="value">The value.</param>
        public EnumInfo(string enumValueName, object value)
        {
            EnumValueName = enumValueName;
            Value = value;
        }

        /// <summary>
        /// Gets the name shown for the value.
        /// </summary>
        public string EnumValueName { get; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public object Value { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return EnumValueName;
        }
    }
}
