namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
	using System;
	using System.Text;
	using System.Windows;
	using System.Windows.Controls;
	using QuaneniaSoftware.Text;

	/// <summary>
	/// Represents an implementation of <see cref="IContentProvider"/> for plain-text content.
	/// </summary>
	public class PlainTextContentProvider : IContentProvider
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlainTextContentProvider"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		public PlainTextContentProvider(string text)
		{
			this.Text = text;
		}

		/// <summary>
		/// Converts the specified snapshot range to plain-text content.
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/>.</param>
		/// <param name="maxLength">The maximum length that can be represented.</param>
		/// <returns>
		/// A <see cref="PlainTextContentProvider"/> instance.
		/// </returns>
		internal static PlainTextContentProvider FromSnapshotRange(TextSnapshotRange snapshotRange, int maxLength)
		{
			// Clamped to at least 1 so the column modulo below never divides by zero.
			int tabSize = Math.Max(1, snapshotRange.Snapshot.Document.TabSize);
			// Each line after the first loses up to this many columns of leading spaces and tabs.
			// The first line is copied as is because actualIndentAmount starts at 0.
			int indentAmount = snapshotRange.StartLine.IndentAmount;

			// Convert the underlying text into a string
			ITextBufferReader bufferReader = snapshotRange.Snapshot.GetReader(snapshotRange.StartOffset).BufferReader;
			StringBuilder sb = new StringBuilder();
			int column = 0;
			int actualIndentAmount = 0;
			// At most maxLength source characters are read.
			int max = Math.Min(snapshotRange.EndOffset, snapshotRange.StartOffset + maxLength);
			while (bufferReader.Offset < max)
			{
				char c = bufferReader.Read();
				switch (c)
				{
					case '\n':
						sb.Append("\r\n");
						column = 0;
						actualIndentAmount = indentAmount;
						break;
					case ' ':
						if (actualIndentAmount > 0)
							actualIndentAmount--;
						else
						{
							sb.Append(' ');
							column++;
						}
						break;
					case '\t':
						// Tabs expand to the next tab stop, for example tabSize 4 at column 5
						// gives 3 spaces.
						int tabSpaces = (tabSize - (column % tabSize));
						if (actualIndentAmount > 0)
						{
							// A tab wider than the indent still left emits only its remainder, for
							// example 3 tab spaces with 1 indent left emits 2.
							if (actualIndentAmount >= tabSpaces)
							{
								actualIndentAmount -= tabSpaces;
								tabSpaces = 0;
							}
							else
							{
								tabSpaces -= actualIndentAmount;
								actualIndentAmount = 0;
							}
						}
						if (tabSpaces > 0)
						{
							sb.Append(new string(' ', tabSpaces));
							column += tabSpaces;
						}
						break;
					default:
						sb.Append(c);
						column++;
						// Any other character ends indent removal for the rest of the line.
						actualIndentAmount = 0;
						break;
				}
			}

			// The ellipsis is added after the cut, so the text can be three characters longer than
			// maxLength.
			if (snapshotRange.Length > maxLength)
				sb.Append("...");

			return new PlainTextContentProvider(sb.ToString());
		}

		/// <summary>
		/// Gets the content.
		/// </summary>
		/// <returns>The content object.</returns>
		public virtual object GetContent()
		{
			// A new TextBlock is built on each call, so no element is shared between displays.
			return new TextBlock()
			{
				SnapsToDevicePixels = true,
				TextWrapping = TextWrapping.Wrap,
				Text = this.Text,
			};
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		/// <value>A <see cref="string"/>.</value>
		public string Text { get; set; }
	}
}
