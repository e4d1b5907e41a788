/*
 * Drives MessageBasedSessionReader against a session that is a remoting proxy whose only answer is
 * a scripted IBufferedReader returned from GetService. The script records each scan specifier and
 * the count asked for. It fills every array element with 1, 2, 3 and so on, or appends its whole
 * text, and then reports CountRead as the count read. The tests check the specifier chosen for
 * each read, how results are cut to the reported count, how reads up to a terminator step through
 * single characters, and which arguments are refused.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using NationalInstruments.VisaNS;
using NationalInstruments.VisaNS.Internal;
using Xunit;

namespace NationalInstruments.VisaNS.Tests
{
    /// <summary>MessageBasedSessionReader over a session's formatted input: scan strings, short reads and argument rules.</summary>
    public class FormattedReadTests
    {
        [Fact]
        public void ReadInt32s_ScansDefiniteLengthBlockDataAndReturnsOnlyTheValuesRead()
        {
            var input = new ScriptedInput { CountRead = 2 };
            var reader = new MessageBasedSessionReader(SessionWith(input));

            // Fill writes 1 to 5 into the five-element receiver but reports 2, so only the first
            // two values come back.
            int[] values = reader.ReadInt32s(5);

            Assert.Equal("%#lb", input.Specifiers[0]);
            Assert.Equal(new[] { 1, 2 }, values);
        }

        [Fact]
        public void BinaryReads_UseTheScanStringOfEachElementWidth()
        {
            var input = new ScriptedInput { CountRead = 1 };
            var reader = new MessageBasedSessionReader(SessionWith(input));

            reader.ReadBytes(1);
            reader.ReadInt16s(1);
            reader.ReadSingles(1);
            reader.ReadDoubles(1);

            // There is one specifier per call, in call order; only the letter before b changes
            // with the element width: none, h, z, Z.
            Assert.Equal(new[] { "%#b", "%#hb", "%#zb", "%#Zb" }, input.Specifiers);
        }

        [Fact]
        public void ReadString_ReservesOneMoreCharacterAndCutsTheTextToTheCountRead()
        {
            var input = new ScriptedInput { CountRead = 3, Text = "abcdef" };
            var reader = new MessageBasedSessionReader(SessionWith(input));

            // A request for 10 characters is asked as 11; the script appends all six characters of
            // Text but reports 3, so the reader cuts the result to abc.
            Assert.Equal("abc", reader.ReadString(10));
            Assert.Equal(11, input.CountsAsked[0]);
            Assert.Equal("%#s", input.Specifiers[0]);
            // The characters given are turned into a negated set in the specifier, and the script
            // again reports 3.
            Assert.Equal("abc", reader.ReadMismatch(",;"));
            Assert.Equal("%#[^,;]", input.Specifiers[1]);
        }

        [Fact]
        public void ReadString_WithAMatch_ReturnsTheDataReceivedBeforeTheMatch()
        {
            var input = new ScriptedInput { Text = "1.25E-3\r\n+0.5\r\n" };
            var reader = new MessageBasedSessionReader(SessionWith(input));

            // These reads go through Scan(out char), which advances through Text, so the second
            // call starts after the first terminator: each terminator is consumed and left out of
            // the result.
            Assert.Equal("1.25E-3", reader.ReadString("\r\n"));
            Assert.Equal("+0.5", reader.ReadString("\r\n"));
        }

        [Fact]
        public void ArgumentRules()
        {
            Assert.Throws<ArgumentNullException>(() => new MessageBasedSessionReader(null));
            // Here GetService returns null, because the session has no reader to give.
            Assert.Throws<ArgumentException>(() => new MessageBasedSessionReader(SessionWith(null)));

            var reader = new MessageBasedSessionReader(SessionWith(new ScriptedInput()));
            Assert.Throws<ArgumentNullException>(() => reader.BinaryEncoding = null);
            Assert.Throws<NotSupportedException>(() => reader.BinaryEncoding = BinaryEncoding.IndefiniteLengthBlockData);
            Assert.Throws<ArgumentOutOfRangeException>(() => reader.DefaultStringSize = 0);
            // A count of zero is refused as out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => reader.ReadDoubles(0));
            Assert.Throws<ArgumentNullException>(() => reader.ReadMatch(null, 5));
        }

        private static IMessageBasedSession SessionWith(IBufferedReader input)
        {
            // The transparent proxy sends every interface call to Invoke below.
            return (IMessageBasedSession)new FormattedInputOnlySession(input).GetTransparentProxy();
        }

        /// <summary>A message-based session whose only service is the given formatted input.</summary>
        private sealed class FormattedInputOnlySession : RealProxy
        {
            private readonly IBufferedReader _input;

            public FormattedInputOnlySession(IBufferedReader input) : base(typeof(IMessageBasedSession))
            {
                _input = input;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // Only GetService asked for IBufferedReader gets the input; any other call gets a
                // null return value.
                object result = call.MethodName == "GetService" && (Type)call.Args[0] == typeof(IBufferedReader) ? _input : null;
                // There are no out arguments, and the call context goes back with the original
                // call.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>Formatted input that fills each receiver with 1, 2, 3, ... (or the text) and reports CountRead elements; characters are read from the text one by one.</summary>
        private sealed class ScriptedInput : IBufferedReader
        {
            /// <summary>
            /// This is what every array or text scan reports as read, whatever size the receiver
            /// has; it defaults to 0.
            /// </summary>
            public int CountRead;
            public string Text = "";
            public readonly List<string> Specifiers = new List<string>();
            public readonly List<int> CountsAsked = new List<int>();
            private int _charsRead;

            /// <summary>
            /// Records the call, writes i + 1 into each element converted to the array's element
            /// type, and then replaces count with CountRead whatever was asked.
            /// </summary>
            private void Fill(string specifier, ref int count, Array receiver)
            {
                Specifiers.Add(specifier);
                CountsAsked.Add(count);
                for (int i = 0; i < receiver.Length; i++)
                    receiver.SetValue(Convert.ChangeType(i + 1, receiver.GetType().GetElementType()), i);
                count = CountRead;
            }

            public void Scan(string scanSpecifier, ref int count, StringBuilder receiver)
            {
                Specifiers.Add(scanSpecifier);
                CountsAsked.Add(count);
                // The whole text is appended whatever count was asked, and count then reports
                // CountRead.
                receiver.Append(Text);
                count = CountRead;
            }

            /// <summary>
            /// Each call returns the next character of Text; nothing resets _charsRead, so reads
            /// carry on across calls.
            /// </summary>
            public void Scan(string scanSpecifier, out char receiver) { receiver = Text[_charsRead++]; }
            /// <summary>
            /// Any read of a single integer or double fails with NotSupportedException.
            /// </summary>
            public void Scan(string scanSpecifier, out int receiver) { throw new NotSupportedException(); }
            public void Scan(string scanSpecifier, out double receiver) { throw new NotSupportedException(); }
            /// <summary>
            /// Only the specifier is recorded; this call produces no data.
            /// </summary>
            public void Scan(string scanSpecifier) { Specifiers.Add(scanSpecifier); }
            public void Scan(string scanSpecifier, ref int count, byte[] receiver) { Fill(scanSpecifier, ref count, receiver); }
            public void Scan(string scanSpecifier, ref int count, short[] receiver) { Fill(scanSpecifier, ref count, receiver); }
            public void Scan(string scanSpecifier, ref int count, ushort[] receiver) { Fill(scanSpecifier, ref count, receiver); }
            public void Scan(string scanSpecifier, ref int count, int[] receiver) { Fill(scanSpecifier, ref count, receiver); }
            public void Scan(string scanSpecifier, ref int count, uint[] receiver) { Fill(scanSpecifier, ref count, receiver); }
            public void Scan(string scanSpecifier, ref int count, float[] receiver) { Fill(scanSpecifier, ref count, receiver); }
            public void Scan(string scanSpecifier, ref int count, double[] receiver) { Fill(scanSpecifier, ref count, receiver); }
            public void Scan(string scanSpecifier, ref int count, sbyte[] receiver) { Fill(scanSpecifier, ref count, receiver); }
            public void Flush() { }
        }
    }
}
