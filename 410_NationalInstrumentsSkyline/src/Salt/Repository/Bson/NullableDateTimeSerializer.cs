/*
 * Lets MongoDB read and write DateTime? values by wrapping a DateTimeSerializer. On write, null
 * becomes BSON null; on read, BSON null becomes null; any other value is passed to the inner
 * serializer. The constructors mirror DateTimeSerializer's options, and the parameterless one
 * fixes UTC kind and the BSON DateTime representation. The typed Serialize and Deserialize forward
 * to the object-based pair, so null handling lives in one place.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using System;

namespace NationalInstruments.Skyline.Salt.Repository.Bson
{
    public class NullableDateTimeSerializer : IBsonSerializer<DateTime?>
    {
        private DateTimeSerializer _serializer;

        public Type ValueType { get { return typeof(DateTime?); } }

        public NullableDateTimeSerializer()
        {
            _serializer = new DateTimeSerializer(DateTimeKind.Utc, BsonType.DateTime);
        }

        public NullableDateTimeSerializer(bool dateOnly)
        {
            _serializer = new DateTimeSerializer(dateOnly);
        }

        public NullableDateTimeSerializer(BsonType representation)
        {
            _serializer = new DateTimeSerializer(representation);
        }

        public NullableDateTimeSerializer(DateTimeKind kind)
        {
            _serializer = new DateTimeSerializer(kind);
        }

        public NullableDateTimeSerializer(bool dateOnly, BsonType representation)
        {
            _serializer = new DateTimeSerializer(dateOnly, representation);
        }

        public NullableDateTimeSerializer(DateTimeKind kind, BsonType representation)
        {
            _serializer = new DateTimeSerializer(kind, representation);
        }

        public void Serialize(
            BsonSerializationContext context,
            BsonSerializationArgs args,
            object value)
        {
            // A boxed DateTime unboxes to a value, while null or an object of another type gives
            // no value and is written as null.
            var nullableDateTime = value as DateTime?;
            if (!nullableDateTime.HasValue)
            {
                context.Writer.WriteNull();
                return;
            }
            _serializer.Serialize(context, args, (DateTime)value);
        }

        object IBsonSerializer.Deserialize(
            BsonDeserializationContext context,
            BsonDeserializationArgs args)
        {
            // The type is checked before reading, and ReadNull then consumes the null so the
            // reader moves past it.
            if (context.Reader.CurrentBsonType == BsonType.Null)
            {
                context.Reader.ReadNull();
                return null;
            }
            return _serializer.Deserialize(context, args);
        }

        public DateTime? Deserialize(
            BsonDeserializationContext context,
            BsonDeserializationArgs args)
        {
            // Casts the boxed DateTime, or null, back to DateTime?.
            return (DateTime?)((IBsonSerializer)this).Deserialize(context, args);
        }

        public void Serialize(
            BsonSerializationContext context,
            BsonSerializationArgs args,
            DateTime? value)
        {
            Serialize(context, args, (object)value);
        }
    }
}
