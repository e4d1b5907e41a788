/*
 * Converts configured values between the text a user types, runtime objects and serialized strings
 * with ConfiguredValueUtilities, and checks how bad input is refused: TryParseUserValueString
 * returns false with a null value, the serialize call returns null, and the parse and format
 * helpers throw. Each test gets its own host, disposed afterwards.
 */
using System;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;

namespace NationalInstruments.X3.Base.Tests
{
    /// <summary>
    /// A block's configured values as the user types them (ConfiguredValueUtilities).
    /// </summary>
    public sealed class ConfiguredValueTests : IDisposable
    {
        private readonly X3Host _host = new X3Host();

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void UserValuesBecomeRuntimeValuesAndComeBackInTheUsersForm()
        {
            object numbers;
            // Spaces around the value are trimmed. Arrays use square brackets with semicolons
            // between elements and print back without the spaces.
            Assert.True(ConfiguredValueUtilities.TryParseUserValueString(" [1;-2;3] ", BuiltinDataType.Int32Array1D, out numbers));
            Assert.Equal(new[] { 1, -2, 3 }, (int[])numbers);
            Assert.Equal("[1;-2;3]", ConfiguredValueUtilities.GetUserValueString(numbers));

            object switches;
            // Booleans in arrays are read and printed as 1 and 0.
            Assert.True(ConfiguredValueUtilities.TryParseUserValueString("[1;0]", BuiltinDataType.BooleanArray1D, out switches));
            Assert.Equal("[1;0]", ConfiguredValueUtilities.GetUserValueString(switches));

            Assert.Equal(2.5, ConfiguredValueUtilities.DoubleParse("2.5"));
            object none;
            // Empty brackets parse to an empty array rather than failing.
            Assert.True(ConfiguredValueUtilities.TryParseUserValueString("[]", BuiltinDataType.Int32Array1D, out none));
            Assert.Empty((int[])none);

            string serialized = ConfiguredValueUtilities.GetSerializedValueStringFromUserValueString("[4;5]", BuiltinDataType.Int32Array1D);
            // A value serialized from user text converts back to the same user text.
            Assert.Equal("[4;5]", ConfiguredValueUtilities.TryGetUserValueStringFromSerializedValueString(serialized, BuiltinDataType.Int32Array1D));
        }

        [Fact]
        public void UnreadableUserValuesAreRefused()
        {
            object value;
            Assert.False(ConfiguredValueUtilities.TryParseUserValueString(null, BuiltinDataType.String, out value));
            // 300 is above Byte's maximum of 255.
            Assert.False(ConfiguredValueUtilities.TryParseUserValueString("300", BuiltinDataType.Byte, out value));
            Assert.False(ConfiguredValueUtilities.TryParseUserValueString("2", BuiltinDataType.Boolean, out value));
            // One bad element fails the whole array; an array needs its brackets.
            Assert.False(ConfiguredValueUtilities.TryParseUserValueString("[1;x]", BuiltinDataType.Int32Array1D, out value));
            // Without brackets the text is not read as an array, even though each element is a
            // valid number.
            Assert.False(ConfiguredValueUtilities.TryParseUserValueString("1;2", BuiltinDataType.Int32Array1D, out value));
            // After the failed parses, the out value is null.
            Assert.Null(value);
            // Unparsable text makes this call return null rather than throw.
            Assert.Null(ConfiguredValueUtilities.GetSerializedValueStringFromUserValueString("x", BuiltinDataType.Double));
            // 3,000,000,000 is above Int32.MaxValue (2,147,483,647), and IntParse throws
            // FormatException for it.
            Assert.Throws<FormatException>(() => ConfiguredValueUtilities.IntParse("3000000000"));
            // A long value is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => ConfiguredValueUtilities.GetUserValueString(5L));
        }
    }
}
