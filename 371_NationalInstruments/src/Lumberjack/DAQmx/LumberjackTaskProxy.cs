/*
 * Builds DAQmx task configuration for the Lumberjack engine on top of DaqTaskProxy, with the
 * task-lifecycle overrides rejecting their calls. The scale helpers write every scale attribute
 * under scaleName and then bind that scale to the given sensor channel. GetMinMax reads a
 * channel's range according to its type, and QueryString compiles the query on demand.
 * TryParseQueryResponseString filters out empty replies before passing them to TaskQueryManager.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx
	{
	internal class LumberjackTaskProxy : NationalInstruments.Lumberjack.DAQmx.Internal.DaqTaskProxy
		{
		public LumberjackTaskProxy(string taskName) : base(taskName)
		{
		}

		// The engine runs the task from the JSON configuration this proxy compiles (InternalSaveTaskToString, QueryString);
		// the proxy itself neither starts, stops nor sends it.
		public override void StartTask() => throw Unsupported(nameof(StartTask));
		public override void StopTask() => throw Unsupported(nameof(StopTask));
		public override void ClearTask() => throw Unsupported(nameof(ClearTask));
		public override void IsTaskDone(out int isTaskDone) => throw Unsupported(nameof(IsTaskDone));
		public override void TaskControl(TaskMode action) => throw Unsupported(nameof(TaskControl));
		public override void PerformTaskConfigure() => throw Unsupported(nameof(PerformTaskConfigure));
		public override void PerformTaskQuery() => throw Unsupported(nameof(PerformTaskQuery));

		public void CreateLinearScale(string scaleName, string sensor, double slope, double yIntercept, UnitsPreScaled prescaledUnit, string scaledUnit)
			{
			Attributes.Scale.SetScaleLinSlope(scaleName, slope);
			Attributes.Scale.SetScaleLinYIntercept(scaleName, yIntercept);
			Attributes.Scale.SetScaleType(scaleName, ScaleType.Linear);
			Attributes.Scale.SetScaleName(scaleName, scaleName);
			Attributes.Scale.SetScalePreScaledUnits(scaleName, prescaledUnit);
			Attributes.Scale.SetScaleScaledUnits(scaleName, scaledUnit);

			// The channel is pointed at the scale only after the scale's slope, intercept, type
			// and units have all been set.
			SetAICustomScaleName(sensor, scaleName);
			}

		public void CreateTwoPointScale(string scaleName, string sensor, double preScaledMin, double preScaledMax, double scaledMin, double scaledMax,
			UnitsPreScaled prescaledUnit, string scaledUnit)
			{
			Attributes.Scale.SetScaleMapPreScaledMin(scaleName, preScaledMin);
			Attributes.Scale.SetScaleMapPreScaledMax(scaleName, preScaledMax);
			Attributes.Scale.SetScaleMapScaledMin(scaleName, scaledMin);
			Attributes.Scale.SetScaleMapScaledMax(scaleName, scaledMax);
			// MapRanges maps linearly from the pre-scaled range onto the scaled range; for
			// example, 0 to 10 V mapped to 0 to 100 turns 5 V into 50.
			Attributes.Scale.SetScaleType(scaleName, ScaleType.MapRanges);
			Attributes.Scale.SetScaleName(scaleName, scaleName);
			Attributes.Scale.SetScalePreScaledUnits(scaleName, prescaledUnit);
			Attributes.Scale.SetScaleScaledUnits(scaleName, scaledUnit);

			SetAICustomScaleName(sensor, scaleName);
			}

		public void GetMinMax(string channelName, out double min, out double max)
			{
			GetChanType(channelName, out var chanType);
			// Only analog-input and counter-input channels have a range here; any other type
			// throws NotImplementedException before min or max is assigned.
			switch (chanType)
				{
				case ChannelType.AI:
					GetAIMax(channelName, out max);
					GetAIMin(channelName, out min);
					break;
				case ChannelType.CI:
					GetCIMax(channelName, out max);
					GetCIMin(channelName, out min);
					break;
				default:
					throw new NotImplementedException("Unsupported channel type");
				}
			}

		/// <summary>
		/// The query is recompiled on each read, so it reflects any attributes set since the last
		/// read.
		/// </summary>
		public string QueryString => CompileQueryString();

		private static bool IsValidResponse(string response)
			{
			// Null, an empty string and an empty JSON array "[]" all count as no response.
			return !string.IsNullOrEmpty(response) && response != "[]";
			}

		public virtual bool TryParseQueryResponseString(string response)
			{
			// An invalid response returns false without reaching TaskQueryManager.
			return !IsValidResponse(response) ? false : TaskQueryManager.TryParseQueryResponseString(response);
			}
		}
	}
