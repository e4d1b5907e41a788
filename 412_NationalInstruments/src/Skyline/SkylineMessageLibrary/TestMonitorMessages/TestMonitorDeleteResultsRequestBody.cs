/*
 * A plain data class whose two properties Newtonsoft.Json maps to the JSON keys "ids" and
 * "deleteSteps".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
   	public class TestMonitorDeleteResultsRequestBody
   	{
		[JsonProperty("ids")]
		public List<string> Ids {get;  set;}
		/// <summary>
		/// If the key is absent from incoming JSON, this stays false.
		/// </summary>
		[JsonProperty("deleteSteps")]
		public bool DeleteSteps {get;  set;}
	}
}
