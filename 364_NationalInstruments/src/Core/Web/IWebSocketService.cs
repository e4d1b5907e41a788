using System.Net;

namespace NationalInstruments.Core.Web
{
	/// <summary>
	/// Identifies a running WebSocket service
	/// </summary>
	public interface IWebSocketService
	{
		/// <summary>
		/// Gets the current endpoint of the Web Socket service
		/// </summary>
		IPEndPoint EndPoint { get; }

		/// <summary>
		/// Sends a message to connected Web Socket clients
		/// </summary>
		/// <param name="message">Message to send</param>
		void SendMessage(string message);

		/// <summary>
		/// Sends a binary message to connected Web Socket clients
		/// </summary>
		/// <param name="message">Binary Message to send</param>
		void SendMessage(byte[] message);
	}
}
