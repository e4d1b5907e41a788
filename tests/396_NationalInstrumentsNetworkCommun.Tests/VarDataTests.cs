/*
 * These tests cover VarData, the variant type. It is checked for wire round trips of nested
 * dictionaries and vectors, for recovery from a truncated stream, for conversion to FlexData and
 * back, for vector growth and index rules, and for equality and hashing as dictionary keys. The
 * Streams helper at the top is shared with the other test files for all byte-level writing and
 * reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.Tests
{
    static class Streams
    {
        /// <summary>
        /// Flush comes before ToArray, so bytes still buffered in the writer are not lost.
        /// </summary>
        public static byte[] Write(Action<BinaryWriter> write)
        {
            var memory = new MemoryStream();
            var writer = new BinaryWriter(memory);
            write(writer);
            writer.Flush();
            return memory.ToArray();
        }

        /// <summary>
        /// This passes the value's Serialize method as the write action.
        /// </summary>
        public static byte[] Write(ISerializable value)
        {
            return Write(value.Serialize);
        }

        public static BinaryReader Reader(params byte[] bytes)
        {
            return new BinaryReader(new MemoryStream(bytes));
        }
    }

    public class VarDataTests
    {
        static readonly AbsTime Time = new AbsTime(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc));

        /// <summary>
        /// The value is read into a fresh VarData, so nothing from an earlier value can leak into
        /// the comparison.
        /// </summary>
        static VarData RoundTrip(VarData value)
        {
            var back = new VarData();
            back.Deserialize(Streams.Reader(Streams.Write(value)));
            return back;
        }

        [Fact]
        public void AVariantTreeGoesOverTheWireAndComesBackEqual()
        {
            var tree = VarData.MakeEmptyDictionary();
            tree.SetSubElementForKey(new VarData("count"), new VarData(VarDataNumericSubtype.I32, 5));
            tree.SetSubElementForKey(new VarData("when"), new VarData(Time));
            tree.SetSubElementForKey(new VarData("name"), new VarData("tag", true));
            tree.SetSubElementForKey(new VarData("raw"), new VarData(new byte[] { 1, 2, 3 }));
            tree.SetSubElementForKey(new VarData("list"), new VarData(new List<VarData> { new VarData(true), new VarData(7UL) }));
            tree.SetSubElementForKey(new VarData("flex"), new VarData(new FlexData(1.5)));

            byte[] bytes = Streams.Write(tree);
            // The predicted size must match the bytes written for the whole nested tree, including
            // the embedded FlexData.
            Assert.Equal(tree.SerializationSize, bytes.Length);
            VarData back = RoundTrip(tree);

            Assert.Equal(tree, back);
            Assert.Equal(Time, back.GetSubElementForKey(new VarData("when")).GetRawValueAs<AbsTime>());
            Assert.Equal(VarDataNumericSubtype.I32, back.GetSubElementForKey(new VarData("count")).NumericType);
            Assert.Equal(1.5, back.GetSubElementForKey(new VarData("flex")).GetRawValueAs<FlexData>().NumericAsFloatingPoint);
        }

        [Fact]
        public void ATruncatedVariantClearsItselfAndSkipsItsDeclaredSize()
        {
            byte[] bytes = Streams.Write(new VarData("hello"));
            // Dropping the last 3 bytes leaves the length intact but cuts the data short.
            byte[] truncated = new byte[bytes.Length - 3];
            Array.Copy(bytes, truncated, truncated.Length);
            var reader = Streams.Reader(truncated);
            var value = new VarData(true);

            // ThrowsAny accepts subclasses of EndOfStreamException too.
            var error = Assert.ThrowsAny<EndOfStreamException>(() => value.Deserialize(reader));

            Assert.Equal(ErrorCodes.DeserializationError, error.GetLabVIEWErrorCode());
            // A failed read leaves the value null rather than half-filled.
            Assert.True(value.IsNull);
            // The reader ends at the original length, past the end of the truncated buffer. So
            // Deserialize moves to the end of the variant's declared size even when the data ran
            // short.
            Assert.Equal(bytes.Length, reader.BaseStream.Position);
        }

        [Fact]
        public void EachNativeKindGoesToFlexDataAndBack()
        {
            var values = new[]
            {
                new VarData(), new VarData(VarDataNumericSubtype.U16, 65535), new VarData(VarDataNumericSubtype.I8, -5),
                new VarData(VarDataNumericSubtype.Sgl, 0.5), new VarData(true), new VarData("wide"), new VarData("narrow", true),
                new VarData(new byte[] { 0, 255 }), new VarData(Time), new VarData(ulong.MaxValue)
            };
            foreach (VarData value in values)
            {
                // Each value goes through FlexData and also over the wire before it is converted
                // back.
                VarData flex = RoundTrip(new VarData(value.ConvertToFlexData()));
                Assert.Equal(VarDataType.FlexData, flex.DataType);

                VarData back = VarData.ConvertVarFlexDataToNativeType(flex);

                Assert.Equal(value, back);
                // Equality alone is not enough here. Flags set by the constructors, such as the
                // second argument of the "narrow" string, must survive as well.
                Assert.Equal(value.Flags, back.Flags);
            }
        }

        [Fact]
        public void FlexDataWithAttributesOrAggregatesOrNoFlexDataAtAllIsNotConverted()
        {
            var withAttributes = new FlexData();
            // The prefix 12 counts more bytes than the type word and the int value need, and the
            // extra bytes are what HasAttributes reports.
            withAttributes.Deserialize(Streams.Reader(12, 0, 0, 0, 0x00, 0x03, 1, 0, 0, 0, 0x00, 0x43, 2, 0, 0, 0));
            Assert.True(withAttributes.HasAttributes);
            Assert.False(new FlexData(1).HasAttributes);
            var array = new FlexData();
            array.Deserialize(Streams.Reader(6, 0, 0, 0, 0x00, 0x08, 0x00, 0x03, 0, 0));
            Assert.Equal(FlexDataType.Array, array.FlexType);

            // FlexData with attributes or of the Array type can't become a native variant. A
            // variant that isn't FlexData at all gives BadTypeException instead.
            Assert.Throws<UnableToConvertException>(() => VarData.ConvertVarFlexDataToNativeType(new VarData(withAttributes)));
            Assert.Throws<UnableToConvertException>(() => VarData.ConvertVarFlexDataToNativeType(new VarData(array)));
            Assert.Throws<BadTypeException>(() => VarData.ConvertVarFlexDataToNativeType(new VarData(1.0)));
        }

        [Fact]
        public void VectorsGrowWithNullsAndRefuseIndexesOutOfRange()
        {
            var vector = VarData.MakeEmptyVector();
            // Setting index 2 on an empty vector grows it to 3, filling indexes 0 and 1 with
            // nulls.
            vector.SetSubElementAtIndex(2, new VarData("c"));
            // Writing a null past the end does not grow the vector, so the count stays 3.
            vector.SetSubElementAtIndex(9, new VarData());

            Assert.Equal(3, vector.SubElementCount);
            Assert.True(vector.GetSubElementAtIndex(0).IsNull);
            Assert.Equal(ErrorCodes.OutOfRange, Assert.Throws<ArgumentOutOfRangeException>(() => vector.GetSubElementAtIndex(3)).GetLabVIEWErrorCode());
            Assert.Equal(ErrorCodes.OutOfRange, Assert.Throws<ArgumentOutOfRangeException>(() => vector.GetSubElementAtIndex(-1)).GetLabVIEWErrorCode());
            Assert.Equal(ErrorCodes.NotFound, Assert.Throws<KeyNotFoundException>(() => VarData.MakeEmptyDictionary().GetSubElementForKey(new VarData("x"))).GetLabVIEWErrorCode());
            Assert.Throws<BadTypeException>(() => new VarData(1.0).GetSubElementAtIndex(0));

            // The copy constructor leaves vector untouched by later changes to longer, which the
            // comparisons below depend on.
            var longer = new VarData(vector);
            longer.SetSubElementAtIndex(5, new VarData(false));
            // After a non-null value at index 5 is replaced by null, longer compares equal to
            // vector.
            longer.SetSubElementAtIndex(5, new VarData());
            Assert.Equal(0, vector.CompareTo(longer));
            // A non-null value at index 4 makes longer sort above vector.
            longer.SetSubElementAtIndex(4, new VarData(false));
            Assert.True(vector < longer);
        }

        [Fact]
        public void EqualVariantsAreFoundAsDictionaryKeys()
        {
            var map = new Dictionary<VarData, int>
            {
                { new VarData("Tag"), 1 },
                { new VarData(new byte[] { 1, 2, 3 }), 2 },
            };

            // "TAG" finds the key "Tag", so string equality and hashing both ignore case.
            Assert.Equal(1, map[new VarData("TAG")]);
            // A new array with the same bytes finds the entry, so byte arrays are compared and
            // hashed by content.
            Assert.Equal(2, map[new VarData(new byte[] { 1, 2, 3 })]);
        }

        [Fact]
        public void ANullVariantReadIntoAStringVariantDropsTheOldString()
        {
            var value = new VarData("abc");

            // Reading a null variant into a string variant must drop the old string. Otherwise the
            // hash and the copy would still see it.
            value.Deserialize(Streams.Reader(Streams.Write(new VarData())));

            Assert.True(value.IsNull);
            Assert.Equal(new VarData().GetHashCode(), value.GetHashCode());
            Assert.True(new VarData(value).IsNull);
        }
    }
}
