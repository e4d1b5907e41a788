using NationalInstruments.DataValues;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Abstract type containing user data types
    /// </summary>
    public abstract class TagBaseType : StringType
    {
        /// <summary>
        /// Gets or sets user data
        /// </summary>
        /// <value>
        /// The user data.
        /// </value>
        public DataValues.NIVariant UserData { get; set; }

        /// <summary>
        /// Gets or sets user type
        /// </summary>
        /// <value>
        /// The user data type
        /// </value>
        public BaseType UserDataType { get; set; }
    }
}
