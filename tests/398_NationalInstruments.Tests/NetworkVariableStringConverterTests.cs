/*
 * Tests that strings go to and from bytes as UTF-8, and that null arguments are reported under
 * their parameter names.
 */
using System;
using System.Text;
using Xunit;

namespace NationalInstruments.NetworkVariable.Tests
{
    public class NetworkVariableStringConverterTests
    {
        [Fact]
        public void StringsTravelAsUtf8Bytes()
        {
            // In UTF-8 "ü" takes two bytes, so the result differs from a one-byte-per-character
            // encoding.
            byte[] bytes = NetworkVariableStringConverter.GetBytes("Zürich");

            Assert.Equal(Encoding.UTF8.GetBytes("Zürich"), bytes);
            Assert.Equal("Zürich", NetworkVariableStringConverter.GetString(bytes));
            // Plain ASCII text needs no conversion.
            Assert.False(NetworkVariableStringConverter.RequiresConversion("plain text"));
        }

        [Fact]
        public void NullArgumentsAreNamed()
        {
            Assert.Equal("value", Assert.Throws<ArgumentNullException>(() => NetworkVariableStringConverter.GetBytes(null)).ParamName);
            // A null encoding is reported as "encoding", even when the byte array is empty.
            Assert.Equal("encoding", Assert.Throws<ArgumentNullException>(() => NetworkVariableStringConverter.GetString(new byte[0], null)).ParamName);
        }
    }
}
