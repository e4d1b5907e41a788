/*
 * Wraps per-channel analog input settings as numbered attributes, with one group of methods per
 * attribute id, and each group talks to two collaborators held by the instance. A setter stages
 * the value in jsonTaskConfigurationBuilder and then queues a read request for the same id and
 * channel on jsonTaskQueryManager. A reset removes the staged value from the builder only. Request
 * methods queue an id for one channel or for a sequence of channels, and getters read back one
 * channel's value through an out parameter, or all values for the id as a dictionary. Within each
 * group, every call uses the same id and value type.
 */
namespace NationalInstruments.Lumberjack.DAQmx.Internal {
    using System.Collections;
    using System.Collections.Generic;
    using NationalInstruments.DAQmx.Api.Internal;
    
    
    internal partial class LumberjackAttributes {
        
        public partial class ChannelAttributes {
            
            /// <summary>
            /// Stages the value for one channel and then queues a read of the same attribute. A
            /// call therefore leaves two entries behind: a pending write in
            /// jsonTaskConfigurationBuilder and a query request in jsonTaskQueryManager, both under
            /// id 12173 and the same channel string.
            /// </summary>
            public void SetAIBridgeTwoPointLinSecondPhysicalVal(string activeChannel, double value) {
                // The write is staged before the read request is queued. Both calls receive
                // activeChannel unchanged, so the queued request always names the channel that was
                // just written.
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12173, value, true, activeChannel);
                AddAIBridgeTwoPointLinSecondPhysicalValRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes only the staged write. Nothing here touches jsonTaskQueryManager, so a query
            /// request that an earlier setter call queued for this channel stays in place.
            /// </summary>
            public void ResetAIBridgeTwoPointLinSecondPhysicalVal(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12173, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12174 for reading on one channel. When the argument is a plain string, the
            /// compiler picks this overload rather than the sequence one, because string is an
            /// IEnumerable&lt;char&gt;, not an IEnumerable&lt;string&gt;. A call with no argument
            /// also lands here through the default value.
            /// </summary>
            public void AddAIBridgeTableElectricalValsRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12174, activeChannel);
            }
            
            /// <summary>
            /// Reads what the query manager holds for id 12174 and this channel, typed as double[].
            /// Because the result comes through an out parameter, data is assigned on every normal
            /// return. Any error for an unknown channel or id comes from GetAttributeValue itself.
            /// </summary>
            public void GetAIBridgeTableElectricalVals(string activeChannel, out double[] data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double[]>(12174, activeChannel);
            }
            
            /// <summary>
            /// Fans a sequence of channels out to the single-channel overload in enumeration order,
            /// one AddQueryAttribute call per element. For example, passing "a", "b", "a" makes
            /// three calls and queues "a" twice; how repeats are treated is up to the query
            /// manager.
            /// </summary>
            public void AddAIBridgeTableElectricalValsRequest(IEnumerable<string> activeChannel) {
                // If activeChannel is null, foreach throws NullReferenceException before any
                // request is queued. An empty sequence queues nothing and returns normally.
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeTableElectricalValsRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// Returns all values the query manager holds for id 12174 in one dictionary keyed by
            /// string. No channel filter is applied, unlike GetAIBridgeTableElectricalVals, which
            /// selects a single channel.
            /// </summary>
            public Dictionary<string, double[]> GetAllAIBridgeTableElectricalVals() {
                return this.jsonTaskQueryManager.GetAttributeValues<double[]>(12174);
            }
            
            /// <summary>
            /// Uses double[] as the type argument, the same one the getters for 12174 use. Changing
            /// it here alone would make the read side ask for a different type than the one that
            /// was written.
            /// </summary>
            public void SetAIBridgeTableElectricalVals(string activeChannel, double[] value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double[]>(12174, value, true, activeChannel);
                // Queuing the read right after the write means a later
                // GetAIBridgeTableElectricalVals for this channel needs no separate request call.
                AddAIBridgeTableElectricalValsRequest(activeChannel);
            }
            
            public void ResetAIBridgeTableElectricalVals(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12174, activeChannel);
            }
            
