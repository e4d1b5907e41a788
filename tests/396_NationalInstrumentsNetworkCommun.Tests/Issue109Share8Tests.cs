using System;
using System.Collections.Generic;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.Tests
{
    public class Issue109Share8Tests
    {
        [Fact]
        public void AMomentWithMillisecondsShortlyBefore1904ComesBackAsTheSameDateTime()
        {
            var moment = new DateTime(1903, 12, 31, 23, 59, 58, 750, DateTimeKind.Utc);

            var time = new AbsTime(moment);

            Assert.Equal(-1.25, time.AsSecondsSince1904);
            Assert.Equal(moment, time.AsDateTime);
        }

        [Fact]
        public void MinusHalfASecondIsStoredAsANegativeTime()
        {
            var time = new AbsTime(-0.5);

            Assert.True(time.IsNegative);
            Assert.Equal(-0.5, time.AsSecondsSince1904);
        }

        [Fact]
        public void EqualVariantsAreFoundAsDictionaryKeys()
        {
            var map = new Dictionary<VarData, int>
            {
                { new VarData("Tag"), 1 },
                { new VarData(new byte[] { 1, 2, 3 }), 2 },
            };

            Assert.Equal(1, map[new VarData("TAG")]);
            Assert.Equal(2, map[new VarData(new byte[] { 1, 2, 3 })]);
        }

        [Fact]
        public void ANullVariantReadIntoAStringVariantDropsTheOldString()
        {
            var value = new VarData("abc");

            value.Deserialize(Streams.Reader(Streams.Write(new VarData())));

            Assert.True(value.IsNull);
            Assert.Equal(new VarData().GetHashCode(), value.GetHashCode());
            Assert.True(new VarData(value).IsNull);
        }
    }
}
