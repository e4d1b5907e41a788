/*
 * Round-trips a two-element string array, whose first element begins with ';', through the
 * serializer and deserializer of the internal MetadataSerializationUtilities, and expects the same
 * elements back in order.
 */
using System;
using System.Reflection;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// Catalog metadata arrays written and read back by the system model's own (internal) metadata serialization.
    /// </summary>
    public class CatalogMetadataSerializationMendTests
    {
        [Fact]
        public void AnArrayWhoseFirstElementStartsWithTheDelimiterReadsBackWhole()
        {
            // Passing true makes GetType throw if the type is not found, instead of returning
            // null.
            var utilities = typeof(SystemModelCoreNamespaceSchema).Assembly.GetType("NationalInstruments.SourceModel.MetadataSerializationUtilities", true);
            var values = new[] { ";Slot", "Chassis" };

            // SerializeArray is generic, so it is closed over string before it is invoked.
            var serialized = (string)utilities.GetMethod("SerializeArray", BindingFlags.Public | BindingFlags.Static)
                .MakeGenericMethod(typeof(string)).Invoke(null, new object[] { values });
            // DeserializeValue takes the serialized text and the target type string[].
            var deserialized = utilities.GetMethod("DeserializeValue", BindingFlags.Public | BindingFlags.Static)
                .Invoke(null, new object[] { serialized, typeof(string[]) });

            Assert.Equal(values, (string[])deserialized);
        }
    }
}
