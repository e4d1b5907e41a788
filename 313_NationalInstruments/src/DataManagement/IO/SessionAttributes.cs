namespace NationalInstruments.DataManagement.IO
{
    /// <summary>
    /// The values are distinct powers of two (1, 2, 4), so they combine as bit flags. A new flag
    /// needs the next unused power, 8.
    /// </summary>
    internal static class SessionAttributes
    {
        /// <summary>
        /// Property is not written as an attribute to the xml format, but can still be explicitly written.
        /// </summary>
        public const uint DoNotWriteImplicitProperties = 1;

        /// <summary>
        /// A DataType property is serialized using a VectorType, rather than a scalar NIPathType.
        /// </summary>
        public const uint UseVectorTypeForDataTypeProperty = 2;

        /// <summary>
        /// Ignore the data layer when writing an object in this session.
        /// </summary>
        /// <note>This does not validate the session, so if types are unavailable or not valid object materializations, it may still fail if there isn't an existing data form to use instead of writing the data layer.</note>
        public const uint IgnoreDataLayer = 4;
    }
}
