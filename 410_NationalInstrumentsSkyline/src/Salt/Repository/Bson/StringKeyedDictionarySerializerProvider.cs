using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Repository.Bson
{
    /// <summary>
    /// Registered with the BSON serializer registry, this makes every IDictionary&lt;string,&gt;
    /// implementation store its keys through HandleDollarsAndDotsStringSerializer. Returning null
    /// for other types lets the next provider choose.
    /// </summary>
    public class StringKeyedDictionarySerializerProvider : IBsonSerializationProvider
    {
        public IBsonSerializer GetSerializer(Type type)
        {
            // Only the first IDictionary<string,> interface found is used, and its key and value types
            // fix the serializer's generic arguments.
            var dictionaryInterface = type.GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>)
                    && i.GetGenericArguments()[0] == typeof(string)).FirstOrDefault();

            if (dictionaryInterface != null)
            {
                var serializerType = typeof(DictionaryInterfaceImplementerSerializer<,,>).MakeGenericType(type, dictionaryInterface.GetGenericArguments()[0], dictionaryInterface.GetGenericArguments()[1]);
                // The closed generic type is only known at run time, so dynamic dispatch is used
                // to reach WithKeySerializer.
                dynamic serializer = System.Activator.CreateInstance(serializerType);
                return serializer.WithKeySerializer(new HandleDollarsAndDotsStringSerializer());
            }
            return null;
        }
    }
}
