/*
 * Routes each reference-trigger attribute of a task through two shared objects:
 * jsonTaskQueryManager, which queues queries and returns typed values, and
 * jsonTaskConfigurationBuilder, which holds attributes written into the task configuration. Every
 * attribute has one fixed numeric id, and each group of methods uses that id throughout:
 * Add...Request queues a query with an empty second argument, Get reads the value into an out
 * parameter, Set stores the value in the builder, and Reset removes it by id. Most setters also
 * queue the matching query right after storing; the position, terminal-config and three impedance
 * setters do not. The timestamp-enable attribute is given only a request and a read.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal 
{
    internal partial class LumberjackAttributes
    {
        public partial class TriggerAttributes
        {
			
            /// <summary>
            /// Queues attribute 8642 for querying. The empty string is the second argument that
            /// every request and read in this class passes, and GetRefTrigPosition reads with the
            /// same id and argument pair.
            /// </summary>
            public void AddRefTrigPositionRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(8642, "");
			}
			
			/// <summary>
			/// Reads attribute 8642 from the query manager as a DataPosition. The value comes back
			/// through the out parameter rather than a return value, which is the convention every
			/// getter here follows.
			/// </summary>
			public void GetRefTrigPosition(out DataPosition data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<DataPosition>(8642, "");
			}
					
            /// <summary>
            /// Stores the position with flag true. Unlike most setters it queues no query for 8642
            /// afterwards; AddRefTrigPositionRequest does that as a separate call.
            /// </summary>
            public void SetRefTrigPosition(DataPosition value)
			{
				// The type argument is inferred from DataPosition here, where the other setters
				// name it explicitly; the call is the same generic AddTaskAttribute either way.
				this.jsonTaskConfigurationBuilder.AddTaskAttribute(8642, value, true);
			}
			/// <summary>
			/// Touches only the configuration builder: removing 8642 there does nothing to the
			/// query manager, so a request queued earlier through AddRefTrigPositionRequest is not
			/// undone by this call.
			/// </summary>
			public void ResetRefTrigPosition()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(8642);
			}
			/// <summary>
			/// Queues terminal attribute 12063; SetRefTrigTerm also calls this after storing a
			/// value, so the id can be queued both directly and through the setter.
			/// </summary>
			public void AddRefTrigTermRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12063, "");
			}
			
			/// <summary>
			/// Reads attribute 12063 as a string from the query manager, using the same empty
			/// second argument the request used.
			/// </summary>
			public void GetRefTrigTerm(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(12063, "");
			}
					
            /// <summary>
            /// Stores the terminal with flag false, one of five attributes written that way here
            /// (the terminal, the three impedances and the auto-triggered value); the rest use
            /// true.
            /// </summary>
            public void SetRefTrigTerm(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(12063, value, false);
				// Queuing the request after storing keeps the write and the query on the same id
				// 12063; without this call, the setter would leave the id unqueued unless the
				// caller added the request.
				this.AddRefTrigTermRequest();
			}
			public void ResetRefTrigTerm()
			{
				// Removes 12063 from the builder only; the query queued by the setter is left as
				// it is.
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12063);
			}
			/// <summary>
			/// Queues the digital-edge source, attribute 5172, for querying.
			/// </summary>
			public void AddDigEdgeRefTrigSrcRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5172, "");
			}
			
			/// <summary>
			/// Reads attribute 5172 back as a string.
			/// </summary>
			public void GetDigEdgeRefTrigSrc(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(5172, "");
			}
					
            /// <summary>
            /// Stores the source string with flag true, then queues 5172 so the same id is also
            /// queried.
            /// </summary>
            public void SetDigEdgeRefTrigSrc(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(5172, value, true);
				this.AddDigEdgeRefTrigSrcRequest();
			}
			/// <summary>
			/// Removes attribute 5172 from the configuration builder.
			/// </summary>
			public void ResetDigEdgeRefTrigSrc()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5172);
			}
			/// <summary>
			/// Queues the digital-edge attribute 5168 for querying.
			/// </summary>
			public void AddDigEdgeRefTrigEdgeRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5168, "");
			}
			
			/// <summary>
			/// Reads attribute 5168 as the Edge1 enum; the getter and setter name the same enum
			/// type, so a value written here comes back with that type.
			/// </summary>
			public void GetDigEdgeRefTrigEdge(out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Edge1>(5168, "");
			}
					
            /// <summary>
            /// Stores the Edge1 value under 5168 with flag true, then queues the matching query.
            /// </summary>
            public void SetDigEdgeRefTrigEdge(NationalInstruments.DAQmx.Api.Internal.Edge1 value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Edge1>(5168, value, true);
				this.AddDigEdgeRefTrigEdgeRequest();
			}
			/// <summary>
			/// Removes attribute 5168 from the configuration builder.
			/// </summary>
			public void ResetDigEdgeRefTrigEdge()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5168);
			}
			/// <summary>
			/// Starts the digital-edge filter group, ids 11991 to 11995 in order: filter enable,
			/// minimum pulse width, timebase source, timebase rate, sync enable. The analog-edge
			/// and analog-window groups below repeat that order at 12006 and 12011.
			/// </summary>
			public void AddDigEdgeRefTrigDigFltrEnableRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(11991, "");
			}
			
			/// <summary>
			/// The enable value is carried as an int, not a bool, in both the getter and the setter
			/// for 11991.
			/// </summary>
			public void GetDigEdgeRefTrigDigFltrEnable(out int data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<int>(11991, "");
			}
					
            /// <summary>
            /// Stores the int under 11991 with flag true, then queues the read-back query.
            /// </summary>
            public void SetDigEdgeRefTrigDigFltrEnable(int value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<int>(11991, value, true);
				this.AddDigEdgeRefTrigDigFltrEnableRequest();
			}
			/// <summary>
			/// Removes attribute 11991 from the configuration builder.
			/// </summary>
			public void ResetDigEdgeRefTrigDigFltrEnable()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(11991);
			}
			public void AddDigEdgeRefTrigDigFltrMinPulseWidthRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(11992, "");
			}
			
			/// <summary>
			/// Reads the minimum pulse width, attribute 11992, as a double.
			/// </summary>
			public void GetDigEdgeRefTrigDigFltrMinPulseWidth(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(11992, "");
			}
					
            /// <summary>
            /// Stores the double under 11992 with flag true, then queues the same id for querying.
            /// </summary>
            public void SetDigEdgeRefTrigDigFltrMinPulseWidth(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(11992, value, true);
				this.AddDigEdgeRefTrigDigFltrMinPulseWidthRequest();
			}
			/// <summary>
			/// Removes attribute 11992 from the configuration builder.
			/// </summary>
			public void ResetDigEdgeRefTrigDigFltrMinPulseWidth()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(11992);
			}
			public void AddDigEdgeRefTrigDigFltrTimebaseSrcRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(11993, "");
			}
			
			/// <summary>
			/// Reads the filter timebase source, attribute 11993, as a string.
			/// </summary>
			public void GetDigEdgeRefTrigDigFltrTimebaseSrc(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(11993, "");
			}
					
            /// <summary>
            /// Stores the timebase source under 11993 with flag true, then queues it.
            /// </summary>
            public void SetDigEdgeRefTrigDigFltrTimebaseSrc(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(11993, value, true);
				this.AddDigEdgeRefTrigDigFltrTimebaseSrcRequest();
			}
			/// <summary>
			/// Removes attribute 11993 from the configuration builder.
			/// </summary>
			public void ResetDigEdgeRefTrigDigFltrTimebaseSrc()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(11993);
			}
			public void AddDigEdgeRefTrigDigFltrTimebaseRateRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(11994, "");
			}
			
			/// <summary>
			/// Reads the filter timebase rate, attribute 11994, as a double.
			/// </summary>
			public void GetDigEdgeRefTrigDigFltrTimebaseRate(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(11994, "");
			}
					
            /// <summary>
            /// Stores the rate under 11994 with flag true, then queues it.
            /// </summary>
            public void SetDigEdgeRefTrigDigFltrTimebaseRate(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(11994, value, true);
				this.AddDigEdgeRefTrigDigFltrTimebaseRateRequest();
			}
			/// <summary>
			/// Removes attribute 11994 from the configuration builder.
			/// </summary>
			public void ResetDigEdgeRefTrigDigFltrTimebaseRate()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(11994);
			}
			public void AddDigEdgeRefTrigDigSyncEnableRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(11995, "");
			}
			
			/// <summary>
			/// Reads the sync enable, attribute 11995, as an int, the last id in the digital-edge
			/// filter group.
			/// </summary>
			public void GetDigEdgeRefTrigDigSyncEnable(out int data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<int>(11995, "");
			}
					
            /// <summary>
            /// Stores the int under 11995 with flag true, then queues it.
            /// </summary>
            public void SetDigEdgeRefTrigDigSyncEnable(int value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<int>(11995, value, true);
				this.AddDigEdgeRefTrigDigSyncEnableRequest();
			}
			/// <summary>
			/// Removes attribute 11995 from the configuration builder.
			/// </summary>
			public void ResetDigEdgeRefTrigDigSyncEnable()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(11995);
			}
			public void AddDigEdgeRefTrigImpedanceRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(8830, "");
			}
			
			/// <summary>
			/// Reads digital-edge impedance 8830 as a double. Its neighbours 8831 and 8832 are the
			/// digital-level and digital-pattern impedances and follow the same pattern.
			/// </summary>
			public void GetDigEdgeRefTrigImpedance(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(8830, "");
			}
					
            /// <summary>
            /// Stores the impedance with flag false and queues no query; all three impedance
            /// setters here behave this way.
            /// </summary>
            public void SetDigEdgeRefTrigImpedance(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(8830, value, false);
			}
			/// <summary>
			/// Removes attribute 8830 from the configuration builder.
			/// </summary>
			public void ResetDigEdgeRefTrigImpedance()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(8830);
			}
			public void AddDigEdgeRefTrigTermCfgRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(8925, "");
			}
			
			/// <summary>
			/// Reads attribute 8925 as the InputTermCfg enum.
			/// </summary>
			public void GetDigEdgeRefTrigTermCfg(out NationalInstruments.DAQmx.Api.Internal.InputTermCfg data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.InputTermCfg>(8925, "");
			}
					
            /// <summary>
            /// Stores the InputTermCfg value with flag true but queues no query. Apart from the
            /// position setter, this is the only setter that combines flag true with no request.
            /// </summary>
            public void SetDigEdgeRefTrigTermCfg(NationalInstruments.DAQmx.Api.Internal.InputTermCfg value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.InputTermCfg>(8925, value, true);
			}
			/// <summary>
			/// Removes attribute 8925 from the configuration builder.
			/// </summary>
			public void ResetDigEdgeRefTrigTermCfg()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(8925);
			}
			/// <summary>
			/// Queues 8831, the only digital-level attribute in this file.
			/// </summary>
			public void AddDigLvlRefTrigImpedanceRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(8831, "");
			}
			
			public void GetDigLvlRefTrigImpedance(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(8831, "");
			}
					
            /// <summary>
            /// Stores 8831 with flag false and no query, matching the other two impedance setters.
            /// </summary>
            public void SetDigLvlRefTrigImpedance(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(8831, value, false);
			}
			/// <summary>
			/// Removes attribute 8831 from the configuration builder.
			/// </summary>
			public void ResetDigLvlRefTrigImpedance()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(8831);
			}
			/// <summary>
			/// Starts the digital-pattern group: source 5175, pattern 8583, condition 5176,
			/// impedance 8832.
			/// </summary>
			public void AddDigPatternRefTrigSrcRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5175, "");
			}
			
			public void GetDigPatternRefTrigSrc(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(5175, "");
			}
					
            /// <summary>
            /// Stores the pattern source under 5175 with flag true, then queues it.
            /// </summary>
            public void SetDigPatternRefTrigSrc(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(5175, value, true);
				this.AddDigPatternRefTrigSrcRequest();
			}
			public void ResetDigPatternRefTrigSrc()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5175);
			}
			public void AddDigPatternRefTrigPatternRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(8583, "");
			}
			
			/// <summary>
			/// Reads the pattern, attribute 8583, as a string, so the pattern is passed as text
			/// rather than as a bit array.
			/// </summary>
			public void GetDigPatternRefTrigPattern(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(8583, "");
			}
					
            /// <summary>
            /// Stores the pattern string under 8583 with flag true, then queues it.
            /// </summary>
            public void SetDigPatternRefTrigPattern(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(8583, value, true);
				this.AddDigPatternRefTrigPatternRequest();
			}
			/// <summary>
			/// Removes attribute 8583 from the configuration builder.
			/// </summary>
			public void ResetDigPatternRefTrigPattern()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(8583);
			}
			public void AddDigPatternRefTrigWhenRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5176, "");
			}
			
			/// <summary>
			/// Reads condition 5176 as the DigitalPatternCondition1 enum.
			/// </summary>
			public void GetDigPatternRefTrigWhen(out NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1>(5176, "");
			}
					
            /// <summary>
            /// Stores the condition enum under 5176 with flag true, then queues it.
            /// </summary>
            public void SetDigPatternRefTrigWhen(NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1>(5176, value, true);
				this.AddDigPatternRefTrigWhenRequest();
			}
			/// <summary>
			/// Removes attribute 5176 from the configuration builder.
			/// </summary>
			public void ResetDigPatternRefTrigWhen()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5176);
			}
			public void AddDigPatternRefTrigImpedanceRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(8832, "");
			}
			
			public void GetDigPatternRefTrigImpedance(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(8832, "");
			}
					
            /// <summary>
            /// Stores 8832 with flag false and no query, the last of the three impedance setters.
            /// </summary>
            public void SetDigPatternRefTrigImpedance(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(8832, value, false);
			}
			/// <summary>
			/// Removes attribute 8832 from the configuration builder.
			/// </summary>
			public void ResetDigPatternRefTrigImpedance()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(8832);
			}
			/// <summary>
			/// Starts the analog-edge group. Its ids run downward from 5156: source 5156, slope
			/// 5155, level 5154, hysteresis 5153. Coupling 8757 and filter ids 12006 to 12010
			/// follow.
			/// </summary>
			public void AddAnlgEdgeRefTrigSrcRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5156, "");
			}
			
			public void GetAnlgEdgeRefTrigSrc(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(5156, "");
			}
					
            /// <summary>
            /// Stores the analog source string under 5156 with flag true, then queues it.
            /// </summary>
            public void SetAnlgEdgeRefTrigSrc(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(5156, value, true);
				this.AddAnlgEdgeRefTrigSrcRequest();
			}
			public void ResetAnlgEdgeRefTrigSrc()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5156);
			}
			public void AddAnlgEdgeRefTrigSlopeRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5155, "");
			}
			
			/// <summary>
			/// Reads slope 5155 as a single Slope1; the multi-edge group uses a Slope1 array for
			/// the same kind of value.
			/// </summary>
			public void GetAnlgEdgeRefTrigSlope(out NationalInstruments.DAQmx.Api.Internal.Slope1 data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Slope1>(5155, "");
			}
					
            /// <summary>
            /// Stores the slope under 5155 with flag true, then queues it.
            /// </summary>
            public void SetAnlgEdgeRefTrigSlope(NationalInstruments.DAQmx.Api.Internal.Slope1 value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Slope1>(5155, value, true);
				this.AddAnlgEdgeRefTrigSlopeRequest();
			}
			public void ResetAnlgEdgeRefTrigSlope()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5155);
			}
			public void AddAnlgEdgeRefTrigLvlRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5154, "");
			}
			
			/// <summary>
			/// Reads level 5154 as a double.
			/// </summary>
			public void GetAnlgEdgeRefTrigLvl(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(5154, "");
			}
					
            /// <summary>
            /// Stores the level under 5154 with flag true, then queues it.
            /// </summary>
            public void SetAnlgEdgeRefTrigLvl(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(5154, value, true);
				this.AddAnlgEdgeRefTrigLvlRequest();
			}
			public void ResetAnlgEdgeRefTrigLvl()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5154);
			}
			public void AddAnlgEdgeRefTrigHystRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5153, "");
			}
			
			/// <summary>
			/// Reads hysteresis 5153 as a double.
			/// </summary>
			public void GetAnlgEdgeRefTrigHyst(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(5153, "");
			}
					
            /// <summary>
            /// Stores the hysteresis under 5153 with flag true, then queues it.
            /// </summary>
            public void SetAnlgEdgeRefTrigHyst(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(5153, value, true);
				this.AddAnlgEdgeRefTrigHystRequest();
			}
			public void ResetAnlgEdgeRefTrigHyst()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5153);
			}
			public void AddAnlgEdgeRefTrigCouplingRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(8757, "");
			}
			
			/// <summary>
			/// Reads coupling 8757 as Coupling2. The analog-window coupling uses the same enum
			/// under a different id, 6231, so the two do not share a stored value.
			/// </summary>
			public void GetAnlgEdgeRefTrigCoupling(out NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Coupling2>(8757, "");
			}
					
            /// <summary>
            /// Stores the coupling under 8757 with flag true, then queues it.
            /// </summary>
            public void SetAnlgEdgeRefTrigCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Coupling2>(8757, value, true);
				this.AddAnlgEdgeRefTrigCouplingRequest();
			}
			public void ResetAnlgEdgeRefTrigCoupling()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(8757);
			}
			/// <summary>
			/// Queues 12006, the analog-edge filter enable, the first id of a group laid out like
			/// 11991 to 11995.
			/// </summary>
			public void AddAnlgEdgeRefTrigDigFltrEnableRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12006, "");
			}
			
			public void GetAnlgEdgeRefTrigDigFltrEnable(out int data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<int>(12006, "");
			}
					
            /// <summary>
            /// Stores the int under 12006 with flag true, then queues it.
            /// </summary>
            public void SetAnlgEdgeRefTrigDigFltrEnable(int value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12006, value, true);
				this.AddAnlgEdgeRefTrigDigFltrEnableRequest();
			}
			public void ResetAnlgEdgeRefTrigDigFltrEnable()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12006);
			}
			public void AddAnlgEdgeRefTrigDigFltrMinPulseWidthRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12007, "");
			}
			
			public void GetAnlgEdgeRefTrigDigFltrMinPulseWidth(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(12007, "");
			}
					
            /// <summary>
            /// Stores the analog-edge minimum pulse width under 12007 as a double, then queues it.
            /// </summary>
            public void SetAnlgEdgeRefTrigDigFltrMinPulseWidth(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12007, value, true);
				this.AddAnlgEdgeRefTrigDigFltrMinPulseWidthRequest();
			}
			public void ResetAnlgEdgeRefTrigDigFltrMinPulseWidth()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12007);
			}
			public void AddAnlgEdgeRefTrigDigFltrTimebaseSrcRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12008, "");
			}
			
			public void GetAnlgEdgeRefTrigDigFltrTimebaseSrc(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(12008, "");
			}
					
            /// <summary>
            /// Stores the analog-edge filter timebase source under 12008 as a string, then queues
            /// it.
            /// </summary>
            public void SetAnlgEdgeRefTrigDigFltrTimebaseSrc(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(12008, value, true);
				this.AddAnlgEdgeRefTrigDigFltrTimebaseSrcRequest();
			}
			public void ResetAnlgEdgeRefTrigDigFltrTimebaseSrc()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12008);
			}
			public void AddAnlgEdgeRefTrigDigFltrTimebaseRateRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12009, "");
			}
			
			public void GetAnlgEdgeRefTrigDigFltrTimebaseRate(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(12009, "");
			}
					
            /// <summary>
            /// Stores the analog-edge filter timebase rate under 12009 as a double, then queues it.
            /// </summary>
            public void SetAnlgEdgeRefTrigDigFltrTimebaseRate(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12009, value, true);
				this.AddAnlgEdgeRefTrigDigFltrTimebaseRateRequest();
			}
			public void ResetAnlgEdgeRefTrigDigFltrTimebaseRate()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12009);
			}
			public void AddAnlgEdgeRefTrigDigSyncEnableRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12010, "");
			}
			
			public void GetAnlgEdgeRefTrigDigSyncEnable(out int data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<int>(12010, "");
			}
					
            /// <summary>
            /// Stores the analog-edge sync enable under 12010 as an int, then queues it.
            /// </summary>
            public void SetAnlgEdgeRefTrigDigSyncEnable(int value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12010, value, true);
				this.AddAnlgEdgeRefTrigDigSyncEnableRequest();
			}
			public void ResetAnlgEdgeRefTrigDigSyncEnable()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12010);
			}
			/// <summary>
			/// Starts the multi-edge group, ids 12582 to 12586. The sources are one string, while
			/// slopes, levels, hystereses and couplings are arrays.
			/// </summary>
			public void AddAnlgMultiEdgeRefTrigSrcsRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12582, "");
			}
			
			public void GetAnlgMultiEdgeRefTrigSrcs(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(12582, "");
			}
					
            /// <summary>
            /// Stores the whole sources string under 12582 with flag true, then queues it.
            /// </summary>
            public void SetAnlgMultiEdgeRefTrigSrcs(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(12582, value, true);
				this.AddAnlgMultiEdgeRefTrigSrcsRequest();
			}
			public void ResetAnlgMultiEdgeRefTrigSrcs()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12582);
			}
			public void AddAnlgMultiEdgeRefTrigSlopesRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12583, "");
			}
			
			/// <summary>
			/// Reads 12583 as a whole Slope1 array in one call; there is no per-element access.
			/// </summary>
			public void GetAnlgMultiEdgeRefTrigSlopes(out NationalInstruments.DAQmx.Api.Internal.Slope1[] data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Slope1[]>(12583, "");
			}
					
            /// <summary>
            /// Passes the array as a single value under 12583. A null or empty array goes to the
            /// builder unchanged, because nothing here inspects it.
            /// </summary>
            public void SetAnlgMultiEdgeRefTrigSlopes(NationalInstruments.DAQmx.Api.Internal.Slope1[] value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Slope1[]>(12583, value, true);
				this.AddAnlgMultiEdgeRefTrigSlopesRequest();
			}
			public void ResetAnlgMultiEdgeRefTrigSlopes()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12583);
			}
			public void AddAnlgMultiEdgeRefTrigLvlsRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12584, "");
			}
			
			/// <summary>
			/// Reads the levels, 12584, as a double array.
			/// </summary>
			public void GetAnlgMultiEdgeRefTrigLvls(out double[] data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double[]>(12584, "");
			}
					
            /// <summary>
            /// Stores the level array under 12584 with flag true, then queues it.
            /// </summary>
            public void SetAnlgMultiEdgeRefTrigLvls(double[] value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double[]>(12584, value, true);
				this.AddAnlgMultiEdgeRefTrigLvlsRequest();
			}
			public void ResetAnlgMultiEdgeRefTrigLvls()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12584);
			}
			public void AddAnlgMultiEdgeRefTrigHystsRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12585, "");
			}
			
			/// <summary>
			/// Reads the hystereses, 12585, as a double array.
			/// </summary>
			public void GetAnlgMultiEdgeRefTrigHysts(out double[] data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double[]>(12585, "");
			}
					
            /// <summary>
            /// Stores the hysteresis array under 12585 with flag true, then queues it.
            /// </summary>
            public void SetAnlgMultiEdgeRefTrigHysts(double[] value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double[]>(12585, value, true);
				this.AddAnlgMultiEdgeRefTrigHystsRequest();
			}
			public void ResetAnlgMultiEdgeRefTrigHysts()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12585);
			}
			public void AddAnlgMultiEdgeRefTrigCouplingsRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12586, "");
			}
			
			/// <summary>
			/// Reads the couplings, 12586, as a Coupling2 array.
			/// </summary>
			public void GetAnlgMultiEdgeRefTrigCouplings(out NationalInstruments.DAQmx.Api.Internal.Coupling2[] data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Coupling2[]>(12586, "");
			}
					
            /// <summary>
            /// Stores the coupling array under 12586 with flag true, then queues it.
            /// </summary>
            public void SetAnlgMultiEdgeRefTrigCouplings(NationalInstruments.DAQmx.Api.Internal.Coupling2[] value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Coupling2[]>(12586, value, true);
				this.AddAnlgMultiEdgeRefTrigCouplingsRequest();
			}
			/// <summary>
			/// Removes the couplings entry only; the other multi-edge arrays stay in the builder
			/// until their own Reset methods run.
			/// </summary>
			public void ResetAnlgMultiEdgeRefTrigCouplings()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12586);
			}
			/// <summary>
			/// Starts the analog-window group: source 5158, condition 5159, top 5161, bottom 5160,
			/// coupling 6231, filter ids 12011 to 12015. The bottom id is one below the top id.
			/// </summary>
			public void AddAnlgWinRefTrigSrcRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5158, "");
			}
			
			public void GetAnlgWinRefTrigSrc(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(5158, "");
			}
					
            /// <summary>
            /// Stores the window source under 5158 with flag true, then queues it.
            /// </summary>
            public void SetAnlgWinRefTrigSrc(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(5158, value, true);
				this.AddAnlgWinRefTrigSrcRequest();
			}
			public void ResetAnlgWinRefTrigSrc()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5158);
			}
			public void AddAnlgWinRefTrigWhenRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5159, "");
			}
			
			/// <summary>
			/// Reads condition 5159 as the WindowTriggerCondition1 enum.
			/// </summary>
			public void GetAnlgWinRefTrigWhen(out NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1>(5159, "");
			}
					
            /// <summary>
            /// Stores the condition under 5159 with flag true, then queues it.
            /// </summary>
            public void SetAnlgWinRefTrigWhen(NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1>(5159, value, true);
				this.AddAnlgWinRefTrigWhenRequest();
			}
			public void ResetAnlgWinRefTrigWhen()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5159);
			}
			public void AddAnlgWinRefTrigTopRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5161, "");
			}
			
			/// <summary>
			/// Reads the top, 5161, as a double. Top and bottom are stored under separate ids, and
			/// nothing here checks how they are ordered.
			/// </summary>
			public void GetAnlgWinRefTrigTop(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(5161, "");
			}
					
            /// <summary>
            /// Stores the top under 5161 with flag true, then queues it.
            /// </summary>
            public void SetAnlgWinRefTrigTop(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(5161, value, true);
				this.AddAnlgWinRefTrigTopRequest();
			}
			public void ResetAnlgWinRefTrigTop()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5161);
			}
			public void AddAnlgWinRefTrigBtmRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(5160, "");
			}
			
			public void GetAnlgWinRefTrigBtm(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(5160, "");
			}
					
            /// <summary>
            /// Stores the bottom under 5160 with flag true, then queues it; it is set independently
            /// of the top.
            /// </summary>
            public void SetAnlgWinRefTrigBtm(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(5160, value, true);
				this.AddAnlgWinRefTrigBtmRequest();
			}
			public void ResetAnlgWinRefTrigBtm()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(5160);
			}
			public void AddAnlgWinRefTrigCouplingRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(6231, "");
			}
			
			public void GetAnlgWinRefTrigCoupling(out NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Coupling2>(6231, "");
			}
					
            /// <summary>
            /// Stores the window coupling under 6231 with flag true, then queues it.
            /// </summary>
            public void SetAnlgWinRefTrigCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Coupling2>(6231, value, true);
				this.AddAnlgWinRefTrigCouplingRequest();
			}
			public void ResetAnlgWinRefTrigCoupling()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(6231);
			}
			public void AddAnlgWinRefTrigDigFltrEnableRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12011, "");
			}
			
			public void GetAnlgWinRefTrigDigFltrEnable(out int data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<int>(12011, "");
			}
					
            /// <summary>
            /// Stores the window filter enable under 12011 as an int, then queues it.
            /// </summary>
            public void SetAnlgWinRefTrigDigFltrEnable(int value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12011, value, true);
				this.AddAnlgWinRefTrigDigFltrEnableRequest();
			}
			public void ResetAnlgWinRefTrigDigFltrEnable()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12011);
			}
			public void AddAnlgWinRefTrigDigFltrMinPulseWidthRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12012, "");
			}
			
			public void GetAnlgWinRefTrigDigFltrMinPulseWidth(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(12012, "");
			}
					
            /// <summary>
            /// Stores the window minimum pulse width under 12012 as a double, then queues it.
            /// </summary>
            public void SetAnlgWinRefTrigDigFltrMinPulseWidth(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12012, value, true);
				this.AddAnlgWinRefTrigDigFltrMinPulseWidthRequest();
			}
			public void ResetAnlgWinRefTrigDigFltrMinPulseWidth()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12012);
			}
			public void AddAnlgWinRefTrigDigFltrTimebaseSrcRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12013, "");
			}
			
			public void GetAnlgWinRefTrigDigFltrTimebaseSrc(out string data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<string>(12013, "");
			}
					
            /// <summary>
            /// Stores the window filter timebase source under 12013 as a string, then queues it.
            /// </summary>
            public void SetAnlgWinRefTrigDigFltrTimebaseSrc(string value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<string>(12013, value, true);
				this.AddAnlgWinRefTrigDigFltrTimebaseSrcRequest();
			}
			public void ResetAnlgWinRefTrigDigFltrTimebaseSrc()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12013);
			}
			public void AddAnlgWinRefTrigDigFltrTimebaseRateRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12014, "");
			}
			
			public void GetAnlgWinRefTrigDigFltrTimebaseRate(out double data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<double>(12014, "");
			}
					
            /// <summary>
            /// Stores the window filter timebase rate under 12014 as a double, then queues it.
            /// </summary>
            public void SetAnlgWinRefTrigDigFltrTimebaseRate(double value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12014, value, true);
				this.AddAnlgWinRefTrigDigFltrTimebaseRateRequest();
			}
			public void ResetAnlgWinRefTrigDigFltrTimebaseRate()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12014);
			}
			public void AddAnlgWinRefTrigDigSyncEnableRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12015, "");
			}
			
			public void GetAnlgWinRefTrigDigSyncEnable(out int data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<int>(12015, "");
			}
					
            /// <summary>
            /// Stores the window sync enable under 12015 as an int, then queues it.
            /// </summary>
            public void SetAnlgWinRefTrigDigSyncEnable(int value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12015, value, true);
				this.AddAnlgWinRefTrigDigSyncEnableRequest();
			}
			public void ResetAnlgWinRefTrigDigSyncEnable()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(12015);
			}
			/// <summary>
			/// Queues 11969, the auto-trigger enable, which is carried as an int like the other
			/// enable values.
			/// </summary>
			public void AddRefTrigAutoTrigEnableRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(11969, "");
			}
			
			public void GetRefTrigAutoTrigEnable(out int data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<int>(11969, "");
			}
					
            /// <summary>
            /// Stores 11969 with flag true, then queues it.
            /// </summary>
            public void SetRefTrigAutoTrigEnable(int value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<int>(11969, value, true);
				this.AddRefTrigAutoTrigEnableRequest();
			}
			public void ResetRefTrigAutoTrigEnable()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(11969);
			}
			/// <summary>
			/// Queues 11970; it is paired with 11969 but has its own id and its own setter.
			/// </summary>
			public void AddRefTrigAutoTriggeredRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(11970, "");
			}
			
			public void GetRefTrigAutoTriggered(out int data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<int>(11970, "");
			}
					
            /// <summary>
            /// Stores 11970 with flag false and still queues the query. It is the only flag-false
            /// attribute besides the terminal that also gets a request.
            /// </summary>
            public void SetRefTrigAutoTriggered(int value)
			{
				this.jsonTaskConfigurationBuilder.AddTaskAttribute<int>(11970, value, false);
				this.AddRefTrigAutoTriggeredRequest();
			}
			/// <summary>
			/// Removes attribute 11970 from the configuration builder.
			/// </summary>
			public void ResetRefTrigAutoTriggered()
			{
				this.jsonTaskConfigurationBuilder.RemoveTaskAttribute(11970);
			}
			/// <summary>
			/// Queues 12590, the timestamp enable, for querying.
			/// </summary>
			public void AddRefTrigTimestampEnableRequest()
			{
				this.jsonTaskQueryManager.AddQueryAttribute(12590, "");
			}
			
			/// <summary>
			/// Reads 12590 as an int from the query manager; no method in this class writes 12590
			/// to the configuration builder.
			/// </summary>
			public void GetRefTrigTimestampEnable(out int data)
			{
				data = this.jsonTaskQueryManager.GetAttributeValue<int>(12590, "");
			}
        }
		
    }

} 
