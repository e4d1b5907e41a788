/*
 * Holds the JSON payload for a create-test-steps request: the list of step entries is serialized
 * under "steps" and the boolean flag under "updateResultTotalTime".
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	#region Class NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages.TestMonitorCreateTestStepsRequestBody
	public class TestMonitorCreateTestStepsRequestBody
	{
		[JsonProperty("steps")]
		public List<StepCreateRequest> Steps
		{
			get;
			set;
		}

		[JsonProperty("updateResultTotalTime")]
		public bool UpdateResultTotalTime
		{
			get;
			set;
		}
	}
	#endregion
}
