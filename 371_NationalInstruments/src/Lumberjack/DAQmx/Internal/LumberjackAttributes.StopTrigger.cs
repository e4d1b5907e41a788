/*
 * Maps typed trigger and channel settings onto numeric attribute ids. Each Set stores a value in a
 * shared JsonTaskConfigurationBuilder and each Reset removes it. Each Add...Request queues an id
 * on a JsonTaskQueryManager, and each Get reads a value back from that manager. Trigger members
 * act on the task as a whole, while channel members add a channel name to every call and offer
 * list-based request overloads plus GetAll readers that return one dictionary per id. Some setters
 * queue a read-back request right after storing; the rest leave that to the caller.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
	internal partial class LumberjackAttributes
	{
		public partial class TriggerAttributes
		{
			/// <summary>
			/// Reads id 12594 from the query manager, not from the builder that
			/// SetArmStartTrigTimescale writes to. The result comes back through the out parameter
			/// as Timescale2.
			/// </summary>
			public void GetArmStartTrigTimescale(out Timescale2 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<Timescale2>(12594);
			}

			/// <summary>
			/// Stores the value first and then queues a read-back request for this attribute. That
			/// way the same call registers both the write and a later query. The ArmRef and
			/// stop-trigger setters below skip the second step.
			/// </summary>
			public void SetArmStartTrigTimescale(Timescale2 value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<Timescale2>(12594, value);
				AddArmStartTrigTimescaleRequest();
			}

			/// <summary>
			/// Removes only the builder entry for id 12594. A query request that an earlier Set
			/// queued stays in place.
			/// </summary>
			public void ResetArmStartTrigTimescale()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(12594);
			}

			/// <summary>
			/// Shared by callers and by SetArmStartTrigTimestampEnable, which calls it after
			/// storing. The id used here, 12595, is the one the Get and Set below use.
			/// </summary>
			public void AddArmStartTrigTimestampEnableRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(12595);
			}

			/// <summary>
			/// The value is read back as an int, the type the Set below also stores.
			/// </summary>
			public void GetArmStartTrigTimestampEnable(out int data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<int>(12595);
			}

			/// <summary>
			/// Storing comes first, then the request for id 12595 is queued through
			/// AddArmStartTrigTimestampEnableRequest. Reversing the order would queue a request
			/// before any value is held in the builder.
			/// </summary>
			public void SetArmStartTrigTimestampEnable(int value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12595, value);
				AddArmStartTrigTimestampEnableRequest();
			}

			/// <summary>
			/// Withdraws only the configured value. The query side is not touched.
			/// </summary>
			public void ResetArmStartTrigTimestampEnable()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(12595);
			}

			/// <summary>
			/// Uses id 12597, which differs from the 12596 used by the ArmStartTrigTimestampVal
			/// members further down. Keep each request, Get, Set and Reset group on its own id.
			/// </summary>
			public void AddArmStartTrigTimestampTimescaleRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(12597);
			}

			public void GetArmStartTrigTimestampTimescale(out Timescale2 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<Timescale2>(12597);
			}

			/// <summary>
			/// Same store-then-queue pattern as the other ArmStartTrig setters, for the Timescale2
			/// value under id 12597.
			/// </summary>
			public void SetArmStartTrigTimestampTimescale(Timescale2 value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<Timescale2>(12597, value);
				AddArmStartTrigTimestampTimescaleRequest();
			}

			public void ResetArmStartTrigTimestampTimescale()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(12597);
			}

			public void AddArmStartTrigTimestampValRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(12596);
			}

			/// <summary>
			/// Reads the stored value as a DateTime under id 12596.
			/// </summary>
			public void GetArmStartTrigTimestampVal(out DateTime data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<DateTime>(12596);
			}

			/// <summary>
			/// Unlike its neighbours, this calls AddTaskAttribute without an explicit type argument
			/// and passes a third argument, false. Keep that argument when editing, because the
			/// typed two-argument calls elsewhere in this class do not pass it.
			/// </summary>
			public void SetArmStartTrigTimestampVal(DateTime value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute(12596, value, false);
				AddArmStartTrigTimestampValRequest();
			}

			public void ResetArmStartTrigTimestampVal()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(12596);
			}

			/// <summary>
			/// Starts the ArmRefTrig group. Its setters only store values, so a caller who wants to
			/// read one back must call the matching Add...Request before querying.
			/// </summary>
			public void AddArmRefTrigTypeRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(5192);
			}

			public void GetArmRefTrigType(out TriggerType3 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<TriggerType3>(5192);
			}

			/// <summary>
			/// Stores the TriggerType3 value and queues nothing. Compare SetArmStartTrigTimescale,
			/// which also queues its own read-back.
			/// </summary>
			public void SetArmRefTrigType(TriggerType3 value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<TriggerType3>(5192, value);
			}

			public void ResetArmRefTrigType()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(5192);
			}

			/// <summary>
			/// Queues id 6489, which the DigEdgeArmRefTrigSrc Get, Set and Reset below also use.
			/// </summary>
			public void AddDigEdgeArmRefTrigSrcRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(6489);
			}

			/// <summary>
			/// Returns the source as a string exactly as the query manager gives it. No parsing is
			/// done here.
			/// </summary>
			public void GetDigEdgeArmRefTrigSrc(out string data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<string>(6489);
			}

			/// <summary>
			/// Passes the string on unchanged with its type written out explicitly. Validating the
			/// source name is left to the builder.
			/// </summary>
			public void SetDigEdgeArmRefTrigSrc(string value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<string>(6489, value);
			}

			public void ResetDigEdgeArmRefTrigSrc()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(6489);
			}

			public void AddDigEdgeArmRefTrigEdgeRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(6490);
			}

			/// <summary>
			/// Reads the edge under id 6490 as Edge1. The DigEdgeStopTrigEdge members use the same
			/// Edge1 type but a different id.
			/// </summary>
			public void GetDigEdgeArmRefTrigEdge(out Edge1 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<Edge1>(6490);
			}

			public void SetDigEdgeArmRefTrigEdge(Edge1 value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<Edge1>(6490, value);
			}

			public void ResetDigEdgeArmRefTrigEdge()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(6490);
			}

			/// <summary>
			/// Digital-level variant of the arm-reference source, under id 5201 rather than the
			/// 6489 of the edge variant.
			/// </summary>
			public void AddDigLvlArmRefTrigSrcRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(5201);
			}

			public void GetDigLvlArmRefTrigSrc(out string data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<string>(5201);
			}

			public void SetDigLvlArmRefTrigSrc(string value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<string>(5201, value);
			}

			public void ResetDigLvlArmRefTrigSrc()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(5201);
			}

			public void AddDigLvlArmRefTrigLvlRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(5193);
			}

			/// <summary>
			/// Reads the level under id 5193 as Level1. DigLvlStopTrigLvl uses the same Level1 type
			/// under 10919.
			/// </summary>
			public void GetDigLvlArmRefTrigLvl(out Level1 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<Level1>(5193);
			}

			public void SetDigLvlArmRefTrigLvl(Level1 value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<Level1>(5193, value);
			}

			public void ResetDigLvlArmRefTrigLvl()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(5193);
			}

			/// <summary>
			/// Starts the stop-trigger group, ids 10915 to 10921. Like the ArmRef group, none of
			/// its setters queue a read-back request.
			/// </summary>
			public void AddStopTrigTypeRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(10915);
			}

			/// <summary>
			/// Reads the stop trigger type as TriggerType7, a different enum from the TriggerType3
			/// used by the ArmRef members.
			/// </summary>
			public void GetStopTrigType(out TriggerType7 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<TriggerType7>(10915);
			}

			/// <summary>
			/// Stores only. To read the value back, call AddStopTrigTypeRequest yourself.
			/// </summary>
			public void SetStopTrigType(TriggerType7 value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<TriggerType7>(10915, value);
			}

			public void ResetStopTrigType()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(10915);
			}

			public void AddDigEdgeStopTrigSrcRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(10916);
			}

			/// <summary>
			/// Returns the stop-trigger edge source string stored under id 10916.
			/// </summary>
			public void GetDigEdgeStopTrigSrc(out string data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<string>(10916);
			}

			public void SetDigEdgeStopTrigSrc(string value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<string>(10916, value);
			}

			public void ResetDigEdgeStopTrigSrc()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(10916);
			}

			public void AddDigEdgeStopTrigEdgeRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(10917);
			}

			/// <summary>
			/// Same Edge1 read as the ArmRef edge, but keyed to id 10917.
			/// </summary>
			public void GetDigEdgeStopTrigEdge(out Edge1 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<Edge1>(10917);
			}

			public void SetDigEdgeStopTrigEdge(Edge1 value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<Edge1>(10917, value);
			}

			public void ResetDigEdgeStopTrigEdge()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(10917);
			}

			/// <summary>
			/// Impedance uses id 10920, which is not next to the 10917 of the edge and the 10918
			/// and 10919 of the level members.
			/// </summary>
			public void AddDigEdgeStopTrigImpedanceRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(10920);
			}

			/// <summary>
			/// Reads the impedance as a double with no unit conversion.
			/// </summary>
			public void GetDigEdgeStopTrigImpedance(out double data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<double>(10920);
			}

			/// <summary>
			/// Like SetArmStartTrigTimestampVal, this uses the untyped call with an explicit false
			/// third argument. Here the type is inferred as double from value.
			/// </summary>
			public void SetDigEdgeStopTrigImpedance(double value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute(10920, value, false);
			}

			public void ResetDigEdgeStopTrigImpedance()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(10920);
			}

			public void AddDigEdgeStopTrigTermCfgRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(10921);
			}

			/// <summary>
			/// Reads the terminal configuration under id 10921 as InputTermCfg.
			/// </summary>
			public void GetDigEdgeStopTrigTermCfg(out InputTermCfg data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg>(10921);
			}

			/// <summary>
			/// Stores the InputTermCfg value and queues nothing for it.
			/// </summary>
			public void SetDigEdgeStopTrigTermCfg(InputTermCfg value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<InputTermCfg>(10921, value);
			}

			public void ResetDigEdgeStopTrigTermCfg()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(10921);
			}

			public void AddDigLvlStopTrigSrcRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(10918);
			}

			/// <summary>
			/// Level-trigger source under id 10918, kept apart from the edge source at 10916.
			/// </summary>
			public void GetDigLvlStopTrigSrc(out string data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<string>(10918);
			}

			public void SetDigLvlStopTrigSrc(string value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<string>(10918, value);
			}

			public void ResetDigLvlStopTrigSrc()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(10918);
			}

			public void AddDigLvlStopTrigLvlRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(10919);
			}

			/// <summary>
			/// Returns the stop level as Level1 from id 10919.
			/// </summary>
			public void GetDigLvlStopTrigLvl(out Level1 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<Level1>(10919);
			}

			public void SetDigLvlStopTrigLvl(Level1 value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<Level1>(10919, value);
			}

			public void ResetDigLvlStopTrigLvl()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(10919);
			}

			/// <summary>
			/// Queues id 12160. SetTriggerSyncType also calls this after storing.
			/// </summary>
			public void AddTriggerSyncTypeRequest()
			{
				jsonTaskQueryManager.AddQueryAttribute(12160);
			}

			public void GetTriggerSyncType(out SyncType data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<SyncType>(12160);
			}

			/// <summary>
			/// Unlike the stop-trigger setters, this one also queues a read-back request. A later
			/// GetTriggerSyncType can therefore be served without a separate request call.
			/// </summary>
			public void SetTriggerSyncType(SyncType value)
			{
				jsonTaskConfigurationBuilder.AddTaskAttribute<SyncType>(12160, value);
				AddTriggerSyncTypeRequest();
			}

			/// <summary>
			/// Removes the stored sync type from the builder only. Any queued request stays.
			/// </summary>
			public void ResetTriggerSyncType()
			{
				jsonTaskConfigurationBuilder.RemoveTaskAttribute(12160);
			}
		}

		public partial class ChannelAttributes
		{
			/// <summary>
			/// Target of every Set and Reset in ChannelAttributes. It is assigned once in the
			/// constructor from the argument given.
			/// </summary>
			private JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder;
			/// <summary>
			/// Target of every request and every Get or GetAll in ChannelAttributes.
			/// </summary>
			private JsonTaskQueryManager jsonTaskQueryManager;

			/// <summary>
			/// Keeps the two references it is given without checking them. A null argument surfaces
			/// as a NullReferenceException on the first member call that uses it.
			/// </summary>
			internal ChannelAttributes(JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder, JsonTaskQueryManager jsonTaskQueryManager)
			{
				this.jsonTaskConfigurationBuilder = jsonTaskConfigurationBuilder;
				this.jsonTaskQueryManager = jsonTaskQueryManager;
			}

			/// <summary>
			/// The channel defaults to the empty string, which is forwarded as is. Passing a string
			/// picks this overload, because string is not an IEnumerable&lt;string&gt;.
			/// </summary>
			public void AddChanEnableRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(6482, activeChannel);
			}

			/// <summary>
			/// Reads one channel's value. The channel name must match the one used when the request
			/// was queued.
			/// </summary>
			public void GetChanEnable(string activeChannel, out int data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<int>(6482, activeChannel);
			}

			/// <summary>
			/// Calls the single-channel overload once per item, in order, so duplicate names are
			/// forwarded once per occurrence. An empty sequence queues nothing, and a null sequence
			/// throws at the foreach.
			/// </summary>
			public void AddChanEnableRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddChanEnableRequest(item);
				}
			}

			/// <summary>
			/// Returns a dictionary keyed by string for id 6482, as built by GetAttributeValues.
			/// Use it instead of looping over GetChanEnable for each name.
			/// </summary>
			public Dictionary<string, int> GetAllChanEnable()
			{
				return jsonTaskQueryManager.GetAttributeValues<int>(6482);
			}

			/// <summary>
			/// Passes true as the third argument, as most channel setters here do. SetAIMeasType is
			/// the exception and passes false. No read-back is queued.
			/// </summary>
			public void SetChanEnable(string activeChannel, int value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<int>(6482, value, true, activeChannel);
			}

			/// <summary>
			/// Removes the value for the named channel only. Other channels keep theirs.
			/// </summary>
			public void ResetChanEnable(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(6482, activeChannel);
			}

			public void AddChanNameRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(8977, activeChannel);
			}

			/// <summary>
			/// Same per-channel read pattern as GetChanEnable, returning a string under id 8977.
			/// </summary>
			public void GetChanName(string activeChannel, out string data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<string>(8977, activeChannel);
			}

			/// <summary>
			/// For example, the names "a" and "b" lead to two AddChanNameRequest calls, and so to
			/// two AddQueryAttribute(8977, …) calls.
			/// </summary>
			public void AddChanNameRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddChanNameRequest(item);
				}
			}

			public Dictionary<string, string> GetAllChanName()
			{
				return jsonTaskQueryManager.GetAttributeValues<string>(8977);
			}

			/// <summary>
			/// Stores the new name for the given channel and queues no read-back.
			/// </summary>
			public void SetChanName(string activeChannel, string value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<string>(8977, value, true, activeChannel);
			}

			public void ResetChanName(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(8977, activeChannel);
			}

			public void AddChanVerifiedRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(8979, activeChannel);
			}

			/// <summary>
			/// Reads the verified value for one channel as an int under id 8979.
			/// </summary>
			public void GetChanVerified(string activeChannel, out int data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<int>(8979, activeChannel);
			}

			public void AddChanVerifiedRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddChanVerifiedRequest(item);
				}
			}

			public Dictionary<string, int> GetAllChanVerified()
			{
				return jsonTaskQueryManager.GetAttributeValues<int>(8979);
			}

			/// <summary>
			/// Stores the value only, like SetChanEnable and SetChanName.
			/// </summary>
			public void SetChanVerified(string activeChannel, int value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<int>(8979, value, true, activeChannel);
			}

			public void ResetChanVerified(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(8979, activeChannel);
			}

			/// <summary>
			/// Queues id 6109 for one channel. SetAIMax calls this with the same channel it stored.
			/// </summary>
			public void AddAIMaxRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(6109, activeChannel);
			}

			public void GetAIMax(string activeChannel, out double data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<double>(6109, activeChannel);
			}

			/// <summary>
			/// Forwards each name to the single-channel overload. For example, a list containing
			/// "x" twice queues id 6109 for "x" twice.
			/// </summary>
			public void AddAIMaxRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIMaxRequest(item);
				}
			}

			/// <summary>
			/// Collects every channel's value for id 6109 into one dictionary, typed as double.
			/// </summary>
			public Dictionary<string, double> GetAllAIMax()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(6109);
			}

			/// <summary>
			/// Example: SetAIMax("ch0", 10.0) stores 10.0 under id 6109 for "ch0" with flag true.
			/// It then queues a request for "ch0" only, not for the default empty-string channel.
			/// </summary>
			public void SetAIMax(string activeChannel, double value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6109, value, true, activeChannel);
				AddAIMaxRequest(activeChannel);
			}

			public void ResetAIMax(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(6109, activeChannel);
			}

			/// <summary>
			/// Request counterpart for id 6110, called by SetAIMin.
			/// </summary>
			public void AddAIMinRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(6110, activeChannel);
			}

			public void GetAIMin(string activeChannel, out double data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<double>(6110, activeChannel);
			}

			public void AddAIMinRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIMinRequest(item);
				}
			}

			public Dictionary<string, double> GetAllAIMin()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(6110);
			}

			/// <summary>
			/// Same store-then-queue pattern as SetAIMax, under id 6110.
			/// </summary>
			public void SetAIMin(string activeChannel, double value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6110, value, true, activeChannel);
				AddAIMinRequest(activeChannel);
			}

			public void ResetAIMin(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(6110, activeChannel);
			}

			public void AddAICustomScaleNameRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(6112, activeChannel);
			}

			/// <summary>
			/// Reads the scale name string for one channel under id 6112.
			/// </summary>
			public void GetAICustomScaleName(string activeChannel, out string data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<string>(6112, activeChannel);
			}

			public void AddAICustomScaleNameRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAICustomScaleNameRequest(item);
				}
			}

			public Dictionary<string, string> GetAllAICustomScaleName()
			{
				return jsonTaskQueryManager.GetAttributeValues<string>(6112);
			}

			/// <summary>
			/// Stores the name and then queues its read-back for the same channel.
			/// </summary>
			public void SetAICustomScaleName(string activeChannel, string value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<string>(6112, value, true, activeChannel);
				AddAICustomScaleNameRequest(activeChannel);
			}

			public void ResetAICustomScaleName(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(6112, activeChannel);
			}

			public void AddAIMeasTypeRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(1685, activeChannel);
			}

			/// <summary>
			/// Reads the measurement type for one channel as AIMeasurementType.
			/// </summary>
			public void GetAIMeasType(string activeChannel, out AIMeasurementType data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<AIMeasurementType>(1685, activeChannel);
			}

			public void AddAIMeasTypeRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIMeasTypeRequest(item);
				}
			}

			public Dictionary<string, AIMeasurementType> GetAllAIMeasType()
			{
				return jsonTaskQueryManager.GetAttributeValues<AIMeasurementType>(1685);
			}

			/// <summary>
			/// This is the only channel setter in the class that passes false as the third
			/// argument. It still queues a read-back for the channel.
			/// </summary>
			public void SetAIMeasType(string activeChannel, AIMeasurementType value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<AIMeasurementType>(1685, value, false, activeChannel);
				AddAIMeasTypeRequest(activeChannel);
			}

			public void ResetAIMeasType(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(1685, activeChannel);
			}

			public void AddAIAcqTypeRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(6483, activeChannel);
			}

			/// <summary>
			/// Reads one channel's value as HsdAcquisitionType under id 6483.
			/// </summary>
			public void GetAIAcqType(string activeChannel, out HsdAcquisitionType data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<HsdAcquisitionType>(6483, activeChannel);
			}

			public void AddAIAcqTypeRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIAcqTypeRequest(item);
				}
			}

			public Dictionary<string, HsdAcquisitionType> GetAllAIAcqType()
			{
				return jsonTaskQueryManager.GetAttributeValues<HsdAcquisitionType>(6483);
			}

			/// <summary>
			/// Stores the HsdAcquisitionType value only. Call AddAIAcqTypeRequest to read it back.
			/// </summary>
			public void SetAIAcqType(string activeChannel, HsdAcquisitionType value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<HsdAcquisitionType>(6483, value, true, activeChannel);
			}

			public void ResetAIAcqType(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(6483, activeChannel);
			}

			public void AddAIVoltageUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(4244, activeChannel);
			}

			/// <summary>
			/// Reads voltage units as VoltageUnits1. The ACRMS units under id 6114 use the same
			/// enum.
			/// </summary>
			public void GetAIVoltageUnits(string activeChannel, out VoltageUnits1 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<VoltageUnits1>(4244, activeChannel);
			}

			public void AddAIVoltageUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIVoltageUnitsRequest(item);
				}
			}

			public Dictionary<string, VoltageUnits1> GetAllAIVoltageUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<VoltageUnits1>(4244);
			}

			/// <summary>
			/// Stores the units and then queues id 4244 for the same channel.
			/// </summary>
			public void SetAIVoltageUnits(string activeChannel, VoltageUnits1 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<VoltageUnits1>(4244, value, true, activeChannel);
				AddAIVoltageUnitsRequest(activeChannel);
			}

			public void ResetAIVoltageUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(4244, activeChannel);
			}

			public void AddAIVoltagedBRefRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(10672, activeChannel);
			}

			/// <summary>
			/// Reads a double under id 10672 for one channel.
			/// </summary>
			public void GetAIVoltagedBRef(string activeChannel, out double data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<double>(10672, activeChannel);
			}

			public void AddAIVoltagedBRefRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIVoltagedBRefRequest(item);
				}
			}

			public Dictionary<string, double> GetAllAIVoltagedBRef()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(10672);
			}

			/// <summary>
			/// Store-then-queue under id 10672, with flag true.
			/// </summary>
			public void SetAIVoltagedBRef(string activeChannel, double value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<double>(10672, value, true, activeChannel);
				AddAIVoltagedBRefRequest(activeChannel);
			}

			public void ResetAIVoltagedBRef(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(10672, activeChannel);
			}

			public void AddAIVoltageACRMSUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(6114, activeChannel);
			}

			/// <summary>
			/// Same VoltageUnits1 type as GetAIVoltageUnits, but a separate id, 6114, so the two
			/// are stored independently.
			/// </summary>
			public void GetAIVoltageACRMSUnits(string activeChannel, out VoltageUnits1 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<VoltageUnits1>(6114, activeChannel);
			}

			public void AddAIVoltageACRMSUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIVoltageACRMSUnitsRequest(item);
				}
			}

			public Dictionary<string, VoltageUnits1> GetAllAIVoltageACRMSUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<VoltageUnits1>(6114);
			}

			/// <summary>
			/// Stores the units and queues a read-back under id 6114.
			/// </summary>
			public void SetAIVoltageACRMSUnits(string activeChannel, VoltageUnits1 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<VoltageUnits1>(6114, value, true, activeChannel);
				AddAIVoltageACRMSUnitsRequest(activeChannel);
			}

			public void ResetAIVoltageACRMSUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(6114, activeChannel);
			}

			public void AddAIVoltageACRMSModeRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(6272, activeChannel);
			}

			/// <summary>
			/// Reads the mode for one channel as ACRMSMode.
			/// </summary>
			public void GetAIVoltageACRMSMode(string activeChannel, out ACRMSMode data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<ACRMSMode>(6272, activeChannel);
			}

			public void AddAIVoltageACRMSModeRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIVoltageACRMSModeRequest(item);
				}
			}

			public Dictionary<string, ACRMSMode> GetAllAIVoltageACRMSMode()
			{
				return jsonTaskQueryManager.GetAttributeValues<ACRMSMode>(6272);
			}

			/// <summary>
			/// Stores the ACRMSMode value without queuing a request, like SetAIAcqType.
			/// </summary>
			public void SetAIVoltageACRMSMode(string activeChannel, ACRMSMode value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<ACRMSMode>(6272, value, true, activeChannel);
			}

			public void ResetAIVoltageACRMSMode(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(6272, activeChannel);
			}

			public void AddAITempUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(4147, activeChannel);
			}

			/// <summary>
			/// Reads temperature units as TemperatureUnits1 under id 4147.
			/// </summary>
			public void GetAITempUnits(string activeChannel, out TemperatureUnits1 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<TemperatureUnits1>(4147, activeChannel);
			}

			public void AddAITempUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAITempUnitsRequest(item);
				}
			}

			public Dictionary<string, TemperatureUnits1> GetAllAITempUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<TemperatureUnits1>(4147);
			}

			/// <summary>
			/// Stores the units and then queues id 4147 for the same channel.
			/// </summary>
			public void SetAITempUnits(string activeChannel, TemperatureUnits1 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<TemperatureUnits1>(4147, value, true, activeChannel);
				AddAITempUnitsRequest(activeChannel);
			}

			public void ResetAITempUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(4147, activeChannel);
			}

			public void AddAIThrmcplTypeRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(4176, activeChannel);
			}

			/// <summary>
			/// Reads the thermocouple type as ThermocoupleType1 under id 4176.
			/// </summary>
			public void GetAIThrmcplType(string activeChannel, out ThermocoupleType1 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<ThermocoupleType1>(4176, activeChannel);
			}

			public void AddAIThrmcplTypeRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIThrmcplTypeRequest(item);
				}
			}

			public Dictionary<string, ThermocoupleType1> GetAllAIThrmcplType()
			{
				return jsonTaskQueryManager.GetAttributeValues<ThermocoupleType1>(4176);
			}

			/// <summary>
			/// Store-then-queue under id 4176 for the given channel.
			/// </summary>
			public void SetAIThrmcplType(string activeChannel, ThermocoupleType1 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<ThermocoupleType1>(4176, value, true, activeChannel);
				AddAIThrmcplTypeRequest(activeChannel);
			}

			public void ResetAIThrmcplType(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(4176, activeChannel);
			}

			public void AddAIThrmcplScaleTypeRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(10704, activeChannel);
			}

			/// <summary>
			/// Reads the scale type as ScaleType2 under id 10704.
			/// </summary>
			public void GetAIThrmcplScaleType(string activeChannel, out ScaleType2 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<ScaleType2>(10704, activeChannel);
			}

			public void AddAIThrmcplScaleTypeRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIThrmcplScaleTypeRequest(item);
				}
			}

			public Dictionary<string, ScaleType2> GetAllAIThrmcplScaleType()
			{
				return jsonTaskQueryManager.GetAttributeValues<ScaleType2>(10704);
			}

			/// <summary>
			/// Stores the ScaleType2 value and queues its read-back for the same channel.
			/// </summary>
			public void SetAIThrmcplScaleType(string activeChannel, ScaleType2 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute<ScaleType2>(10704, value, true, activeChannel);
				AddAIThrmcplScaleTypeRequest(activeChannel);
			}

			public void ResetAIThrmcplScaleType(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(10704, activeChannel);
			}

			/// <summary>
			/// Queues id 4149 for one channel, or for the empty-string default when called with no
			/// argument.
			/// </summary>
			public void AddAIThrmcplCJCSrcRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(4149, activeChannel);
			}

			/// <summary>
			/// Reads one channel's value under id 4149 as CJCSource1.
			/// </summary>
			public void GetAIThrmcplCJCSrc(string activeChannel, out CJCSource1 data)
			{
				data = jsonTaskQueryManager.GetAttributeValue<CJCSource1>(4149, activeChannel);
			}

			/// <summary>
			/// Forwards each channel name to the single-channel request overload, queuing id 4149
			/// once per item in order.
			/// </summary>
			public void AddAIThrmcplCJCSrcRequest(IEnumerable<string> activeChannel)
			{
				foreach (string item in activeChannel)
				{
					AddAIThrmcplCJCSrcRequest(item);
				}
			}
		}
	}
}
