namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The serializer of data types: the name under which its post-parse fixups are registered, so that other fixups
    /// can be ordered after them (<see cref="IFixupRegistrar.AddPostParseFixupOrder"/>).
    /// </summary>
    public class DataTypeSerializer
    {
        /// <summary>The name of the data type fixups.</summary>
        public const string DataTypeSerializerPostParseFixupName = "DataTypeSerializerPostParseFixup";
    }
}
