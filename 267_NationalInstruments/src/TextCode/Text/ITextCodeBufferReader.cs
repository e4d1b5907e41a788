using System.IO;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Reads characters from a text buffer.
	/// </summary>
	public interface ITextCodeBufferReader
	{
		/// <summary> Gets whether positions are pushed on the stack.</summary>
		bool HasStackEntries { get; }

		/// <summary> Gets whether the reader is at the end.</summary>
		bool IsAtEnd { get; }

		/// <summary> Gets whether the reader is at the start.</summary>
		bool IsAtStart { get; }

		/// <summary> Gets whether only whitespace follows on the line.</summary>
		bool IsWhiteSpaceOnlyAfterOnLine { get; }

		/// <summary> Gets whether only whitespace precedes on the line.</summary>
		bool IsWhiteSpaceOnlyBeforeOnLine { get; }

		/// <summary> Gets the length of the buffer.</summary>
		int Length { get; }

		/// <summary> Gets or sets the current offset.</summary>
		int Offset { get; set; }

		/// <summary> Gets the offset delta.</summary>
		int OffsetDelta { get; }

		/// <summary> Gets the current text position.</summary>
		TextPosition TextPosition { get; }

		/// <summary> Gets the last visible offset.</summary>
		int LastVisibleOffset { get; }

		/// <summary> Gets whether the reader is past the last visible offset.</summary>
		bool IsPastLastVisibleOffset { get; }

		/// <summary> Gets the full text of the buffer.</summary>
		string GetFullBufferText();

		/// <summary> Moves to the beginning.</summary>
		void MoveToBeginning();

		/// <summary> Returns the buffer as a text reader.</summary>
		TextReader AsTextReader();

		/// <summary> Gets a substring of the buffer.</summary>
		string GetSubstring(int offset, int length);

		/// <summary> Peeks ahead by the given count.</summary>
		char Peek(int count);

		/// <summary> Peeks at the next character.</summary>
		char Peek();

		/// <summary> Peeks at the previous character.</summary>
		char PeekReverse();

		/// <summary> Peeks back by the given count.</summary>
		char PeekReverse(int count);

		/// <summary> Pops a position from the stack.</summary>
		bool Pop();

		/// <summary> Pops all positions from the stack.</summary>
		bool PopAll();

		/// <summary> Pushes the current position on the stack.</summary>
		void Push();

		/// <summary> Reads the next character.</summary>
		char Read();

		/// <summary> Reads the previous character.</summary>
		char ReadReverse();

		/// <summary> Reads backwards through the character, not past the minimum offset.</summary>
		bool ReadReverseThrough(char character, int minOffset);

		/// <summary> Reads backwards through the character.</summary>
		bool ReadReverseThrough(char character);

		/// <summary> Reads through the character, not past the maximum offset.</summary>
		bool ReadThrough(char character, int maxOffset);

		/// <summary> Reads through the character.</summary>
		bool ReadThrough(char character);

		/// <summary> Reads a line.</summary>
		string ReadLine();
	}
}
