using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.TextCode.Text;
using System;
using Assert = System.Diagnostics.Debug;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Provides additional extension methods for the ITextCodeBufferReader.
	/// </summary>
	public static class BufferReaderExtensions
	{
		/// <summary>Reads a codepoint, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns false or the end of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		public static void ReadUntilFalse(this ITextCodeBufferReader reader, Func<ITextCodeBufferReader, char, bool> test)
		{
			// Returning early at the end means the test is never called when there is nothing to
			// read.
			if (reader.IsAtEnd) return;
			bool result;
			do
			{
				char ch = reader.Read();
				// The test sees each character after it has been consumed. The reader has already
				// moved past that character when the test runs.
				result = test(reader, ch);
			} while (!(reader.IsAtEnd) && result);
			// The character that failed the test is stepped back over, so the reader stops just
			// before it. When the end is reached with every test true, nothing is stepped back.
			if (!result) reader.ReadReverse();
		}

		/// <summary>Reads a codepoint, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns false or the end of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		internal static void ReadUntilFalse(this QuaneniaSoftware.Text.ITextBufferReader reader, Func<QuaneniaSoftware.Text.ITextBufferReader, char, bool> test)
		{
			// This is the same algorithm as the ITextCodeBufferReader overload, applied to the
			// Quanenia reader.
			if (reader.IsAtEnd) return;
			bool result;
			do
			{
				char ch = reader.Read();
				result = test(reader, ch);
			} while (!(reader.IsAtEnd) && result);
			if (!result) reader.ReadReverse();
		}

		/// <summary>Reads a codepoint reverse, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns false or the beginning of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		public static void ReadReverseUntilFalse(this ITextCodeBufferReader reader, Func<ITextCodeBufferReader, char, bool> test)
		{
			// Reading backwards mirrors the forward loop. On failure, a Read moves the reader back
			// after the rejected character.
			if (reader.IsAtStart) return;
			bool result;
			do
			{
				char ch = reader.ReadReverse();
				result = test(reader, ch);
			} while (!(reader.IsAtStart) && result);
			// When the start is reached with every test true, the reader stays at the start.
			if (!result) reader.Read();
		}

		/// <summary>Reads a codepoint reverse, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns false or the beginning of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		internal static void ReadReverseUntilFalse(this QuaneniaSoftware.Text.ITextBufferReader reader, Func<QuaneniaSoftware.Text.ITextBufferReader, char, bool> test)
		{
			if (reader.IsAtStart) return;
			bool result;
			do
			{
				char ch = reader.ReadReverse();
				result = test(reader, ch);
			} while (!(reader.IsAtStart) && result);
			if (!result) reader.Read();
		}

		// ReadUntilFalse forwarding methods
		/// <summary>Reads a codepoint, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns false or the end of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		public static void ReadUntilFalse(this ITextCodeBufferReader reader, Predicate<char> test)
		{
			// The lambda drops the reader argument so a simple character predicate can reuse the
			// full loop.
			ReadUntilFalse(reader, (r, c) => test(c));
		}

		/// <summary>Reads a codepoint, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns false or the end of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		internal static void ReadUntilFalse(this QuaneniaSoftware.Text.ITextBufferReader reader, Predicate<char> test)
		{
			ReadUntilFalse(reader, (r, c) => test(c));
		}

		/// <summary>Reads a codepoint reverse, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns false or the beginning of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		public static void ReadReverseUntilFalse(this ITextCodeBufferReader reader, Predicate<char> test)
		{
			ReadReverseUntilFalse(reader, (r, c) => test(c));
		}

		/// <summary>Reads a codepoint reverse, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns false or the beginning of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		internal static void ReadReverseUntilFalse(this QuaneniaSoftware.Text.ITextBufferReader reader, Predicate<char> test)
		{
			ReadReverseUntilFalse(reader, (r, c) => test(c));
		}

		// ReadUntilTrue forwarding methods
		/// <summary>Reads a codepoint, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns true or the end of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		public static void ReadUntilTrue(this ITextCodeBufferReader reader, Func<ITextCodeBufferReader, char, bool> test)
		{
			// ReadUntilTrue is ReadUntilFalse with the test negated. The character that makes the
			// test true is therefore stepped back over and not consumed.
			ReadUntilFalse(reader, (r, c) => !test(r, c));
		}

		/// <summary>Reads a codepoint, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns true or the end of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		internal static void ReadUntilTrue(this QuaneniaSoftware.Text.ITextBufferReader reader, Func<QuaneniaSoftware.Text.ITextBufferReader, char, bool> test)
		{
			ReadUntilFalse(reader, (r, c) => !test(r, c));
		}

		/// <summary>Reads a codepoint reverse, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns true or the beginning of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		public static void ReadReverseUntilTrue(this ITextCodeBufferReader reader, Func<ITextCodeBufferReader, char, bool> test)
		{
			// Negating the test has the same effect in reverse. The reader stops just after the
			// character that matched.
			ReadReverseUntilFalse(reader, (r, c) => !test(r, c));
		}

		/// <summary>Reads a codepoint reverse, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns true or the beginning of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		internal static void ReadReverseUntilTrue(this QuaneniaSoftware.Text.ITextBufferReader reader, Func<QuaneniaSoftware.Text.ITextBufferReader, char, bool> test)
		{
			ReadReverseUntilFalse(reader, (r, c) => !test(r, c));
		}

		/// <summary>Reads a codepoint, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns true or the end of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		public static void ReadUntilTrue(this ITextCodeBufferReader reader, Predicate<char> test)
		{
			ReadUntilFalse(reader, (r, c) => !test(c));
		}

		/// <summary>Reads a codepoint, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns true or the end of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		internal static void ReadUntilTrue(this QuaneniaSoftware.Text.ITextBufferReader reader, Predicate<char> test)
		{
			ReadUntilFalse(reader, (r, c) => !test(c));
		}

		/// <summary>Reads a codepoint reverse, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns true or the beginning of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		public static void ReadReverseUntilTrue(this ITextCodeBufferReader reader, Predicate<char> test)
		{
			ReadReverseUntilFalse(reader, (r, c) => !test(c));
		}

		/// <summary>Reads a codepoint reverse, calls a delegate to see if the next token is reached, and repeats the process until test supplied returns true or the beginning of the document is reached.</summary>
		/// <param name="reader">The reader.</param>
		/// <param name="test">The parser.</param>
		internal static void ReadReverseUntilTrue(this QuaneniaSoftware.Text.ITextBufferReader reader, Predicate<char> test)
		{
			ReadReverseUntilFalse(reader, (r, c) => !test(c));
		}

		/// <summary>
		/// Converts a text buffer reader to a text code buffer reader.
		/// </summary>
		/// <param name="reader">The reader to convert.</param>
		/// <returns>A new reader wrapping the passed reader.</returns>
		public static ITextCodeBufferReader ToTextCodeBufferReader(this QuaneniaSoftware.Text.ITextBufferReader reader)
		{
			// Each call wraps the reader in a new TextCodeBufferReader.
			return new TextCodeBufferReader(reader);
		}
	}
}
