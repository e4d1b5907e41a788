using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.DAQmx;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
internal partial class LumberjackAttributes    {
    public partial class ChannelAttributes    {
#region ChannelAttributes

        /// <summary>Type: int - Property: Bool32 - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Enable Pre-Scalar Divisor
        /// [AttrFullName]CIPulseTimeDigFltrEnable
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTimeDigFltrEnable.</param>
        public void SetCIPulseTimeDigFltrEnable(string activeChannel, int value)
        {
            // Attribute id 12046 must match the id used by the other members for this setting. A
            // mismatch writes one attribute and reads back another. The true flag is passed the
            // same way by every Set in this class.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12046, value, true, activeChannel);
            // Registering the read-back request right after the write means the next query returns
            // the value that was just written for this channel. Without it,
            // GetAllCIPulseTimeDigFltrEnable would leave out a channel that was only ever set. The
            // request goes in after the attribute, so both calls use the same channel string.
            AddCIPulseTimeDigFltrEnableRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTimeDigFltrEnable</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTimeDigFltrEnable(string activeChannel)
        {
            // Reset only removes the attribute from the JSON configuration. Any read request an
            // earlier Set registered stays with the query manager, so reads after a reset still
            // ask for this attribute.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12046, activeChannel);
        }
        /// <summary>Type: double - Property: TimeSeconds - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeDigFltrMinPulseWidthRequest(string activeChannel="")
        {
            // The default empty string is passed to the query manager unchanged. How an empty
            // channel is treated there is up to AddQueryAttribute. Id 12047 is shared with the
            // Get, GetAll, Set and Reset members for this setting.
            jsonTaskQueryManager.AddQueryAttribute(12047, activeChannel);
        }

        /// <summary>Get CIPulseTimeDigFltrMinPulseWidth</summary>
        /// <param name="activeChannel">The channel to read CIPulseTimeDigFltrMinPulseWidth from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTimeDigFltrMinPulseWidth(string activeChannel, out double data)
        {
            // The value is converted to double by the query manager's generic read. The read uses
            // id 12047, so a request for this channel should already be registered through
            // AddCIPulseTimeDigFltrMinPulseWidthRequest or the matching Set.
            data = jsonTaskQueryManager.GetAttributeValue<double>(12047, activeChannel);
        }

        /// <summary>Type: double - Property: TimeSeconds - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
        {
            // An empty sequence registers nothing, and a null sequence makes foreach throw
            // NullReferenceException before any request is added. Each element goes through the
            // single-channel overload, so duplicates reach the query manager once per occurrence.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                // This resolves to the string overload, not to this method, because
                // eachPhysicalChannel is a string. Changing the element type would turn this into
                // unbounded recursion.
                AddCIPulseTimeDigFltrMinPulseWidthRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTimeDigFltrMinPulseWidth</summary>
        /// <remarks>You must call <see cref="AddCIPulseTimeDigFltrMinPulseWidthRequest"/> first.</remarks>
        public Dictionary<string, double> GetAllCIPulseTimeDigFltrMinPulseWidth()
        {
            // The dictionary holds only the channels whose read was requested for id 12047. With
            // no prior request, its contents are whatever the query manager returns for an
            // unrequested id.
            return jsonTaskQueryManager.GetAttributeValues<double>(12047);
        }

        /// <summary>Type: double - Property: TimeSeconds - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Minimum Pulse Width(units)
        /// [AttrFullName]CIPulseTimeDigFltrMinPulseWidth
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTimeDigFltrMinPulseWidth.</param>
        public void SetCIPulseTimeDigFltrMinPulseWidth(string activeChannel, double value)
        {
            // Writing the value and then registering the read-back keeps the configuration and the
            // query set in step for this channel. Both calls must keep using id 12047.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12047, value, true, activeChannel);
            // Every Set in this class follows this write-then-request order, so a later GetAll of
            // this setting includes every channel that was set.
            AddCIPulseTimeDigFltrMinPulseWidthRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTimeDigFltrMinPulseWidth</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTimeDigFltrMinPulseWidth(string activeChannel)
        {
            // Removes only the configured value for id 12047. The read request stays registered.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12047, activeChannel);
        }
        /// <summary>Type: Guid - Property: String - FirstVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeDigFltrTimebaseSrcRequest(string activeChannel="")
        {
            // This string-typed setting uses id 12048, and the Get and GetAll members must read it
            // as string to match.
            jsonTaskQueryManager.AddQueryAttribute(12048, activeChannel);
        }

        /// <summary>Get CIPulseTimeDigFltrTimebaseSrc</summary>
        /// <param name="activeChannel">The channel to read CIPulseTimeDigFltrTimebaseSrc from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTimeDigFltrTimebaseSrc(string activeChannel, out string data)
        {
            // Read as string under id 12048. The type argument must agree with the type the Set
            // stores.
            data = jsonTaskQueryManager.GetAttributeValue<string>(12048, activeChannel);
        }

        /// <summary>Type: Guid - Property: String - FirstVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
        {
            // An empty sequence is a no-op, and a null one throws at foreach. Each channel is
            // registered separately.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTimeDigFltrTimebaseSrcRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTimeDigFltrTimebaseSrc</summary>
        /// <remarks>You must call <see cref="AddCIPulseTimeDigFltrTimebaseSrcRequest"/> first.</remarks>
        public Dictionary<string, string> GetAllCIPulseTimeDigFltrTimebaseSrc()
        {
            // Keyed by string. It has entries only for channels requested under id 12048.
            return jsonTaskQueryManager.GetAttributeValues<string>(12048);
        }

        /// <summary>Type: Guid - Property: String - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Counter Timebase Source
        /// [AttrFullName]CIPulseTimeDigFltrTimebaseSrc
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTimeDigFltrTimebaseSrc.</param>
        public void SetCIPulseTimeDigFltrTimebaseSrc(string activeChannel, string value)
        {
            // The value is stored under id 12048 and then requested back for the same channel.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12048, value, true, activeChannel);
            AddCIPulseTimeDigFltrTimebaseSrcRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTimeDigFltrTimebaseSrc</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTimeDigFltrTimebaseSrc(string activeChannel)
        {
            // Leaves the read request for id 12048 in place.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12048, activeChannel);
        }
        /// <summary>Type: double - Property: Frequency - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeDigFltrTimebaseRateRequest(string activeChannel="")
        {
            // Id 12049 holds a double. Set, Get and GetAll must all use double for it.
            jsonTaskQueryManager.AddQueryAttribute(12049, activeChannel);
        }

        /// <summary>Get CIPulseTimeDigFltrTimebaseRate</summary>
        /// <param name="activeChannel">The channel to read CIPulseTimeDigFltrTimebaseRate from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTimeDigFltrTimebaseRate(string activeChannel, out double data)
        {
            // Read as double under id 12049. Request it first, through the Request method or the
            // matching Set.
            data = jsonTaskQueryManager.GetAttributeValue<double>(12049, activeChannel);
        }

        /// <summary>Type: double - Property: Frequency - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
        {
            // Loops through the string overload one channel at a time. A null sequence throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTimeDigFltrTimebaseRateRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTimeDigFltrTimebaseRate</summary>
        /// <remarks>You must call <see cref="AddCIPulseTimeDigFltrTimebaseRateRequest"/> first.</remarks>
        public Dictionary<string, double> GetAllCIPulseTimeDigFltrTimebaseRate()
        {
            // Returns only the channels that were requested for id 12049.
            return jsonTaskQueryManager.GetAttributeValues<double>(12049);
        }

        /// <summary>Type: double - Property: Frequency - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Counter Timebase Rate
        /// [AttrFullName]CIPulseTimeDigFltrTimebaseRate
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTimeDigFltrTimebaseRate.</param>
        public void SetCIPulseTimeDigFltrTimebaseRate(string activeChannel, double value)
        {
            // Writes id 12049 and then queues its read-back for the same channel.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12049, value, true, activeChannel);
            AddCIPulseTimeDigFltrTimebaseRateRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTimeDigFltrTimebaseRate</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTimeDigFltrTimebaseRate(string activeChannel)
        {
            // Removes the configured value only. Queued reads for id 12049 remain.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12049, activeChannel);
        }
        /// <summary>Type: int - Property: Bool32 - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeDigSyncEnableRequest(string activeChannel="")
        {
            // This Bool32 setting travels as an int under id 12050, so Get and Set exchange int
            // values rather than bool.
            jsonTaskQueryManager.AddQueryAttribute(12050, activeChannel);
        }

        /// <summary>Get CIPulseTimeDigSyncEnable</summary>
        /// <param name="activeChannel">The channel to read CIPulseTimeDigSyncEnable from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTimeDigSyncEnable(string activeChannel, out int data)
        {
            // Read as int, matching the int stored by SetCIPulseTimeDigSyncEnable.
            data = jsonTaskQueryManager.GetAttributeValue<int>(12050, activeChannel);
        }

        /// <summary>Type: int - Property: Bool32 - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeDigSyncEnableRequest(IEnumerable<string> activeChannel)
        {
            // Empty input adds nothing, and null input throws. Duplicates are forwarded as given.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTimeDigSyncEnableRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTimeDigSyncEnable</summary>
        /// <remarks>You must call <see cref="AddCIPulseTimeDigSyncEnableRequest"/> first.</remarks>
        public Dictionary<string, int> GetAllCIPulseTimeDigSyncEnable()
        {
            // The values are ints, one for each channel requested under id 12050.
            return jsonTaskQueryManager.GetAttributeValues<int>(12050);
        }

        /// <summary>Type: int - Property: Bool32 - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Enable Post-Scalar Divisor
        /// [AttrFullName]CIPulseTimeDigSyncEnable
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTimeDigSyncEnable.</param>
        public void SetCIPulseTimeDigSyncEnable(string activeChannel, int value)
        {
            // Stores the int under id 12050 and queues its read-back for the same channel.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12050, value, true, activeChannel);
            AddCIPulseTimeDigSyncEnableRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTimeDigSyncEnable</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTimeDigSyncEnable(string activeChannel)
        {
            // Does not withdraw the read request for id 12050.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12050, activeChannel);
        }
        /// <summary>Type: Edge1 - Property: String - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeStartEdgeRequest(string activeChannel="")
        {
            // This setting's id, 12045, is lower than those of the neighbouring pulse-time
            // settings. The members are grouped by name, not by id, so each id must be copied
            // exactly.
            jsonTaskQueryManager.AddQueryAttribute(12045, activeChannel);
        }

        /// <summary>Get CIPulseTimeStartEdge</summary>
        /// <param name="activeChannel">The channel to read CIPulseTimeStartEdge from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTimeStartEdge(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            // Read as Edge1 under id 12045. The generic type must stay the same as the one used in
            // SetCIPulseTimeStartEdge.
            data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Edge1>(12045, activeChannel);
        }

        /// <summary>Type: Edge1 - Property: String - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTimeStartEdgeRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 12045 once per channel in the sequence. A null sequence throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTimeStartEdgeRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTimeStartEdge</summary>
        /// <remarks>You must call <see cref="AddCIPulseTimeStartEdgeRequest"/> first.</remarks>
        public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.Edge1> GetAllCIPulseTimeStartEdge()
        {
            // An Edge1 value for each channel requested under id 12045.
            return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.Edge1>(12045);
        }

        /// <summary>Type: Edge1 - Property: String - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Pulse Edge
        /// [AttrFullName]CIPulseTimeStartEdge
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTimeStartEdge.</param>
        public void SetCIPulseTimeStartEdge(string activeChannel, NationalInstruments.DAQmx.Api.Internal.Edge1 value)
        {
            // Stores the Edge1 value under id 12045 and then queues the same id for read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12045, value, true, activeChannel);
            AddCIPulseTimeStartEdgeRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTimeStartEdge</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTimeStartEdge(string activeChannel)
        {
            // Removes the Edge1 entry only. The read request stays registered.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12045, activeChannel);
        }
        /// <summary>Type: Guid - Property: String - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksTermRequest(string activeChannel="")
        {
            // A string-typed terminal setting under id 12052.
            jsonTaskQueryManager.AddQueryAttribute(12052, activeChannel);
        }

        /// <summary>Get CIPulseTicksTerm</summary>
        /// <param name="activeChannel">The channel to read CIPulseTicksTerm from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTicksTerm(string activeChannel, out string data)
        {
            // Read as string under id 12052.
            data = jsonTaskQueryManager.GetAttributeValue<string>(12052, activeChannel);
        }

        /// <summary>Type: Guid - Property: String - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksTermRequest(IEnumerable<string> activeChannel)
        {
            // Each channel goes through the single-channel overload. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTicksTermRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTicksTerm</summary>
        /// <remarks>You must call <see cref="AddCIPulseTicksTermRequest"/> first.</remarks>
        public Dictionary<string, string> GetAllCIPulseTicksTerm()
        {
            // Only channels requested under id 12052 appear here.
            return jsonTaskQueryManager.GetAttributeValues<string>(12052);
        }

        /// <summary>Type: Guid - Property: String - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Counter Input Terminal
        /// [AttrFullName]CIPulseTicksTerm
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTicksTerm.</param>
        public void SetCIPulseTicksTerm(string activeChannel, string value)
        {
            // The write and the read-back both use id 12052 and the same channel string.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12052, value, true, activeChannel);
            AddCIPulseTicksTermRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTicksTerm</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTicksTerm(string activeChannel)
        {
            // Clears the configured terminal. The read request remains.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12052, activeChannel);
        }
        /// <summary>Type: InputTermCfg2 - Property: String - MinVersion: 24.2 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksTermCfgRequest(string activeChannel="")
        {
            // Id 12469 sits outside the 12045–12058 run used by the other pulse-ticks settings. It
            // is paired with the InputTermCfg2 type in every member.
            jsonTaskQueryManager.AddQueryAttribute(12469, activeChannel);
        }

        /// <summary>Get CIPulseTicksTermCfg</summary>
        /// <param name="activeChannel">The channel to read CIPulseTicksTermCfg from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTicksTermCfg(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            // Read as InputTermCfg2. A different type argument here would not match what the Set
            // stores under 12469.
            data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.InputTermCfg2>(12469, activeChannel);
        }

        /// <summary>Type: InputTermCfg2 - Property: String - MinVersion: 24.2 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksTermCfgRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 12469 once per channel. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTicksTermCfgRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTicksTermCfg</summary>
        /// <remarks>You must call <see cref="AddCIPulseTicksTermCfgRequest"/> first.</remarks>
        public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2> GetAllCIPulseTicksTermCfg()
        {
            // InputTermCfg2 values for each channel requested under id 12469.
            return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.InputTermCfg2>(12469);
        }

        /// <summary>Type: InputTermCfg2 - Property: String - FirstVersion: 24.2 </summary>
        /// <summary> UI Details
        /// [Name]Termination
        /// [AttrFullName]CIPulseTicksTermCfg
        /// [MinVersion]24.2
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTicksTermCfg.</param>
        public void SetCIPulseTicksTermCfg(string activeChannel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 value)
        {
            // Stores under id 12469 and then queues the read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12469, value, true, activeChannel);
            AddCIPulseTicksTermCfgRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTicksTermCfg</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTicksTermCfg(string activeChannel)
        {
            // Removes the configured value for id 12469 only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12469, activeChannel);
        }
        /// <summary>Type: LogicLvlBehavior - Property: String - MinVersion: 24.2 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksLogicLvlBehaviorRequest(string activeChannel="")
        {
            // Id 12470 is paired with LogicLvlBehavior in all of this setting's members.
            jsonTaskQueryManager.AddQueryAttribute(12470, activeChannel);
        }

        /// <summary>Get CIPulseTicksLogicLvlBehavior</summary>
        /// <param name="activeChannel">The channel to read CIPulseTicksLogicLvlBehavior from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTicksLogicLvlBehavior(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            // Read as LogicLvlBehavior under id 12470.
            data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior>(12470, activeChannel);
        }

        /// <summary>Type: LogicLvlBehavior - Property: String - MinVersion: 24.2 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
        {
            // Each channel is forwarded to the string overload. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTicksLogicLvlBehaviorRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTicksLogicLvlBehavior</summary>
        /// <remarks>You must call <see cref="AddCIPulseTicksLogicLvlBehaviorRequest"/> first.</remarks>
        public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior> GetAllCIPulseTicksLogicLvlBehavior()
        {
            // Holds entries only for channels requested under id 12470.
            return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior>(12470);
        }

        /// <summary>Type: LogicLvlBehavior - Property: String - FirstVersion: 24.2 </summary>
        /// <summary> UI Details
        /// [Name]Input Logic Level Behavior
        /// [AttrFullName]CIPulseTicksLogicLvlBehavior
        /// [MinVersion]24.2
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTicksLogicLvlBehavior.</param>
        public void SetCIPulseTicksLogicLvlBehavior(string activeChannel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior value)
        {
            // Writes id 12470 and then queues it for read-back on the same channel.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12470, value, true, activeChannel);
            AddCIPulseTicksLogicLvlBehaviorRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTicksLogicLvlBehavior</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTicksLogicLvlBehavior(string activeChannel)
        {
            // The read request for id 12470 survives a reset.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12470, activeChannel);
        }
        /// <summary>Type: int - Property: Bool32 - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigFltrEnableRequest(string activeChannel="")
        {
            // A Bool32 setting carried as int under id 12054.
            jsonTaskQueryManager.AddQueryAttribute(12054, activeChannel);
        }

        /// <summary>Get CIPulseTicksDigFltrEnable</summary>
        /// <param name="activeChannel">The channel to read CIPulseTicksDigFltrEnable from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTicksDigFltrEnable(string activeChannel, out int data)
        {
            // Read as int under id 12054.
            data = jsonTaskQueryManager.GetAttributeValue<int>(12054, activeChannel);
        }

        /// <summary>Type: int - Property: Bool32 - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigFltrEnableRequest(IEnumerable<string> activeChannel)
        {
            // An empty sequence adds nothing, and a null one throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTicksDigFltrEnableRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTicksDigFltrEnable</summary>
        /// <remarks>You must call <see cref="AddCIPulseTicksDigFltrEnableRequest"/> first.</remarks>
        public Dictionary<string, int> GetAllCIPulseTicksDigFltrEnable()
        {
            // Int values for each channel requested under id 12054.
            return jsonTaskQueryManager.GetAttributeValues<int>(12054);
        }

        /// <summary>Type: int - Property: Bool32 - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Enable Pre-Scalar Divisor
        /// [AttrFullName]CIPulseTicksDigFltrEnable
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTicksDigFltrEnable.</param>
        public void SetCIPulseTicksDigFltrEnable(string activeChannel, int value)
        {
            // Stores the int under id 12054 and then queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12054, value, true, activeChannel);
            AddCIPulseTicksDigFltrEnableRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTicksDigFltrEnable</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTicksDigFltrEnable(string activeChannel)
        {
            // Removes the configured value only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12054, activeChannel);
        }
        /// <summary>Type: double - Property: TimeSeconds - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigFltrMinPulseWidthRequest(string activeChannel="")
        {
            // A double setting under id 12055.
            jsonTaskQueryManager.AddQueryAttribute(12055, activeChannel);
        }

        /// <summary>Get CIPulseTicksDigFltrMinPulseWidth</summary>
        /// <param name="activeChannel">The channel to read CIPulseTicksDigFltrMinPulseWidth from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTicksDigFltrMinPulseWidth(string activeChannel, out double data)
        {
            // Read as double under id 12055. Request it first, through the Request method or the
            // matching Set.
            data = jsonTaskQueryManager.GetAttributeValue<double>(12055, activeChannel);
        }

        /// <summary>Type: double - Property: TimeSeconds - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 12055 for each channel. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTicksDigFltrMinPulseWidthRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTicksDigFltrMinPulseWidth</summary>
        /// <remarks>You must call <see cref="AddCIPulseTicksDigFltrMinPulseWidthRequest"/> first.</remarks>
        public Dictionary<string, double> GetAllCIPulseTicksDigFltrMinPulseWidth()
        {
            // Returns only the requested channels for id 12055.
            return jsonTaskQueryManager.GetAttributeValues<double>(12055);
        }

        /// <summary>Type: double - Property: TimeSeconds - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Minimum Pulse Width(units)
        /// [AttrFullName]CIPulseTicksDigFltrMinPulseWidth
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTicksDigFltrMinPulseWidth.</param>
        public void SetCIPulseTicksDigFltrMinPulseWidth(string activeChannel, double value)
        {
            // Writes and then requests id 12055 for the same channel.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12055, value, true, activeChannel);
            AddCIPulseTicksDigFltrMinPulseWidthRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTicksDigFltrMinPulseWidth</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTicksDigFltrMinPulseWidth(string activeChannel)
        {
            // The read request for id 12055 stays registered.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12055, activeChannel);
        }
        /// <summary>Type: Guid - Property: String - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigFltrTimebaseSrcRequest(string activeChannel="")
        {
            // A string setting under id 12056.
            jsonTaskQueryManager.AddQueryAttribute(12056, activeChannel);
        }

        /// <summary>Get CIPulseTicksDigFltrTimebaseSrc</summary>
        /// <param name="activeChannel">The channel to read CIPulseTicksDigFltrTimebaseSrc from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTicksDigFltrTimebaseSrc(string activeChannel, out string data)
        {
            // Read as string under id 12056.
            data = jsonTaskQueryManager.GetAttributeValue<string>(12056, activeChannel);
        }

        /// <summary>Type: Guid - Property: String - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
        {
            // Forwards each channel in turn. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTicksDigFltrTimebaseSrcRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTicksDigFltrTimebaseSrc</summary>
        /// <remarks>You must call <see cref="AddCIPulseTicksDigFltrTimebaseSrcRequest"/> first.</remarks>
        public Dictionary<string, string> GetAllCIPulseTicksDigFltrTimebaseSrc()
        {
            // Channels requested under id 12056 only.
            return jsonTaskQueryManager.GetAttributeValues<string>(12056);
        }

        /// <summary>Type: Guid - Property: String - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Counter Timebase Source
        /// [AttrFullName]CIPulseTicksDigFltrTimebaseSrc
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTicksDigFltrTimebaseSrc.</param>
        public void SetCIPulseTicksDigFltrTimebaseSrc(string activeChannel, string value)
        {
            // Stores the string under id 12056 and queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12056, value, true, activeChannel);
            AddCIPulseTicksDigFltrTimebaseSrcRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTicksDigFltrTimebaseSrc</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTicksDigFltrTimebaseSrc(string activeChannel)
        {
            // Removes the configured value only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12056, activeChannel);
        }
        /// <summary>Type: double - Property: Frequency - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigFltrTimebaseRateRequest(string activeChannel="")
        {
            // A double setting under id 12057.
            jsonTaskQueryManager.AddQueryAttribute(12057, activeChannel);
        }

        /// <summary>Get CIPulseTicksDigFltrTimebaseRate</summary>
        /// <param name="activeChannel">The channel to read CIPulseTicksDigFltrTimebaseRate from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTicksDigFltrTimebaseRate(string activeChannel, out double data)
        {
            // Read as double under id 12057.
            data = jsonTaskQueryManager.GetAttributeValue<double>(12057, activeChannel);
        }

        /// <summary>Type: double - Property: Frequency - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
        {
            // Registers each channel for id 12057. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTicksDigFltrTimebaseRateRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTicksDigFltrTimebaseRate</summary>
        /// <remarks>You must call <see cref="AddCIPulseTicksDigFltrTimebaseRateRequest"/> first.</remarks>
        public Dictionary<string, double> GetAllCIPulseTicksDigFltrTimebaseRate()
        {
            // Double values for each channel requested under id 12057.
            return jsonTaskQueryManager.GetAttributeValues<double>(12057);
        }

        /// <summary>Type: double - Property: Frequency - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Counter Timebase Rate
        /// [AttrFullName]CIPulseTicksDigFltrTimebaseRate
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTicksDigFltrTimebaseRate.</param>
        public void SetCIPulseTicksDigFltrTimebaseRate(string activeChannel, double value)
        {
            // Writes id 12057 and then queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12057, value, true, activeChannel);
            AddCIPulseTicksDigFltrTimebaseRateRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTicksDigFltrTimebaseRate</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTicksDigFltrTimebaseRate(string activeChannel)
        {
            // Leaves the request for id 12057 in place.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12057, activeChannel);
        }
        /// <summary>Type: int - Property: Bool32 - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigSyncEnableRequest(string activeChannel="")
        {
            // A Bool32 setting carried as int under id 12058.
            jsonTaskQueryManager.AddQueryAttribute(12058, activeChannel);
        }

        /// <summary>Get CIPulseTicksDigSyncEnable</summary>
        /// <param name="activeChannel">The channel to read CIPulseTicksDigSyncEnable from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTicksDigSyncEnable(string activeChannel, out int data)
        {
            // Read as int under id 12058.
            data = jsonTaskQueryManager.GetAttributeValue<int>(12058, activeChannel);
        }

        /// <summary>Type: int - Property: Bool32 - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksDigSyncEnableRequest(IEnumerable<string> activeChannel)
        {
            // An empty sequence is a no-op, and null throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTicksDigSyncEnableRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTicksDigSyncEnable</summary>
        /// <remarks>You must call <see cref="AddCIPulseTicksDigSyncEnableRequest"/> first.</remarks>
        public Dictionary<string, int> GetAllCIPulseTicksDigSyncEnable()
        {
            // Int values for each channel requested under id 12058.
            return jsonTaskQueryManager.GetAttributeValues<int>(12058);
        }

        /// <summary>Type: int - Property: Bool32 - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Enable Post-Scalar Divisor
        /// [AttrFullName]CIPulseTicksDigSyncEnable
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTicksDigSyncEnable.</param>
        public void SetCIPulseTicksDigSyncEnable(string activeChannel, int value)
        {
            // Stores the int under id 12058 and then queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12058, value, true, activeChannel);
            AddCIPulseTicksDigSyncEnableRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTicksDigSyncEnable</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTicksDigSyncEnable(string activeChannel)
        {
            // Removes the configured value only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12058, activeChannel);
        }
        /// <summary>Type: Edge1 - Property: String - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksStartEdgeRequest(string activeChannel="")
        {
            // Id 12053 comes before the other pulse-ticks ids even though this member appears
            // later in the file. It is paired with Edge1 in every member.
            jsonTaskQueryManager.AddQueryAttribute(12053, activeChannel);
        }

        /// <summary>Get CIPulseTicksStartEdge</summary>
        /// <param name="activeChannel">The channel to read CIPulseTicksStartEdge from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIPulseTicksStartEdge(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            // Read as Edge1 under id 12053.
            data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Edge1>(12053, activeChannel);
        }

        /// <summary>Type: Edge1 - Property: String - MinVersion: 17.5 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIPulseTicksStartEdgeRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 12053 for each channel. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIPulseTicksStartEdgeRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIPulseTicksStartEdge</summary>
        /// <remarks>You must call <see cref="AddCIPulseTicksStartEdgeRequest"/> first.</remarks>
        public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.Edge1> GetAllCIPulseTicksStartEdge()
        {
            // Edge1 values for each channel requested under id 12053.
            return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.Edge1>(12053);
        }

        /// <summary>Type: Edge1 - Property: String - FirstVersion: 17.5 </summary>
        /// <summary> UI Details
        /// [Name]Pulse Edge
        /// [AttrFullName]CIPulseTicksStartEdge
        /// [MinVersion]17.5
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIPulseTicksStartEdge.</param>
        public void SetCIPulseTicksStartEdge(string activeChannel, NationalInstruments.DAQmx.Api.Internal.Edge1 value)
        {
            // Writes id 12053 and queues the same id for read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12053, value, true, activeChannel);
            AddCIPulseTicksStartEdgeRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIPulseTicksStartEdge</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIPulseTicksStartEdge(string activeChannel)
        {
            // Removes the Edge1 entry only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12053, activeChannel);
        }
        /// <summary>Type: Guid - Property: String - MinVersion: 6.6 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseSrcRequest(string activeChannel="")
        {
            // The counter timebase settings use small ids such as 323 and 322, far from the pulse
            // ids. Each must be copied exactly into all five members.
            jsonTaskQueryManager.AddQueryAttribute(323, activeChannel);
        }

        /// <summary>Get CICtrTimebaseSrc</summary>
        /// <param name="activeChannel">The channel to read CICtrTimebaseSrc from.</param>
        /// <param name="data">The read data.</param>
        public void GetCICtrTimebaseSrc(string activeChannel, out string data)
        {
            // Read as string under id 323.
            data = jsonTaskQueryManager.GetAttributeValue<string>(323, activeChannel);
        }

        /// <summary>Type: Guid - Property: String - MinVersion: 6.6 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseSrcRequest(IEnumerable<string> activeChannel)
        {
            // Forwards each channel to the string overload. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCICtrTimebaseSrcRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CICtrTimebaseSrc</summary>
        /// <remarks>You must call <see cref="AddCICtrTimebaseSrcRequest"/> first.</remarks>
        public Dictionary<string, string> GetAllCICtrTimebaseSrc()
        {
            // Only channels requested under id 323.
            return jsonTaskQueryManager.GetAttributeValues<string>(323);
        }

        /// <summary>Type: Guid - Property: String - FirstVersion: 6.6 </summary>
        /// <summary> UI Details
        /// [Name]Counter Timebase Source
        /// [AttrFullName]CICtrTimebaseSrc
        /// [MinVersion]6.6
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CICtrTimebaseSrc.</param>
        public void SetCICtrTimebaseSrc(string activeChannel, string value)
        {
            // Stores under id 323 and then queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(323, value, true, activeChannel);
            AddCICtrTimebaseSrcRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CICtrTimebaseSrc</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCICtrTimebaseSrc(string activeChannel)
        {
            // The read request for id 323 remains after a reset.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(323, activeChannel);
        }
        /// <summary>Type: double - Property: Frequency - MinVersion: 7.4 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseRateRequest(string activeChannel="")
        {
            // A double setting under id 6322.
            jsonTaskQueryManager.AddQueryAttribute(6322, activeChannel);
        }

        /// <summary>Get CICtrTimebaseRate</summary>
        /// <param name="activeChannel">The channel to read CICtrTimebaseRate from.</param>
        /// <param name="data">The read data.</param>
        public void GetCICtrTimebaseRate(string activeChannel, out double data)
        {
            // Read as double under id 6322.
            data = jsonTaskQueryManager.GetAttributeValue<double>(6322, activeChannel);
        }

        /// <summary>Type: double - Property: Frequency - MinVersion: 7.4 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseRateRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 6322 for each channel. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCICtrTimebaseRateRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CICtrTimebaseRate</summary>
        /// <remarks>You must call <see cref="AddCICtrTimebaseRateRequest"/> first.</remarks>
        public Dictionary<string, double> GetAllCICtrTimebaseRate()
        {
            // Double values for each channel requested under id 6322.
            return jsonTaskQueryManager.GetAttributeValues<double>(6322);
        }

        /// <summary>Type: double - Property: Frequency - FirstVersion: 6.6 </summary>
        /// <summary> UI Details
        /// [Name]Counter Timebase Rate (units)
        /// [AttrFullName]CICtrTimebaseRate
        /// [MinVersion]6.6
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CICtrTimebaseRate.</param>
        public void SetCICtrTimebaseRate(string activeChannel, double value)
        {
            // Writes id 6322 and queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(6322, value, true, activeChannel);
            AddCICtrTimebaseRateRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CICtrTimebaseRate</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCICtrTimebaseRate(string activeChannel)
        {
            // Removes the configured value only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(6322, activeChannel);
        }
        /// <summary>Type: Edge1 - Property: String - MinVersion: 6.6 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseActiveEdgeRequest(string activeChannel="")
        {
            // An Edge1 setting under id 322. It is one below the timebase source id, 323, so take
            // care not to swap the two.
            jsonTaskQueryManager.AddQueryAttribute(322, activeChannel);
        }

        /// <summary>Get CICtrTimebaseActiveEdge</summary>
        /// <param name="activeChannel">The channel to read CICtrTimebaseActiveEdge from.</param>
        /// <param name="data">The read data.</param>
        public void GetCICtrTimebaseActiveEdge(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            // Read as Edge1 under id 322.
            data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Edge1>(322, activeChannel);
        }

        /// <summary>Type: Edge1 - Property: String - MinVersion: 6.6 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseActiveEdgeRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 322 for each channel. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCICtrTimebaseActiveEdgeRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CICtrTimebaseActiveEdge</summary>
        /// <remarks>You must call <see cref="AddCICtrTimebaseActiveEdgeRequest"/> first.</remarks>
        public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.Edge1> GetAllCICtrTimebaseActiveEdge()
        {
            // Edge1 values for each channel requested under id 322.
            return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.Edge1>(322);
        }

        /// <summary>Type: Edge1 - Property: String - FirstVersion: 6.6 </summary>
        /// <summary> UI Details
        /// [Name]Counter Timebase Active Edge
        /// [AttrFullName]CICtrTimebaseActiveEdge
        /// [MinVersion]6.6
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CICtrTimebaseActiveEdge.</param>
        public void SetCICtrTimebaseActiveEdge(string activeChannel, NationalInstruments.DAQmx.Api.Internal.Edge1 value)
        {
            // Writes id 322 and then queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(322, value, true, activeChannel);
            AddCICtrTimebaseActiveEdgeRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CICtrTimebaseActiveEdge</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCICtrTimebaseActiveEdge(string activeChannel)
        {
            // Removes the Edge1 entry only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(322, activeChannel);
        }
        /// <summary>Type: int - Property: Bool32 - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigFltrEnableRequest(string activeChannel="")
        {
            // A Bool32 setting carried as int under id 8817. Ids 8817 to 8821 form the timebase
            // filter group.
            jsonTaskQueryManager.AddQueryAttribute(8817, activeChannel);
        }

        /// <summary>Get CICtrTimebaseDigFltrEnable</summary>
        /// <param name="activeChannel">The channel to read CICtrTimebaseDigFltrEnable from.</param>
        /// <param name="data">The read data.</param>
        public void GetCICtrTimebaseDigFltrEnable(string activeChannel, out int data)
        {
            // Read as int under id 8817.
            data = jsonTaskQueryManager.GetAttributeValue<int>(8817, activeChannel);
        }

        /// <summary>Type: int - Property: Bool32 - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigFltrEnableRequest(IEnumerable<string> activeChannel)
        {
            // An empty sequence adds nothing, and null throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCICtrTimebaseDigFltrEnableRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CICtrTimebaseDigFltrEnable</summary>
        /// <remarks>You must call <see cref="AddCICtrTimebaseDigFltrEnableRequest"/> first.</remarks>
        public Dictionary<string, int> GetAllCICtrTimebaseDigFltrEnable()
        {
            // Int values for each channel requested under id 8817.
            return jsonTaskQueryManager.GetAttributeValues<int>(8817);
        }

        /// <summary>Type: int - Property: Bool32 - FirstVersion: 8.8 </summary>
        /// <summary> UI Details
        /// [Name]Pre-Scalar Divisor Enable
        /// [AttrFullName]CICtrTimebaseDigFltrEnable
        /// [MinVersion]8.8
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CICtrTimebaseDigFltrEnable.</param>
        public void SetCICtrTimebaseDigFltrEnable(string activeChannel, int value)
        {
            // Stores the int under id 8817 and queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8817, value, true, activeChannel);
            AddCICtrTimebaseDigFltrEnableRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CICtrTimebaseDigFltrEnable</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCICtrTimebaseDigFltrEnable(string activeChannel)
        {
            // The read request for id 8817 stays registered.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(8817, activeChannel);
        }
        /// <summary>Type: double - Property: TimeSeconds - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigFltrMinPulseWidthRequest(string activeChannel="")
        {
            // A double setting under id 8818.
            jsonTaskQueryManager.AddQueryAttribute(8818, activeChannel);
        }

        /// <summary>Get CICtrTimebaseDigFltrMinPulseWidth</summary>
        /// <param name="activeChannel">The channel to read CICtrTimebaseDigFltrMinPulseWidth from.</param>
        /// <param name="data">The read data.</param>
        public void GetCICtrTimebaseDigFltrMinPulseWidth(string activeChannel, out double data)
        {
            // Read as double under id 8818.
            data = jsonTaskQueryManager.GetAttributeValue<double>(8818, activeChannel);
        }

        /// <summary>Type: double - Property: TimeSeconds - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 8818 for each channel. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCICtrTimebaseDigFltrMinPulseWidthRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CICtrTimebaseDigFltrMinPulseWidth</summary>
        /// <remarks>You must call <see cref="AddCICtrTimebaseDigFltrMinPulseWidthRequest"/> first.</remarks>
        public Dictionary<string, double> GetAllCICtrTimebaseDigFltrMinPulseWidth()
        {
            // Channels requested under id 8818 only.
            return jsonTaskQueryManager.GetAttributeValues<double>(8818);
        }

        /// <summary>Type: double - Property: TimeSeconds - FirstVersion: 8.8 </summary>
        /// <summary> UI Details
        /// [Name]Pre-Scalar Divisor Min. Pulse Width (units)
        /// [AttrFullName]CICtrTimebaseDigFltrMinPulseWidth
        /// [MinVersion]8.8
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CICtrTimebaseDigFltrMinPulseWidth.</param>
        public void SetCICtrTimebaseDigFltrMinPulseWidth(string activeChannel, double value)
        {
            // Writes id 8818 and then queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8818, value, true, activeChannel);
            AddCICtrTimebaseDigFltrMinPulseWidthRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CICtrTimebaseDigFltrMinPulseWidth</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCICtrTimebaseDigFltrMinPulseWidth(string activeChannel)
        {
            // Removes the configured value only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(8818, activeChannel);
        }
        /// <summary>Type: Guid - Property: String - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigFltrTimebaseSrcRequest(string activeChannel="")
        {
            // A string setting under id 8819.
            jsonTaskQueryManager.AddQueryAttribute(8819, activeChannel);
        }

        /// <summary>Get CICtrTimebaseDigFltrTimebaseSrc</summary>
        /// <param name="activeChannel">The channel to read CICtrTimebaseDigFltrTimebaseSrc from.</param>
        /// <param name="data">The read data.</param>
        public void GetCICtrTimebaseDigFltrTimebaseSrc(string activeChannel, out string data)
        {
            // Read as string under id 8819.
            data = jsonTaskQueryManager.GetAttributeValue<string>(8819, activeChannel);
        }

        /// <summary>Type: Guid - Property: String - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
        {
            // Forwards each channel in turn. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCICtrTimebaseDigFltrTimebaseSrcRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CICtrTimebaseDigFltrTimebaseSrc</summary>
        /// <remarks>You must call <see cref="AddCICtrTimebaseDigFltrTimebaseSrcRequest"/> first.</remarks>
        public Dictionary<string, string> GetAllCICtrTimebaseDigFltrTimebaseSrc()
        {
            // String values for each channel requested under id 8819.
            return jsonTaskQueryManager.GetAttributeValues<string>(8819);
        }

        /// <summary>Type: Guid - Property: String - FirstVersion: 8.8 </summary>
        /// <summary> UI Details
        /// [Name]Pre-Scalar Divisor Timebase Source
        /// [AttrFullName]CICtrTimebaseDigFltrTimebaseSrc
        /// [MinVersion]8.8
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CICtrTimebaseDigFltrTimebaseSrc.</param>
        public void SetCICtrTimebaseDigFltrTimebaseSrc(string activeChannel, string value)
        {
            // Stores under id 8819 and queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8819, value, true, activeChannel);
            AddCICtrTimebaseDigFltrTimebaseSrcRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CICtrTimebaseDigFltrTimebaseSrc</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCICtrTimebaseDigFltrTimebaseSrc(string activeChannel)
        {
            // Removes the configured value only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(8819, activeChannel);
        }
        /// <summary>Type: double - Property: Frequency - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigFltrTimebaseRateRequest(string activeChannel="")
        {
            // A double setting under id 8820.
            jsonTaskQueryManager.AddQueryAttribute(8820, activeChannel);
        }

        /// <summary>Get CICtrTimebaseDigFltrTimebaseRate</summary>
        /// <param name="activeChannel">The channel to read CICtrTimebaseDigFltrTimebaseRate from.</param>
        /// <param name="data">The read data.</param>
        public void GetCICtrTimebaseDigFltrTimebaseRate(string activeChannel, out double data)
        {
            // Read as double under id 8820.
            data = jsonTaskQueryManager.GetAttributeValue<double>(8820, activeChannel);
        }

        /// <summary>Type: double - Property: Frequency - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 8820 for each channel. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCICtrTimebaseDigFltrTimebaseRateRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CICtrTimebaseDigFltrTimebaseRate</summary>
        /// <remarks>You must call <see cref="AddCICtrTimebaseDigFltrTimebaseRateRequest"/> first.</remarks>
        public Dictionary<string, double> GetAllCICtrTimebaseDigFltrTimebaseRate()
        {
            // Double values for each channel requested under id 8820.
            return jsonTaskQueryManager.GetAttributeValues<double>(8820);
        }

        /// <summary>Type: double - Property: Frequency - FirstVersion: 8.8 </summary>
        /// <summary> UI Details
        /// [Name]Pre-Scalar Divisor Timebase Rate (units)
        /// [AttrFullName]CICtrTimebaseDigFltrTimebaseRate
        /// [MinVersion]8.8
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CICtrTimebaseDigFltrTimebaseRate.</param>
        public void SetCICtrTimebaseDigFltrTimebaseRate(string activeChannel, double value)
        {
            // Writes id 8820 and then queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8820, value, true, activeChannel);
            AddCICtrTimebaseDigFltrTimebaseRateRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CICtrTimebaseDigFltrTimebaseRate</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCICtrTimebaseDigFltrTimebaseRate(string activeChannel)
        {
            // Leaves the request for id 8820 in place.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(8820, activeChannel);
        }
        /// <summary>Type: int - Property: Bool32 - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigSyncEnableRequest(string activeChannel="")
        {
            // A Bool32 setting carried as int under id 8821.
            jsonTaskQueryManager.AddQueryAttribute(8821, activeChannel);
        }

        /// <summary>Get CICtrTimebaseDigSyncEnable</summary>
        /// <param name="activeChannel">The channel to read CICtrTimebaseDigSyncEnable from.</param>
        /// <param name="data">The read data.</param>
        public void GetCICtrTimebaseDigSyncEnable(string activeChannel, out int data)
        {
            // Read as int under id 8821.
            data = jsonTaskQueryManager.GetAttributeValue<int>(8821, activeChannel);
        }

        /// <summary>Type: int - Property: Bool32 - MinVersion: 8.8 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCICtrTimebaseDigSyncEnableRequest(IEnumerable<string> activeChannel)
        {
            // An empty sequence adds nothing, and null throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCICtrTimebaseDigSyncEnableRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CICtrTimebaseDigSyncEnable</summary>
        /// <remarks>You must call <see cref="AddCICtrTimebaseDigSyncEnableRequest"/> first.</remarks>
        public Dictionary<string, int> GetAllCICtrTimebaseDigSyncEnable()
        {
            // Int values for each channel requested under id 8821.
            return jsonTaskQueryManager.GetAttributeValues<int>(8821);
        }

        /// <summary>Type: int - Property: Bool32 - FirstVersion: 8.8 </summary>
        /// <summary> UI Details
        /// [Name]Post-Scalar Divisor Enable
        /// [AttrFullName]CICtrTimebaseDigSyncEnable
        /// [MinVersion]8.8
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CICtrTimebaseDigSyncEnable.</param>
        public void SetCICtrTimebaseDigSyncEnable(string activeChannel, int value)
        {
            // Stores the int under id 8821 and queues its read-back.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8821, value, true, activeChannel);
            AddCICtrTimebaseDigSyncEnableRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CICtrTimebaseDigSyncEnable</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCICtrTimebaseDigSyncEnable(string activeChannel)
        {
            // Removes the configured value only.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(8821, activeChannel);
        }
        /// <summary>Type: double - Property: Voltage - MinVersion: 17.3 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIThreshVoltageRequest(string activeChannel="")
        {
            // Id 12471 directly follows the 12469 and 12470 pair and holds a double.
            jsonTaskQueryManager.AddQueryAttribute(12471, activeChannel);
        }

        /// <summary>Get CIThreshVoltage</summary>
        /// <param name="activeChannel">The channel to read CIThreshVoltage from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIThreshVoltage(string activeChannel, out double data)
        {
            // Read as double under id 12471.
            data = jsonTaskQueryManager.GetAttributeValue<double>(12471, activeChannel);
        }

        /// <summary>Type: double - Property: Voltage - MinVersion: 17.3 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIThreshVoltageRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 12471 for each channel. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIThreshVoltageRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIThreshVoltage</summary>
        /// <remarks>You must call <see cref="AddCIThreshVoltageRequest"/> first.</remarks>
        public Dictionary<string, double> GetAllCIThreshVoltage()
        {
            // Double values for each channel requested under id 12471.
            return jsonTaskQueryManager.GetAttributeValues<double>(12471);
        }

        /// <summary>Type: double - Property: Voltage - FirstVersion: 17.3 </summary>
        /// <summary> UI Details
        /// [Name]Single Bit Input Threshold Voltage
        /// [AttrFullName]CIThreshVoltage
        /// [MinVersion]17.3
        /// [InternalOnly]False
        /// </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        /// <param name="value">The value to set CIThreshVoltage.</param>
        public void SetCIThreshVoltage(string activeChannel, double value)
        {
            // Writes id 12471 and then queues its read-back for the same channel.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12471, value, true, activeChannel);
            AddCIThreshVoltageRequest(activeChannel);
        }

        /// <summary> Reset the channel level attribute CIThreshVoltage</summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void ResetCIThreshVoltage(string activeChannel)
        {
            // Removes the configured value only. The read request remains.
            jsonTaskConfigurationBuilder.RemoveChannelAttribute(12471, activeChannel);
        }
        /// <summary>Type: int - Property: Bool32 - MinVersion: 18.6 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIFilterEnableRequest(string activeChannel="")
        {
            // A Bool32 setting carried as int under id 12727.
            jsonTaskQueryManager.AddQueryAttribute(12727, activeChannel);
        }

        /// <summary>Get CIFilterEnable</summary>
        /// <param name="activeChannel">The channel to read CIFilterEnable from.</param>
        /// <param name="data">The read data.</param>
        public void GetCIFilterEnable(string activeChannel, out int data)
        {
            // Read as int under id 12727. A request must be registered through
            // AddCIFilterEnableRequest first.
            data = jsonTaskQueryManager.GetAttributeValue<int>(12727, activeChannel);
        }

        /// <summary>Type: int - Property: Bool32 - MinVersion: 18.6 </summary>
        /// <param name="activeChannel">The list of physical channels to include on the request.</param>
        public void AddCIFilterEnableRequest(IEnumerable<string> activeChannel)
        {
            // Registers id 12727 for each channel. Null input throws.
            foreach(string eachPhysicalChannel in activeChannel)
            {
                AddCIFilterEnableRequest(eachPhysicalChannel);
            }
        }
        /// <summary>Get all values CIFilterEnable</summary>
        /// <remarks>You must call <see cref="AddCIFilterEnableRequest"/> first.</remarks>
        public Dictionary<string, int> GetAllCIFilterEnable()
        {
            // Int values for each channel requested under id 12727.
            return jsonTaskQueryManager.GetAttributeValues<int>(12727);
        }
#endregion //ChannelAttributes

    }
}
}
