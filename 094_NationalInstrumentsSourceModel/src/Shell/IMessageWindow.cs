using System.Collections.Generic;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Interface for MessageWindow.
	/// </summary>
	public interface IMessageWindow
	{
		/// <summary>
		/// Highlights the message in the source model editor.
		/// </summary>
		/// <param name="message">Message to highlight.</param>
		void HighlightMessage(Message message);

		/// <summary>
		/// Highlights the messages in a source model editor.
		/// </summary>
		/// <param name="messages">Messages to highlight.</param>
		void HighlightMessages(IList<Message> messages);
	}
}
