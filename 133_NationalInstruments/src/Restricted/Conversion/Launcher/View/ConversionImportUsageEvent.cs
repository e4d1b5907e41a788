/*
 * Reports one standalone VI conversion as a usage event. It collects the type, the converted flag
 * and the elapsed milliseconds in a property map. It then tallies the result's messages per
 * message id into MessageData entries and passes the map and the event key to
 * CoreEventSource.Log.LogUsage.
 */
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Launcher.View
{
	internal static class ConversionImportUsageEvent
	{
		internal const string Key = "NG_CONVERSION_IMPORT";

		private const string UniqueIdentifier = "]NM^U`TY]XVXXTZ^Y^";

		internal static void LogStandaloneVI(StandaloneFileConversionResult result, long milliseconds)
		{
			var properties = new Dictionary<Property, object>();
			// The type is stored as a string literal, not as a value of the Type enum.
			properties[Property.Type] = "StandaloneVI";
			properties[Property.Converted] = result.Converted;
			properties[Property.MillisecondsToRun] = milliseconds;

			var messageCounts = new Dictionary<string, int>();
			foreach (ConversionMessage message in result.Messages)
			{
				int count;
				// TryGetValue leaves count at 0 for an unseen id, so the first occurrence stores
				// 1. For example, ids A, B, A produce A=2 and B=1.
				messageCounts.TryGetValue(message.MessageId, out count);
				messageCounts[message.MessageId] = count + 1;
			}

			// One MessageData is created per distinct id, and the list is materialized before it
			// is logged.
			var messages = messageCounts.Select(pair => new MessageData(pair.Key, pair.Value)).ToList();
			properties[Property.Messages] = messages;

			CoreEventSource.Log.LogUsage(Key, properties, UniqueIdentifier);
		}

		public class MessageData
		{
			public MessageData(string id, int count)
			{
				Id = id;
				Count = count;
			}

			public string Id { get; }

			public int Count { get; }
		}

		internal enum Property
		{
			Type = 0,
			Converted = 1,
			MillisecondsToRun = 2,
			Messages = 3
		}

		internal enum Type
		{
			StandaloneVI = 0
		}
	}
}
