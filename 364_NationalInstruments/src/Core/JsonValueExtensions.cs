using System.Json;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This class provides utility methods for working with JsonValue
    /// </summary>
    public static class JsonValueExtensions
    {
        /// <summary>
        /// Attempts to create a JsonPrimitive from the given object. This will succeed if the given value is a bool, decimal, double, float, int, uint, long, ulong, or string.
        /// </summary>
        /// <param name="value">The value to use in constructing a JsonPrimitive</param>
        /// <param name="result">The out parameter that will contain the JsonPrimitive that was created. This will
        /// be null upon failure.</param>
        /// <returns>A bool indicating if a JsonPrimitive was successfully created from the given value</returns>
        public static bool TryCreatePrimitive(object value, out JsonPrimitive result)
        {
            // Null is rejected before any type test, so it never becomes a JSON null primitive.
            if (value == null)
            {
                result = null;
                return false;
            }

            // Only these exact boxed types are accepted. Other numeric types such as short, byte
            // or char fall through and return false.
            if (value is bool)
            {
                result = new JsonPrimitive((bool)value);
                return true;
            }

            if (value is decimal)
            {
                result = new JsonPrimitive((decimal)value);
                return true;
            }

            if (value is double)
            {
                result = new JsonPrimitive((double)value);
                return true;
            }

            if (value is float)
            {
                result = new JsonPrimitive((float)value);
                return true;
            }

            if (value is int)
            {
                result = new JsonPrimitive((int)value);
                return true;
            }

            if (value is uint)
            {
                result = new JsonPrimitive((uint)value);
                return true;
            }

            if (value is long)
            {
                result = new JsonPrimitive((long)value);
                return true;
            }

            if (value is ulong)
            {
                result = new JsonPrimitive((ulong)value);
                return true;
            }

            if (value is string)
            {
                result = new JsonPrimitive((string)value);
                return true;
            }

            result = null;
            return false;
        }
    }
}
