/*
 * Supplies, through MEF, one list that pairs each web-services message name with two functions
 * that rewrite a generic message's body for the LabVIEW side and back. In the shown pairs, ToLv
 * reads the body with the library's default JSON converters and rewrites it with
 * LabviewJsonConverter. FromLv does the reverse, and both replace BodyBytes in place.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages.LvConversion
{
	/// <summary>
	/// Registered under the ILvConversion contract, so a MEF container composing that contract
	/// picks this class up without a direct reference.
	/// </summary>
	[Export(typeof(ILvConversion))]
	public class SkylineMessageLibraryLvConversion : ILvConversion
	{
		/// <summary>
		/// Hands out the shared static list itself, typed as IEnumerable, so every instance exposes
		/// the same entries.
		/// </summary>
		public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;

		/// <summary>
		/// Built once per type. Each key is the message class's Name constant, which matches its
		/// Message attribute. Each value takes ToLv first and then FromLv, so swapping them would
		/// convert in the wrong direction. Messages whose bodies are raw bytes, such as
		/// WebSocketReceiveMessageRoutedMessage, define no conversion functions and have no entry.
		/// </summary>
		private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList =
			new List<KeyValuePair<string, MessageConversion>>
			{
				new KeyValuePair<string, MessageConversion>(HttpRequestRequest.Name, new MessageConversion(HttpRequestRequest.ToLv, HttpRequestRequest.FromLv)),
				new KeyValuePair<string, MessageConversion>(HttpRequestResponse.Name, new MessageConversion(HttpRequestResponse.ToLv, HttpRequestResponse.FromLv)),
				new KeyValuePair<string, MessageConversion>(HttpMultipartRequestRequest.Name, new MessageConversion(HttpMultipartRequestRequest.ToLv, HttpMultipartRequestRequest.FromLv)),
				new KeyValuePair<string, MessageConversion>(HttpMultipartRequestResponse.Name, new MessageConversion(HttpMultipartRequestResponse.ToLv, HttpMultipartRequestResponse.FromLv)),
				new KeyValuePair<string, MessageConversion>(HttpBodyRequestRoutedMessage.Name, new MessageConversion(HttpBodyRequestRoutedMessage.ToLv, HttpBodyRequestRoutedMessage.FromLv)),
				new KeyValuePair<string, MessageConversion>(HttpPartRequestRoutedMessage.Name, new MessageConversion(HttpPartRequestRoutedMessage.ToLv, HttpPartRequestRoutedMessage.FromLv)),
				new KeyValuePair<string, MessageConversion>(HttpAcknowledgePacketRoutedMessage.Name, new MessageConversion(HttpAcknowledgePacketRoutedMessage.ToLv, HttpAcknowledgePacketRoutedMessage.FromLv)),
				new KeyValuePair<string, MessageConversion>(HttpAbortRequestRoutedMessage.Name, new MessageConversion(HttpAbortRequestRoutedMessage.ToLv, HttpAbortRequestRoutedMessage.FromLv)),
				new KeyValuePair<string, MessageConversion>(HttpRequestResetTimeoutRequest.Name, new MessageConversion(HttpRequestResetTimeoutRequest.ToLv, HttpRequestResetTimeoutRequest.FromLv)),
				new KeyValuePair<string, MessageConversion>(HttpResponseRoutedMessage.Name, new MessageConversion(HttpResponseRoutedMessage.ToLv, HttpResponseRoutedMessage.FromLv)),
				new KeyValuePair<string, MessageConversion>(WebSocketConnectRequest.Name, new MessageConversion(WebSocketConnectRequest.ToLv, WebSocketConnectRequest.FromLv)),
				new KeyValuePair<string, MessageConversion>(WebSocketConnectResponse.Name, new MessageConversion(WebSocketConnectResponse.ToLv, WebSocketConnectResponse.FromLv)),
				new KeyValuePair<string, MessageConversion>(WebSocketSendCloseRoutedMessage.Name, new MessageConversion(WebSocketSendCloseRoutedMessage.ToLv, WebSocketSendCloseRoutedMessage.FromLv)),
				new KeyValuePair<string, MessageConversion>(WebSocketClosedRequest.Name, new MessageConversion(WebSocketClosedRequest.ToLv, WebSocketClosedRequest.FromLv)),
			};
	}
}
