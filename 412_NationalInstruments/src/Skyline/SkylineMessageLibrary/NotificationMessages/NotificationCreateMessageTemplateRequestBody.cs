/*
 * Defines the JSON body of a template-create request, which holds one message template under the
 * key messageTemplate.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
	public class NotificationCreateMessageTemplateRequestBody
	{
		[JsonProperty("messageTemplate")]
		public MessageTemplate MessageTemplate { get; set; }
		}
}
