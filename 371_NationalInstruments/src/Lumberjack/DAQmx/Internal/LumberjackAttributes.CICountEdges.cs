using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using Attributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Provides the API to configure and query attributes.
    /// </summary>
    internal partial class LumberjackAttributes
    #region GeneratedCodeRegionIdentifier
    {
        #region Generated Attribute Classes
        /// <summary>
        /// Provides the API to configure and query channel attributes.
        /// </summary>
        public partial class ChannelAttributes
        {
            #region CICountEdgesCountReset
            /// <summary>
            /// Specifies the minimum pulse width the filter accepts
            /// </summary>
            public void ResetCICountEdgesCountResetDigFltrMinPulseWidth(string activeChannel)
            {
                // Removes only the stored value for this channel. No query request is added or
                // withdrawn here.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesCountResetDigFltrMinPulseWidth,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesCountResetDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                // The channel string is passed through unchanged. When no argument is given, the
                // default from the signature is forwarded as is, with no check or substitution
                // here.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesCountResetDigFltrTimebaseSrc, activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesCountResetDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                // The value comes back typed as string. This must stay the same type as the value
                // passed to Set, or the typed lookup reads the attribute as a different type than
                // it was stored.
                data = jsonTaskQueryManager.GetAttributeValue<string>(Attributes.CICountEdgesCountResetDigFltrTimebaseSrc, activeChannel);
            }

            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesCountResetDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                // Channels are queued one at a time, in the order the sequence gives them. An
                // empty sequence queues nothing, a null sequence throws when the loop starts, and
                // a repeated name is queued once for each time it appears.
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesCountResetDigFltrTimebaseSrcRequest(i);
                }
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase
            /// </summary>  
            public Dictionary<string, string> GetAllCICountEdgesCountResetDigFltrTimebaseSrc()
            {
                // Returns every value the query manager holds for this attribute, keyed by string,
                // with values typed as string to match the Get overload.
                return jsonTaskQueryManager.GetAttributeValues<string>(Attributes.CICountEdgesCountResetDigFltrTimebaseSrc);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase
            /// </summary>
            public void SetCICountEdgesCountResetDigFltrTimebaseSrc(string activeChannel, string value)
            {
                // The value is stored in the task configuration before the read-back request is
                // queued. A later Get or GetAll call can then return this channel's value without
                // the caller registering the query separately.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesCountResetDigFltrTimebaseSrc, value, true, activeChannel);
                // The single-channel request overload runs after the store, so the queued query
                // names the same channel string the value was written under.
                AddCICountEdgesCountResetDigFltrTimebaseSrcRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase
            /// </summary>
            public void ResetCICountEdgesCountResetDigFltrTimebaseSrc(string activeChannel)
            {
                // Reset removes the stored value but leaves any query request from an earlier Set
                // in place. After this call, a Get goes through the query manager for an attribute
                // the configuration no longer holds.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesCountResetDigFltrTimebaseSrc,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the rate of the signal the device uses for pulse width measurements
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesCountResetDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesCountResetDigFltrTimebaseRate, activeChannel);
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for pulse width measurements
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesCountResetDigFltrTimebaseRate(string activeChannel, out double data)
            {
                // Read as double, the same type Set stores. Changing one side without the other
                // breaks the typed lookup.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CICountEdgesCountResetDigFltrTimebaseRate, activeChannel);
            }

            /// <summary>
            /// Specifies the rate of the signal the device uses for pulse width measurements
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesCountResetDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                // One request per channel, in sequence order. Duplicates are not filtered out, and
                // a null sequence throws at the foreach.
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesCountResetDigFltrTimebaseRateRequest(i);
                }
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for pulse width measurements
            /// </summary>  
            public Dictionary<string, double> GetAllCICountEdgesCountResetDigFltrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CICountEdgesCountResetDigFltrTimebaseRate);
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for pulse width measurements
            /// </summary>
            public void SetCICountEdgesCountResetDigFltrTimebaseRate(string activeChannel, double value)
            {
                // The rate is stored as a double with no range check here, so zero or negative
                // values reach the configuration unchanged.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesCountResetDigFltrTimebaseRate, value, true, activeChannel);
                AddCICountEdgesCountResetDigFltrTimebaseRateRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for pulse width measurements
            /// </summary>
            public void ResetCICountEdgesCountResetDigFltrTimebaseRate(string activeChannel)
            {
                // Removes only the stored rate. Any query request queued by an earlier Set stays
                // registered.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesCountResetDigFltrTimebaseRate,
                    activeChannel);

            }

            /// <summary>
            /// Specifies whether to synchronize recognition of transitions in the signal with the internal timebase
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesCountResetDigSyncEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesCountResetDigSyncEnable, activeChannel);
            }
            /// <summary>
            /// Specifies whether to synchronize recognition of transitions in the signal with the internal timebase
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesCountResetDigSyncEnable(string activeChannel, out int data)
            {
                // Read back as int to match the stored type. Callers testing for "enabled" must
                // compare integers themselves.
                data = jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CICountEdgesCountResetDigSyncEnable, activeChannel);
            }

            /// <summary>
            /// Specifies whether to synchronize recognition of transitions in the signal with the internal timebase
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesCountResetDigSyncEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesCountResetDigSyncEnableRequest(i);
                }
            }
            /// <summary>
            /// Specifies whether to synchronize recognition of transitions in the signal with the internal timebase
            /// </summary>  
            public Dictionary<string, int> GetAllCICountEdgesCountResetDigSyncEnable()
            {
                // Values in the result are ints, not bools, matching the type Set writes for this
                // flag.
                return jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CICountEdgesCountResetDigSyncEnable);
            }
            /// <summary>
            /// Specifies whether to synchronize recognition of transitions in the signal with the internal timebase
            /// </summary>
            public void SetCICountEdgesCountResetDigSyncEnable(string activeChannel, int value)
            {
                // The enable flag is an int, not a bool. Whatever integer the caller passes is
                // stored as given, and nothing here limits it to zero or one.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesCountResetDigSyncEnable, value, true, activeChannel);
                AddCICountEdgesCountResetDigSyncEnableRequest(activeChannel);
            }
            /// <summary>
            /// Specifies whether to synchronize recognition of transitions in the signal with the internal timebase
            /// </summary>
            public void ResetCICountEdgesCountResetDigSyncEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesCountResetDigSyncEnable,
                    activeChannel);

            }

            /// <summary>
            /// Specifies on which edge of the signal to begin measurement. Use DAQmx_Val_Rising for the rising edge and DAQmx_Val_Falling for the falling edge
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesCountResetActiveEdgeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesCountResetActiveEdge, activeChannel);
            }
            /// <summary>
            /// Specifies on which edge of the signal to begin measurement. Use DAQmx_Val_Rising for the rising edge and DAQmx_Val_Falling for the falling edge
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesCountResetActiveEdge(string activeChannel, out Edge1 data)
            {
                // Typed as Edge1, so the read uses the same enum type the setter writes.
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>(Attributes.CICountEdgesCountResetActiveEdge, activeChannel);
            }

            /// <summary>
            /// Specifies on which edge of the signal to begin measurement. Use DAQmx_Val_Rising for the rising edge and DAQmx_Val_Falling for the falling edge
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesCountResetActiveEdgeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesCountResetActiveEdgeRequest(i);
                }
            }
            /// <summary>
            /// Specifies on which edge of the signal to begin measurement. Use DAQmx_Val_Rising for the rising edge and DAQmx_Val_Falling for the falling edge
            /// </summary>  
            public Dictionary<string, Edge1> GetAllCICountEdgesCountResetActiveEdge()
            {
                return jsonTaskQueryManager.GetAttributeValues<Edge1>(Attributes.CICountEdgesCountResetActiveEdge);
            }
            /// <summary>
            /// Specifies on which edge of the signal to begin measurement. Use DAQmx_Val_Rising for the rising edge and DAQmx_Val_Falling for the falling edge
            /// </summary>
            public void SetCICountEdgesCountResetActiveEdge(string activeChannel, Edge1 value)
            {
                // Edge1 is stored as the enum value passed in. An undefined numeric cast of Edge1
                // is not rejected here.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesCountResetActiveEdge, value, true, activeChannel);
                AddCICountEdgesCountResetActiveEdgeRequest(activeChannel);
            }
            /// <summary>
            /// Specifies on which edge of the signal to begin measurement. Use DAQmx_Val_Rising for the rising edge and DAQmx_Val_Falling for the falling edge
            /// </summary>
            public void ResetCICountEdgesCountResetActiveEdge(string activeChannel)
            {
                // Clears the stored edge for this channel only. Other channels' values for the
                // same attribute are untouched.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesCountResetActiveEdge,
                    activeChannel);

            }

			#endregion

            #region CICountEdgesGate
            /// <summary>
            /// Specifies whether to enable the gate pin for the measurement
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateEnable, activeChannel);
            }
            /// <summary>
            /// Specifies whether to enable the gate pin for the measurement
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateEnable(string activeChannel, out int data)
            {
                // Read as int to match SetCICountEdgesGateEnable.
                data = jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CICountEdgesGateEnable, activeChannel);
            }

            /// <summary>
            /// Specifies whether to enable the gate pin for the measurement
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateEnableRequest(i);
                }
            }
            /// <summary>
            /// Specifies whether to enable the gate pin for the measurement
            /// </summary>  
            public Dictionary<string, int> GetAllCICountEdgesGateEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CICountEdgesGateEnable);
            }
            /// <summary>
            /// Specifies whether to enable the gate pin for the measurement
            /// </summary>
            public void SetCICountEdgesGateEnable(string activeChannel, int value)
            {
                // Gate enable is an int flag like the other enables in this class. It is stored as
                // given, then queued for read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateEnable, value, true, activeChannel);
                AddCICountEdgesGateEnableRequest(activeChannel);
            }
            /// <summary>
            /// Specifies whether to enable the gate pin for the measurement
            /// </summary>
            public void ResetCICountEdgesGateEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateEnable,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the input terminal for the gate pin for the measurement. A different option is chosen using the DAQmx_CI_CountEdges_Gate_LogicLvlBehavior property.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateTermRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateTerminal, activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal for the gate pin for the measurement. A different option is chosen using the DAQmx_CI_CountEdges_Gate_LogicLvlBehavior property.
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateTerm(string activeChannel, out string data)
            {
                // The string type must match the type SetCICountEdgesGateTerm stores.
                data = jsonTaskQueryManager.GetAttributeValue<string>(Attributes.CICountEdgesGateTerminal, activeChannel);
            }

            /// <summary>
            /// Specifies the input terminal for the gate pin for the measurement. A different option is chosen using the DAQmx_CI_CountEdges_Gate_LogicLvlBehavior property.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateTermRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateTermRequest(i);
                }
            }
            /// <summary>
            /// Specifies the input terminal for the gate pin for the measurement. A different option is chosen using the DAQmx_CI_CountEdges_Gate_LogicLvlBehavior property.
            /// </summary>  
            public Dictionary<string, string> GetAllCICountEdgesGateTerm()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(Attributes.CICountEdgesGateTerminal);
            }
            /// <summary>
            /// Specifies the input terminal for the gate pin for the measurement. A different option is chosen using the DAQmx_CI_CountEdges_Gate_LogicLvlBehavior property.
            /// </summary>
            public void SetCICountEdgesGateTerm(string activeChannel, string value)
            {
                // The terminal name is stored as an unvalidated string. A null or empty value is
                // handed to the configuration builder as is.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateTerminal, value, true, activeChannel);
                AddCICountEdgesGateTermRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal for the gate pin for the measurement. A different option is chosen using the DAQmx_CI_CountEdges_Gate_LogicLvlBehavior property.
            /// </summary>
            public void ResetCICountEdgesGateTerm(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateTerminal,
                    activeChannel);

            }

            /// <summary>
            /// Specifies logic level behavior of the gate pin for the measurement
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateTermCfgRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateTermCfg, activeChannel);
            }
            /// <summary>
            /// Specifies logic level behavior of the gate pin for the measurement
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                // Read as InputTermCfg2, the type the setter stores.
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(Attributes.CICountEdgesGateTermCfg, activeChannel);
            }

            /// <summary>
            /// Specifies logic level behavior of the gate pin for the measurement
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateTermCfgRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateTermCfgRequest(i);
                }
            }
            /// <summary>
            /// Specifies logic level behavior of the gate pin for the measurement
            /// </summary>  
            public Dictionary<string, InputTermCfg2> GetAllCICountEdgesGateTermCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(Attributes.CICountEdgesGateTermCfg);
            }
            /// <summary>
            /// Specifies logic level behavior of the gate pin for the measurement
            /// </summary>
            public void SetCICountEdgesGateTermCfg(string activeChannel, InputTermCfg2 value)
            {
                // InputTermCfg2 is stored as passed. The same enum type is used for the duty-cycle
                // terminal configuration, so a change to that type affects both attributes.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateTermCfg, value, true, activeChannel);
                AddCICountEdgesGateTermCfgRequest(activeChannel);
            }
            /// <summary>
            /// Specifies logic level behavior of the gate pin for the measurement
            /// </summary>
            public void ResetCICountEdgesGateTermCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateTermCfg,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the logic level behavior of the gate pin for the measurement
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateLogicLvlBehaviorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateLogicLvlBehavior, activeChannel);
            }
            /// <summary>
            /// Specifies the logic level behavior of the gate pin for the measurement
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateLogicLvlBehavior(string activeChannel, out LogicLvlBehavior data)
            {
                // Typed read that must match the LogicLvlBehavior written by the setter.
                data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(Attributes.CICountEdgesGateLogicLvlBehavior, activeChannel);
            }

            /// <summary>
            /// Specifies the logic level behavior of the gate pin for the measurement
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateLogicLvlBehaviorRequest(i);
                }
            }
            /// <summary>
            /// Specifies the logic level behavior of the gate pin for the measurement
            /// </summary>  
            public Dictionary<string, LogicLvlBehavior> GetAllCICountEdgesGateLogicLvlBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(Attributes.CICountEdgesGateLogicLvlBehavior);
            }
            /// <summary>
            /// Specifies the logic level behavior of the gate pin for the measurement
            /// </summary>
            public void SetCICountEdgesGateLogicLvlBehavior(string activeChannel, LogicLvlBehavior value)
            {
                // LogicLvlBehavior is also the type for the duty-cycle logic level, so both
                // attributes depend on this one enum.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateLogicLvlBehavior, value, true, activeChannel);
                AddCICountEdgesGateLogicLvlBehaviorRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the logic level behavior of the gate pin for the measurement
            /// </summary>
            public void ResetCICountEdgesGateLogicLvlBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateLogicLvlBehavior,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the threshold voltage at which the device recognizes a high logic level on the source terminal when the gate pin is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateThreshVoltageRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateThreshVoltage, activeChannel);
            }
            /// <summary>
            /// Specifies the threshold voltage at which the device recognizes a high logic level on the source terminal when the gate pin is enabled
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateThreshVoltage(string activeChannel, out double data)
            {
                // Read as double to match the setter.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CICountEdgesGateThreshVoltage, activeChannel);
            }

            /// <summary>
            /// Specifies the threshold voltage at which the device recognizes a high logic level on the source terminal when the gate pin is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateThreshVoltageRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateThreshVoltageRequest(i);
                }
            }
            /// <summary>
            /// Specifies the threshold voltage at which the device recognizes a high logic level on the source terminal when the gate pin is enabled
            /// </summary>  
            public Dictionary<string, double> GetAllCICountEdgesGateThreshVoltage()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CICountEdgesGateThreshVoltage);
            }
            /// <summary>
            /// Specifies the threshold voltage at which the device recognizes a high logic level on the source terminal when the gate pin is enabled
            /// </summary>
            public void SetCICountEdgesGateThreshVoltage(string activeChannel, double value)
            {
                // The threshold is stored as a double in whatever unit the caller uses. No range
                // or sign check is made here.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateThreshVoltage, value, true, activeChannel);
                AddCICountEdgesGateThreshVoltageRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the threshold voltage at which the device recognizes a high logic level on the source terminal when the gate pin is enabled
            /// </summary>      
            public void ResetCICountEdgesGateThreshVoltage(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateThreshVoltage,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the amount the device requires the input signal on the gate pin to change before recognizing a high or low logic level.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateHystRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateHyst, activeChannel);
            }
            /// <summary>
            /// Specifies the amount the device requires the input signal on the gate pin to change before recognizing a high or low logic level.
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateHyst(string activeChannel, out double data)
            {
                // Read as double, matching SetCICountEdgesGateHyst.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CICountEdgesGateHyst, activeChannel);
            }

            /// <summary>
            /// Specifies the amount the device requires the input signal on the gate pin to change before recognizing a high or low logic level.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateHystRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateHystRequest(i);
                }
            }
            /// <summary>
            /// Specifies the amount the device requires the input signal on the gate pin to change before recognizing a high or low logic level.
            /// </summary>  
            public Dictionary<string, double> GetAllCICountEdgesGateHyst()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CICountEdgesGateHyst);
            }
            /// <summary>
            /// Specifies the amount the device requires the input signal on the gate pin to change before recognizing a high or low logic level.
            /// </summary>
            public void SetCICountEdgesGateHyst(string activeChannel, double value)
            {
                // The hysteresis is stored as a double with no check that it is non-negative.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateHyst, value, true, activeChannel);
                AddCICountEdgesGateHystRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the amount the device requires the input signal on the gate pin to change before recognizing a high or low logic level.
            /// </summary>      
            public void ResetCICountEdgesGateHyst(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateHyst,
                    activeChannel);

            }

            /// <summary>
            /// Specifies whether to apply a digital filter to the source terminal when the gate pin is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateDigFltrEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateDigFltrEnable, activeChannel);
            }
            /// <summary>
            /// Specifies whether to apply a digital filter to the source terminal when the gate pin is enabled
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateDigFltrEnable(string activeChannel, out int data)
            {
                // Read as int, matching the setter.
                data = jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CICountEdgesGateDigFltrEnable, activeChannel);
            }

            /// <summary>
            /// Specifies whether to apply a digital filter to the source terminal when the gate pin is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateDigFltrEnableRequest(i);
                }
            }
            /// <summary>
            /// Specifies whether to apply a digital filter to the source terminal when the gate pin is enabled
            /// </summary>  
            public Dictionary<string, int> GetAllCICountEdgesGateDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CICountEdgesGateDigFltrEnable);
            }
            /// <summary>
            /// Specifies whether to apply a digital filter to the source terminal when the gate pin is enabled
            /// </summary>
            public void SetCICountEdgesGateDigFltrEnable(string activeChannel, int value)
            {
                // An int flag stored unchanged. The pulse-width, timebase source and timebase rate
                // attributes below are stored independently of this flag; setting them does not
                // enable the filter.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateDigFltrEnable, value, true, activeChannel);
                AddCICountEdgesGateDigFltrEnableRequest(activeChannel);
            }
            /// <summary>
            /// Specifies whether to apply a digital filter to the source terminal when the gate pin is enabled
            /// </summary>
            public void ResetCICountEdgesGateDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateDigFltrEnable,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateDigFltrMinPulseWidthRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateDigFltrMinPulseWidth, activeChannel);
            }
            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateDigFltrMinPulseWidth(string activeChannel, out double data)
            {
                // Read as double to match the setter.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CICountEdgesGateDigFltrMinPulseWidth, activeChannel);
            }

            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateDigFltrMinPulseWidthRequest(i);
                }
            }
            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled
            /// </summary>  
            public Dictionary<string, double> GetAllCICountEdgesGateDigFltrMinPulseWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CICountEdgesGateDigFltrMinPulseWidth);
            }
            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled
            /// </summary>
            public void SetCICountEdgesGateDigFltrMinPulseWidth(string activeChannel, double value)
            {
                // Stored even when the gate filter enable flag is not set. This method does not
                // check that flag.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateDigFltrMinPulseWidth, value, true, activeChannel);
                AddCICountEdgesGateDigFltrMinPulseWidthRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled
            /// </summary>
            public void ResetCICountEdgesGateDigFltrMinPulseWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateDigFltrMinPulseWidth,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase. This property is valid when the digital filter is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateDigFltrTimebaseSrc, activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase. This property is valid when the digital filter is enabled
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                // Read as string, matching the setter.
                data = jsonTaskQueryManager.GetAttributeValue<string>(Attributes.CICountEdgesGateDigFltrTimebaseSrc, activeChannel);
            }

            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase. This property is valid when the digital filter is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateDigFltrTimebaseSrcRequest(i);
                }
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase. This property is valid when the digital filter is enabled
            /// </summary>  
            public Dictionary<string, string> GetAllCICountEdgesGateDigFltrTimebaseSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(Attributes.CICountEdgesGateDigFltrTimebaseSrc);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase. This property is valid when the digital filter is enabled
            /// </summary>
            public void SetCICountEdgesGateDigFltrTimebaseSrc(string activeChannel, string value)
            {
                // The timebase source is a free-form string and is not checked against the filter
                // enable flag.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateDigFltrTimebaseSrc, value, true, activeChannel);
                AddCICountEdgesGateDigFltrTimebaseSrcRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase. This property is valid when the digital filter is enabled
            /// </summary>
            public void ResetCICountEdgesGateDigFltrTimebaseSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateDigFltrTimebaseSrc,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateDigFltrTimebaseRate, activeChannel);
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateDigFltrTimebaseRate(string activeChannel, out double data)
            {
                // Read as double, matching SetCICountEdgesGateDigFltrTimebaseRate.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CICountEdgesGateDigFltrTimebaseRate, activeChannel);
            }

            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateDigFltrTimebaseRateRequest(i);
                }
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled
            /// </summary>  
            public Dictionary<string, double> GetAllCICountEdgesGateDigFltrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CICountEdgesGateDigFltrTimebaseRate);
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled
            /// </summary>
            public void SetCICountEdgesGateDigFltrTimebaseRate(string activeChannel, double value)
            {
                // The rate is stored as a double with no range check, whatever the filter enable
                // flag holds.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateDigFltrTimebaseRate, value, true, activeChannel);
                AddCICountEdgesGateDigFltrTimebaseRateRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled
            /// </summary>
            public void ResetCICountEdgesGateDigFltrTimebaseRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateDigFltrTimebaseRate,
                    activeChannel);

            }

            /// <summary>
            /// Specifies what signal the measurement uses as gate when counting edges
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateWhenRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICountEdgesGateWhen, activeChannel);
            }
            /// <summary>
            /// Specifies what signal the measurement uses as gate when counting edges
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCICountEdgesGateWhen(string activeChannel, out Level1 data)
            {
                // Read as Level1 to match the setter.
                data = jsonTaskQueryManager.GetAttributeValue<Level1>(Attributes.CICountEdgesGateWhen, activeChannel);
            }

            /// <summary>
            /// Specifies what signal the measurement uses as gate when counting edges
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCICountEdgesGateWhenRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCICountEdgesGateWhenRequest(i);
                }
            }
            /// <summary>
            /// Specifies what signal the measurement uses as gate when counting edges
            /// </summary>  
            public Dictionary<string, Level1> GetAllCICountEdgesGateWhen()
            {
                return jsonTaskQueryManager.GetAttributeValues<Level1>(Attributes.CICountEdgesGateWhen);
            }
            /// <summary>
            /// Specifies what signal the measurement uses as gate when counting edges
            /// </summary>
            public void SetCICountEdgesGateWhen(string activeChannel, Level1 value)
            {
                // Level1 is stored as the enum value given. Undefined casts are not rejected here.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICountEdgesGateWhen, value, true, activeChannel);
                AddCICountEdgesGateWhenRequest(activeChannel);
            }
            /// <summary>
            /// Specifies what signal the measurement uses as gate when counting edges
            /// </summary>
            public void ResetCICountEdgesGateWhen(string activeChannel)
            {
                // Removes only the stored Level1 value. Query registrations are left as they are.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CICountEdgesGateWhen,
                    activeChannel);

            }

			#endregion

            #region CIDutyCycle
            /// <summary>
            /// Specifies the input terminal of the signal to measure
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleTermRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDutyCycleTerm, activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to measure
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCIDutyCycleTerm(string activeChannel, out string data)
            {
                // Read as string, matching the setter.
                data = jsonTaskQueryManager.GetAttributeValue<string>(Attributes.CIDutyCycleTerm, activeChannel);
            }

            /// <summary>
            /// Specifies the input terminal of the signal to measure
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleTermRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCIDutyCycleTermRequest(i);
                }
            }
            /// <summary>
            /// Specifies the input terminal of the signal to measure
            /// </summary>  
            public Dictionary<string, string> GetAllCIDutyCycleTerm()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(Attributes.CIDutyCycleTerm);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to measure
            /// </summary>
            public void SetCIDutyCycleTerm(string activeChannel, string value)
            {
                // The duty-cycle input terminal is stored as an unvalidated string, then queued
                // for read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDutyCycleTerm, value, true, activeChannel);
                AddCIDutyCycleTermRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to measure
            /// </summary>
            public void ResetCIDutyCycleTerm(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CIDutyCycleTerm,
                    activeChannel);

            }

            /// <summary>
            /// Specifies logic level behavior of the input terminal
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleTermCfgRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDutyCycleTermCfg, activeChannel);
            }
            /// <summary>
            /// Specifies logic level behavior of the input terminal
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCIDutyCycleTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                // Read as InputTermCfg2 to match the setter.
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(Attributes.CIDutyCycleTermCfg, activeChannel);
            }

            /// <summary>
            /// Specifies logic level behavior of the input terminal
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleTermCfgRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCIDutyCycleTermCfgRequest(i);
                }
            }
            /// <summary>
            /// Specifies logic level behavior of the input terminal
            /// </summary>  
            public Dictionary<string, InputTermCfg2> GetAllCIDutyCycleTermCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(Attributes.CIDutyCycleTermCfg);
            }
            /// <summary>
            /// Specifies logic level behavior of the input terminal
            /// </summary>
            public void SetCIDutyCycleTermCfg(string activeChannel, InputTermCfg2 value)
            {
                // Uses the same InputTermCfg2 type as the count-edges gate terminal configuration.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDutyCycleTermCfg, value, true, activeChannel);
                AddCIDutyCycleTermCfgRequest(activeChannel);
            }
            /// <summary>
            /// Specifies logic level behavior of the input terminal
            /// </summary>
            public void ResetCIDutyCycleTermCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CIDutyCycleTermCfg,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the logic level behavior of the input terminal.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleLogicLvlBehaviorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDutyCycleLogicLvlBehavior, activeChannel);
            }
            /// <summary>
            /// Specifies the logic level behavior of the input terminal.
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCIDutyCycleLogicLvlBehavior(string activeChannel, out LogicLvlBehavior data)
            {
                // Read as LogicLvlBehavior to match the setter.
                data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(Attributes.CIDutyCycleLogicLvlBehavior, activeChannel);
            }

            /// <summary>
            /// Specifies the logic level behavior of the input terminal.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCIDutyCycleLogicLvlBehaviorRequest(i);
                }
            }
            /// <summary>
            /// Specifies the logic level behavior of the input terminal.
            /// </summary>  
            public Dictionary<string, LogicLvlBehavior> GetAllCIDutyCycleLogicLvlBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(Attributes.CIDutyCycleLogicLvlBehavior);
            }
            /// <summary>
            /// Specifies the logic level behavior of the input terminal.
            /// </summary>
            public void SetCIDutyCycleLogicLvlBehavior(string activeChannel, LogicLvlBehavior value)
            {
                // Uses the same LogicLvlBehavior type as the count-edges gate.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDutyCycleLogicLvlBehavior, value, true, activeChannel);
                AddCIDutyCycleLogicLvlBehaviorRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the logic level behavior of the input terminal.
            /// </summary>
            public void ResetCIDutyCycleLogicLvlBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CIDutyCycleLogicLvlBehavior,
                    activeChannel);

            }

            /// <summary>
            /// Specifies whether to apply a digital filter to the measurement.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleDigFltrEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDutyCycleDigFltrEnable, activeChannel);
            }
            /// <summary>
            /// Specifies whether to apply a digital filter to the measurement.
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCIDutyCycleDigFltrEnable(string activeChannel, out int data)
            {
                // Read as int, matching the setter.
                data = jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CIDutyCycleDigFltrEnable, activeChannel);
            }

            /// <summary>
            /// Specifies whether to apply a digital filter to the measurement.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCIDutyCycleDigFltrEnableRequest(i);
                }
            }
            /// <summary>
            /// Specifies whether to apply a digital filter to the measurement.
            /// </summary>  
            public Dictionary<string, int> GetAllCIDutyCycleDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CIDutyCycleDigFltrEnable);
            }
            /// <summary>
            /// Specifies whether to apply a digital filter to the measurement.
            /// </summary>
            public void SetCIDutyCycleDigFltrEnable(string activeChannel, int value)
            {
                // The filter enable is an int flag. The filter settings below are stored whatever
                // value it holds.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDutyCycleDigFltrEnable, value, true, activeChannel);
                AddCIDutyCycleDigFltrEnableRequest(activeChannel);
            }
            /// <summary>
            /// Specifies whether to apply a digital filter to the measurement.
            /// </summary>
            public void ResetCIDutyCycleDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CIDutyCycleDigFltrEnable,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleDigFltrMinPulseWidthRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDutyCycleDigFltrMinPulseWidth, activeChannel);
            }
            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled.
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCIDutyCycleDigFltrMinPulseWidth(string activeChannel, out double data)
            {
                // Read as double to match the setter.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIDutyCycleDigFltrMinPulseWidth, activeChannel);
            }

            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCIDutyCycleDigFltrMinPulseWidthRequest(i);
                }
            }
            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled.
            /// </summary>  
            public Dictionary<string, double> GetAllCIDutyCycleDigFltrMinPulseWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIDutyCycleDigFltrMinPulseWidth);
            }
            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled.
            /// </summary>
            public void SetCIDutyCycleDigFltrMinPulseWidth(string activeChannel, double value)
            {
                // Stored as a double with no check against the duty-cycle filter enable flag.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDutyCycleDigFltrMinPulseWidth, value, true, activeChannel);
                AddCIDutyCycleDigFltrMinPulseWidthRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the minimum pulse width the filter accepts. This property is valid when the digital filter is enabled.
            /// </summary>
            public void ResetCIDutyCycleDigFltrMinPulseWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CIDutyCycleDigFltrMinPulseWidth,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase for the measurement when the digital filter is enabled.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDutyCycleDigFltrTimebaseSrc, activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase for the measurement when the digital filter is enabled.
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCIDutyCycleDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                // Read as string, matching the setter.
                data = jsonTaskQueryManager.GetAttributeValue<string>(Attributes.CIDutyCycleDigFltrTimebaseSrc, activeChannel);
            }

            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase for the measurement when the digital filter is enabled.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCIDutyCycleDigFltrTimebaseSrcRequest(i);
                }
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase for the measurement when the digital filter is enabled.
            /// </summary>  
            public Dictionary<string, string> GetAllCIDutyCycleDigFltrTimebaseSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(Attributes.CIDutyCycleDigFltrTimebaseSrc);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase for the measurement when the digital filter is enabled.
            /// </summary>
            public void SetCIDutyCycleDigFltrTimebaseSrc(string activeChannel, string value)
            {
                // The timebase source string is stored as given, with no check against the filter
                // flag.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDutyCycleDigFltrTimebaseSrc, value, true, activeChannel);
                AddCIDutyCycleDigFltrTimebaseSrcRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the input terminal of the signal to use as the timebase for the measurement when the digital filter is enabled.
            /// </summary>
            public void ResetCIDutyCycleDigFltrTimebaseSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CIDutyCycleDigFltrTimebaseSrc,
                    activeChannel);

            }

            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDutyCycleDigFltrTimebaseRate, activeChannel);
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled.
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCIDutyCycleDigFltrTimebaseRate(string activeChannel, out double data)
            {
                // Read as double, matching SetCIDutyCycleDigFltrTimebaseRate.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIDutyCycleDigFltrTimebaseRate, activeChannel);
            }

            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCIDutyCycleDigFltrTimebaseRateRequest(i);
                }
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled.
            /// </summary>  
            public Dictionary<string, double> GetAllCIDutyCycleDigFltrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIDutyCycleDigFltrTimebaseRate);
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled.
            /// </summary>
            public void SetCIDutyCycleDigFltrTimebaseRate(string activeChannel, double value)
            {
                // The rate double is stored without a range check.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDutyCycleDigFltrTimebaseRate, value, true, activeChannel);
                AddCIDutyCycleDigFltrTimebaseRateRequest(activeChannel);
            }
            /// <summary>
            /// Specifies the rate of the signal the device uses for digital filtering. This property is valid when the digital filter is enabled.
            /// </summary>
            public void ResetCIDutyCycleDigFltrTimebaseRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CIDutyCycleDigFltrTimebaseRate,
                    activeChannel);

            }

            /// <summary>
            /// Specifies on which edge of the measurement signal to begin the measurement.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleStartingEdgeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDutyCycleStartingEdge, activeChannel);
            }
            /// <summary>
            /// Specifies on which edge of the measurement signal to begin the measurement.
            /// </summary>  
            /// <param name="activeChannel">activeChannel</param>
            /// <param name="data">data</param>
            public void GetCIDutyCycleStartingEdge(string activeChannel, out Edge1 data)
            {
                // Read as Edge1 to match the setter.
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>(Attributes.CIDutyCycleStartingEdge, activeChannel);
            }

            /// <summary>
            /// Specifies on which edge of the measurement signal to begin the measurement.
            /// </summary>            
            /// <param name="activeChannel">activeChannel</param>
            public void AddCIDutyCycleStartingEdgeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCIDutyCycleStartingEdgeRequest(i);
                }
            }
            /// <summary>
            /// Specifies on which edge of the measurement signal to begin the measurement.
            /// </summary>  
            public Dictionary<string, Edge1> GetAllCIDutyCycleStartingEdge()
            {
                return jsonTaskQueryManager.GetAttributeValues<Edge1>(Attributes.CIDutyCycleStartingEdge);
            }
            /// <summary>
            /// Specifies on which edge of the measurement signal to begin the measurement.
            /// </summary>
            public void SetCIDutyCycleStartingEdge(string activeChannel, Edge1 value)
            {
                // Uses Edge1, the same enum as the count-reset active edge, so a change to Edge1
                // affects both attributes.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDutyCycleStartingEdge, value, true, activeChannel);
                AddCIDutyCycleStartingEdgeRequest(activeChannel);
            }
            /// <summary>
            /// Specifies on which edge of the measurement signal to begin the measurement.
            /// </summary>
            public void ResetCIDutyCycleStartingEdge(string activeChannel)
            {
                // Clears only this channel's stored starting edge. Any query request queued
                // earlier is still registered.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(
                    Attributes.CIDutyCycleStartingEdge,
                    activeChannel);

            }

			#endregion
        }
        #endregion 
    }
    #endregion //GeneratedCodeRegionIdentifier
}
