using NationalInstruments.DAQmx.Api.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    partial class LumberjackAttributes
    {
        /// <summary>
        /// Builds up the task/channel attributes changes and that cause the query of attributes in the task. 
        /// To perform a query the request needs to be submitted and attribute values fetched.
        /// 
        /// The work flow for attribute queries is:
        /// Use AddQuery to map a attribute of interest and the channel of interest for queries. Note: Do not use
        /// the JsonQueryManager for this.
        /// Use GetAttributeValues to fetch the query values. This will retrieve/copy data from the json response string. It cannot attempt to perform
        /// any queries.
        /// If your channel/attribute query has not been performed, or the value has been changed it will need to be queried again. USE the 
        /// querymanager and submit the attribute querys.
        /// 
        /// Sometimes execution of the Add Query and Get results may not be in the same scope. Example, one function (or event) may add queries, while another one fetches those query
        /// results. THIS WILL work as long as the fetching function/event (get result) does not use the query manager work sets. 
        /// 
        /// For add quries make sure not to use multiple add queries on the same or different channels/tasks rapidly. Aka two adds into the add builder without a submit before the second add.
        /// 
        /// Sample GetAll returns data in a dictonary form where
        /// 
        /// The key of the dictonary is a string which represents the channel name (aka Dev1/ai0). The channel name will always be a fully qualified (aka not relative)
        /// channel name if AND ONLY IF a channel-specific attribute query (GetAll) attribute is used for the desired attribute. A Task specific attribute query (GetSingle)
        /// will return the empty string "".
        /// 
        /// The value of the dictonary will be of the same value type as the attribute. For example a DAQmx Enum will be "NationalInstruments.DAQmx.Api.Internal.XXX".
        /// </summary>
        public partial class ChannelAttributes
        {
            #region AIDataXferMech
            ///<summary>
            ///<para>Specifies the mechanism to use to transfer data from the DAQ device to the computer.
            /// Specify direct memory access (DMA), universal serial bus (USB) bulk, or direct I/O programming as the mechanism for the analog input task to use when transferring data from the DAQ device to the computer. </para>
            ///<para>NI-DAQmx Type: int32</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism> GetAllDIDataXferMech()
            {
                // Reads only values already present in the answered query response and never runs
                // a query itself, so a channel whose query was not submitted is absent from the
                // returned dictionary.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>((uint) 8803);
            }
            ///<summary>
            ///<para>Specifies the mechanism to use to transfer data from the DAQ device to the computer.
            /// Specify direct memory access (DMA), universal serial bus (USB) bulk, or direct I/O programming as the mechanism for the analog input task to use when transferring data from the DAQ device to the computer. </para>
            ///<para>NI-DAQmx Type: int32</para>
            ///</summary>
            public void SetDIDataXferMech(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism value)
            {
                // The change is staged first and the read-back query queued after it, so a later
                // submit carries both and the fetched value reflects the new setting.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>((uint)8803, value, true, activeChannel);
                // Queuing the query right after the change follows the single-add rule in the
                // class summary: one add per channel before the next submit.
                AddDIDataXferMechRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the mechanism to use to transfer data from the DAQ device to the computer.
            /// Specify direct memory access (DMA), universal serial bus (USB) bulk, or direct I/O programming as the mechanism for the analog input task to use when transferring data from the DAQ device to the computer. </para>
            ///<para>NI-DAQmx Type: int32</para>
            ///</summary>
            public void ResetDIDataXferMech(string activeChannel)
            {
                // Removing the staged attribute queues no query, so values fetched afterwards stay
                // as last answered until the attribute is queried and submitted again.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)8803, activeChannel);
            }
            #endregion

            #region AIDataXferReqCond
            ///<summary>
            ///<para>Specifies under what condition to transfer data from the onboard memory of the device to the computer.
            ///If you use the USB or DMA transfer mechanism, specify whether to transfer data when arrived or transfer only when full. If you set AIDataXferMech to OnboardMemoryInterrupts or OnboardMemoryCustomInterrupts, this property must be set to OnBrdMemCustomThreshold. Refer to the AI Mechanical Triggering Data topic for more information.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: TransferCondition</para>
            ///</summary>
            public void AddDIDataXferReqCondRequest(string activeChannel = "")
            {
                // An empty channel name queues a task-level query, whose answer the class summary
                // says is keyed by the empty string rather than by a channel name.
                jsonTaskQueryManager.AddQueryAttribute((uint)8804, activeChannel);
            }

            public void GetDIDataXferReqCond(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition data)
            {
                // Returns the value from the last answered query for this channel; it cannot
                // trigger a query, so the request must have been added and submitted beforehand.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition>((uint)8804, activeChannel);
            }

            /// <summary>
            /// Queues one query per name in order. An empty sequence queues nothing, a null
            /// sequence throws when the loop starts, and a repeated name is queued once for each
            /// time it appears.
            /// </summary>
            public void AddDIDataXferReqCondRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDIDataXferReqCondRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies under what condition to transfer data from the onboard memory of the device to the computer.
            ///If you use the USB or DMA transfer mechanism, specify whether to transfer data when arrived or transfer only when full. If you set AIDataXferMech to OnboardMemoryInterrupts or OnboardMemoryCustomInterrupts, this property must be set to OnBrdMemCustomThreshold. Refer to the AI Mechanical Triggering Data topic for more information.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: TransferCondition</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition> GetAllDIDataXferReqCond()
            {
                // Dictionary keys are fully qualified channel names for channel-specific queries,
                // or the empty string for a task-level query.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition>((uint) 8804);
            }
            ///<summary>
            ///<para>Specifies under what condition to transfer data from the onboard memory of the device to the computer.
            ///If you use the USB or DMA transfer mechanism, specify whether to transfer data when arrived or transfer only when full. If you set AIDataXferMech to OnboardMemoryInterrupts or OnboardMemoryCustomInterrupts, this property must be set to OnBrdMemCustomThreshold. Refer to the AI Mechanical Triggering Data topic for more information.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: TransferCondition</para>
            ///</summary>
            public void SetDIDataXferReqCond(string activeChannel, NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition value)
            {
                // Stage the value, then queue its read-back query so the next submit returns the
                // value that was applied.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition>((uint)8804, value, true, activeChannel);
                AddDIDataXferReqCondRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies under what condition to transfer data from the onboard memory of the device to the computer.
            ///If you use the USB or DMA transfer mechanism, specify whether to transfer data when arrived or transfer only when full. If you set AIDataXferMech to OnboardMemoryInterrupts or OnboardMemoryCustomInterrupts, this property must be set to OnBrdMemCustomThreshold. Refer to the AI Mechanical Triggering Data topic for more information.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: TransferCondition</para>
            ///</summary>
            public void ResetDIDataXferReqCond(string activeChannel)
            {
                // Only the staged change is dropped; no query is queued here.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)8804, activeChannel);
            }
            #endregion

            #region AIUsbXferReqSize
            ///<summary>
            ///<para>Specifies in bytes the size of a USB bulk data request. To minimize the computinal resources required to maintain ongoing acquisition, select the largest request size that you can afford without limiting the flexibility of your application. Refer to the <i>USB Bulk Data Transfer Request Size Attribute Details</i> topic for more information.</para>
            ///<para> Valid Values: 2 to 4194304 bytes</para>
            ///<para> NI-DAQmx Type: reserved</para>
            ///<para> Units: Bytes</para>
            ///</summary>
            public void AddDIUsbXferReqSizeRequest(string activeChannel = "")
            {
                // Queues a query for the USB request size, which the summary gives as 2 to 4194304
                // bytes.
                jsonTaskQueryManager.AddQueryAttribute((uint)10896, activeChannel);
            }

            public void GetDIUsbXferReqSize(string activeChannel, out uint data)
            {
                // The value is unsigned, so the response must hold a non-negative size.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)10896, activeChannel);
            }

            /// <summary>
            /// Each name is queued separately; duplicates are queued again, and a null sequence
            /// throws.
            /// </summary>
            public void AddDIUsbXferReqSizeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDIUsbXferReqSizeRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies in bytes the size of a USB bulk data request. To minimize the computinal resources required to maintain ongoing acquisition, select the largest request size that you can afford without limiting the flexibility of your application. Refer to the <i>USB Bulk Data Transfer Request Size Attribute Details</i> topic for more information.</para>
            ///<para> Valid Values: 2 to 4194304 bytes</para>
            ///<para> NI-DAQmx Type: reserved</para>
            ///<para> Units: Bytes</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, uint> GetAllDIUsbXferReqSize()
            {
                // Only channels queried and answered before this call appear as keys.
                return jsonTaskQueryManager.GetAttributeValues<uint>((uint) 10896);
            }
            ///<summary>
            ///<para>Specifies in bytes the size of a USB bulk data request. To minimize the computinal resources required to maintain ongoing acquisition, select the largest request size that you can afford without limiting the flexibility of your application. Refer to the <i>USB Bulk Data Transfer Request Size Attribute Details</i> topic for more information.</para>
            ///<para> Valid Values: 2 to 4194304 bytes</para>
            ///<para> NI-DAQmx Type: reserved</para>
            ///<para> Units: Bytes</para>
            ///</summary>
            public void SetDIUsbXferReqSize(string activeChannel, uint value)
            {
                // No range check happens here; a size outside 2 to 4194304 bytes is staged as
                // given and is accepted or rejected only when the task configuration is applied.
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>((uint)10896, value, true, activeChannel);
                // The read-back query is queued so the next submit returns the applied size.
                AddDIUsbXferReqSizeRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies in bytes the size of a USB bulk data request. To minimize the computinal resources required to maintain ongoing acquisition, select the largest request size that you can afford without limiting the flexibility of your application. Refer to the <i>USB Bulk Data Transfer Request Size Attribute Details</i> topic for more information.</para>
            ///<para> Valid Values: 2 to 4194304 bytes</para>
            ///<para> NI-DAQmx Type: reserved</para>
            ///<para> Units: Bytes</para>
            ///</summary>
            public void ResetDIUsbXferReqSize(string activeChannel)
            {
                // Drops the staged size without queuing a query.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10896, activeChannel);
            }
            #endregion

            #region AIUsbXferReqCount
            ///<summary>
            ///<para>Specifies the number of concurrent USB bulk requests the device allows. To minimize the computinal resources required to maintain ongoing acquisition, select the largest request size that you can afford without limiting the flexibility of your application. If an acquisition is underway and the number of USB bulk requests falls below the number of concurrent requests value, no data will be lost. However, to maintain the number of concurrent requests value, performance will decrease. Refer to the <i>USB Bulk Data Transfer Request Size Attribute Details</i> topic for more information.</para>
            ///<para> Valid Values: 2 through 512</para>
            ///<para> NI-DAQmx Type: reserved</para>
            ///</summary>
            public void AddDIUsbXferReqCountRequest(string activeChannel = "")
            {
                // Queues a query for the concurrent USB request count, which the summary gives as
                // 2 through 512.
                jsonTaskQueryManager.AddQueryAttribute((uint)12290, activeChannel);
            }

            public void GetDIUsbXferReqCount(string activeChannel, out uint data)
            {
                // Returns the last answered count for this channel without querying.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)12290, activeChannel);
            }

            /// <summary>
            /// One query per name; an empty sequence queues nothing.
            /// </summary>
            public void AddDIUsbXferReqCountRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDIUsbXferReqCountRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the number of concurrent USB bulk requests the device allows. To minimize the computinal resources required to maintain ongoing acquisition, select the largest request size that you can afford without limiting the flexibility of your application. If an acquisition is underway and the number of USB bulk requests falls below the number of concurrent requests value, no data will be lost. However, to maintain the number of concurrent requests value, performance will decrease. Refer to the <i>USB Bulk Data Transfer Request Size Attribute Details</i> topic for more information.</para>
            ///<para> Valid Values: 2 through 512</para>
            ///<para> NI-DAQmx Type: reserved</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, uint> GetAllDIUsbXferReqCount()
            {
                // Keyed by channel name, or by the empty string for a task-level answer.
                return jsonTaskQueryManager.GetAttributeValues<uint>((uint) 12290);
            }
            ///<summary>
            ///<para>Specifies the number of concurrent USB bulk requests the device allows. To minimize the computinal resources required to maintain ongoing acquisition, select the largest request size that you can afford without limiting the flexibility of your application. If an acquisition is underway and the number of USB bulk requests falls below the number of concurrent requests value, no data will be lost. However, to maintain the number of concurrent requests value, performance will decrease. Refer to the <i>USB Bulk Data Transfer Request Size Attribute Details</i> topic for more information.</para>
            ///<para> Valid Values: 2 through 512</para>
            ///<para> NI-DAQmx Type: reserved</para>
            ///</summary>
            public void SetDIUsbXferReqCount(string activeChannel, uint value)
            {
                // The count is not range-checked here; a value such as 1 or 600 is staged
                // unchanged.
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>((uint)12290, value, true, activeChannel);
                // The read-back query is queued after staging so the next submit returns the
                // applied count.
                AddDIUsbXferReqCountRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the number of concurrent USB bulk requests the device allows. To minimize the computinal resources required to maintain ongoing acquisition, select the largest request size that you can afford without limiting the flexibility of your application. If an acquisition is underway and the number of USB bulk requests falls below the number of concurrent requests value, no data will be lost. However, to maintain the number of concurrent requests value, performance will decrease. Refer to the <i>USB Bulk Data Transfer Request Size Attribute Details</i> topic for more information.</para>
            ///<para> Valid Values: 2 through 512</para>
            ///<para> NI-DAQmx Type: reserved</para>
            ///</summary>
            public void ResetDIUsbXferReqCount(string activeChannel)
            {
                // Removes the staged count; values already fetched are unchanged.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)12290, activeChannel);
            }
            #endregion

            #region AIMemMapEnable
            ///<summary>
            ///<para>Specifies whether to map the device’s onboard memory into the  memory space of the computer.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///</summary>
            public void AddDIMemMapEnableRequest(string activeChannel = "")
            {
                // This bool32 attribute is carried as an int.
                jsonTaskQueryManager.AddQueryAttribute((uint)10602, activeChannel);
            }

            public void GetDIMemMapEnable(string activeChannel, out int data)
            {
                // 0 means false and any nonzero value means true, following the bool32 convention.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)10602, activeChannel);
            }

            /// <summary>
            /// Queues each channel in turn; a null sequence throws.
            /// </summary>
            public void AddDIMemMapEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDIMemMapEnableRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies whether to map the device’s onboard memory into the  memory space of the computer.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllDIMemMapEnable()
            {
                // Values are ints holding bool32 states, not bool.
                return jsonTaskQueryManager.GetAttributeValues<int>((uint) 10602);
            }
            ///<summary>
            ///<para>Specifies whether to map the device’s onboard memory into the  memory space of the computer.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///</summary>
            public void SetDIMemMapEnable(string activeChannel, int value)
            {
                // Pass 0 for false and 1 for true; the int is staged without conversion.
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>((uint)10602, value, true, activeChannel);
                // The read-back query is queued so the submitted state can be fetched.
                AddDIMemMapEnableRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies whether to map the device’s onboard memory into the  memory space of the computer.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///</summary>
            public void ResetDIMemMapEnable(string activeChannel)
            {
                // Drops the staged state without queuing a query.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10602, activeChannel);
            }
            #endregion

            #region AIAcquireOn
            ///<summary>
            ///<para>Indicates the edge of the acquisition sample clock on which the DAQmx samples the state of the digital input lines. Use this attribute only for counter-based sampling clock rates that are smaller than the sampling rate of the DAQ device.
            /// You can use this attribute in conjunction with AIAcquireOnSampleCount to preview data. For example, if you set the AIAcquireOnSampleCount to 100, by default, DAQmx samples the first 100 values on the rising edge and the last 100 values on the falling edge of the acquisition sample clock.
            /// To sample only on the rising edge, set AIAcquireOn to Active Edge and AIAcquireOnSampleCount to 100. Refer to the AIAcquireOnSampleCount topic for more information.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: EdgeAndUseDefault</para>
            ///</summary>
            public void AddDIAcquireOnRequest(string activeChannel = "")
            {
                // Queues a query for the acquire-on edge selection.
                jsonTaskQueryManager.AddQueryAttribute((uint)10598, activeChannel);
            }

            public void GetDIAcquireOn(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection data)
            {
                // The answered value is converted to the edge selection enum; it must have been
                // queried and submitted first.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection>((uint)10598, activeChannel);
            }

            /// <summary>
            /// One query per channel name, in order.
            /// </summary>
            public void AddDIAcquireOnRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDIAcquireOnRequest(chan);
                }
            }

            ///<summary>
            ///<para>Indicates the edge of the acquisition sample clock on which the DAQmx samples the state of the digital input lines. Use this attribute only for counter-based sampling clock rates that are smaller than the sampling rate of the DAQ device.
            /// You can use this attribute in conjunction with AIAcquireOnSampleCount to preview data. For example, if you set the AIAcquireOnSampleCount to 100, by default, DAQmx samples the first 100 values on the rising edge and the last 100 values on the falling edge of the acquisition sample clock.
            /// To sample only on the rising edge, set AIAcquireOn to Active Edge and AIAcquireOnSampleCount to 100. Refer to the AIAcquireOnSampleCount topic for more information.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: EdgeAndUseDefault</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection> GetAllDIAcquireOn()
            {
                // Enum values keyed by fully qualified channel name, or by the empty string for
                // task scope.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection>((uint) 10598);
            }
            ///<summary>
            ///<para>Indicates the edge of the acquisition sample clock on which the DAQmx samples the state of the digital input lines. Use this attribute only for counter-based sampling clock rates that are smaller than the sampling rate of the DAQ device.
            /// You can use this attribute in conjunction with AIAcquireOnSampleCount to preview data. For example, if you set the AIAcquireOnSampleCount to 100, by default, DAQmx samples the first 100 values on the rising edge and the last 100 values on the falling edge of the acquisition sample clock.
            /// To sample only on the rising edge, set AIAcquireOn to Active Edge and AIAcquireOnSampleCount to 100. Refer to the AIAcquireOnSampleCount topic for more information.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: EdgeAndUseDefault</para>
            ///</summary>
            public void SetDIAcquireOn(string activeChannel, NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection value)
            {
                // Stage the edge, then queue its read-back query.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection>((uint)10598, value, true, activeChannel);
                // Queuing here keeps one add per change before the next submit.
                AddDIAcquireOnRequest(activeChannel);            }

            ///<summary>
            ///<para>Indicates the edge of the acquisition sample clock on which the DAQmx samples the state of the digital input lines. Use this attribute only for counter-based sampling clock rates that are smaller than the sampling rate of the DAQ device.
            /// You can use this attribute in conjunction with AIAcquireOnSampleCount to preview data. For example, if you set the AIAcquireOnSampleCount to 100, by default, DAQmx samples the first 100 values on the rising edge and the last 100 values on the falling edge of the acquisition sample clock.
            /// To sample only on the rising edge, set AIAcquireOn to Active Edge and AIAcquireOnSampleCount to 100. Refer to the AIAcquireOnSampleCount topic for more information.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: EdgeAndUseDefault</para>
            ///</summary>
            public void ResetDIAcquireOn(string activeChannel)
            {
                // Removes the staged edge only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10598, activeChannel);
            }
            #endregion

            #region AOInitialState
            ///<summary>
            ///<para>Specifies the logic state the lines of the output channel enter when the device powers on and before the software loads. Set this property to Logic High to have all lines enter the logic high state after the device powers on and before the software loads or resets.
            /// Note  By default, the device manipulates the power-up relays to force all lines of the output channel to enter the low-impedance state after the device powers on and before the software loads or resets.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Defalut Value Logic Low</para>
            ///</summary>
            public void AddDOInitialStateRequest(string activeChannel = "")
            {
                // Queues a query for the initial line state of the output channel.
                jsonTaskQueryManager.AddQueryAttribute((uint)4402, activeChannel);
            }

            public void GetDOInitialState(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DigitalLineState data)
            {
                // Reads the last answered line state for this channel.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)4402, activeChannel);
            }

            /// <summary>
            /// Queues each channel; duplicates are queued more than once.
            /// </summary>
            public void AddDOInitialStateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOInitialStateRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the logic state the lines of the output channel enter when the device powers on and before the software loads. Set this property to Logic High to have all lines enter the logic high state after the device powers on and before the software loads or resets.
            /// Note  By default, the device manipulates the power-up relays to force all lines of the output channel to enter the low-impedance state after the device powers on and before the software loads or resets.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Defalut Value Logic Low</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DigitalLineState> GetAllDOInitialState()
            {
                // Only channels already queried and answered appear.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint) 4402);
            }
            ///<summary>
            ///<para>Specifies the logic state the lines of the output channel enter when the device powers on and before the software loads. Set this property to Logic High to have all lines enter the logic high state after the device powers on and before the software loads or resets.
            /// Note  By default, the device manipulates the power-up relays to force all lines of the output channel to enter the low-impedance state after the device powers on and before the software loads or resets.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Defalut Value Logic Low</para>
            ///</summary>
            public void SetDOInitialState(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DigitalLineState value)
            {
                // Unlike most setters in this class, this one queues no read-back query, so the
                // value can be fetched only after AddDOInitialStateRequest is called and
                // submitted.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)4402, value, true, activeChannel);
            }

            ///<summary>
            ///<para>Specifies the logic state the lines of the output channel enter when the device powers on and before the software loads. Set this property to Logic High to have all lines enter the logic high state after the device powers on and before the software loads or resets.
            /// Note  By default, the device manipulates the power-up relays to force all lines of the output channel to enter the low-impedance state after the device powers on and before the software loads or resets.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Defalut Value Logic Low</para>
            ///</summary>
            public void ResetDOInitialState(string activeChannel)
            {
                // Removes the staged initial state without queuing a query.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)4402, activeChannel);
            }
            #endregion

            #region DOOutputDriveType
            ///<summary>
            ///<para>Specifies the drive type for all lines in the specified channel.
            /// NI 6509Specifies the drive type for each 8-line port in the specified channel.</para>
            ///<para> Refer to the Digital Drive Types topic for information about available signal drive types.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: DigitalDriveType</para>
            ///<para> Default Value: Drive4Ma</para>
            ///</summary>
            public void AddDOOutputDriveTypeRequest(string activeChannel = "")
            {
                // Queues a query for the output drive type.
                jsonTaskQueryManager.AddQueryAttribute((uint)4407, activeChannel);
            }

            public void GetDOOutputDriveType(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DigitalDriveType data)
            {
                // The answered value is converted to the drive type enum.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DigitalDriveType>((uint)4407, activeChannel);
            }

            /// <summary>
            /// One query per name; a null sequence throws.
            /// </summary>
            public void AddDOOutputDriveTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOOutputDriveTypeRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the drive type for all lines in the specified channel.
            /// NI 6509Specifies the drive type for each 8-line port in the specified channel.</para>
            ///<para> Refer to the Digital Drive Types topic for information about available signal drive types.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: DigitalDriveType</para>
            ///<para> Default Value: Drive4Ma</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DigitalDriveType> GetAllDOOutputDriveType()
            {
                // Drive type per channel, keyed as described in the class summary.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DigitalDriveType>((uint) 4407);
            }
            ///<summary>
            ///<para>Specifies the drive type for all lines in the specified channel.
            /// NI 6509Specifies the drive type for each 8-line port in the specified channel.</para>
            ///<para> Refer to the Digital Drive Types topic for information about available signal drive types.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: DigitalDriveType</para>
            ///<para> Default Value: Drive4Ma</para>
            ///</summary>
            public void SetDOOutputDriveType(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DigitalDriveType value)
            {
                // Stage the drive type, then queue its read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.DigitalDriveType>((uint)4407, value, true, activeChannel);
                // This keeps a single add per change before the submit.
                AddDOOutputDriveTypeRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the drive type for all lines in the specified channel.
            /// NI 6509Specifies the drive type for each 8-line port in the specified channel.</para>
            ///<para> Refer to the Digital Drive Types topic for information about available signal drive types.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: DigitalDriveType</para>
            ///<para> Default Value: Drive4Ma</para>
            ///</summary>
            public void ResetDOOutputDriveType(string activeChannel)
            {
                // Drops the staged drive type only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)4407, activeChannel);
            }
            #endregion

            #region DOInvertLines
            ///<summary>
            ///<para>Specifies on a per line basis whether to invert line states for lines you specify in the physical channel. When you set this property to a value, DAQmx inverts all bits corresponding to the one’s set in the value and generates or acquires the inverted physical state.
            /// If you set this property to 3, DAQmx inverts lines 0 and 1 in the physical channel. For example, if you want to write a logic high value 0110 in the physical channel, DAQmx generates or acquires logic low 1001 in the physical channel.</para>
            ///<para> DAQmx applies the inversion before updating the status checkboxes in the DAQmx Create Channel dialog box.</para>
            ///<para> DAQmx does not apply the inversion to the values you specify using the WriteDigitalSingleChanSingleSample function, WriteDigitalSingleChanMultiSample function, or WriteDigitalScalarU32 function.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Default Value: 0</para>
            ///</summary>
            public void AddDOInvertLinesRequest(string activeChannel = "")
            {
                // Queues a query for the inversion mask. Each set bit inverts one line; for
                // example 3, which is binary 11, inverts lines 0 and 1.
                jsonTaskQueryManager.AddQueryAttribute((uint)4403, activeChannel);
            }

            public void GetDOInvertLines(string activeChannel, out int data)
            {
                // The mask is returned as a raw int, not decoded per line.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)4403, activeChannel);
            }

            /// <summary>
            /// Queues each channel's mask query in order.
            /// </summary>
            public void AddDOInvertLinesRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOInvertLinesRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies on a per line basis whether to invert line states for lines you specify in the physical channel. When you set this property to a value, DAQmx inverts all bits corresponding to the one’s set in the value and generates or acquires the inverted physical state.
            /// If you set this property to 3, DAQmx inverts lines 0 and 1 in the physical channel. For example, if you want to write a logic high value 0110 in the physical channel, DAQmx generates or acquires logic low 1001 in the physical channel.</para>
            ///<para> DAQmx applies the inversion before updating the status checkboxes in the DAQmx Create Channel dialog box.</para>
            ///<para> DAQmx does not apply the inversion to the values you specify using the WriteDigitalSingleChanSingleSample function, WriteDigitalSingleChanMultiSample function, or WriteDigitalScalarU32 function.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Default Value: 0</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllDOInvertLines()
            {
                // Masks keyed by channel; a bit's position is its line number within that channel.
                return jsonTaskQueryManager.GetAttributeValues<int>((uint) 4403);
            }
            ///<summary>
            ///<para>Specifies on a per line basis whether to invert line states for lines you specify in the physical channel. When you set this property to a value, DAQmx inverts all bits corresponding to the one’s set in the value and generates or acquires the inverted physical state.
            /// If you set this property to 3, DAQmx inverts lines 0 and 1 in the physical channel. For example, if you want to write a logic high value 0110 in the physical channel, DAQmx generates or acquires logic low 1001 in the physical channel.</para>
            ///<para> DAQmx applies the inversion before updating the status checkboxes in the DAQmx Create Channel dialog box.</para>
            ///<para> DAQmx does not apply the inversion to the values you specify using the WriteDigitalSingleChanSingleSample function, WriteDigitalSingleChanMultiSample function, or WriteDigitalScalarU32 function.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Default Value: 0</para>
            ///</summary>
            public void SetDOInvertLines(string activeChannel, int value)
            {
                // The mask is staged unchanged; bits above the channel's line count are not
                // checked here.
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>((uint)4403, value, true, activeChannel);
                // The read-back query is queued so the applied mask can be fetched.
                AddDOInvertLinesRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies on a per line basis whether to invert line states for lines you specify in the physical channel. When you set this property to a value, DAQmx inverts all bits corresponding to the one’s set in the value and generates or acquires the inverted physical state.
            /// If you set this property to 3, DAQmx inverts lines 0 and 1 in the physical channel. For example, if you want to write a logic high value 0110 in the physical channel, DAQmx generates or acquires logic low 1001 in the physical channel.</para>
            ///<para> DAQmx applies the inversion before updating the status checkboxes in the DAQmx Create Channel dialog box.</para>
            ///<para> DAQmx does not apply the inversion to the values you specify using the WriteDigitalSingleChanSingleSample function, WriteDigitalSingleChanMultiSample function, or WriteDigitalScalarU32 function.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Default Value: 0</para>
            ///</summary>
            public void ResetDOInvertLines(string activeChannel)
            {
                // Removes the staged mask only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)4403, activeChannel);
            }
            #endregion

            #region DONumLines
            ///<summary>
            ///<para>Indicates the number of digital lines in the channel.</para>
            ///<para> NI-DAQmx Type: uint32</para>
            ///</summary>
            public void AddDONumLinesRequest(string activeChannel = "")
            {
                // Queues a query for the channel's line count.
                jsonTaskQueryManager.AddQueryAttribute((uint)8569, activeChannel);
            }

            public void GetDONumLines(string activeChannel, out uint data)
            {
                // Unsigned line count from the last answered query.
                data = jsonTaskQueryManager.GetAttributeValue<uint>((uint)8569, activeChannel);
            }

            /// <summary>
            /// One query per name.
            /// </summary>
            public void AddDONumLinesRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDONumLinesRequest(chan);
                }
            }

            ///<summary>
            ///<para>Indicates the number of digital lines in the channel.</para>
            ///<para> NI-DAQmx Type: uint32</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, uint> GetAllDONumLines()
            {
                // Line counts keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<uint>((uint) 8569);
            }
            ///<summary>
            ///<para>Indicates the number of digital lines in the channel.</para>
            ///<para> NI-DAQmx Type: uint32</para>
            ///</summary>
            public void SetDONumLines(string activeChannel, uint value)
            {
                // This is the only setter here that passes false as the third argument; every
                // other setter passes true.
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>((uint)8569, value, false, activeChannel);
                // The read-back query is still queued after staging.
                AddDONumLinesRequest(activeChannel);            }

            ///<summary>
            ///<para>Indicates the number of digital lines in the channel.</para>
            ///<para> NI-DAQmx Type: uint32</para>
            ///</summary>
            public void ResetDONumLines(string activeChannel)
            {
                // Removes the staged count only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)8569, activeChannel);
            }
            #endregion

            #region DOCustomOutVoltageLogicHigh
            ///<summary>
            ///<para>Specifies in volts the output logic high level to use with all lines of the channel. Custom logic levels may not function in all modes.
            /// Refer to the product documentation and the Specifying Custom Logic Levels Considerations for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Volts</para>
            ///</summary>
            public void AddDOCustomOutVoltageLogicHighRequest(string activeChannel = "")
            {
                // Queues a query for the custom logic-high voltage.
                jsonTaskQueryManager.AddQueryAttribute((uint)4400, activeChannel);
            }

            public void GetDOCustomOutVoltageLogicHigh(string activeChannel, out double data)
            {
                // Volts from the last answered query.
                data = jsonTaskQueryManager.GetAttributeValue<double>((uint)4400, activeChannel);
            }

            /// <summary>
            /// One query per channel; an empty sequence queues nothing.
            /// </summary>
            public void AddDOCustomOutVoltageLogicHighRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOCustomOutVoltageLogicHighRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies in volts the output logic high level to use with all lines of the channel. Custom logic levels may not function in all modes.
            /// Refer to the product documentation and the Specifying Custom Logic Levels Considerations for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Volts</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllDOCustomOutVoltageLogicHigh()
            {
                // Logic-high voltages in volts, keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<double>((uint) 4400);
            }
            ///<summary>
            ///<para>Specifies in volts the output logic high level to use with all lines of the channel. Custom logic levels may not function in all modes.
            /// Refer to the product documentation and the Specifying Custom Logic Levels Considerations for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Volts</para>
            ///</summary>
            public void SetDOCustomOutVoltageLogicHigh(string activeChannel, double value)
            {
                // No read-back query is queued here, so AddDOCustomOutVoltageLogicHighRequest must
                // be called and submitted before the value can be fetched.
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>((uint)4400, value, true, activeChannel);
            }

            ///<summary>
            ///<para>Specifies in volts the output logic high level to use with all lines of the channel. Custom logic levels may not function in all modes.
            /// Refer to the product documentation and the Specifying Custom Logic Levels Considerations for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Volts</para>
            ///</summary>
            public void ResetDOCustomOutVoltageLogicHigh(string activeChannel)
            {
                // Removes the staged voltage only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)4400, activeChannel);
            }
            #endregion

            #region DOCustomOutVoltageLogicLow
            ///<summary>
            ///<para>Specifies in volts the output logic low level to use with all lines of the channel. Custom logic levels may not function in all modes. Refer to the product documentation and the Specifying Custom Logic Levels Considerations for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Volts</para>
            ///</summary>
            public void AddDOCustomOutVoltageLogicLowRequest(string activeChannel = "")
            {
                // Queues a query for the custom logic-low voltage.
                jsonTaskQueryManager.AddQueryAttribute((uint)4401, activeChannel);
            }

            public void GetDOCustomOutVoltageLogicLow(string activeChannel, out double data)
            {
                // Volts from the last answered query.
                data = jsonTaskQueryManager.GetAttributeValue<double>((uint)4401, activeChannel);
            }

            /// <summary>
            /// One query per channel name.
            /// </summary>
            public void AddDOCustomOutVoltageLogicLowRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOCustomOutVoltageLogicLowRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies in volts the output logic low level to use with all lines of the channel. Custom logic levels may not function in all modes. Refer to the product documentation and the Specifying Custom Logic Levels Considerations for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Volts</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllDOCustomOutVoltageLogicLow()
            {
                // Logic-low voltages keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<double>((uint) 4401);
            }
            ///<summary>
            ///<para>Specifies in volts the output logic low level to use with all lines of the channel. Custom logic levels may not function in all modes. Refer to the product documentation and the Specifying Custom Logic Levels Considerations for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Volts</para>
            ///</summary>
            public void SetDOCustomOutVoltageLogicLow(string activeChannel, double value)
            {
                // Like the logic-high setter, this queues no read-back query; add one separately
                // before fetching.
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>((uint)4401, value, true, activeChannel);
            }

            ///<summary>
            ///<para>Specifies in volts the output logic low level to use with all lines of the channel. Custom logic levels may not function in all modes. Refer to the product documentation and the Specifying Custom Logic Levels Considerations for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Volts</para>
            ///</summary>
            public void ResetDOCustomOutVoltageLogicLow(string activeChannel)
            {
                // Removes the staged voltage only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)4401, activeChannel);
            }
            #endregion

            #region DOIdleState
            ///<summary>
            ///<para>Specifies the logic state the lines of the output channel enter when they stop generating data. Set this property to Logic High to have all lines in the channel enter the high state when they stop generating data.
            /// This property is insufficient on some devices for preventing glitches on the lines in the port while the device powers on. Refer to the device-specific documentation for more information.
            /// NI 6509For each 8-line port, specifies the logic state to generate when the task stops generating data.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Logic Low</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public void AddDOIdleStateRequest(string activeChannel = "")
            {
                // Queues a query for the idle line state.
                jsonTaskQueryManager.AddQueryAttribute((uint)4404, activeChannel);
            }

            public void GetDOIdleState(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DigitalLineState data)
            {
                // Reads the last answered idle state.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)4404, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOIdleStateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOIdleStateRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the logic state the lines of the output channel enter when they stop generating data. Set this property to Logic High to have all lines in the channel enter the high state when they stop generating data.
            /// This property is insufficient on some devices for preventing glitches on the lines in the port while the device powers on. Refer to the device-specific documentation for more information.
            /// NI 6509For each 8-line port, specifies the logic state to generate when the task stops generating data.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Logic Low</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DigitalLineState> GetAllDOIdleState()
            {
                // Idle states keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint) 4404);
            }
            ///<summary>
            ///<para>Specifies the logic state the lines of the output channel enter when they stop generating data. Set this property to Logic High to have all lines in the channel enter the high state when they stop generating data.
            /// This property is insufficient on some devices for preventing glitches on the lines in the port while the device powers on. Refer to the device-specific documentation for more information.
            /// NI 6509For each 8-line port, specifies the logic state to generate when the task stops generating data.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Logic Low</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public void SetDOIdleState(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DigitalLineState value)
            {
                // No read-back query is queued; call AddDOIdleStateRequest and submit before
                // fetching.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)4404, value, true, activeChannel);
            }

            ///<summary>
            ///<para>Specifies the logic state the lines of the output channel enter when they stop generating data. Set this property to Logic High to have all lines in the channel enter the high state when they stop generating data.
            /// This property is insufficient on some devices for preventing glitches on the lines in the port while the device powers on. Refer to the device-specific documentation for more information.
            /// NI 6509For each 8-line port, specifies the logic state to generate when the task stops generating data.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Logic Low</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public void ResetDOIdleState(string activeChannel)
            {
                // Removes the staged idle state only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)4404, activeChannel);
            }
            #endregion

            #region DOTristate
            ///<summary>
            ///<para>Indicates whether to tri-state the lines in the channel. False is the default state of most lines and its state is that of a normal device-driven line.
            /// NI PCI-653x, PCIe-653x, NI 654xSet this property to True to facilitate bus-sharing applications.</para>
            ///<para> True changes the lines in the channel to the high-impedance state.</para>
            ///<para> False returns the lines in the channel to the device-driven behavior, that is changes the lines in the channel from the high-impedance state to another setting.</para>
            ///<para> Warning  The lines remain in the high-impedance state until you set this property to False.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public void AddDOTristateRequest(string activeChannel = "")
            {
                // Queues a query for the tri-state flag, which is a bool32 carried as an int.
                jsonTaskQueryManager.AddQueryAttribute((uint)6387, activeChannel);
            }

            public void GetDOTristate(string activeChannel, out int data)
            {
                // Nonzero means the lines are tri-stated.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)6387, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOTristateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOTristateRequest(chan);
                }
            }

            ///<summary>
            ///<para>Indicates whether to tri-state the lines in the channel. False is the default state of most lines and its state is that of a normal device-driven line.
            /// NI PCI-653x, PCIe-653x, NI 654xSet this property to True to facilitate bus-sharing applications.</para>
            ///<para> True changes the lines in the channel to the high-impedance state.</para>
            ///<para> False returns the lines in the channel to the device-driven behavior, that is changes the lines in the channel from the high-impedance state to another setting.</para>
            ///<para> Warning  The lines remain in the high-impedance state until you set this property to False.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllDOTristate()
            {
                // Flags as ints keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<int>((uint) 6387);
            }
            ///<summary>
            ///<para>Indicates whether to tri-state the lines in the channel. False is the default state of most lines and its state is that of a normal device-driven line.
            /// NI PCI-653x, PCIe-653x, NI 654xSet this property to True to facilitate bus-sharing applications.</para>
            ///<para> True changes the lines in the channel to the high-impedance state.</para>
            ///<para> False returns the lines in the channel to the device-driven behavior, that is changes the lines in the channel from the high-impedance state to another setting.</para>
            ///<para> Warning  The lines remain in the high-impedance state until you set this property to False.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public void SetDOTristate(string activeChannel, int value)
            {
                // Pass 0 for false and 1 for true; the value is staged as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>((uint)6387, value, true, activeChannel);
                // The read-back query is queued after staging.
                AddDOTristateRequest(activeChannel);            }

            ///<summary>
            ///<para>Indicates whether to tri-state the lines in the channel. False is the default state of most lines and its state is that of a normal device-driven line.
            /// NI PCI-653x, PCIe-653x, NI 654xSet this property to True to facilitate bus-sharing applications.</para>
            ///<para> True changes the lines in the channel to the high-impedance state.</para>
            ///<para> False returns the lines in the channel to the device-driven behavior, that is changes the lines in the channel from the high-impedance state to another setting.</para>
            ///<para> Warning  The lines remain in the high-impedance state until you set this property to False.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public void ResetDOTristate(string activeChannel)
            {
                // Removes the staged flag only; it does not itself set the lines back to false.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)6387, activeChannel);
            }
            #endregion

            #region DOLineStatesStartState
            ///<summary>
            ///<para>Specifies the logic state the output channel is in when I start the task.
            /// NI 654xSpecifies the logic state the output channel is in when I start the task.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public void AddDOLineStatesStartStateRequest(string activeChannel = "")
            {
                // Queues a query for the start-state line state.
                jsonTaskQueryManager.AddQueryAttribute((uint)10610, activeChannel);
            }

            public void GetDOLineStatesStartState(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DigitalLineState data)
            {
                // Reads the last answered start state.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)10610, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOLineStatesStartStateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOLineStatesStartStateRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the logic state the output channel is in when I start the task.
            /// NI 654xSpecifies the logic state the output channel is in when I start the task.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DigitalLineState> GetAllDOLineStatesStartState()
            {
                // Start states keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint) 10610);
            }
            ///<summary>
            ///<para>Specifies the logic state the output channel is in when I start the task.
            /// NI 654xSpecifies the logic state the output channel is in when I start the task.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public void SetDOLineStatesStartState(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DigitalLineState value)
            {
                // Stage the state, then queue its read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)10610, value, true, activeChannel);
                // This keeps a single add per change before the submit.
                AddDOLineStatesStartStateRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the logic state the output channel is in when I start the task.
            /// NI 654xSpecifies the logic state the output channel is in when I start the task.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public void ResetDOLineStatesStartState(string activeChannel)
            {
                // Removes the staged start state only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10610, activeChannel);
            }
            #endregion

            #region DOLineStatesPausedState
            ///<summary>
            ///<para>Specifies the logic state the output channel is in while  the task is paused or waiting for a trigger.
            /// NI 654xSpecifies the logic state the output channel is in while  the task is paused or waiting for a trigger.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public void AddDOLineStatesPausedStateRequest(string activeChannel = "")
            {
                // Queues a query for the paused-state line state.
                jsonTaskQueryManager.AddQueryAttribute((uint)10599, activeChannel);
            }

            public void GetDOLineStatesPausedState(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DigitalLineState data)
            {
                // Reads the last answered paused state.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)10599, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOLineStatesPausedStateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOLineStatesPausedStateRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the logic state the output channel is in while  the task is paused or waiting for a trigger.
            /// NI 654xSpecifies the logic state the output channel is in while  the task is paused or waiting for a trigger.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DigitalLineState> GetAllDOLineStatesPausedState()
            {
                // Paused states keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint) 10599);
            }
            ///<summary>
            ///<para>Specifies the logic state the output channel is in while  the task is paused or waiting for a trigger.
            /// NI 654xSpecifies the logic state the output channel is in while  the task is paused or waiting for a trigger.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public void SetDOLineStatesPausedState(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DigitalLineState value)
            {
                // Stage the state, then queue its read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)10599, value, true, activeChannel);
                // This keeps one add per change before the submit.
                AddDOLineStatesPausedStateRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the logic state the output channel is in while  the task is paused or waiting for a trigger.
            /// NI 654xSpecifies the logic state the output channel is in while  the task is paused or waiting for a trigger.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid digital line state</para>
            ///<para> Default Value: Logic Low</para>
            ///</summary>
            public void ResetDOLineStatesPausedState(string activeChannel)
            {
                // Removes the staged paused state only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10599, activeChannel);
            }
            #endregion

            #region DOLineStatesDoneState
            ///<summary>
            ///<para>Specifies the logic state the output channel is in when the generation is complete.
            /// NI 654xSpecifies the logic state the output channel is in when the generation is complete.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values MUST be a valid digital line state</para>
            ///<para> Default Value: Last State Written</para>
            ///</summary>
            public void AddDOLineStatesDoneStateRequest(string activeChannel = "")
            {
                // Queues a query for the done-state line state.
                jsonTaskQueryManager.AddQueryAttribute((uint)10600, activeChannel);
            }

            public void GetDOLineStatesDoneState(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DigitalLineState data)
            {
                // Reads the last answered done state.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)10600, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOLineStatesDoneStateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOLineStatesDoneStateRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the logic state the output channel is in when the generation is complete.
            /// NI 654xSpecifies the logic state the output channel is in when the generation is complete.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values MUST be a valid digital line state</para>
            ///<para> Default Value: Last State Written</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DigitalLineState> GetAllDOLineStatesDoneState()
            {
                // Done states keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint) 10600);
            }
            ///<summary>
            ///<para>Specifies the logic state the output channel is in when the generation is complete.
            /// NI 654xSpecifies the logic state the output channel is in when the generation is complete.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values MUST be a valid digital line state</para>
            ///<para> Default Value: Last State Written</para>
            ///</summary>
            public void SetDOLineStatesDoneState(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DigitalLineState value)
            {
                // Stage the state, then queue its read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.DigitalLineState>((uint)10600, value, true, activeChannel);
                // This keeps one add per change before the submit.
                AddDOLineStatesDoneStateRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the logic state the output channel is in when the generation is complete.
            /// NI 654xSpecifies the logic state the output channel is in when the generation is complete.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values MUST be a valid digital line state</para>
            ///<para> Default Value: Last State Written</para>
            ///</summary>
            public void ResetDOLineStatesDoneState(string activeChannel)
            {
                // Removes the staged done state only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10600, activeChannel);
            }
            #endregion

            #region DOLogicFamily
            ///<summary>
            ///<para>Specifies the logic family used by the DIO port.
            /// NI PCI-653x, PCIe-653xSpecify the logic family the device uses. Setting this property changes the low-to-high- and high-to-low-threshold values on the device. Set the logic family to the same value for all lines on a device.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Channel</para>
            ///<para> Default Value: 3.3V TTL</para>
            ///</summary>
            public void AddDOLogicFamilyRequest(string activeChannel = "")
            {
                // Queues a query for the logic family.
                jsonTaskQueryManager.AddQueryAttribute((uint)10606, activeChannel);
            }

            public void GetDOLogicFamily(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.LogicFamily data)
            {
                // The answered value is converted to the logic family enum.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.LogicFamily>((uint)10606, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOLogicFamilyRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOLogicFamilyRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the logic family used by the DIO port.
            /// NI PCI-653x, PCIe-653xSpecify the logic family the device uses. Setting this property changes the low-to-high- and high-to-low-threshold values on the device. Set the logic family to the same value for all lines on a device.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Channel</para>
            ///<para> Default Value: 3.3V TTL</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.LogicFamily> GetAllDOLogicFamily()
            {
                // Logic families keyed by channel; the summary asks for the same value on every
                // line of a device, but nothing here enforces that.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.LogicFamily>((uint) 10606);
            }
            ///<summary>
            ///<para>Specifies the logic family used by the DIO port.
            /// NI PCI-653x, PCIe-653xSpecify the logic family the device uses. Setting this property changes the low-to-high- and high-to-low-threshold values on the device. Set the logic family to the same value for all lines on a device.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Channel</para>
            ///<para> Default Value: 3.3V TTL</para>
            ///</summary>
            public void SetDOLogicFamily(string activeChannel, NationalInstruments.DAQmx.Api.Internal.LogicFamily value)
            {
                // Staged per channel only; other channels on the same device are not changed.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.LogicFamily>((uint)10606, value, true, activeChannel);
                // The read-back query is queued so the applied family can be fetched.
                AddDOLogicFamilyRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the logic family used by the DIO port.
            /// NI PCI-653x, PCIe-653xSpecify the logic family the device uses. Setting this property changes the low-to-high- and high-to-low-threshold values on the device. Set the logic family to the same value for all lines on a device.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Channel</para>
            ///<para> Default Value: 3.3V TTL</para>
            ///</summary>
            public void ResetDOLogicFamily(string activeChannel)
            {
                // Removes the staged family only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10606, activeChannel);
            }
            #endregion

            #region DOOvercurrentLimit
            ///<summary>
            ///<para>Specifies the maximum magnitude of current, in amperes, that the system can detect on the specified channel.</para>
            ///<para> Overcurrent detection may not be supported on all hardware. Refer to the device documentation for information.</para>
            ///<para> Refer to Product Specifications for hardware-specific overcurrent limits.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Amperes</para>
            ///</summary>
            public void AddDOOvercurrentLimitRequest(string activeChannel = "")
            {
                // Queues a query for the overcurrent limit in amperes.
                jsonTaskQueryManager.AddQueryAttribute((uint)10885, activeChannel);
            }

            public void GetDOOvercurrentLimit(string activeChannel, out double data)
            {
                // Amperes from the last answered query.
                data = jsonTaskQueryManager.GetAttributeValue<double>((uint)10885, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOOvercurrentLimitRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOOvercurrentLimitRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the maximum magnitude of current, in amperes, that the system can detect on the specified channel.</para>
            ///<para> Overcurrent detection may not be supported on all hardware. Refer to the device documentation for information.</para>
            ///<para> Refer to Product Specifications for hardware-specific overcurrent limits.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Amperes</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllDOOvercurrentLimit()
            {
                // Limits keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<double>((uint) 10885);
            }
            ///<summary>
            ///<para>Specifies the maximum magnitude of current, in amperes, that the system can detect on the specified channel.</para>
            ///<para> Overcurrent detection may not be supported on all hardware. Refer to the device documentation for information.</para>
            ///<para> Refer to Product Specifications for hardware-specific overcurrent limits.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Amperes</para>
            ///</summary>
            public void SetDOOvercurrentLimit(string activeChannel, double value)
            {
                // The value is not checked here, so zero or a negative value is staged as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>((uint)10885, value, true, activeChannel);
                // The read-back query is queued after staging.
                AddDOOvercurrentLimitRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the maximum magnitude of current, in amperes, that the system can detect on the specified channel.</para>
            ///<para> Overcurrent detection may not be supported on all hardware. Refer to the device documentation for information.</para>
            ///<para> Refer to Product Specifications for hardware-specific overcurrent limits.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Amperes</para>
            ///</summary>
            public void ResetDOOvercurrentLimit(string activeChannel)
            {
                // Removes the staged limit only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10885, activeChannel);
            }
            #endregion

            #region DOOvercurrentAutoReenable
            ///<summary>
            ///<para>Specifies whether to automatically re-enable the channel after overcurrent has occurred.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public void AddDOOvercurrentAutoReenableRequest(string activeChannel = "")
            {
                // Queues a query for the auto re-enable flag, a bool32 carried as an int.
                jsonTaskQueryManager.AddQueryAttribute((uint)10886, activeChannel);
            }

            public void GetDOOvercurrentAutoReenable(string activeChannel, out int data)
            {
                // Nonzero means auto re-enable is on.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)10886, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOOvercurrentAutoReenableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOOvercurrentAutoReenableRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies whether to automatically re-enable the channel after overcurrent has occurred.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllDOOvercurrentAutoReenable()
            {
                // Flags as ints keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<int>((uint) 10886);
            }
            ///<summary>
            ///<para>Specifies whether to automatically re-enable the channel after overcurrent has occurred.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public void SetDOOvercurrentAutoReenable(string activeChannel, int value)
            {
                // Pass 0 or 1; the value is staged as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>((uint)10886, value, true, activeChannel);
                // The read-back query is queued after staging.
                AddDOOvercurrentAutoReenableRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies whether to automatically re-enable the channel after overcurrent has occurred.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public void ResetDOOvercurrentAutoReenable(string activeChannel)
            {
                // Removes the staged flag only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10886, activeChannel);
            }
            #endregion

            #region DOOvercurrentReenablePeriod
            ///<summary>
            ///<para>Specifies the time in seconds since overcurrent is detected until the channel is re-enabled. Refer to Re-Enabling  NI 9472 Channels After Overcurrent Conditions Have Been Cleared for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Seconds</para>
            ///<para> Default Value: 0.30</para>
            ///</summary>
            public void AddDOOvercurrentReenablePeriodRequest(string activeChannel = "")
            {
                // Queues a query for the re-enable period in seconds.
                jsonTaskQueryManager.AddQueryAttribute((uint)10887, activeChannel);
            }

            public void GetDOOvercurrentReenablePeriod(string activeChannel, out double data)
            {
                // Seconds from the last answered query.
                data = jsonTaskQueryManager.GetAttributeValue<double>((uint)10887, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOOvercurrentReenablePeriodRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOOvercurrentReenablePeriodRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the time in seconds since overcurrent is detected until the channel is re-enabled. Refer to Re-Enabling  NI 9472 Channels After Overcurrent Conditions Have Been Cleared for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Seconds</para>
            ///<para> Default Value: 0.30</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllDOOvercurrentReenablePeriod()
            {
                // Periods keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<double>((uint) 10887);
            }
            ///<summary>
            ///<para>Specifies the time in seconds since overcurrent is detected until the channel is re-enabled. Refer to Re-Enabling  NI 9472 Channels After Overcurrent Conditions Have Been Cleared for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Seconds</para>
            ///<para> Default Value: 0.30</para>
            ///</summary>
            public void SetDOOvercurrentReenablePeriod(string activeChannel, double value)
            {
                // The period is not range-checked here.
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>((uint)10887, value, true, activeChannel);
                // The read-back query is queued after staging.
                AddDOOvercurrentReenablePeriodRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the time in seconds since overcurrent is detected until the channel is re-enabled. Refer to Re-Enabling  NI 9472 Channels After Overcurrent Conditions Have Been Cleared for more information.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Units: Seconds</para>
            ///<para> Default Value: 0.30</para>
            ///</summary>
            public void ResetDOOvercurrentReenablePeriod(string activeChannel)
            {
                // Removes the staged period only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)10887, activeChannel);
            }
            #endregion

            #region DODataPos
            ///<summary>
            ///<para>Specifies when the data bits take effect at the edge of the isolated buffer clock.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid position on a particular device</para>
            ///<para> Units: DataPosition</para>
            ///<para> Default Value: Rising Edge</para>
            ///</summary>
            public void AddDODataPosRequest(string activeChannel = "")
            {
                // Queues a query for the data position.
                jsonTaskQueryManager.AddQueryAttribute((uint)6297, activeChannel);
            }

            public void GetDODataPos(string activeChannel, out DataPosition data)
            {
                // DataPosition is resolved through the namespaces imported at the top of the file,
                // not written out in full like the other enums here.
                data = jsonTaskQueryManager.GetAttributeValue<DataPosition>((uint)6297, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDODataPosRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDODataPosRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies when the data bits take effect at the edge of the isolated buffer clock.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid position on a particular device</para>
            ///<para> Units: DataPosition</para>
            ///<para> Default Value: Rising Edge</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, DataPosition> GetAllDODataPos()
            {
                // Data positions keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<DataPosition>((uint) 6297);
            }
            ///<summary>
            ///<para>Specifies when the data bits take effect at the edge of the isolated buffer clock.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid position on a particular device</para>
            ///<para> Units: DataPosition</para>
            ///<para> Default Value: Rising Edge</para>
            ///</summary>
            public void SetDODataPos(string activeChannel, DataPosition value)
            {
                // No read-back query is queued here; add one separately before fetching.
                jsonTaskConfigurationBuilder.AddChannelAttribute<DataPosition>((uint)6297, value, true, activeChannel);
            }

            ///<summary>
            ///<para>Specifies when the data bits take effect at the edge of the isolated buffer clock.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Valid Values Must be a valid position on a particular device</para>
            ///<para> Units: DataPosition</para>
            ///<para> Default Value: Rising Edge</para>
            ///</summary>
            public void ResetDODataPos(string activeChannel)
            {
                // Removes the staged position only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)6297, activeChannel);
            }
            #endregion

            #region DODataDelay
            ///<summary>
            ///<para>Specifies the delay time, in seconds, applied to the data bits to compensate for data isolator delays.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Valid Values Valid range depends on the value read from AIDevNumIsolatedInputGroupss attribute and on the value of your</para>
            ///<para> Valid range depends on the value read from AIDevNumIsolatedInputGroupss attribute and on the value of your</para>
            ///</summary>
            public void AddDODataDelayRequest(string activeChannel = "")
            {
                // Queues a query for the data delay in seconds.
                jsonTaskQueryManager.AddQueryAttribute((uint)6299, activeChannel);
            }

            public void GetDODataDelay(string activeChannel, out double data)
            {
                // Seconds from the last answered query.
                data = jsonTaskQueryManager.GetAttributeValue<double>((uint)6299, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDODataDelayRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDODataDelayRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the delay time, in seconds, applied to the data bits to compensate for data isolator delays.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Valid Values Valid range depends on the value read from AIDevNumIsolatedInputGroupss attribute and on the value of your</para>
            ///<para> Valid range depends on the value read from AIDevNumIsolatedInputGroupss attribute and on the value of your</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllDODataDelay()
            {
                // Delays keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<double>((uint) 6299);
            }
            ///<summary>
            ///<para>Specifies the delay time, in seconds, applied to the data bits to compensate for data isolator delays.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Valid Values Valid range depends on the value read from AIDevNumIsolatedInputGroupss attribute and on the value of your</para>
            ///<para> Valid range depends on the value read from AIDevNumIsolatedInputGroupss attribute and on the value of your</para>
            ///</summary>
            public void SetDODataDelay(string activeChannel, double value)
            {
                // No read-back query is queued; call AddDODataDelayRequest and submit before
                // fetching.
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>((uint)6299, value, true, activeChannel);
            }

            ///<summary>
            ///<para>Specifies the delay time, in seconds, applied to the data bits to compensate for data isolator delays.</para>
            ///<para> NI-DAQmx Type: float64</para>
            ///<para> Valid Values Valid range depends on the value read from AIDevNumIsolatedInputGroupss attribute and on the value of your</para>
            ///<para> Valid range depends on the value read from AIDevNumIsolatedInputGroupss attribute and on the value of your</para>
            ///</summary>
            public void ResetDODataDelay(string activeChannel)
            {
                // Removes the staged delay only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)6299, activeChannel);
            }
            #endregion

            #region DOUseOnlyOnBrdMem
            ///<summary>
            ///<para>Specifies whether the device buffers data indefinitely in onboard memory only or streams data to a PC as it executes.
            /// When you specify a finite generation and set DOUseOnlyOnBrdMem to True, DAQmx first writes the data to the device, and the device stores it in onboard memory only and starts the generation. After the generation completes, DAQmx erases the board memory and downloads the next block of data.
            /// When you specify a finite generation and set DOUseOnlyOnBrdMem to False, DAQmx first transfers a block of data to the device, and the device stores it in onboard memory and starts the generation. The device does not output the data until you start the task. You should write sufficient data to the device prior to starting the task to ensure that the generation does not run out of data.
            /// After the device outputs the first block of data and if you have more data to write to the device, DAQmx transfers more data to the data space in the device, while it outputs data from its onboard memory, overwriting the previously generated data. DAQmx transfers data to the device when the device finishes outputting the first block of data and requests the next block of data. You cannot change the data between the first and second transfer to the device because it is a finite generation and you have already written all the data you intend to write.</para>
            ///<para> When streaming data (for buffered generations), the meaning of this property depends on whether the onboard device memory is insufficient for the requested buffer.</para>
            ///<para> If the buffer is smaller than the available onboard device memory, this property specifies whether data transfers over the bus until the device memory is full (you set the property to True) or doesn’t transfer any data over the bus until the generation starts (you set the property to False). If the device memory becomes full and you need to continue streaming data to the device, you need to specify a timeout for the writes to allow the device to process the earlier data writes.</para>
            ///<para> If the buffer is larger than the available onboard device memory, DAQmx transfers data continuously regardless of the value you choose for this property. Examples of generations in which data transfers continuously regardless of the value of this property include applications with a large number of samples or multiple channels or both samples and channels. If the buffer is larger than the onboard memory of the device you are using, as a general rule, performance is better if you set this property to False.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public void AddDOUseOnlyOnBrdMemRequest(string activeChannel = "")
            {
                // Queues a query for the onboard-memory-only flag, a bool32 carried as an int.
                jsonTaskQueryManager.AddQueryAttribute((uint)8805, activeChannel);
            }

            public void GetDOUseOnlyOnBrdMem(string activeChannel, out int data)
            {
                // Nonzero means the device uses onboard memory only.
                data = jsonTaskQueryManager.GetAttributeValue<int>((uint)8805, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDOUseOnlyOnBrdMemRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDOUseOnlyOnBrdMemRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies whether the device buffers data indefinitely in onboard memory only or streams data to a PC as it executes.
            /// When you specify a finite generation and set DOUseOnlyOnBrdMem to True, DAQmx first writes the data to the device, and the device stores it in onboard memory only and starts the generation. After the generation completes, DAQmx erases the board memory and downloads the next block of data.
            /// When you specify a finite generation and set DOUseOnlyOnBrdMem to False, DAQmx first transfers a block of data to the device, and the device stores it in onboard memory and starts the generation. The device does not output the data until you start the task. You should write sufficient data to the device prior to starting the task to ensure that the generation does not run out of data.
            /// After the device outputs the first block of data and if you have more data to write to the device, DAQmx transfers more data to the data space in the device, while it outputs data from its onboard memory, overwriting the previously generated data. DAQmx transfers data to the device when the device finishes outputting the first block of data and requests the next block of data. You cannot change the data between the first and second transfer to the device because it is a finite generation and you have already written all the data you intend to write.</para>
            ///<para> When streaming data (for buffered generations), the meaning of this property depends on whether the onboard device memory is insufficient for the requested buffer.</para>
            ///<para> If the buffer is smaller than the available onboard device memory, this property specifies whether data transfers over the bus until the device memory is full (you set the property to True) or doesn’t transfer any data over the bus until the generation starts (you set the property to False). If the device memory becomes full and you need to continue streaming data to the device, you need to specify a timeout for the writes to allow the device to process the earlier data writes.</para>
            ///<para> If the buffer is larger than the available onboard device memory, DAQmx transfers data continuously regardless of the value you choose for this property. Examples of generations in which data transfers continuously regardless of the value of this property include applications with a large number of samples or multiple channels or both samples and channels. If the buffer is larger than the onboard memory of the device you are using, as a general rule, performance is better if you set this property to False.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllDOUseOnlyOnBrdMem()
            {
                // Flags as ints keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<int>((uint) 8805);
            }
            ///<summary>
            ///<para>Specifies whether the device buffers data indefinitely in onboard memory only or streams data to a PC as it executes.
            /// When you specify a finite generation and set DOUseOnlyOnBrdMem to True, DAQmx first writes the data to the device, and the device stores it in onboard memory only and starts the generation. After the generation completes, DAQmx erases the board memory and downloads the next block of data.
            /// When you specify a finite generation and set DOUseOnlyOnBrdMem to False, DAQmx first transfers a block of data to the device, and the device stores it in onboard memory and starts the generation. The device does not output the data until you start the task. You should write sufficient data to the device prior to starting the task to ensure that the generation does not run out of data.
            /// After the device outputs the first block of data and if you have more data to write to the device, DAQmx transfers more data to the data space in the device, while it outputs data from its onboard memory, overwriting the previously generated data. DAQmx transfers data to the device when the device finishes outputting the first block of data and requests the next block of data. You cannot change the data between the first and second transfer to the device because it is a finite generation and you have already written all the data you intend to write.</para>
            ///<para> When streaming data (for buffered generations), the meaning of this property depends on whether the onboard device memory is insufficient for the requested buffer.</para>
            ///<para> If the buffer is smaller than the available onboard device memory, this property specifies whether data transfers over the bus until the device memory is full (you set the property to True) or doesn’t transfer any data over the bus until the generation starts (you set the property to False). If the device memory becomes full and you need to continue streaming data to the device, you need to specify a timeout for the writes to allow the device to process the earlier data writes.</para>
            ///<para> If the buffer is larger than the available onboard device memory, DAQmx transfers data continuously regardless of the value you choose for this property. Examples of generations in which data transfers continuously regardless of the value of this property include applications with a large number of samples or multiple channels or both samples and channels. If the buffer is larger than the onboard memory of the device you are using, as a general rule, performance is better if you set this property to False.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public void SetDOUseOnlyOnBrdMem(string activeChannel, int value)
            {
                // Pass 0 or 1; the value is staged as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>((uint)8805, value, true, activeChannel);
                // The read-back query is queued after staging.
                AddDOUseOnlyOnBrdMemRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies whether the device buffers data indefinitely in onboard memory only or streams data to a PC as it executes.
            /// When you specify a finite generation and set DOUseOnlyOnBrdMem to True, DAQmx first writes the data to the device, and the device stores it in onboard memory only and starts the generation. After the generation completes, DAQmx erases the board memory and downloads the next block of data.
            /// When you specify a finite generation and set DOUseOnlyOnBrdMem to False, DAQmx first transfers a block of data to the device, and the device stores it in onboard memory and starts the generation. The device does not output the data until you start the task. You should write sufficient data to the device prior to starting the task to ensure that the generation does not run out of data.
            /// After the device outputs the first block of data and if you have more data to write to the device, DAQmx transfers more data to the data space in the device, while it outputs data from its onboard memory, overwriting the previously generated data. DAQmx transfers data to the device when the device finishes outputting the first block of data and requests the next block of data. You cannot change the data between the first and second transfer to the device because it is a finite generation and you have already written all the data you intend to write.</para>
            ///<para> When streaming data (for buffered generations), the meaning of this property depends on whether the onboard device memory is insufficient for the requested buffer.</para>
            ///<para> If the buffer is smaller than the available onboard device memory, this property specifies whether data transfers over the bus until the device memory is full (you set the property to True) or doesn’t transfer any data over the bus until the generation starts (you set the property to False). If the device memory becomes full and you need to continue streaming data to the device, you need to specify a timeout for the writes to allow the device to process the earlier data writes.</para>
            ///<para> If the buffer is larger than the available onboard device memory, DAQmx transfers data continuously regardless of the value you choose for this property. Examples of generations in which data transfers continuously regardless of the value of this property include applications with a large number of samples or multiple channels or both samples and channels. If the buffer is larger than the onboard memory of the device you are using, as a general rule, performance is better if you set this property to False.</para>
            ///<para> NI-DAQmx Type: bool32</para>
            ///<para> Default Value: False</para>
            ///</summary>
            public void ResetDOUseOnlyOnBrdMem(string activeChannel)
            {
                // Removes the staged flag only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)8805, activeChannel);
            }
            #endregion

            #region DODataXferMech
            ///<summary>
            ///<para>Specifies the mechanism to transfer data to the onboard memory of the device. Specify direct memory access (DMA), universal serial bus (USB) bulk, or direct I/O programming as the mechanism for the digital output task to use when transferring data to the board’s onboard memory. For information on how to select the resources that an application uses and avoid conflicts between tasks, refer to DMA Resource Allocation.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Default Value: DMA</para>
            ///</summary>
            public void AddDODataXferMechRequest(string activeChannel = "")
            {
                // Queues a query for the output transfer mechanism.
                jsonTaskQueryManager.AddQueryAttribute((uint)8806, activeChannel);
            }

            public void GetDODataXferMech(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data)
            {
                // The answered value is converted to the transfer mechanism enum.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>((uint)8806, activeChannel);
            }

            /// <summary>
            /// One query per channel.
            /// </summary>
            public void AddDODataXferMechRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddDODataXferMechRequest(chan);
                }
            }

            ///<summary>
            ///<para>Specifies the mechanism to transfer data to the onboard memory of the device. Specify direct memory access (DMA), universal serial bus (USB) bulk, or direct I/O programming as the mechanism for the digital output task to use when transferring data to the board’s onboard memory. For information on how to select the resources that an application uses and avoid conflicts between tasks, refer to DMA Resource Allocation.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Default Value: DMA</para>
            ///</summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism> GetAllDODataXferMech()
            {
                // Mechanisms keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>((uint) 8806);
            }
            ///<summary>
            ///<para>Specifies the mechanism to transfer data to the onboard memory of the device. Specify direct memory access (DMA), universal serial bus (USB) bulk, or direct I/O programming as the mechanism for the digital output task to use when transferring data to the board’s onboard memory. For information on how to select the resources that an application uses and avoid conflicts between tasks, refer to DMA Resource Allocation.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Default Value: DMA</para>
            ///</summary>
            public void SetDODataXferMech(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism value)
            {
                // Stage the mechanism, then queue its read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>((uint)8806, value, true, activeChannel);
                // This keeps one add per change before the submit.
                AddDODataXferMechRequest(activeChannel);            }

            ///<summary>
            ///<para>Specifies the mechanism to transfer data to the onboard memory of the device. Specify direct memory access (DMA), universal serial bus (USB) bulk, or direct I/O programming as the mechanism for the digital output task to use when transferring data to the board’s onboard memory. For information on how to select the resources that an application uses and avoid conflicts between tasks, refer to DMA Resource Allocation.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Default Value: DMA</para>
            ///</summary>
            public void ResetDODataXferMech(string activeChannel)
            {
                // Removes the staged mechanism only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((uint)8806, activeChannel);
            }
            #endregion

            #region DODataXferReqCond
            ///<summary>
            ///<para>Specifies under what condition to transfer data from the computer to the onboard memory of the device.
            /// If you use the USB or DMA transfer mechanism, specify whether to transfer data when space is available or when at least half of the space is available. If you set DODataXferMech to OnboardMemoryInterrupts or OnboardMemoryCustomInterrupts, you should set this property to OnBrdMemCustomThreshold. Refer to the DO Mechanical Triggering Data topic for more information.</para>
            ///<para> NI-DAQmx Type: int32</para>
            ///<para> Units: TransferCondition</para>
            ///<para> Default Value: Onboard Memory Less Than Half Full</para>
            ///</summary>
            public void AddDODataXferReqCondRequest(string activeChannel = "")
            {
                // Queues a query for the output transfer request condition; an empty channel name
                // makes it a task-level query.
                jsonTaskQueryManager.AddQueryAttribute((uint)8807, activeChannel);
            }
            #endregion
        }
    }
}
