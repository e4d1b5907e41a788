using System;

namespace NationalInstruments.Core.Web
{
	/// <summary>
	/// Handles the events of a Web Socket connection
	/// </summary>
	public interface IWebSocketServiceHandler : IDisposable
	{
		/// <summary>
		/// Called when the connection is opened
		/// </summary>
		void OnOpen();

		/// <summary>
		/// Called when a text message is received
		/// </summary>
		/// <param name="message">Received message</param>
		void OnTextMessage(string message);

		/// <summary>
		/// Called when a binary message is received
		/// </summary>
		/// <param name="messageData">Received message data</param>
		void OnBinaryMessage(byte[] messageData);
	}
}
