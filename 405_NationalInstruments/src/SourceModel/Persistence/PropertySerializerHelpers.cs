namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Makes property serializers for the types of a part's own properties (written new: declared in no part; 133's
    /// source mappings, 309's type caches, 341, 361 and 373 make their serializers with it).
    /// </summary>
    public static class PropertySerializerHelpers
    {
        /// <summary>Creates the serializer of an enumeration, which writes the names of its values.</summary>
        /// <typeparam name="T">The enumeration.</typeparam>
        /// <returns>The serializer.</returns>
        public static IElementPropertySerializer CreateSerializerForEnum<T>() where T : struct
        {
            return PropertySerializers.CreateEnumSerializer<T>();
        }

        /// <summary>
        /// Creates the serializer of a type whose values are never changed in place: a pair of functions writes and reads
        /// a value, and a copy of an element keeps the same value.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="serialize">Writes a value.</param>
        /// <param name="deserialize">Reads a value.</param>
        /// <returns>The serializer.</returns>
        public static IElementPropertySerializer CreateSerializerForImmutableType<T>(SerializeFunction<T> serialize, TryDeserializeFunction<T> deserialize)
        {
            return PropertySerializers.CreateImmutableValueSerializer(serialize, deserialize);
        }
    }
}
