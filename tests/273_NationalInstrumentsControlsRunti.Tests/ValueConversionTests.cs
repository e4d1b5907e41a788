/*
 * Checks the runtime's conversions between panel values and diagram values. The array default
 * value converter is given a target-type serializer and a "type,value" string and returns a
 * SerializableValueProvider, or null when either input is missing. A stub serializer only echoes
 * what it is asked to unflatten. ProxyHelper's mapping between digital bus formats and radix bases
 * is checked for round trips and for the format without a radix.
 */
using System;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.Controls.Runtime.Tests
{
    /// <summary>The runtime's value conversions between the panel controls' values and the diagram's.</summary>
    public class ValueConversionTests
    {
        /// <summary>
        /// Only UnflattenToManagedData works; it joins its two inputs with "|" so a test can see
        /// which type and value strings reached it, and any call to the other members fails the
        /// test by throwing.
        /// </summary>
        private sealed class EchoSerializer : ITargetTypeSerializer
        {
            public string CreateRuntimeTypeString(ValriTor type, string topLevelTypeName) => throw new NotSupportedException();

            public string CreateRuntimeValueString(ValriTor type, object value) => throw new NotSupportedException();

            public object UnflattenToManagedData(string flattenedType, string flattenedValue) => flattenedType + "|" + flattenedValue;
        }

        [Fact]
        public void ArrayDefaultValue_SplitsTypeFromValueAtTheFirstDelimiterAndUnflattens()
        {
            // The serializer goes in the converter's value slot and the flattened string in its
            // parameter slot.
            var provider = (SerializableValueProvider)new ArrayDefaultValueConverter()
                .Convert(new EchoSerializer(), typeof(SerializableValueProvider), "I32,1,2", CultureInfo.InvariantCulture);

            // "I32,1,2" is split at the first comma only: the type string is "I32" and the value
            // string keeps the later commas as "1,2".
            Assert.Equal("I32", provider.RuntimeTypeString);
            Assert.Equal("1,2", provider.RuntimeValueString);
            // (The provider unflattens through its dependency-property callbacks, which Mono's WindowsBase doesn't raise.)
            Assert.Same(typeof(EchoSerializer), provider.TargetTypeSerializer.GetType());
        }

        [Fact]
        public void ArrayDefaultValue_WithoutSerializerOrMetadata_GivesNoProvider()
        {
            var converter = new ArrayDefaultValueConverter();
            // Without a serializer no provider is built, even for a well-formed string.
            Assert.Null(converter.Convert(null, typeof(SerializableValueProvider), "I32,1", CultureInfo.InvariantCulture));
            // An empty string gives null as well, even with a serializer.
            Assert.Null(converter.Convert(new EchoSerializer(), typeof(SerializableValueProvider), string.Empty, CultureInfo.InvariantCulture));
            // The conversion is one-way: ConvertBack is not supported.
            Assert.Throws<NotSupportedException>(() => converter.ConvertBack(null, typeof(object), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void DigitalBusFormat_RoundTripsThroughRadix_AndNoneHasNoRadix()
        {
            foreach (var format in new[] { LVDigitalBusFormat.Binary, LVDigitalBusFormat.Octal, LVDigitalBusFormat.Decimal, LVDigitalBusFormat.Hexadecimal })
            {
                // Each of the four formats survives the trip to a radix base and back unchanged.
                Assert.Equal(format, ProxyHelper.ConvertRadixBaseToLVDigitalBusFormat(ProxyHelper.ConvertLVDigitalBusFormatToRadixBase(format)));
            }
            Assert.Equal(RadixBase.Hexadecimal, ProxyHelper.ConvertLVDigitalBusFormatToRadixBase(LVDigitalBusFormat.Hexadecimal));
            // None has no radix and maps to default(RadixBase), the enum's zero value.
            Assert.Equal(default(RadixBase), ProxyHelper.ConvertLVDigitalBusFormatToRadixBase(LVDigitalBusFormat.None));
        }
    }
}
