/*
 * Checks the type converters that TypeDescriptor finds on DataSocketData and DataSocketBinding.
 * The data converter turns values into numbers, number arrays and OpcStatus, and reports values it
 * cannot convert as InvalidCastException. The binding converter gives the designer an
 * InstanceDescriptor built from the parameterless constructor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using NationalInstruments.Net;
using Xunit;

namespace NationalInstruments.Net.Tests
{
    /// <summary>
    /// The type converters that the designer and data binding find on the DataSocket types.
    /// </summary>
    public class DataSocketConversionTests
    {
        [Fact]
        public void DataConvertsValuesOfTheSupportedTypes()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(DataSocketData));
            Assert.True(converter.CanConvertTo(typeof(double[])));
            // The int 5 is widened to the double 5.0.
            Assert.Equal(5.0, converter.ConvertTo(null, null, 5, typeof(double)));
            // Arrays convert element by element, from int[] to double[].
            Assert.Equal(new[] { 1.0, 2.0 }, converter.ConvertTo(null, null, new[] { 1, 2 }, typeof(double[])));
        }

        [Fact]
        public void OnlyADefinedIntegerBecomesAnOpcStatus()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(DataSocketData));
            Assert.Equal(OpcStatus.Good, converter.ConvertTo(null, null, (int)OpcStatus.Good, typeof(OpcStatus)));
            // 5 is not a defined OpcStatus value, so it is refused rather than cast.
            Assert.Throws<InvalidCastException>(() => converter.ConvertTo(null, null, 5, typeof(OpcStatus)));
        }

        [Fact]
        public void AValueThatCannotBeConvertedIsReportedAsAnInvalidCast()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(DataSocketData));
            InvalidCastException e = Assert.Throws<InvalidCastException>(() => converter.ConvertTo(null, null, new object(), typeof(int)));
            Assert.IsType<InvalidCastException>(e.InnerException);
            // A null destination type is an argument error, not a false result.
            Assert.Throws<ArgumentNullException>(() => converter.CanConvertTo(null));
        }

        [Fact]
        public void ABindingIsSerializedThroughItsParameterlessConstructor()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(DataSocketBinding));
            // The value passed is null, so the descriptor does not depend on an instance.
            var descriptor = (InstanceDescriptor)converter.ConvertTo(null, typeof(InstanceDescriptor));
            Assert.Equal(typeof(DataSocketBinding).GetConstructor(Type.EmptyTypes), descriptor.MemberInfo);
            // IsComplete is false, so a serializer must still write the binding's properties after
            // calling the constructor.
            Assert.False(descriptor.IsComplete);
        }
    }
}
