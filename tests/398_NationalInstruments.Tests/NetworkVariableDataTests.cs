/*
 * Tests NetworkVariableData<T> values. Data built from a value alone has no time stamp, quality or
 * server error, and each getter for a missing part throws. A binding that has received nothing
 * holds data with Disconnected quality and no value. The data and NetworkVariableException both
 * keep their state across a BinaryFormatter round trip.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using FormsBinding = NationalInstruments.NetworkVariable.WindowsForms.NetworkVariableBinding;

namespace NationalInstruments.NetworkVariable.Tests
{
    public class NetworkVariableDataTests
    {
        [Fact]
        public void AValueToWriteCarriesNoTimestampNorServerErrorAndCountsAsGood()
        {
            // Built from a value alone, the way a value to write is built.
            var data = new NetworkVariableData<double[]>(new[] { 1.5, 2.5 });

            Assert.True(data.HasValue);
            Assert.Equal(new[] { 1.5, 2.5 }, data.GetValue());
            Assert.False(data.HasTimeStamp);
            Assert.False(data.HasQuality);
            // Data without any quality still counts as good quality.
            Assert.True(data.IsQualityGood);
            Assert.False(data.HasServerError);
            // Each Get method throws when the matching Has property is false.
            Assert.Throws<InvalidOperationException>(() => data.GetTimeStamp());
            Assert.Throws<InvalidOperationException>(() => data.GetQuality());
            Assert.Throws<InvalidOperationException>(() => data.GetServerError());
        }

        [Fact]
        public void ABindingThatReceivedNothingHoldsDisconnectedDataWithoutAValue()
        {
            // This binding belongs to no data source and has received nothing.
            var binding = new FormsBinding();
            NetworkVariableData<object> data = binding.GetData();

            Assert.False(data.HasValue);
            Assert.True(data.HasQuality);
            Assert.Equal(NetworkVariableDataQualities.Disconnected, data.GetQuality());
            Assert.False(data.IsQualityGood);
            // The binding's GetValue refuses with this exact message instead of returning a
            // default.
            InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => binding.GetValue());
            Assert.Equal("The NetworkVariableData does not have a value.", e.Message);
        }

        [Fact]
        public void DataSurvivesSerialization()
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, new FormsBinding().GetData());
                // The stream is rewound so that Deserialize reads from the start.
                stream.Position = 0;
                var copy = (NetworkVariableData<object>)formatter.Deserialize(stream);

                Assert.False(copy.HasValue);
                Assert.Equal(NetworkVariableDataQualities.Disconnected, copy.GetQuality());
            }
        }

        [Fact]
        public void AnEngineErrorKeepsItsCodeAcrossSerialization()
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                // Error code -6350 goes in with the message, and the copy must return both.
                formatter.Serialize(stream, new NetworkVariableException("Server not found.", -6350));
                stream.Position = 0;
                var copy = (NetworkVariableException)formatter.Deserialize(stream);

                Assert.Equal(-6350, copy.ErrorCode);
                Assert.Equal("Server not found.", copy.Message);
            }
        }
    }
}
