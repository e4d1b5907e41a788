using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter
{
	/// <summary>
	/// Represents a TextCode marker's information.
	/// </summary>
	internal sealed class TextCodeMarkerInfo : ITextCodeMarkerInfo
	{
		private readonly TextCodeMarkerType _textCodeMarkerType;
		private readonly ITextOffsetRange _textOffsetRange;
		private readonly string _messageText;
		private readonly int _line;

		/// <summary>
		/// Creates an instance of this class for a message.
		/// </summary>
		/// <param name="line">The line number where this message occurs.</param>
		/// <param name="message">The message.</param>
		/// <param name="textOffsetRange">The offset range of the text.</param>
		internal TextCodeMarkerInfo(int line, IMessage message, ITextOffsetRange textOffsetRange)
		{
			_line = line;
			// The severity is mapped once when the info is built, so a later change on the message
			// does not reach the marker.
			_textCodeMarkerType = MapSeverityToMarkerType(message.Severity);
			_textOffsetRange = textOffsetRange;
			// The formatted text is copied now and used for the tooltip, so the tooltip keeps it
			// even if the message changes later.
			_messageText = message.FormattedText;
		}

		/// <summary>
		/// Creates an instance of this class for a marker.
		/// </summary>
		/// <param name="line">The line number where this message occurs.</param>
		/// <param name="textCodeMarkerType">The text code marker type.</param>
		/// <param name="textOffsetRange">The offset range of the text.</param>
		/// <param name="messageText">The message text.</param>
		internal TextCodeMarkerInfo(int line, TextCodeMarkerType textCodeMarkerType, ITextOffsetRange textOffsetRange, string messageText)
		{
			_line = line;
			// Location markers bypass severity mapping and may carry any type, including Nothing.
			_textCodeMarkerType = textCodeMarkerType;
			_textOffsetRange = textOffsetRange;
			_messageText = messageText;
		}

		/// <summary>
		/// Type of the marker.
		/// </summary>
		public TextCodeMarkerType TextCodeMarkerType
		{
			get
			{
				return _textCodeMarkerType;
			}
		}

		/// <summary>
		/// The text offset range.
		/// </summary>
		public ITextOffsetRange TextOffsetRange
		{
			get
			{
				return _textOffsetRange;
			}
		}

		/// <summary>
		/// The display text for the marker.
		/// </summary>
		public string MessageText
		{
			get
			{
				return _messageText;
			}
		}

		/// <summary>
		/// The line number for the marker.
		/// </summary>
		public int Line
		{
			get
			{
				return _line;
			}
		}

		/// <summary>
		/// Helper method to convert message severity to marker type.
		/// </summary>
		/// <param name="severity">The message severity.</param>
		/// <returns>The respective marker type.</returns>
		internal static TextCodeMarkerType MapSeverityToMarkerType(MessageSeverity severity)
		{
			// Several severities fold onto one marker type, giving three visible levels:
			// Information, Warning and Error.
			switch (severity)
			{
				case MessageSeverity.Unspecified:
				case MessageSeverity.Note:
					{
						return TextCodeMarkerType.Information;
					}

				case MessageSeverity.Caution:
				case MessageSeverity.Warning:
					{
						return TextCodeMarkerType.Warning;
					}

				case MessageSeverity.Error:
				case MessageSeverity.Fatal:
					{
						return TextCodeMarkerType.Error;
					}

				// A severity not listed above maps to Nothing rather than throwing, so the marker
				// gets no higher type from it.
				default:
					{
						return TextCodeMarkerType.Nothing;
					}
			}
		}
	}
}
