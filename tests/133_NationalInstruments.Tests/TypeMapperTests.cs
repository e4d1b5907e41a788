using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    public class TypeMapperTests
    {
        // A string control holding one control character, converted to byte data, keeps its value as a one-element byte
        // array; a one-character hex string converted to a scalar byte keeps the byte.
        [Fact]
        public void OneCharacterBinaryStringBecomesAByteArrayOrAScalarByteByItsType()
        {
            var mapper = new BinaryStringTypeMapper(new StringType(), SolvaNia.UInt8Array1D);

            Assert.Equal(new byte[] { 1 }, mapper.SanitizeDataAsync(null, SolvaNia.UInt8Array1D, new ClassicValue("\u0001")).GetAwaiter().GetResult());
            Assert.Equal((byte)65, mapper.SanitizeDataAsync(null, SolvaNia.UInt8, new ClassicValue("A")).GetAwaiter().GetResult());
        }
    }
}
