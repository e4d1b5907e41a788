using System;
using System.Globalization;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// Base credentials that serialize and deserialize their values as text.
    /// </summary>
    public class Credentials : ICredentials
    {
        /// <summary>
        /// Write a text value that represent the requested member
        /// </summary>
        /// <param name="parameter">The name of the parameter</param>
        /// <param name="value">The value to serialize</param>
        /// <returns>The serialized value.</returns>
        public virtual string Serialize(string parameter, object value)
        {
            // DateTime uses the invariant culture so Deserialize can parse it on a machine with
            // another locale.
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(CultureInfo.InvariantCulture);
            }

            // Throws NullReferenceException for a null value.
            return value.ToString();
        }

        /// <summary>
        /// Recover a typed value from a serialized (string) field.
        /// </summary>
        /// <param name="parameter">The name of the parameter</param>
        /// <param name="type">The type of the value: bool, string or DateTime</param>
        /// <param name="value">The value to deserialize</param>
        /// <returns>The deserialized value.</returns>
        public virtual object Deserialize(string parameter, Type type, string value)
        {
            // Only bool, string and DateTime are supported; any other type throws
            // ArgumentException.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                    return bool.Parse(value);
                case TypeCode.String:
                    return value;
                case TypeCode.DateTime:
                    return DateTime.Parse(value, CultureInfo.InvariantCulture);
                default:
                    throw new ArgumentException("Failed to deserialize the credentials. Unsupported data type.");
            }
        }
    }
}
