namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents the serialized function args; intended to be deserialized into an object based on the function type.
    /// </summary>
    public class FunctionArgs : IFunctionArgs
    {
        /// <summary>
        /// Serialized function args; intended to be deserialized into an object based on the function type.
        /// </summary>
        public string SerializedArgs { get; internal set; }
    }
}
