using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;

namespace NationalInstruments.Skyline.Salt.Repository.Bson
{
    /// <summary>
    /// Custom string serializer to handle dollars and dots.
    /// </summary>
    public class HandleDollarsAndDotsStringSerializer : SealedClassSerializerBase<string>
    {
        /// <summary>
        /// The deserialize value method to handle the dollar and dots.
        /// </summary>
        /// <param name="context">The bson serialization context.</param>
        /// <param name="args">The bson serialization arguments.</param>
        /// <returns>The deserialized value with dollars and dots restored.</returns>
        protected override string DeserializeValue(BsonDeserializationContext context, BsonDeserializationArgs args)
        {
            // Reverses SerializeValue, so a stored string that already held full-width dots or
            // dollars is read back as ASCII.
            return context.Reader.ReadString().Replace("．", ".").Replace("＄", "$");
        }

        /// <summary>
        /// The serialize value method to handle the dollar and dots.
        /// </summary>
        /// <param name="context">The bson serialization context.</param>
        /// <param name="args">The bson serialization arguments.</param>
        /// <param name="value">The value to be serialized.</param>
        protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, string value)
        {
            // Dots and dollars have special meaning to MongoDB, so they are stored as their
            // full-width forms. A null value throws here.
            value = value.Replace(".", "．").Replace("$", "＄");
            context.Writer.WriteString(value);
        }
    }
}