            /// <summary>
            /// Every method in this group passes 12175. That id is the only difference from the
            /// electrical-values group above, which has the same shape and the same double[] type.
            /// A mistyped id here would read or write the other table instead of this one.
            /// </summary>
            public void AddAIBridgeTablePhysicalValsRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12175, activeChannel);
            }
            
            /// <summary>
            /// Single-channel read of the physical-values array for id 12175, returned through the
            /// out parameter like the other getters.
            /// </summary>
            public void GetAIBridgeTablePhysicalVals(string activeChannel, out double[] data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double[]>(12175, activeChannel);
            }
            
            /// <summary>
            /// Same fan-out as the other sequence overloads: each element becomes one
            /// single-channel request, and a null sequence throws before any request is queued.
            /// </summary>
            public void AddAIBridgeTablePhysicalValsRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeTablePhysicalValsRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// Dictionary of double[] values for id 12175 across every key the query manager holds,
            /// not only channels queued by this instance's setters.
            /// </summary>
            public Dictionary<string, double[]> GetAllAIBridgeTablePhysicalVals() {
                return this.jsonTaskQueryManager.GetAttributeValues<double[]>(12175);
            }
            
            /// <summary>
            /// Writes the array with true as the third argument, then queues the read. The same
            /// pair of calls appears in every setter in this class.
            /// </summary>
            public void SetAIBridgeTablePhysicalVals(string activeChannel, double[] value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double[]>(12175, value, true, activeChannel);
                AddAIBridgeTablePhysicalValsRequest(activeChannel);
            }
            
            /// <summary>
            /// Drops the staged physical-values entry for this channel from the builder. The read
            /// request queued by the setter is left alone.
            /// </summary>
            public void ResetAIBridgeTablePhysicalVals(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12175, activeChannel);
            }
            
            /// <summary>
            /// Forward polynomial coefficients travel as double[] under id 12176 in every method of
            /// the group. The array length is not checked here; whatever the caller passes goes
            /// straight to the builder.
            /// </summary>
            public void AddAIBridgePolyForwardCoeffRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12176, activeChannel);
            }
            
            /// <summary>
            /// Reads the coefficient array for one channel; the type argument must stay double[] to
            /// match the setter below.
            /// </summary>
            public void GetAIBridgePolyForwardCoeff(string activeChannel, out double[] data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double[]>(12176, activeChannel);
            }
            
            /// <summary>
            /// Queues 12176 once per channel in the sequence, in order; repeated names are
            /// forwarded as they come.
            /// </summary>
            public void AddAIBridgePolyForwardCoeffRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgePolyForwardCoeffRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// Returns the forward-coefficient arrays for all keys the query manager holds under
            /// 12176, in a single call.
            /// </summary>
            public Dictionary<string, double[]> GetAllAIBridgePolyForwardCoeff() {
                return this.jsonTaskQueryManager.GetAttributeValues<double[]>(12176);
            }
            
            /// <summary>
            /// Stages the coefficients and then queues a read for the same channel. A caller that
            /// sets a value and then calls GetAllAIBridgePolyForwardCoeff will find that channel
            /// among the requested ones.
            /// </summary>
            public void SetAIBridgePolyForwardCoeff(string activeChannel, double[] value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double[]>(12176, value, true, activeChannel);
                AddAIBridgePolyForwardCoeffRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the forward coefficients staged for this channel. Other channels' staged
            /// values under 12176 are not touched, since only this channel is passed.
            /// </summary>
            public void ResetAIBridgePolyForwardCoeff(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12176, activeChannel);
            }
            
            /// <summary>
            /// Reverse coefficients use the neighbouring id 12177 with the same double[] type as
            /// the forward group. Only the id keeps the two apart, so edits must keep 12176 and
            /// 12177 on their own groups.
            /// </summary>
            public void AddAIBridgePolyReverseCoeffRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12177, activeChannel);
            }
            
            /// <summary>
            /// Reads the reverse-coefficient array for one channel from the query manager.
            /// </summary>
            public void GetAIBridgePolyReverseCoeff(string activeChannel, out double[] data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double[]>(12177, activeChannel);
            }
            
            /// <summary>
            /// Sequence form of the reverse-coefficient request. It enumerates activeChannel once
            /// and forwards each element.
            /// </summary>
            public void AddAIBridgePolyReverseCoeffRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgePolyReverseCoeffRequest(channelInterator);
                }
            }
            
            public Dictionary<string, double[]> GetAllAIBridgePolyReverseCoeff() {
                return this.jsonTaskQueryManager.GetAttributeValues<double[]>(12177);
            }
            
            /// <summary>
            /// Writes the reverse coefficients, then queues their read-back, in the same order as
            /// every other setter here.
            /// </summary>
            public void SetAIBridgePolyReverseCoeff(string activeChannel, double[] value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double[]>(12177, value, true, activeChannel);
                AddAIBridgePolyReverseCoeffRequest(activeChannel);
            }
            
            public void ResetAIBridgePolyReverseCoeff(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12177, activeChannel);
            }
            
            /// <summary>
            /// The first enum-typed attribute in this class: ChargeUnits is the type argument on
            /// the write and both reads for 12562. Reads come back as ChargeUnits rather than a raw
            /// number.
            /// </summary>
            public void AddAIChargeUnitsRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12562, activeChannel);
            }
            
            /// <summary>
            /// The out parameter is typed ChargeUnits, so callers get the enum directly without
            /// casting.
            /// </summary>
            public void GetAIChargeUnits(string activeChannel, out ChargeUnits data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<ChargeUnits>(12562, activeChannel);
            }
            
            public void AddAIChargeUnitsRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIChargeUnitsRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// One ChargeUnits per key, gathered under id 12562 by the query manager.
            /// </summary>
            public Dictionary<string, ChargeUnits> GetAllAIChargeUnits() {
                return this.jsonTaskQueryManager.GetAttributeValues<ChargeUnits>(12562);
            }
            
            /// <summary>
            /// Stages a ChargeUnits value with the same true flag used by the other enum setters,
            /// then queues its read.
            /// </summary>
            public void SetAIChargeUnits(string activeChannel, ChargeUnits value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<ChargeUnits>(12562, value, true, activeChannel);
                AddAIChargeUnitsRequest(activeChannel);
            }
            
            public void ResetAIChargeUnits(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12562, activeChannel);
            }
            
            /// <summary>
            /// Id 10627 carries an int, not a bool, on every path of this group. Callers pass and
            /// receive the raw integer.
            /// </summary>
            public void AddAIIsTEDSRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(10627, activeChannel);
            }
            
            /// <summary>
            /// Reads the int stored for 10627 on one channel; no conversion to bool happens here.
            /// </summary>
            public void GetAIIsTEDS(string activeChannel, out int data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<int>(10627, activeChannel);
            }
            
            public void AddAIIsTEDSRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIIsTEDSRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// Per-key int values for 10627, as held by the query manager.
            /// </summary>
            public Dictionary<string, int> GetAllAIIsTEDS() {
                return this.jsonTaskQueryManager.GetAttributeValues<int>(10627);
            }
            
            /// <summary>
            /// Unlike most setters in this class, this one passes false as the third argument of
            /// AddChannelAttribute; SetAITEDSUnits is the only other setter here that does. The
            /// flag's effect is decided inside the builder, so keep it unchanged when editing this
            /// group.
            /// </summary>
            public void SetAIIsTEDS(string activeChannel, int value) {
                // The write is still followed by a read request, exactly as in the setters that
                // pass true.
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<int>(10627, value, false, activeChannel);
                AddAIIsTEDSRequest(activeChannel);
            }
            
            public void ResetAIIsTEDS(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(10627, activeChannel);
            }
            
            /// <summary>
            /// String-valued attribute under id 8672, queued per channel like the numeric ones.
            /// </summary>
            public void AddAITEDSUnitsRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(8672, activeChannel);
            }
            
            /// <summary>
            /// Reads the string for 8672 on one channel. The value is handed back as
            /// GetAttributeValue returns it, with no trimming or checks here.
            /// </summary>
            public void GetAITEDSUnits(string activeChannel, out string data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<string>(8672, activeChannel);
            }
            
            public void AddAITEDSUnitsRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAITEDSUnitsRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// Dictionary of string values for 8672 across all keys the query manager holds.
            /// </summary>
            public Dictionary<string, string> GetAllAITEDSUnits() {
                return this.jsonTaskQueryManager.GetAttributeValues<string>(8672);
            }
            
            /// <summary>
            /// Second setter passing false as the third argument, matching SetAIIsTEDS. Every other
            /// setter in this class passes true.
            /// </summary>
            public void SetAITEDSUnits(string activeChannel, string value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<string>(8672, value, false, activeChannel);
                AddAITEDSUnitsRequest(activeChannel);
            }
            
            /// <summary>
            /// Only the staged builder entry for 8672 is removed; the queued read survives.
            /// </summary>
            public void ResetAITEDSUnits(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8672, activeChannel);
            }
            
            /// <summary>
            /// Coupling uses the enum Coupling1 under id 100 on every path of the group. That id is
            /// far from its neighbours numerically, so ids here do not follow the order of the
            /// methods.
            /// </summary>
            public void AddAICouplingRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(100, activeChannel);
            }
            
            /// <summary>
            /// Reads the Coupling1 value for one channel.
            /// </summary>
            public void GetAICoupling(string activeChannel, out Coupling1 data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<Coupling1>(100, activeChannel);
            }
            
            public void AddAICouplingRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAICouplingRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// All Coupling1 values for id 100, keyed by string.
            /// </summary>
            public Dictionary<string, Coupling1> GetAllAICoupling() {
                return this.jsonTaskQueryManager.GetAttributeValues<Coupling1>(100);
            }
            
            /// <summary>
            /// Writes Coupling1 with the true flag, then queues the read for the same channel.
            /// </summary>
            public void SetAICoupling(string activeChannel, Coupling1 value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<Coupling1>(100, value, true, activeChannel);
                AddAICouplingRequest(activeChannel);
            }
            
            public void ResetAICoupling(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(100, activeChannel);
            }
            
            /// <summary>
            /// Impedance is a double under id 98. Compare AIChargeUnits, whose group uses an enum:
            /// the type argument differs from group to group and must be kept consistent within
            /// each one.
            /// </summary>
            public void AddAIImpedanceRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(98, activeChannel);
            }
            
            /// <summary>
            /// Reads the impedance double for one channel through the out parameter.
            /// </summary>
            public void GetAIImpedance(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(98, activeChannel);
            }
            
            public void AddAIImpedanceRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIImpedanceRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// Returns every impedance value held for id 98.
            /// </summary>
            public Dictionary<string, double> GetAllAIImpedance() {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(98);
            }
            
            /// <summary>
            /// Stages the double and queues its read; no range check is made on the value here.
            /// </summary>
            public void SetAIImpedance(string activeChannel, double value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(98, value, true, activeChannel);
                AddAIImpedanceRequest(activeChannel);
            }
            
            public void ResetAIImpedance(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(98, activeChannel);
            }
            
            /// <summary>
            /// Terminal configuration is typed InputTermCfg under id 4247 on every path of the
            /// group.
            /// </summary>
            public void AddAITermCfgRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(4247, activeChannel);
            }
            
            /// <summary>
            /// Reads the InputTermCfg for one channel.
            /// </summary>
            public void GetAITermCfg(string activeChannel, out InputTermCfg data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<InputTermCfg>(4247, activeChannel);
            }
            
            public void AddAITermCfgRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAITermCfgRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// All InputTermCfg values for 4247 in one dictionary.
            /// </summary>
            public Dictionary<string, InputTermCfg> GetAllAITermCfg() {
                return this.jsonTaskQueryManager.GetAttributeValues<InputTermCfg>(4247);
            }
            
            /// <summary>
            /// Writes InputTermCfg and queues its read-back, in the usual write-then-request order.
            /// </summary>
            public void SetAITermCfg(string activeChannel, InputTermCfg value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<InputTermCfg>(4247, value, true, activeChannel);
                AddAITermCfgRequest(activeChannel);
            }
            
            public void ResetAITermCfg(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(4247, activeChannel);
            }
            
            /// <summary>
            /// Like AITEDSUnits, this attribute is a string, but its setter passes true rather than
            /// false. Sharing a value type does not mean sharing the flag.
            /// </summary>
            public void AddAIInputSrcRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(8600, activeChannel);
            }
            
            /// <summary>
            /// Reads the string stored for 8600 on one channel.
            /// </summary>
            public void GetAIInputSrc(string activeChannel, out string data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<string>(8600, activeChannel);
            }
            
            public void AddAIInputSrcRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIInputSrcRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// String values for 8600 across all keys.
            /// </summary>
            public Dictionary<string, string> GetAllAIInputSrc() {
                return this.jsonTaskQueryManager.GetAttributeValues<string>(8600);
            }
            
            /// <summary>
            /// Stages the string with the true flag, then queues the read for the same channel.
            /// </summary>
            public void SetAIInputSrc(string activeChannel, string value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<string>(8600, value, true, activeChannel);
                AddAIInputSrcRequest(activeChannel);
            }
            
            public void ResetAIInputSrc(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8600, activeChannel);
            }
            
            /// <summary>
            /// Resistance configuration uses the ResistanceConfiguration enum under id 6273.
            /// </summary>
            public void AddAIResistanceCfgRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(6273, activeChannel);
            }
            
            /// <summary>
            /// Reads the ResistanceConfiguration for one channel.
            /// </summary>
            public void GetAIResistanceCfg(string activeChannel, out ResistanceConfiguration data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<ResistanceConfiguration>(6273, activeChannel);
            }
            
            public void AddAIResistanceCfgRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIResistanceCfgRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// All ResistanceConfiguration values for 6273, keyed by string.
            /// </summary>
            public Dictionary<string, ResistanceConfiguration> GetAllAIResistanceCfg() {
                return this.jsonTaskQueryManager.GetAttributeValues<ResistanceConfiguration>(6273);
            }
            
            /// <summary>
            /// Writes the enum and then queues its read.
            /// </summary>
            public void SetAIResistanceCfg(string activeChannel, ResistanceConfiguration value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<ResistanceConfiguration>(6273, value, true, activeChannel);
                AddAIResistanceCfgRequest(activeChannel);
            }
            
            public void ResetAIResistanceCfg(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6273, activeChannel);
            }
            
            /// <summary>
            /// Lead wire resistance is a double under id 6126. It sits between 6124 and 6125 below,
            /// so a one-digit slip in any of these three groups would point at a neighbouring
            /// attribute.
            /// </summary>
            public void AddAILeadWireResistanceRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(6126, activeChannel);
            }
            
            /// <summary>
            /// Reads the double for 6126 on one channel.
            /// </summary>
            public void GetAILeadWireResistance(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(6126, activeChannel);
            }
            
            public void AddAILeadWireResistanceRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAILeadWireResistanceRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// All lead-wire values for 6126.
            /// </summary>
            public Dictionary<string, double> GetAllAILeadWireResistance() {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(6126);
            }
            
            /// <summary>
            /// Stages the double and queues its read-back.
            /// </summary>
            public void SetAILeadWireResistance(string activeChannel, double value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6126, value, true, activeChannel);
                AddAILeadWireResistanceRequest(activeChannel);
            }
            
            public void ResetAILeadWireResistance(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6126, activeChannel);
            }
            
            /// <summary>
            /// Bridge configuration is typed BridgeConfiguration1 under id 135 on every path of the
            /// group.
            /// </summary>
            public void AddAIBridgeCfgRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(135, activeChannel);
            }
            
            /// <summary>
            /// Reads the BridgeConfiguration1 for one channel.
            /// </summary>
            public void GetAIBridgeCfg(string activeChannel, out BridgeConfiguration1 data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<BridgeConfiguration1>(135, activeChannel);
            }
            
            public void AddAIBridgeCfgRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeCfgRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// Every BridgeConfiguration1 value held under 135.
            /// </summary>
            public Dictionary<string, BridgeConfiguration1> GetAllAIBridgeCfg() {
                return this.jsonTaskQueryManager.GetAttributeValues<BridgeConfiguration1>(135);
            }
            
            /// <summary>
            /// Writes the bridge configuration with the true flag, then queues its read.
            /// </summary>
            public void SetAIBridgeCfg(string activeChannel, BridgeConfiguration1 value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<BridgeConfiguration1>(135, value, true, activeChannel);
                AddAIBridgeCfgRequest(activeChannel);
            }
            
            public void ResetAIBridgeCfg(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(135, activeChannel);
            }
            
            /// <summary>
            /// Nominal resistance is a double under id 6124, one below the initial-voltage id 6125.
            /// </summary>
            public void AddAIBridgeNomResistanceRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(6124, activeChannel);
            }
            
            /// <summary>
            /// Reads the double for 6124 on one channel.
            /// </summary>
            public void GetAIBridgeNomResistance(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(6124, activeChannel);
            }
            
            public void AddAIBridgeNomResistanceRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeNomResistanceRequest(channelInterator);
                }
            }
            
            public Dictionary<string, double> GetAllAIBridgeNomResistance() {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(6124);
            }
            
            /// <summary>
            /// Stages the double and then requests it back for the same channel.
            /// </summary>
            public void SetAIBridgeNomResistance(string activeChannel, double value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6124, value, true, activeChannel);
                AddAIBridgeNomResistanceRequest(activeChannel);
            }
            
            public void ResetAIBridgeNomResistance(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6124, activeChannel);
            }
            
            /// <summary>
            /// Initial voltage is a double under id 6125.
            /// </summary>
            public void AddAIBridgeInitialVoltageRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(6125, activeChannel);
            }
            
            /// <summary>
            /// Reads the double for 6125 on one channel.
            /// </summary>
            public void GetAIBridgeInitialVoltage(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(6125, activeChannel);
            }
            
            public void AddAIBridgeInitialVoltageRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeInitialVoltageRequest(channelInterator);
                }
            }
            
            public Dictionary<string, double> GetAllAIBridgeInitialVoltage() {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(6125);
            }
            
            /// <summary>
            /// Writes the double, then queues the read; no unit conversion is done here.
            /// </summary>
            public void SetAIBridgeInitialVoltage(string activeChannel, double value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6125, value, true, activeChannel);
                AddAIBridgeInitialVoltageRequest(activeChannel);
            }
            
            public void ResetAIBridgeInitialVoltage(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6125, activeChannel);
            }
            
            /// <summary>
            /// Initial ratio is a double under id 12166, a separate id from initial voltage even
            /// though both are doubles.
            /// </summary>
            public void AddAIBridgeInitialRatioRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12166, activeChannel);
            }
            
            /// <summary>
            /// Reads the ratio for one channel.
            /// </summary>
            public void GetAIBridgeInitialRatio(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(12166, activeChannel);
            }
            
            public void AddAIBridgeInitialRatioRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeInitialRatioRequest(channelInterator);
                }
            }
            
            public Dictionary<string, double> GetAllAIBridgeInitialRatio() {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(12166);
            }
            
            /// <summary>
            /// Stages the ratio and queues its read-back.
            /// </summary>
            public void SetAIBridgeInitialRatio(string activeChannel, double value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12166, value, true, activeChannel);
                AddAIBridgeInitialRatioRequest(activeChannel);
            }
            
            public void ResetAIBridgeInitialRatio(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12166, activeChannel);
            }
            
            /// <summary>
            /// Shunt calibration enable is an int under id 148, like AIIsTEDS. Unlike that group,
            /// its setter passes true, so the int type does not decide the flag.
            /// </summary>
            public void AddAIBridgeShuntCalEnableRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(148, activeChannel);
            }
            
            /// <summary>
            /// Reads the int for 148 on one channel.
            /// </summary>
            public void GetAIBridgeShuntCalEnable(string activeChannel, out int data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<int>(148, activeChannel);
            }
            
            public void AddAIBridgeShuntCalEnableRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeShuntCalEnableRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// All int values for 148.
            /// </summary>
            public Dictionary<string, int> GetAllAIBridgeShuntCalEnable() {
                return this.jsonTaskQueryManager.GetAttributeValues<int>(148);
            }
            
            /// <summary>
            /// Writes the int with the true flag, then queues the read.
            /// </summary>
            public void SetAIBridgeShuntCalEnable(string activeChannel, int value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<int>(148, value, true, activeChannel);
                AddAIBridgeShuntCalEnableRequest(activeChannel);
            }
            
            public void ResetAIBridgeShuntCalEnable(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(148, activeChannel);
            }
            
            /// <summary>
            /// Shunt selection uses the ShuntCalSelect enum under id 8661.
            /// </summary>
            public void AddAIBridgeShuntCalSelectRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(8661, activeChannel);
            }
            
            /// <summary>
            /// Reads the ShuntCalSelect value for one channel.
            /// </summary>
            public void GetAIBridgeShuntCalSelect(string activeChannel, out ShuntCalSelect data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<ShuntCalSelect>(8661, activeChannel);
            }
            
            public void AddAIBridgeShuntCalSelectRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeShuntCalSelectRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// Dictionary of ShuntCalSelect values for 8661.
            /// </summary>
            public Dictionary<string, ShuntCalSelect> GetAllAIBridgeShuntCalSelect() {
                return this.jsonTaskQueryManager.GetAttributeValues<ShuntCalSelect>(8661);
            }
            
            /// <summary>
            /// Stages ShuntCalSelect, then queues the read-back.
            /// </summary>
            public void SetAIBridgeShuntCalSelect(string activeChannel, ShuntCalSelect value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<ShuntCalSelect>(8661, value, true, activeChannel);
                AddAIBridgeShuntCalSelectRequest(activeChannel);
            }
            
            public void ResetAIBridgeShuntCalSelect(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8661, activeChannel);
            }
            
            /// <summary>
            /// Source selection uses the BridgeShuntCalSource enum under id 12490.
            /// </summary>
            public void AddAIBridgeShuntCalShuntCalASrcRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12490, activeChannel);
            }
            
            /// <summary>
            /// Reads the BridgeShuntCalSource for one channel.
            /// </summary>
            public void GetAIBridgeShuntCalShuntCalASrc(string activeChannel, out BridgeShuntCalSource data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<BridgeShuntCalSource>(12490, activeChannel);
            }
            
            public void AddAIBridgeShuntCalShuntCalASrcRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeShuntCalShuntCalASrcRequest(channelInterator);
                }
            }
            
            /// <summary>
            /// Every BridgeShuntCalSource value held for 12490.
            /// </summary>
            public Dictionary<string, BridgeShuntCalSource> GetAllAIBridgeShuntCalShuntCalASrc() {
                return this.jsonTaskQueryManager.GetAttributeValues<BridgeShuntCalSource>(12490);
            }
            
            /// <summary>
            /// Writes the source enum and queues its read for the same channel.
            /// </summary>
            public void SetAIBridgeShuntCalShuntCalASrc(string activeChannel, BridgeShuntCalSource value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<BridgeShuntCalSource>(12490, value, true, activeChannel);
                AddAIBridgeShuntCalShuntCalASrcRequest(activeChannel);
            }
            
            public void ResetAIBridgeShuntCalShuntCalASrc(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12490, activeChannel);
            }
            
            /// <summary>
            /// Gain adjustment is a double under id 6463.
            /// </summary>
            public void AddAIBridgeShuntCalGainAdjustRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(6463, activeChannel);
            }
            
            /// <summary>
            /// Reads the double for 6463 on one channel.
            /// </summary>
            public void GetAIBridgeShuntCalGainAdjust(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(6463, activeChannel);
            }
            
            public void AddAIBridgeShuntCalGainAdjustRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeShuntCalGainAdjustRequest(channelInterator);
                }
            }
            
            public Dictionary<string, double> GetAllAIBridgeShuntCalGainAdjust() {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(6463);
            }
            
            /// <summary>
            /// Stages the gain adjustment value, then queues its read.
            /// </summary>
            public void SetAIBridgeShuntCalGainAdjust(string activeChannel, double value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6463, value, true, activeChannel);
                AddAIBridgeShuntCalGainAdjustRequest(activeChannel);
            }
            
            public void ResetAIBridgeShuntCalGainAdjust(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6463, activeChannel);
            }
            
            /// <summary>
            /// Ids 12152 to 12155 form a run of four double attributes, two A and two B. Only the
            /// id separates them, so each group must keep its own number.
            /// </summary>
            public void AddAIBridgeShuntCalShuntCalAResistanceRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12152, activeChannel);
            }
            
            /// <summary>
            /// Reads the double for 12152 on one channel.
            /// </summary>
            public void GetAIBridgeShuntCalShuntCalAResistance(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(12152, activeChannel);
            }
            
            public void AddAIBridgeShuntCalShuntCalAResistanceRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeShuntCalShuntCalAResistanceRequest(channelInterator);
                }
            }
            
            public Dictionary<string, double> GetAllAIBridgeShuntCalShuntCalAResistance() {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(12152);
            }
            
            /// <summary>
            /// Writes the double for 12152, then queues its read-back.
            /// </summary>
            public void SetAIBridgeShuntCalShuntCalAResistance(string activeChannel, double value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12152, value, true, activeChannel);
                AddAIBridgeShuntCalShuntCalAResistanceRequest(activeChannel);
            }
            
            public void ResetAIBridgeShuntCalShuntCalAResistance(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12152, activeChannel);
            }
            
            /// <summary>
            /// Id 12153 is the second of the A pair; its type is double like the first.
            /// </summary>
            public void AddAIBridgeShuntCalShuntCalAActualResistanceRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12153, activeChannel);
            }
            
            /// <summary>
            /// Reads the double for 12153 on one channel.
            /// </summary>
            public void GetAIBridgeShuntCalShuntCalAActualResistance(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(12153, activeChannel);
            }
            
            public void AddAIBridgeShuntCalShuntCalAActualResistanceRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeShuntCalShuntCalAActualResistanceRequest(channelInterator);
                }
            }
            
            public Dictionary<string, double> GetAllAIBridgeShuntCalShuntCalAActualResistance() {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(12153);
            }
            
            /// <summary>
            /// Stages the value for 12153 and queues its read.
            /// </summary>
            public void SetAIBridgeShuntCalShuntCalAActualResistance(string activeChannel, double value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12153, value, true, activeChannel);
                AddAIBridgeShuntCalShuntCalAActualResistanceRequest(activeChannel);
            }
            
            public void ResetAIBridgeShuntCalShuntCalAActualResistance(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12153, activeChannel);
            }
            
            /// <summary>
            /// Id 12154 is the first of the B pair, also a double.
            /// </summary>
            public void AddAIBridgeShuntCalShuntCalBResistanceRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12154, activeChannel);
            }
            
            /// <summary>
            /// Reads the double for 12154 on one channel.
            /// </summary>
            public void GetAIBridgeShuntCalShuntCalBResistance(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(12154, activeChannel);
            }
            
            public void AddAIBridgeShuntCalShuntCalBResistanceRequest(IEnumerable<string> activeChannel) {
                foreach (string channelInterator in activeChannel) {
                    this.AddAIBridgeShuntCalShuntCalBResistanceRequest(channelInterator);
                }
            }
            
            public Dictionary<string, double> GetAllAIBridgeShuntCalShuntCalBResistance() {
                return this.jsonTaskQueryManager.GetAttributeValues<double>(12154);
            }
            
            /// <summary>
            /// Writes the double for 12154 and then queues its read.
            /// </summary>
            public void SetAIBridgeShuntCalShuntCalBResistance(string activeChannel, double value) {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12154, value, true, activeChannel);
                AddAIBridgeShuntCalShuntCalBResistanceRequest(activeChannel);
            }
            
            public void ResetAIBridgeShuntCalShuntCalBResistance(string activeChannel) {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12154, activeChannel);
            }
            
            /// <summary>
            /// For 12155, this class defines only a single-channel request and a single-channel
            /// getter. Call this first and then GetAIBridgeShuntCalShuntCalBActualResistance to
            /// read the value.
            /// </summary>
            public void AddAIBridgeShuntCalShuntCalBActualResistanceRequest(string activeChannel="") {
                this.jsonTaskQueryManager.AddQueryAttribute(12155, activeChannel);
            }
            
            /// <summary>
            /// Reads the double for 12155 on one channel through the out parameter.
            /// </summary>
            public void GetAIBridgeShuntCalShuntCalBActualResistance(string activeChannel, out double data) {
                data = this.jsonTaskQueryManager.GetAttributeValue<double>(12155, activeChannel);
            }
        }
    }
}
