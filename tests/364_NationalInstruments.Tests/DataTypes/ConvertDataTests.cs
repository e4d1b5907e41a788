/*
 * Builds types with SolvaNia's factory and the Cluster helper. It then checks how DataServices
 * turns .NET values into values of those types and back. The cases cover clusters matched by
 * position, numbers pinned into range, enumerations matched by name, arrays resized to a rank or
 * fixed size, and waveforms. Conversions fail by mode: some throw, some report false, some return
 * a default. A separate test sums the improperly formed type flags through arrays, clusters and
 * typedefs.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using Xunit;

namespace NationalInstruments.DataTypes.Tests
{
    /// <summary>
    /// Data values described by types: default values, the conversions of <see cref="DataServices"/> between types
    /// and .NET values, their failures, and the check for improperly formed types.
    /// </summary>
    public class ConvertDataTests
    {
        private static ValriTor Cluster(params (string Name, ValriTor Type)[] fields)
        {
            var builder = SolvaNia.Factory.DefineCluster();
            foreach (var field in fields)
            {
                builder.DefineField(field.Type, field.Name);
            }
            return builder.CreateType();
        }

        [Fact]
        public void DefaultValues_AreHeldInTheRunTimeTypesOfTheirTypes()
        {
            Assert.Equal(0, SolvaNia.Int32.CreateDefaultValue());
            Assert.Equal(string.Empty, SolvaNia.String.CreateDefaultValue());
            // Assert.Same shows that a fixed-point type's default is the Number.Zero instance
            // itself, not an equal copy.
            Assert.Same(Number.Zero, SolvaNia.Factory.MakeSignedFixedPoint(8, 8).CreateDefaultValue());
            // An enumeration over UInt16 defaults to its underlying ushort 0, not to a member
            // name.
            Assert.Equal((ushort)0, SolvaNia.UInt16.MakeEnumeration("A", "B").CreateDefaultValue());
            Assert.Null(SolvaNia.Void.CreateDefaultValue());

            // The error cluster's default has three fields: false, 0 and an empty string.
            var error = (ICluster)SolvaNia.Error.CreateDefaultValue();
            Assert.Equal(new[] { "status", "code", "source" }, error.Names);
            Assert.Equal(new object[] { false, 0, string.Empty }, error.ToArray());

            Assert.Equal(new int[0, 0], SolvaNia.Int32.MakeArray(2).CreateDefaultValue());
            Assert.Equal(new[] { string.Empty, string.Empty }, SolvaNia.String.MakeFixedSizeArray(2).CreateDefaultValue());
            var waveform = (AnalogWaveform<double>)SolvaNia.DoubleAnalogWaveform.CreateDefaultValue();
            Assert.Equal(0, waveform.SampleCount);
        }

        [Fact]
        public void TypeWithoutValue_CannotBeCheckedForConversion()
        {
            var function = SolvaNia.Factory.DefineFunction("F").CreateType();

            // A function type has no value, so CanConvertData throws rather than returning false,
            // with the reason as the inner exception.
            var exception = Assert.Throws<ConvertDataException>(() => DataServices.CanConvertData(function, SolvaNia.Int32));
            Assert.IsType<SourceModel.Persistence.VisitedValriTorNotSupportedException>(exception.InnerException);
        }

        [Fact]
        public void ClusterValue_RoundTripsThroughAnotherClusterType()
        {
            var source = new DynamicCluster(new[] { "count", "label" }, new object[] { 3, "x" });
            var target = Cluster(("n", SolvaNia.Double), ("text", SolvaNia.String));

            // The cluster's type is inferred from its values, so the int 3 gives an Int32 field.
            Assert.Equal(Cluster(("count", SolvaNia.Int32), ("label", SolvaNia.String)), source.GetValriTor());
            // Fields match by position: count goes to n, with 3 becoming 3.0, and label goes to
            // text. The names come from the target type.
            var converted = (ICluster)DataServices.ConvertData(source, target);
            Assert.Equal(new[] { "n", "text" }, converted.Names);
            Assert.Equal(new object[] { 3.0, "x" }, converted.ToArray());

            // Converting back with the source's type restores the names count and label and turns
            // 3.0 back into 3, so the result equals the original cluster.
            Assert.Equal(source, DataServices.ConvertData(target, converted, source.GetValriTor()));
        }

        [Fact]
        public void Numbers_AreRoundedAndPinnedToTheDestination()
        {
            // 2.5 becomes 2, not 3. The lines after it pin values to the destination's range: 300
            // to 127, and NaN to byte.MaxValue.
            Assert.Equal((sbyte)2, DataServices.ConvertData(2.5, SolvaNia.Int8));
            Assert.Equal((sbyte)127, DataServices.ConvertData(300.0, SolvaNia.Int8));
            Assert.Equal(byte.MaxValue, DataServices.ConvertData(double.NaN, SolvaNia.UInt8));
            // ulong.MaxValue survives unchanged.
            Assert.Equal(ulong.MaxValue, DataServices.ConvertData(ulong.MaxValue, SolvaNia.UInt64));
            Assert.Equal(7.0, DataServices.ConvertData(7, SolvaNia.Double));

            var fixedPoint = SolvaNia.Factory.MakeUnsignedFixedPoint(4, 0);
            Assert.Equal(Number.Create(15L), DataServices.ConvertData(100, fixedPoint));
            Assert.Equal(15.0, DataServices.ConvertData(fixedPoint, Number.Create(15L), SolvaNia.Double));
        }

        [Fact]
        public void Enumerations_MatchMembersByName()
        {
            var source = SolvaNia.UInt8.MakeEnumeration("A", "B", "C");
            var destination = SolvaNia.UInt8.MakeEnumeration("A", "C", "B");

            // Source value 1 is member B, and B sits at index 2 in the destination.
            Assert.Equal((byte)2, DataServices.ConvertData(source, (byte)1, destination));
            // Plain numbers are pinned into the member range: 7 becomes the last index, 2, and -5
            // becomes 0.
            Assert.Equal((byte)2, DataServices.ConvertData(7, destination));
            Assert.Equal((byte)0, DataServices.ConvertData(-5, destination));
        }

        [Fact]
        public void Arrays_TakeTheDestinationRankAndFixedSize()
        {
            Assert.Equal(new[] { 1.0, 2.0 }, DataServices.ConvertData(new[] { 1, 2 }, SolvaNia.Double.MakeArray()));
            Assert.Equal(new[,] { { 1, 2, 3 } }, DataServices.ConvertData(new[] { 1, 2, 3 }, SolvaNia.Int32.MakeArray(2)));
            Assert.Equal(new[] { 1, 2, 0 }, DataServices.ConvertData(new[] { 1, 2 }, SolvaNia.Int32.MakeFixedSizeArray(3)));
            Assert.Equal(new[] { 1, 2 }, DataServices.ConvertData(new[] { 1, 2, 3 }, SolvaNia.Int32.MakeFixedSizeArray(2)));

            // The same type is copied, so the result does not share the source's storage.
            var source = new[] { 4, 5 };
            var copy = (int[])DataServices.ConvertData(source, SolvaNia.Int32.MakeArray());
            copy[0] = 0;
            Assert.Equal(4, source[0]);
        }

        [Fact]
        public void Waveform_KeepsItsTimingWhileItsSamplesAreConverted()
        {
            var source = AnalogWaveform<int>.FromArray1D(new[] { 1, 2, 3 });
            var timing = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(0.5));
            source.PrecisionTiming = timing;
            source.ExtendedProperties.Add("unit", "V");

            // Only the samples change type. The timing and the extended properties are carried
            // over to the new waveform.
            var converted = (AnalogWaveform<double>)DataServices.ConvertData(source, SolvaNia.DoubleAnalogWaveform);

            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, converted.GetRawData());
            Assert.Equal(timing, converted.PrecisionTiming);
            Assert.Equal("V", converted.ExtendedProperties["unit"]);
        }

        [Fact]
        public void NullAndTags_ConvertOnlyWhereTheDestinationTakesThem()
        {
            // Path and array destinations accept null, but Int32 does not.
            Assert.Null(DataServices.ConvertData(null, SolvaNia.Path));
            Assert.Null(DataServices.ConvertData(null, SolvaNia.Int32.MakeArray()));
            Assert.Throws<ConvertDataException>(() => DataServices.ConvertData(null, SolvaNia.Int32));

            // A string type marked as a tag takes a string as it is.
            var tag = SolvaNia.String.AddRefnumAttributes(RefnumOrTag.Tag).CreateType();
            Assert.Equal("channel", DataServices.ConvertData("channel", tag));
        }

        [Fact]
        public void IncompatibleData_FailsByMode()
        {
            // Each line shows one failure mode: ConvertData throws, CanConvertData and
            // TryConvertData return false, and TryConvertDataOrDefaultValue returns the
            // destination's default, 0.0.
            Assert.Throws<ConvertDataException>(() => DataServices.ConvertData("text", SolvaNia.Double));
            Assert.False(DataServices.CanConvertData(SolvaNia.String, SolvaNia.Boolean));
            object converted;
            Assert.False(DataServices.TryConvertData(true, SolvaNia.Int32, out converted));
            Assert.Equal(0.0, DataServices.TryConvertDataOrDefaultValue("text", SolvaNia.Double));

            var twoFields = new DynamicCluster(new[] { "a", "b" }, new object[] { 1, 2 });
            // A two-field cluster does not fit a one-field cluster type.
            Assert.Throws<ConvertDataException>(() => DataServices.ConvertData(twoFields, Cluster(("a", SolvaNia.Int32))));
            // A value whose run-time type no type stands for converts as an object: to null where the destination takes one.
            Assert.Null(DataServices.ConvertData(new Version(1, 0), SolvaNia.String));
            // Int32 cannot take null, so the same value that became null for String throws here.
            Assert.Throws<ConvertDataException>(() => DataServices.ConvertData(new Version(1, 0), SolvaNia.Int32));
        }

        [Fact]
        public void ImproperlyFormedTypes_AreFoundInsideArraysClustersAndTypedefs()
        {
            var empty = Cluster();

            Assert.Equal(ImproperlyFormedTypes.None, Cluster(("x", SolvaNia.Double.MakeArray())).ContainsFieldsWithImproperlyFormedType());
            Assert.Equal(ImproperlyFormedTypes.Void, Cluster(("x", SolvaNia.Int32), ("y", SolvaNia.Void)).ContainsFieldsWithImproperlyFormedType());
            // An array of elements that carry no data is an empty array as well.
            Assert.Equal(ImproperlyFormedTypes.EmptyCluster | ImproperlyFormedTypes.EmptyArray, empty.MakeArray().ContainsFieldsWithImproperlyFormedType());
            // A cluster whose only field is Void is flagged both Void and EmptyCluster, and the
            // flags are still found through the typedef that wraps it.
            Assert.Equal(ImproperlyFormedTypes.Void | ImproperlyFormedTypes.EmptyCluster,
                Cluster(("y", SolvaNia.Void)).MakeTypedef("T").ContainsFieldsWithImproperlyFormedType());
        }
    }
}
