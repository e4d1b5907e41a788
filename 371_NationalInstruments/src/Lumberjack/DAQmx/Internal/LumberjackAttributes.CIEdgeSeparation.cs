using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        /// <summary>
        /// This class is used to configure channel level attributes.
        /// </summary>
        public partial class ChannelAttributes
        {
            //-------------------------------------------------------------------------
            // Public Methods
            //-------------------------------------------------------------------------
            public void AddCIVelocityDivRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                // Each name is forwarded on its own, in enumeration order. An empty sequence
                // queues nothing. A null sequence throws NullReferenceException at the foreach.
                // Duplicate names are passed on as many times as they appear.
                foreach (System.String channel in activeChannel)
                {
                    AddCIVelocityDivRequest(channel);
                }
            }

            ///<summary>Returns the divisor between the encoder velocity measurement time and the internal timebase of the device.</summary>
            public System.Collections.Generic.Dictionary<string, uint> GetAllCIVelocityDiv()
            {
                // The result is keyed by channel name and holds only what the query manager has
                // for attribute 12524. It covers channels whose read was queued through
                // AddCIVelocityDivRequest or SetCIVelocityDiv.
                return this.jsonTaskQueryManager.GetAttributeValues<uint>(12524);
            }

            ///<summary>Specifies the divisor between the encoder velocity measurement time and the internal timebase of the device.</summary>
            public void SetCIVelocityDiv(string activeChannel, uint value)
            {
                // A Set call does two things: it stores the value in the task configuration, then
                // queues a read-back of the same attribute for the same channel. The later Get or
                // GetAll then returns the value in effect, not just the value that was requested.
                // Every Set method below follows this order.
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(12524, value, true, activeChannel);
                AddCIVelocityDivRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCIVelocityDiv(string activeChannel)
            {
                // Reset only removes the stored value from the configuration. It neither queues
                // nor cancels a read request, so a request queued by an earlier Set stays queued.
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12524, activeChannel);
            }

            /// <summary>
            /// The empty-string default is passed through unchanged to the query manager. This
            /// class gives it no meaning of its own.
            /// </summary>
            public void AddCITwoEdgeSepUnitsRequest(string activeChannel = "")
            {
                // The id 6316 must match the one used by GetCITwoEdgeSepUnits,
                // GetAllCITwoEdgeSepUnits, SetCITwoEdgeSepUnits and ResetCITwoEdgeSepUnits. If one
                // of them changes, the queued read no longer lines up with the value that was set.
                // The same rule holds for every attribute group in this class.
                this.jsonTaskQueryManager.AddQueryAttribute(6316, activeChannel);
            }


            /// <summary>
            /// The value comes back through an out parameter instead of a return value. The type
            /// argument TimeUnits3 must agree with the type used when the attribute was set.
            /// </summary>
            public void GetCITwoEdgeSepUnits(string activeChannel, out TimeUnits3 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<TimeUnits3>(6316, activeChannel);
            }

            /// <summary>
            /// The same per-channel forwarding as the other sequence overloads: nothing is queued
            /// for an empty sequence, and a null sequence throws at the foreach.
            /// </summary>
            public void AddCITwoEdgeSepUnitsRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepUnitsRequest(channel);
                }
            }

            ///<summary>Returns the units to use to return the measurement.</summary>
            public System.Collections.Generic.Dictionary<string, TimeUnits3> GetAllCITwoEdgeSepUnits()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<TimeUnits3>(6316);
            }

            ///<summary>Specifies the units to use to return the two-edge separation measurements.</summary>
            public void SetCITwoEdgeSepUnits(string activeChannel, TimeUnits3 value)
            {
                // The enum value is handed to the configuration builder as it is. The true flag is
                // the same in every Set method of this class.
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(6316, value, true, activeChannel);
                AddCITwoEdgeSepUnitsRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepUnits(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6316, activeChannel);
            }

            public void AddCITwoEdgeSepFirstTermRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(6317, activeChannel);
            }


            /// <summary>
            /// Terminal names are read back as strings. The value read back for a channel is the
            /// one the query manager reports, so it may differ from the string given to
            /// SetCITwoEdgeSepFirstTerm.
            /// </summary>
            public void GetCITwoEdgeSepFirstTerm(string activeChannel, out System.String data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.String>(6317, activeChannel);
            }

            public void AddCITwoEdgeSepFirstTermRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepFirstTermRequest(channel);
                }
            }

            ///<summary>Returns the name of the terminal the measurement begins on. This terminal can correspond to the first pin in a pin comparison event or to the signal the input reference is generated in.</summary>
            public System.Collections.Generic.Dictionary<string, System.String> GetAllCITwoEdgeSepFirstTerm()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.String>(6317);
            }

            ///<summary>Specifies the name of the terminal the measurement begins on. This terminal can correspond to the first pin in a pin comparison event or to the signal the input reference is generated in.</summary>
            public void SetCITwoEdgeSepFirstTerm(string activeChannel, string value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(6317, value, true, activeChannel);
                AddCITwoEdgeSepFirstTermRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepFirstTerm(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6317, activeChannel);
            }

            public void AddCITwoEdgeSepFirstTermCfgRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(12459, activeChannel);
            }


            /// <summary>
            /// The type argument InputTermCfg2 must match the one used in
            /// SetCITwoEdgeSepFirstTermCfg and GetAllCITwoEdgeSepFirstTermCfg for id 12459.
            /// </summary>
            public void GetCITwoEdgeSepFirstTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12459, activeChannel);
            }

            public void AddCITwoEdgeSepFirstTermCfgRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepFirstTermCfgRequest(channel);
                }
            }

            ///<summary>Returns whether the first terminal is terminated. Some boards support only a specific level of termination for an input terminal. A value of NOT USER CONFIGURABLE specifies that the input terminal is terminated and cannot be configured by the user.</summary>
            public System.Collections.Generic.Dictionary<string, InputTermCfg2> GetAllCITwoEdgeSepFirstTermCfg()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12459);
            }

            ///<summary>Specifies whether to terminate the first terminal. Some boards support only a specific level of termination for an input terminal.</summary>
            public void SetCITwoEdgeSepFirstTermCfg(string activeChannel, InputTermCfg2 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(12459, value, true, activeChannel);
                AddCITwoEdgeSepFirstTermCfgRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepFirstTermCfg(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12459, activeChannel);
            }

            public void AddCITwoEdgeSepFirstLogicLvlBehaviorRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(12460, activeChannel);
            }


            /// <summary>
            /// The first and second inputs use separate ids, 12460 and 12462, but the same
            /// LogicLvlBehavior type. Swapping the ids swaps which input is configured.
            /// </summary>
            public void GetCITwoEdgeSepFirstLogicLvlBehavior(string activeChannel, out LogicLvlBehavior data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(12460, activeChannel);
            }

            public void AddCITwoEdgeSepFirstLogicLvlBehaviorRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepFirstLogicLvlBehaviorRequest(channel);
                }
            }

            ///<summary>Returns the behavior of the counter input pin when the counter is armed.</summary>
            public System.Collections.Generic.Dictionary<string, LogicLvlBehavior> GetAllCITwoEdgeSepFirstLogicLvlBehavior()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(12460);
            }

            ///<summary>Specifies the behavior of the counter input pin when the counter is armed.</summary>
            public void SetCITwoEdgeSepFirstLogicLvlBehavior(string activeChannel, LogicLvlBehavior value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(12460, value, true, activeChannel);
                AddCITwoEdgeSepFirstLogicLvlBehaviorRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepFirstLogicLvlBehavior(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12460, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigFltrEnableRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8719, activeChannel);
            }


            /// <summary>
            /// The enable flag is typed as Int32, not bool, in the Get, GetAll and Set methods
            /// alike. All three must keep the same type for id 8719.
            /// </summary>
            public void GetCITwoEdgeSepFirstDigFltrEnable(string activeChannel, out System.Int32 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.Int32>(8719, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigFltrEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepFirstDigFltrEnableRequest(channel);
                }
            }

            ///<summary>Returns whether the first signal is filtered.</summary>
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllCITwoEdgeSepFirstDigFltrEnable()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.Int32>(8719);
            }

            ///<summary>Specifies whether to apply the pulse width measurement filter to the first edge. Measurements take longer when you use a pulse width filter.</summary>
            public void SetCITwoEdgeSepFirstDigFltrEnable(string activeChannel, System.Int32 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8719, value, true, activeChannel);
                AddCITwoEdgeSepFirstDigFltrEnableRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepFirstDigFltrEnable(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8719, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigFltrMinPulseWidthRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8720, activeChannel);
            }


            /// <summary>
            /// The minimum pulse width is a double, in seconds of the filter timebase, according to
            /// the Set summary. Its meaning depends on the timebase source (8721) and rate (8722)
            /// set for the same channel.
            /// </summary>
            public void GetCITwoEdgeSepFirstDigFltrMinPulseWidth(string activeChannel, out System.Double data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.Double>(8720, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigFltrMinPulseWidthRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepFirstDigFltrMinPulseWidthRequest(channel);
                }
            }

            ///<summary>Returns the minimum pulse width of the first signal.  </summary>
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllCITwoEdgeSepFirstDigFltrMinPulseWidth()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.Double>(8720);
            }

            ///<summary>Specifies the minimum pulse width the filter recognizes as a valid high or low state, in seconds of the filter timebase. The filter timebase is set by the CI.two Edge Sep First Dig Fltr Timebase Src and CI.two Edge Sep First Dig Fltr Timebase Rate attributes.</summary>
            public void SetCITwoEdgeSepFirstDigFltrMinPulseWidth(string activeChannel, System.Double value)
            {
                // Setting the pulse width does not set the timebase source or rate. Those are
                // separate attributes on the same channel, and each is set through its own method.
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8720, value, true, activeChannel);
                AddCITwoEdgeSepFirstDigFltrMinPulseWidthRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepFirstDigFltrMinPulseWidth(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8720, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8721, activeChannel);
            }


            /// <summary>
            /// The filter timebase source for the first input is id 8721. The one for the second
            /// input is 8726. The two are set and read independently.
            /// </summary>
            public void GetCITwoEdgeSepFirstDigFltrTimebaseSrc(string activeChannel, out System.String data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.String>(8721, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigFltrTimebaseSrcRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepFirstDigFltrTimebaseSrcRequest(channel);
                }
            }

            ///<summary>Returns the terminal to use for the first filter timebase.  </summary>
            public System.Collections.Generic.Dictionary<string, System.String> GetAllCITwoEdgeSepFirstDigFltrTimebaseSrc()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.String>(8721);
            }

            ///<summary>Specifies the terminal to use for the first filter timebase, which is used for the pulse width filter and digital synchronization. Applies only if you set First Dig Fltr Enable or First Dig Sync Enable to TRUE.</summary>
            public void SetCITwoEdgeSepFirstDigFltrTimebaseSrc(string activeChannel, string value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8721, value, true, activeChannel);
                AddCITwoEdgeSepFirstDigFltrTimebaseSrcRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepFirstDigFltrTimebaseSrc(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8721, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8722, activeChannel);
            }


            /// <summary>
            /// The rate is a double in hertz. According to the Set summary it applies only with an
            /// internal timebase source and with the filter or sync enabled on the first input.
            /// </summary>
            public void GetCITwoEdgeSepFirstDigFltrTimebaseRate(string activeChannel, out System.Double data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.Double>(8722, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigFltrTimebaseRateRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepFirstDigFltrTimebaseRateRequest(channel);
                }
            }

            ///<summary>Returns the frequency (in Hertz) of the first signal on which a digital filter operates. The pulse width filter and digital synchronization operate on this signal. Applies only if you set CI.two Edge Sep First Dig Fltr Enable or CI.two Edge Sep First Dig Sync Enable to TRUE.</summary>
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllCITwoEdgeSepFirstDigFltrTimebaseRate()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.Double>(8722);
            }

            ///<summary>Specifies the frequency of the first filter timebase, which is used for the pulse width filter and digital synchronization. Applicable only if CI.two Edge Sep First Dig Fltr Enable or CI.two Edge Sep First Dig Sync Enable is TRUE and the CI.two Edge Sep First Dig Fltr Timebase Src attribute specifies an internal source. </summary>
            public void SetCITwoEdgeSepFirstDigFltrTimebaseRate(string activeChannel, System.Double value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8722, value, true, activeChannel);
                AddCITwoEdgeSepFirstDigFltrTimebaseRateRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepFirstDigFltrTimebaseRate(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8722, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigSyncEnableRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8723, activeChannel);
            }


            /// <summary>
            /// Sync enable is an Int32, like the filter enable. Ids 8723 and 8728 cover the first
            /// and second inputs respectively.
            /// </summary>
            public void GetCITwoEdgeSepFirstDigSyncEnable(string activeChannel, out System.Int32 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.Int32>(8723, activeChannel);
            }

            public void AddCITwoEdgeSepFirstDigSyncEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepFirstDigSyncEnableRequest(channel);
                }
            }

            ///<summary>Returns whether the DAQmx Read (Counter Input - Period, Count Edges, Frequency, or Position) or DAQmx Read (Counter Input - Two-Edge Separation) operation synchronizes recognition of the first edge to the internal source.</summary>
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllCITwoEdgeSepFirstDigSyncEnable()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.Int32>(8723);
            }

            ///<summary>Specifies whether to synchronize recognition of the first edge to the internal source.</summary>
            public void SetCITwoEdgeSepFirstDigSyncEnable(string activeChannel, System.Int32 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8723, value, true, activeChannel);
                AddCITwoEdgeSepFirstDigSyncEnableRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepFirstDigSyncEnable(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8723, activeChannel);
            }

            public void AddCITwoEdgeSepFirstEdgeRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(2099, activeChannel);
            }


            /// <summary>
            /// The first edge (2099) and second edge (2100) are separate attributes with the same
            /// Edge1 type. Setting one does not change the other.
            /// </summary>
            public void GetCITwoEdgeSepFirstEdge(string activeChannel, out Edge1 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<Edge1>(2099, activeChannel);
            }

            public void AddCITwoEdgeSepFirstEdgeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepFirstEdgeRequest(channel);
                }
            }

            ///<summary>Returns whether the measurement begins on the rising or falling edge of the first signal.The following table lists the valid combinations of CI.two Edge Sep First Edge and CI.two Edge Sep Second Edge.</summary>
            public System.Collections.Generic.Dictionary<string, Edge1> GetAllCITwoEdgeSepFirstEdge()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<Edge1>(2099);
            }

            ///<summary>Specifies whether the measurement begins on the rising or falling edge of the first signal.The following table lists the valid combinations of CI.two Edge Sep First Edge and CI.two Edge Sep Second Edge.</summary>
            public void SetCITwoEdgeSepFirstEdge(string activeChannel, Edge1 value)
            {
                // No check is made here on whether the first and second edges form a valid
                // combination. The value is stored as given.
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(2099, value, true, activeChannel);
                AddCITwoEdgeSepFirstEdgeRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepFirstEdge(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(2099, activeChannel);
            }

            public void AddCITwoEdgeSepSecondTermRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(6318, activeChannel);
            }


            /// <summary>
            /// The second terminal uses id 6318, next to the first terminal's 6317. The two ids
            /// must not be mixed up between the Term methods.
            /// </summary>
            public void GetCITwoEdgeSepSecondTerm(string activeChannel, out System.String data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.String>(6318, activeChannel);
            }

            public void AddCITwoEdgeSepSecondTermRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepSecondTermRequest(channel);
                }
            }

            ///<summary>Returns the name of the terminal where the measurement ends. This terminal can correspond to the second pin in a pin comparison event or to the signal the input reference is generated in.</summary>
            public System.Collections.Generic.Dictionary<string, System.String> GetAllCITwoEdgeSepSecondTerm()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.String>(6318);
            }

            ///<summary>Specifies the name of the terminal where the measurement ends. This terminal can correspond to the second pin in a pin comparison event or to the signal the input reference is generated in.</summary>
            public void SetCITwoEdgeSepSecondTerm(string activeChannel, string value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(6318, value, true, activeChannel);
                AddCITwoEdgeSepSecondTermRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepSecondTerm(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6318, activeChannel);
            }

            public void AddCITwoEdgeSepSecondTermCfgRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(12461, activeChannel);
            }


            /// <summary>
            /// The second terminal configuration is id 12461. The first terminal's is 12459. Both
            /// use InputTermCfg2.
            /// </summary>
            public void GetCITwoEdgeSepSecondTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12461, activeChannel);
            }

            public void AddCITwoEdgeSepSecondTermCfgRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepSecondTermCfgRequest(channel);
                }
            }

            ///<summary>Returns whether the second terminal is terminated. Some boards, support only a specific level of termination for an input terminal. A value of NOT USER CONFIGURABLE means that the input terminal is terminated and cannot be configured by the user.</summary>
            public System.Collections.Generic.Dictionary<string, InputTermCfg2> GetAllCITwoEdgeSepSecondTermCfg()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12461);
            }

            ///<summary>Specifies whether to terminate the second terminal. Some boards support only a specific level of termination for an input terminal.</summary>
            public void SetCITwoEdgeSepSecondTermCfg(string activeChannel, InputTermCfg2 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(12461, value, true, activeChannel);
                AddCITwoEdgeSepSecondTermCfgRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepSecondTermCfg(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12461, activeChannel);
            }

            public void AddCITwoEdgeSepSecondLogicLvlBehaviorRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(12462, activeChannel);
            }


            public void GetCITwoEdgeSepSecondLogicLvlBehavior(string activeChannel, out LogicLvlBehavior data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(12462, activeChannel);
            }

            public void AddCITwoEdgeSepSecondLogicLvlBehaviorRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepSecondLogicLvlBehaviorRequest(channel);
                }
            }

            ///<summary>Returns the behavior of the counter input pin when the counter is armed.</summary>
            public System.Collections.Generic.Dictionary<string, LogicLvlBehavior> GetAllCITwoEdgeSepSecondLogicLvlBehavior()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(12462);
            }

            ///<summary>Specifies the behavior of the counter input pin when the counter is armed.</summary>
            public void SetCITwoEdgeSepSecondLogicLvlBehavior(string activeChannel, LogicLvlBehavior value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(12462, value, true, activeChannel);
                AddCITwoEdgeSepSecondLogicLvlBehaviorRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepSecondLogicLvlBehavior(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(12462, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigFltrEnableRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8724, activeChannel);
            }


            /// <summary>
            /// The second filter enable is id 8724, paired with 8719 for the first input. The
            /// attribute groups for the first and second inputs differ only in their ids.
            /// </summary>
            public void GetCITwoEdgeSepSecondDigFltrEnable(string activeChannel, out System.Int32 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.Int32>(8724, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigFltrEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepSecondDigFltrEnableRequest(channel);
                }
            }

            ///<summary>Returns whether the second signal is filtered.</summary>
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllCITwoEdgeSepSecondDigFltrEnable()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.Int32>(8724);
            }

            ///<summary>Specifies whether to apply the pulse width measurement filter to the second edge. Using the pulse width filter does increase the time needed to take a measurement.</summary>
            public void SetCITwoEdgeSepSecondDigFltrEnable(string activeChannel, System.Int32 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8724, value, true, activeChannel);
                AddCITwoEdgeSepSecondDigFltrEnableRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepSecondDigFltrEnable(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8724, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigFltrMinPulseWidthRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8725, activeChannel);
            }


            /// <summary>
            /// The second minimum pulse width is id 8725. Like the first input's, it is measured in
            /// seconds of the second filter timebase.
            /// </summary>
            public void GetCITwoEdgeSepSecondDigFltrMinPulseWidth(string activeChannel, out System.Double data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.Double>(8725, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigFltrMinPulseWidthRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepSecondDigFltrMinPulseWidthRequest(channel);
                }
            }

            ///<summary>Returns in seconds, the width of the smallest pulse the filter recognizes as a high or low state.</summary>
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllCITwoEdgeSepSecondDigFltrMinPulseWidth()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.Double>(8725);
            }

            ///<summary>Specifies the minimum pulse width the filter recognizes as a valid high or low state, in seconds of the filter time base.  The filter timebase is set by the second filter timebase source and second filter time base rate attributes. </summary>
            public void SetCITwoEdgeSepSecondDigFltrMinPulseWidth(string activeChannel, System.Double value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8725, value, true, activeChannel);
                AddCITwoEdgeSepSecondDigFltrMinPulseWidthRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepSecondDigFltrMinPulseWidth(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8725, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8726, activeChannel);
            }


            public void GetCITwoEdgeSepSecondDigFltrTimebaseSrc(string activeChannel, out System.String data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.String>(8726, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigFltrTimebaseSrcRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepSecondDigFltrTimebaseSrcRequest(channel);
                }
            }

            ///<summary>Returns the terminal to use for the second filter timebase.</summary>
            public System.Collections.Generic.Dictionary<string, System.String> GetAllCITwoEdgeSepSecondDigFltrTimebaseSrc()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.String>(8726);
            }

            ///<summary>Specifies the terminal to use for the second filter timebase, which is used for the pulse width filter and digital synchronization. This attribute is applicable only if you set Second Dig Fltr Enable or Second Dig Sync Enable to TRUE.</summary>
            public void SetCITwoEdgeSepSecondDigFltrTimebaseSrc(string activeChannel, string value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8726, value, true, activeChannel);
                AddCITwoEdgeSepSecondDigFltrTimebaseSrcRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepSecondDigFltrTimebaseSrc(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8726, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8727, activeChannel);
            }


            /// <summary>
            /// The second timebase rate is id 8727, a double in hertz. It is independent of the
            /// first input's rate, 8722.
            /// </summary>
            public void GetCITwoEdgeSepSecondDigFltrTimebaseRate(string activeChannel, out System.Double data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.Double>(8727, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigFltrTimebaseRateRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepSecondDigFltrTimebaseRateRequest(channel);
                }
            }

            ///<summary>Returns in hertz, the frequency of the second signal on which the digital filter operates. Applies only if you enable CI TwoEdgeSep Second DigFltr Enable or CITwoEdgeSepSecondDigSyncEnable.</summary>
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllCITwoEdgeSepSecondDigFltrTimebaseRate()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.Double>(8727);
            }

            ///<summary>Specifies the frequency of the second filter timebase, which is used for the pulse width filter and digital synchronization.  Applicable only if CI.two Edge Sep Second Dig Fltr Enable or CI.two Edge Sep Second Dig Sync Enable is TRUE and the CI.two Edge Sep Second Dig Fltr Timebase Src attribute specifies an internal source. </summary>
            public void SetCITwoEdgeSepSecondDigFltrTimebaseRate(string activeChannel, System.Double value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8727, value, true, activeChannel);
                AddCITwoEdgeSepSecondDigFltrTimebaseRateRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepSecondDigFltrTimebaseRate(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8727, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigSyncEnableRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(8728, activeChannel);
            }


            /// <summary>
            /// The second sync enable is id 8728, an Int32. Its Get, GetAll and Set methods must
            /// share both the id and the type.
            /// </summary>
            public void GetCITwoEdgeSepSecondDigSyncEnable(string activeChannel, out System.Int32 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.Int32>(8728, activeChannel);
            }

            public void AddCITwoEdgeSepSecondDigSyncEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepSecondDigSyncEnableRequest(channel);
                }
            }

            ///<summary>Returns whether DAQmx Read (Counter Input - Two-Edge Separation) operation synchronizes recognition of the second edge to the internal source. Applies only if you do not set sample mode to CONTINUOUS SAMPLES. Synchronizing the second edge can prevent errors from occurring near the start of the sample interval.</summary>
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllCITwoEdgeSepSecondDigSyncEnable()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.Int32>(8728);
            }

            ///<summary>Specifies whether to synchronize recognition of the second edge to the internal source.</summary>
            public void SetCITwoEdgeSepSecondDigSyncEnable(string activeChannel, System.Int32 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(8728, value, true, activeChannel);
                AddCITwoEdgeSepSecondDigSyncEnableRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepSecondDigSyncEnable(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(8728, activeChannel);
            }

            public void AddCITwoEdgeSepSecondEdgeRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(2100, activeChannel);
            }


            /// <summary>
            /// The second edge is read back as Edge1 under id 2100. The type must match
            /// SetCITwoEdgeSepSecondEdge.
            /// </summary>
            public void GetCITwoEdgeSepSecondEdge(string activeChannel, out Edge1 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<Edge1>(2100, activeChannel);
            }

            public void AddCITwoEdgeSepSecondEdgeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCITwoEdgeSepSecondEdgeRequest(channel);
                }
            }

            ///<summary>Returns whether the measurement ends on the rising or falling edge of the second signal. The following table lists the valid combinations of CI.two Edge Sep First Edge and CI.two Edge Sep Second Edge.</summary>
            public System.Collections.Generic.Dictionary<string, Edge1> GetAllCITwoEdgeSepSecondEdge()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<Edge1>(2100);
            }

            ///<summary>Specifies whether the measurement ends on the rising or falling edge of the second signal. The following table lists the valid combinations of CI.two Edge Sep First Edge and CI.two Edge Sep Second Edge.</summary>
            public void SetCITwoEdgeSepSecondEdge(string activeChannel, Edge1 value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(2100, value, true, activeChannel);
                AddCITwoEdgeSepSecondEdgeRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCITwoEdgeSepSecondEdge(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(2100, activeChannel);
            }

            public void AddCISemiPeriodUnitsRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(6319, activeChannel);
            }


            /// <summary>
            /// The semi-period units share the TimeUnits3 type with the two-edge separation units.
            /// They use their own id, 6319, so each measurement keeps its own unit setting.
            /// </summary>
            public void GetCISemiPeriodUnits(string activeChannel, out TimeUnits3 data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<TimeUnits3>(6319, activeChannel);
            }

            public void AddCISemiPeriodUnitsRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCISemiPeriodUnitsRequest(channel);
                }
            }

            ///<summary>Returns the units to use to return the semi-period measurements.  </summary>
            public System.Collections.Generic.Dictionary<string, TimeUnits3> GetAllCISemiPeriodUnits()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<TimeUnits3>(6319);
            }

            ///<summary>Specifies the units to use to return the semi-period measurements from the channel.</summary>
            public void SetCISemiPeriodUnits(string activeChannel, TimeUnits3 value)
            {
                // As with the other Set methods, the value is stored first and the read-back for
                // this channel is queued second.
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(6319, value, true, activeChannel);
                AddCISemiPeriodUnitsRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCISemiPeriodUnits(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6319, activeChannel);
            }

            public void AddCISemiPeriodTermRequest(string activeChannel = "")
            {
                this.jsonTaskQueryManager.AddQueryAttribute(6320, activeChannel);
            }


            /// <summary>
            /// The semi-period terminal (6320) is a per-channel string, separate from the two-edge
            /// separation terminals.
            /// </summary>
            public void GetCISemiPeriodTerm(string activeChannel, out System.String data)
            {
                data = this.jsonTaskQueryManager.GetAttributeValue<System.String>(6320, activeChannel);
            }

            public void AddCISemiPeriodTermRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (System.String channel in activeChannel)
                {
                    AddCISemiPeriodTermRequest(channel);
                }
            }

            ///<summary>Returns the name of the terminal where the pulse is located.</summary>
            public System.Collections.Generic.Dictionary<string, System.String> GetAllCISemiPeriodTerm()
            {
                return this.jsonTaskQueryManager.GetAttributeValues<System.String>(6320);
            }

            ///<summary>Specifies the name of the terminal where the pulse is located.</summary>
            public void SetCISemiPeriodTerm(string activeChannel, string value)
            {
                this.jsonTaskConfigurationBuilder.AddChannelAttribute(6320, value, true, activeChannel);
                AddCISemiPeriodTermRequest(activeChannel);
            }


            ///<summary>Removes the channel level attribute value from the task/</summary>
            public void ResetCISemiPeriodTerm(string activeChannel)
            {
                this.jsonTaskConfigurationBuilder.RemoveChannelAttribute(6320, activeChannel);
            }

            public void AddCISemiPeriodTermCfgRequest(string activeChannel = "")
            {
                // This queues a read of id 12463 for the channel. The empty-string default is
                // passed through unchanged, as in the other request methods.
                this.jsonTaskQueryManager.AddQueryAttribute(12463, activeChannel);
            }
        }
    }
}
