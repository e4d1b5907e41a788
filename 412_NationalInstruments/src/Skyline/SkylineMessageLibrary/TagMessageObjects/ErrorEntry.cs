/*
 * Carries an error in a JSON shape with lowercase keys and converts it into a message-bus Error.
 * Only Name, Message and Args reach that Error, while inner errors and resource fields stay on the
 * entry.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
	public class ErrorEntry
	{
		public Error ToError()
		{
			// A name that ErrorCode.Lookup does not resolve becomes ErrorCode.Unknown.
			return new Error(ErrorCode.Lookup(this.Name) ?? ErrorCode.Unknown, this.Message, this.Args);
		}

		[JsonConstructor]
		public ErrorEntry()
		{
		}

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("message")]
		public string Message { get; set; }

		[JsonProperty("args")]
		public List<string> Args { get; set; }

		[JsonProperty("innerErrors")]
		public List<ErrorEntry> InnerErrors { get; set; }

		[JsonProperty("resourceId")]
		public string ResourceId { get; set; }

		[JsonProperty("resourceType")]
		public string ResourceType { get; set; }
	}
}
