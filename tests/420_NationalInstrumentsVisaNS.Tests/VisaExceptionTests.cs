/*
 * Round-trips a VisaException through BinaryFormatter and checks that the error code and the
 * message both survive.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using NationalInstruments.VisaNS;
using Xunit;

namespace NationalInstruments.VisaNS.Tests
{
    public class VisaExceptionTests
    {
        [Fact]
        public void Serialization_KeepsTheVisaStatusCode()
        {
            // The literal is greater than int.MaxValue, so it is a uint and needs an unchecked
            // cast to become a negative int.
            var original = new VisaException("Timeout expired before operation completed.", (VisaStatusCode)unchecked((int)0xBFFF0015));
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, original);
            // The stream is rewound so that deserialization reads from the start and not from the
            // end.
            stream.Position = 0;

            var copy = (VisaException)new BinaryFormatter().Deserialize(stream);

            Assert.Equal(original.ErrorCode, copy.ErrorCode);
            Assert.Equal(original.Message, copy.Message);
        }
    }
}
