using NationalInstruments.SystemsManagement.Json;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// The representation of a method call's result from the systems management wrapper.
    /// </summary>
    internal class MethodResult
    {
        /// <summary>
        /// Deserializes the input JSON into a MethodResult object.
        /// </summary>
        /// <param name="jsonString">The JSON containing the result of a method.</param>
        internal MethodResult(string jsonString)
        {
            // Numeric status is kept as a raw int here; mapping it to an error is left to callers.
            var jsonObject = Utilities.Deserialize<MethodResultJson>(jsonString);

            CopyPropertiesFromJson(jsonObject);
        }

        /// <summary>
        /// The error code associated with the method result.
        /// </summary>
        public int ErrorCode { get; private set; }

        /// <summary>
        /// The method's returning data in a string.
        /// </summary>
        public string DataString { get; private set; }

        private void CopyPropertiesFromJson(MethodResultJson jsonObject)
        {
            ErrorCode = jsonObject.status_code;
            // The result is turned back into JSON text so callers can deserialize it into a type
            // that depends on the method called.
            DataString = Utilities.Serialize(jsonObject.result);
        }
    }
}
