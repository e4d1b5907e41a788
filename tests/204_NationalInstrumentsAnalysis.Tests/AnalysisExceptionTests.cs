/*
 * Round-trips an AnalysisException through BinaryFormatter and checks that its ErrorCode and
 * message come back unchanged. A custom field such as ErrorCode survives only if the exception
 * writes it into the serialized data and reads it back.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace NationalInstruments.Analysis.Tests
{
    public class AnalysisExceptionTests
    {
        [Fact]
        public void TheErrorCodeSurvivesSerialization()
        {
            var original = new AnalysisException("Array size incorrect.", AnalysisErrorCode.ArraySizeIncorrect);
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, original);
                // The stream has to be rewound before reading, or Deserialize would start at the
                // end.
                stream.Position = 0;
                var copy = (AnalysisException)formatter.Deserialize(stream);

                Assert.Equal(AnalysisErrorCode.ArraySizeIncorrect, copy.ErrorCode);
                Assert.Equal("Array size incorrect.", copy.Message);
            }
        }
    }
}
