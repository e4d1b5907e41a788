/*
 * Builds counter input and counter output channels on the task proxy by writing channel and task
 * attributes through `Attributes`, keyed by the virtual channel name. Each public Create method
 * first calls `CreateChannel`, which picks the final virtual name and records the physical
 * channel, channel type, qualified name and optional custom scale. `CreateChannel` also adds
 * request entries, stores the virtual-to-physical mapping, runs the `OnCreateChannel` hook and
 * records the device name. The Create method then sets the measurement-specific attributes under
 * that same name, which is passed by ref so a substituted name carries through.
 * `CompileCreateTaskString` later turns the mapping into the task's channel list and delegates the
 * final string to `TaskConfigBuilder`, while query strings come from `TaskQueryManager`.
 */
using NationalInstruments.DAQmx.Api.Internal;
using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal abstract partial class DaqTaskProxy : IDaqTask
    {
        /// <summary>
        /// Sets up an edge-counting counter input; it passes no custom scale, so the custom scale
        /// branch in CreateChannel is skipped.
        /// </summary>
        public void CreateCICountEdgesChan(
            string counter,
            string nameToAssignToChannel,
            Edge1 edge,
            uint initialCount,
            CountDirection1 countDirection)
        {
            // The ref argument matters: when the caller passes a null or empty name, CreateChannel
            // replaces it with the counter string, for example "Dev1/ctr0", so every setter below
            // stores its value under that same name instead of under an empty one.
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CI,
                LineGrouping.ChanPerLine,
                null);
            // After the measurement type, the remaining calls store the counting direction, the
            // starting count and which edge is counted.
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.CountEdges);
            Attributes.Channel.SetCICountEdgesDir(nameToAssignToChannel, countDirection);
            Attributes.Channel.SetCICountEdgesInitialCnt(nameToAssignToChannel, initialCount);
            Attributes.Channel.SetCICountEdgesActiveEdge(nameToAssignToChannel, edge);
        }

        /// <summary>
        /// Duty cycle channel; minFreq and maxFreq are stored in the generic CI minimum and maximum
        /// attributes, the same ones the pulse width, semi-period and velocity channels use for
        /// their value range.
        /// </summary>
        public void CreateCIDutyCycleChan(
            string counter,
            string nameToAssignToChannel,
            double minFreq,
            double maxFreq,
            Edge1 edge,
            string customScaleName)
        {
            // A non-empty customScaleName reaches SetCICustomScaleName because the type here is
            // CI; null or empty leaves the scale unset.
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CI,
                LineGrouping.ChanPerLine,
                customScaleName);
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.DutyCycle);
            Attributes.Channel.SetCIMin(nameToAssignToChannel, minFreq);
            Attributes.Channel.SetCIMax(nameToAssignToChannel, maxFreq);
            Attributes.Channel.SetCIDutyCycleStartingEdge(nameToAssignToChannel, edge);
        }

        /// <summary>
        /// Pulse width channel: the value range, time units and the edge that starts the
        /// measurement are stored after the type.
        /// </summary>
        public void CreateCIPulseWidthChan(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            TimeUnits3 units,
            Edge1 startingEdge,
            string customScaleName)
        {
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CI,
                LineGrouping.ChanPerLine,
                customScaleName);
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.PulseWidth);
            Attributes.Channel.SetCIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetCIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetCIPulseWidthUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetCIPulseWidthStartingEdge(nameToAssignToChannel, startingEdge);
        }

        /// <summary>
        /// Semi-period channel; unlike pulse width it takes no starting edge, only range and time
        /// units.
        /// </summary>
        public void CreateCISemiPeriodChan(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            TimeUnits3 units,
            string customScaleName)
        {
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CI,
                LineGrouping.ChanPerLine,
                customScaleName);
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.SemiPeriod);
            Attributes.Channel.SetCIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetCIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetCISemiPeriodUnits(nameToAssignToChannel, units);
        }

        /// <summary>
        /// Pulse frequency input; null is passed as the custom scale, so no scale attribute is ever
        /// written for this kind.
        /// </summary>
        public void CreateCIPulseChanFreq(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            FrequencyUnits2 units)
        {
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CI,
                LineGrouping.ChanPerLine,
                null);
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.PulseFrequency);
            Attributes.Channel.SetCIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetCIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetCIPulseFreqUnits(nameToAssignToChannel, units);
        }

        /// <summary>
        /// Linear position encoder; no min or max is set, and the Z index enable flag is forwarded
        /// as the int it was given, with no conversion.
        /// </summary>
        public void CreateCILinEncoderChan(
            string counter,
            string nameToAssignToChannel,
            EncoderType2 decodingType,
            int ZidxEnable,
            double ZidxVal,
            EncoderZIndexPhase1 ZidxPhase,
            LengthUnits3 units,
            double distPerPulse,
            double initialPos,
            string customScaleName)
        {
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CI,
                LineGrouping.ChanPerLine,
                customScaleName);
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.LinearEncoder);
            Attributes.Channel.SetCIEncoderDecodingType(nameToAssignToChannel, decodingType);
            Attributes.Channel.SetCIEncoderZIndexEnable(nameToAssignToChannel, ZidxEnable);
            Attributes.Channel.SetCIEncoderZIndexVal(nameToAssignToChannel, ZidxVal);
            Attributes.Channel.SetCIEncoderZIndexPhase(nameToAssignToChannel, ZidxPhase);
            Attributes.Channel.SetCILinEncoderUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetCILinEncoderDistPerPulse(nameToAssignToChannel, distPerPulse);
            Attributes.Channel.SetCILinEncoderInitialPos(nameToAssignToChannel, initialPos);
        }

        /// <summary>
        /// Angular position encoder; it sets the same decoding and Z index attributes as the linear
        /// encoder but uses pulses per revolution and an initial angle instead of distance per
        /// pulse and initial position.
        /// </summary>
        public void CreateCIAngEncoderChan(
            string counter,
            string nameToAssignToChannel,
            EncoderType2 decodingType,
            int ZidxEnable,
            double ZidxVal,
            EncoderZIndexPhase1 ZidxPhase,
            AngleUnits2 units,
            uint pulsesPerRev,
            double initialAngle,
            string customScaleName)
        {
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CI,
                LineGrouping.ChanPerLine,
                customScaleName);
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.AngularEncoder);
            Attributes.Channel.SetCIEncoderDecodingType(nameToAssignToChannel, decodingType);
            Attributes.Channel.SetCIEncoderZIndexEnable(nameToAssignToChannel, ZidxEnable);
            Attributes.Channel.SetCIEncoderZIndexVal(nameToAssignToChannel, ZidxVal);
            Attributes.Channel.SetCIEncoderZIndexPhase(nameToAssignToChannel, ZidxPhase);
            Attributes.Channel.SetCIAngEncoderUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetCIAngEncoderPulsesPerRev(nameToAssignToChannel, pulsesPerRev);
            Attributes.Channel.SetCIAngEncoderInitialAngle(nameToAssignToChannel, initialAngle);
        }

        /// <summary>
        /// Linear velocity channel; it writes the velocity-specific decoding type attribute, not
        /// the position encoder decoding type used by the two encoder methods above.
        /// </summary>
        public void CreateCILinVelocityChan(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            EncoderType2 decodingType,
            VelocityUnits units,
            double distPerPulse,
            string customScaleName)
        {
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CI,
                LineGrouping.ChanPerLine,
                customScaleName);
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.VelocityLinearEncoder);
            Attributes.Channel.SetCIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetCIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetCIVelocityEncoderDecodingType(nameToAssignToChannel, decodingType);
            Attributes.Channel.SetCIVelocityLinEncoderUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetCIVelocityLinEncoderDistPerPulse(nameToAssignToChannel, distPerPulse);
        }

        /// <summary>
        /// Angular velocity channel, parallel to the linear one but scaled by pulses per revolution
        /// instead of distance per pulse.
        /// </summary>
        public void CreateCIAngVelocityChan(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            EncoderType2 decodingType,
            AngularVelocityUnits units,
            uint pulsesPerRev,
            string customScaleName)
        {
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CI,
                LineGrouping.ChanPerLine,
                customScaleName);
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.VelocityAngularEncoder);
            Attributes.Channel.SetCIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetCIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetCIVelocityEncoderDecodingType(nameToAssignToChannel, decodingType);
            Attributes.Channel.SetCIVelocityAngEncoderUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetCIVelocityAngEncoderPulsesPerRev(nameToAssignToChannel, pulsesPerRev);
        }

        /// <summary>
        /// Pulse frequency output; null is passed as the custom scale, which keeps CreateChannel
        /// out of its switch, where the CO type would fall to the default case and throw.
        /// </summary>
        public void CreateCOPulseChanFreq(
            string counter,
            string nameToAssignToChannel,
            FrequencyUnits2 units,
            Level1 idleState,
            double initialDelay,
            double freq,
            double dutyCycle)
        {
            this.CreateChannel(
                ref nameToAssignToChannel,
                counter,
                ChannelType.CO,
                LineGrouping.ChanPerLine,
                null);
            // Output channels store an output type rather than a measurement type; frequency, duty
            // cycle, idle level, units and initial delay follow.
            Attributes.Channel.SetCOOutputType(nameToAssignToChannel, COOutputType.PulseFrequency);
            Attributes.Channel.SetCOPulseFreq(nameToAssignToChannel, freq);
            Attributes.Channel.SetCOPulseDutyCyc(nameToAssignToChannel, dutyCycle);
            Attributes.Channel.SetCOPulseIdleState(nameToAssignToChannel, idleState);
            Attributes.Channel.SetCOPulseFreqUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetCOPulseFreqInitialDelay(nameToAssignToChannel, initialDelay);
        }

        /// <summary>
        /// Only JSON is accepted; any other format throws NotImplementedException before taskString
        /// is assigned, so callers get no string in that case.
        /// </summary>
        public void InternalSaveTaskToString(string saveAs, TaskStringFormat fileFormat, out string taskString)
        {
            if (fileFormat != TaskStringFormat.JSON)
            {
                throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Unsupported file format: {0}", fileFormat.ToString()));
            }

            fileFormat = TaskStringFormat.JSON;
            // The string reflects every channel created so far; calling this before any Create
            // method yields an empty channel list.
            taskString = this.CompileCreateTaskString();
        }

        /// <summary>
        /// Writes the task name and the fully qualified channel list, then hands the unqualified
        /// virtual names to the builder. For task "T1" with channels "ai0" and "Dev1/ctr0", the
        /// task channels attribute becomes "T1/ai0" and "T1/Dev1/ctr0", in the dictionary's key
        /// order.
        /// </summary>
        protected string CompileCreateTaskString()
        {
            Attributes.Task.SetTaskName(this.TaskName);
            Attributes.Task.SetTaskChannels(
                    this.PhysicalChannelForVirtualChannelDictionary
                    .Keys.Select(chan => string.Format(CultureInfo.InvariantCulture, "{0}/{1}", this.TaskName, chan)).ToArray());
            // Unlike the array above, these are the bare virtual names, the same keys the channel
            // attributes were stored under.
            var chans = this.PhysicalChannelForVirtualChannelDictionary.Keys;
            this.TaskConfigBuilder.SetChannels(chans);
            return this.TaskConfigBuilder.CompileCreateTaskString();
        }

        protected string CompileQueryString()
        {
            // Delegates entirely to the query manager; the result depends on what was requested on
            // it earlier, such as the requests CreateChannel adds.
            return this.TaskQueryManager.CompileQueryString();
        }

        protected void ClearQueriedAttributes()
        {
            // Drops the query manager's saved configuration; channels and attributes set through
            // Attributes are not touched here.
            this.TaskQueryManager.ClearSavedConfiguration();
        }

        /// <summary>
        /// Extension point for derived proxies; the base does nothing. It runs after the mapping
        /// entry is stored, so an override can already look up the new channel, but before the
        /// device name is recorded.
        /// </summary>
        protected virtual void OnCreateChannel(
            string virtualChannelName,
            string physicalChannelName,
            ChannelType channelType,
            LineGrouping lineGrouping,
            string customScale)
        {
        }

        /// <summary>
        /// Shared first step for every Create method; it fixes the final virtual name through the
        /// ref parameter and registers the channel in attributes, in the mapping and in the device
        /// name list.
        /// </summary>
        private void CreateChannel(
            ref string nameToAssignToChannel,
            string physicalChannel,
            ChannelType channelType,
            LineGrouping lineGrouping,
            string customScale)
        {
            // A null or empty name defaults to the physical channel, so the physical string also
            // becomes the dictionary key and the suffix of the qualified name.
            if (string.IsNullOrEmpty(nameToAssignToChannel))
            {
                nameToAssignToChannel = physicalChannel;
            }

            Attributes.Channel.SetPhysicalChanName(nameToAssignToChannel, physicalChannel);
            Attributes.Channel.SetChanType(nameToAssignToChannel, channelType);
            // Both requests are added once per created channel, so creating three channels adds
            // each of them three times.
            Attributes.Task.AddTaskChannelsRequest();
            Attributes.Read.AddReadChannelsToReadRequest();

            // Only analog input channels get range and terminal configuration requests; the
            // counter methods here pass CI or CO and never enter this branch.
            if (channelType == ChannelType.AI)
            {
                Attributes.Channel.AddAIRngLowRequest(nameToAssignToChannel);
                Attributes.Channel.AddAIRngHighRequest(nameToAssignToChannel);
                Attributes.Channel.AddAITermCfgRequest(nameToAssignToChannel);
            }

            // Example: task "MyTask" and virtual name "Dev1/ctr0" give "MyTask/Dev1/ctr0"; the
            // unqualified name stays the attribute key.
            string qualifiedChannelName = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", this.TaskName, nameToAssignToChannel);
            Attributes.Channel.SetChanName(nameToAssignToChannel, qualifiedChannelName);

            // Custom scales are supported only for AI, AO and CI, each with its own attribute.
            if (!string.IsNullOrEmpty(customScale))
            {
                switch (channelType)
                {
                    case ChannelType.AI:
                        Attributes.Channel.SetAICustomScaleName(nameToAssignToChannel, customScale);
                        break;
                    case ChannelType.AO:
                        Attributes.Channel.SetAOCustomScaleName(nameToAssignToChannel, customScale);
                        break;
                    case ChannelType.CI:
                        Attributes.Channel.SetCICustomScaleName(nameToAssignToChannel, customScale);
                        break;
                    // Any other type with a non-empty scale throws here, after the physical name,
                    // type and qualified name are already written but before the mapping entry,
                    // the hook and the device name, so the channel never appears in the compiled
                    // task list.
                    default:
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Channel Type '{0}' does not support custom scale!", channelType));
                }
            }

            // Indexer assignment, so reusing a virtual name overwrites its physical channel
            // instead of throwing.
            this.PhysicalChannelForVirtualChannelDictionary[nameToAssignToChannel] = physicalChannel;
            this.OnCreateChannel(nameToAssignToChannel, physicalChannel, channelType, lineGrouping, customScale);
            // Keep track of device names.
            int startIdx = physicalChannel.IndexOf("/");
            // The device name is the text before the first slash, for example "Dev1" from
            // "Dev1/ctr0"; one entry is added per created channel.
            this.deviceNames.Add(physicalChannel.Substring(0, startIdx));
        }

        /// <summary>
        /// An InputTermCfg cast from -1 means no explicit value: the terminal configuration is then
        /// added as a request instead of being set. The channel name defaults to an empty string
        /// when omitted.
        /// </summary>
        private void SetTerminalConfig(InputTermCfg terminalConfig, string nameToAssignToChannel = "")
        {
            if (terminalConfig != (InputTermCfg)(-1))
            {
                Attributes.Channel.SetAITermCfg(nameToAssignToChannel, terminalConfig);
            }
            else
            {
                Attributes.Channel.AddAITermCfgRequest(nameToAssignToChannel);
            }
        }
    }
}
