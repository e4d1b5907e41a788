/*
 * Maps each timing setting of a task to a fixed integer attribute id and routes it through two
 * collaborators: a JSON task configuration builder that stages values to write, and a JSON task
 * query manager that registers ids to query and hands back typed values. Every setting has four
 * methods that share one id. An Add...Request method registers the id with the query manager, and
 * a Get method converts the query manager's value for that id to the setting's type. A Set method
 * stages the value in the builder and, for most settings, registers the query too. A Reset method
 * drops the staged value from the builder. Both collaborators are instance fields, so all methods
 * act on the same per-instance state.
 */
using System;
using NationalInstruments;
using NationalInstruments.DAQmx.Api;
using NationalInstruments.DAQmx.Api.Internal;
using Newtonsoft.Json;


namespace NationalInstruments.Lumberjack.DAQmx.Internal
{

    internal partial class LumberjackAttributes
    {

        public partial class TimingAttributes
        {
            /// <summary>
            /// Registers id 4868 with the query manager. The id is parsed from the decimal literal
            /// on every call, so Int32.Parse("4868", NumberStyles.Integer) yields 4868. The getter,
            /// setter and reset of this setting repeat the identical literal and have to stay in
            /// step with it, or the write, read and removal would target different ids.
            /// </summary>
            public void AddDelayFromSampClkDelayUnitsRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("4868", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Converts whatever the query manager holds for id 4868 to DigitalWidthUnits2 through
            /// GetAttributeValue and hands it out through the out parameter. It registers nothing
            /// itself; only the Add method and the setter register this id.
            /// </summary>
            public void GetDelayFromSampClkDelayUnits(out DigitalWidthUnits2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DigitalWidthUnits2>(Int32.Parse("4868", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages the value in the configuration builder under id 4868, then registers the same
            /// id with the query manager. One call therefore covers both the write and the query,
            /// with no separate Add...Request call needed.
            /// </summary>
            public void SetDelayFromSampClkDelayUnits(DigitalWidthUnits2 value)
            {
                // The trailing true is forwarded unchanged to AddTaskAttribute. A few setters in
                // this class pass false instead, so take the flag from the matching setter when
                // adding a new one.
                jsonTaskConfigurationBuilder.AddTaskAttribute<DigitalWidthUnits2>(Int32.Parse("4868", System.Globalization.NumberStyles.Integer), value, true);
                // Runs after the builder call, so if AddTaskAttribute throws, no query request is
                // registered for this id.
                AddDelayFromSampClkDelayUnitsRequest();
                return;
            }

            /// <summary>
            /// Removes only the staged value for id 4868 from the builder. A query request already
            /// registered for that id stays with the query manager.
            /// </summary>
            public void ResetDelayFromSampClkDelayUnits()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("4868", System.Globalization.NumberStyles.Integer));
            }

            /// <summary>
            /// Registers id 4887. Nothing ties the four DelayFromSampClkDelay methods together
            /// except this repeated string literal.
            /// </summary>
            public void AddDelayFromSampClkDelayRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("4887", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDelayFromSampClkDelay(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("4887", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages a double under id 4887 with no range check, so a negative value or NaN
            /// reaches the builder unchanged. The query request follows.
            /// </summary>
            public void SetDelayFromSampClkDelay(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("4887", System.Globalization.NumberStyles.Integer), value, true);
                AddDelayFromSampClkDelayRequest();
                return;
            }

            /// <summary>
            /// Nothing here checks whether id 4887 was ever staged; calling this before any Set
            /// leaves that case to RemoveTaskAttribute.
            /// </summary>
            public void ResetDelayFromSampClkDelay()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("4887", System.Globalization.NumberStyles.Integer));
            }

            /// <summary>
            /// Registers id 11996. The AIConvDigFltr settings below use the consecutive ids 11996
            /// to 11999, and AIConvDigSyncEnable takes 12000.
            /// </summary>
            public void AddAIConvDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("11996", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// The value is typed as int, not bool; the conversion is done entirely by
            /// GetAttributeValue&lt;int&gt; for id 11996.
            /// </summary>
            public void GetAIConvDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(Int32.Parse("11996", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Any int is staged as is, not only 0 or 1, and no mapping to a boolean happens here
            /// before the query request is registered.
            /// </summary>
            public void SetAIConvDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(Int32.Parse("11996", System.Globalization.NumberStyles.Integer), value, true);
                AddAIConvDigFltrEnableRequest();
                return;
            }

            public void ResetAIConvDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("11996", System.Globalization.NumberStyles.Integer));
            }

            public void AddAIConvDigFltrMinPulseWidthRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("11997", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 11997 as a double via GetAttributeValue&lt;double&gt; and passes the result
            /// through without rounding or unit conversion.
            /// </summary>
            public void GetAIConvDigFltrMinPulseWidth(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("11997", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Worked trace: SetAIConvDigFltrMinPulseWidth(0.5) parses "11997" to 11997, adds 11997
            /// with 0.5 and true to the builder, then registers 11997 with the query manager.
            /// </summary>
            public void SetAIConvDigFltrMinPulseWidth(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("11997", System.Globalization.NumberStyles.Integer), value, true);
                AddAIConvDigFltrMinPulseWidthRequest();
                return;
            }

            public void ResetAIConvDigFltrMinPulseWidth()
            {
                // Removes the staged value for 11997 only. The other AIConvDigFltr ids stay as
                // they were.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("11997", System.Globalization.NumberStyles.Integer));
            }

            public void AddAIConvDigFltrTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("11998", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Returns the string that GetAttributeValue&lt;string&gt; produces for id 11998, with
            /// no trimming or substitution done here.
            /// </summary>
            public void GetAIConvDigFltrTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("11998", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// The string goes to the builder without a null or empty check, so validating its
            /// content is left to the builder and whatever consumes it.
            /// </summary>
            public void SetAIConvDigFltrTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("11998", System.Globalization.NumberStyles.Integer), value, true);
                AddAIConvDigFltrTimebaseSrcRequest();
                return;
            }

            public void ResetAIConvDigFltrTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("11998", System.Globalization.NumberStyles.Integer));
            }

            public void AddAIConvDigFltrTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("11999", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 11999 as a double through the query manager.
            /// </summary>
            public void GetAIConvDigFltrTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("11999", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages the double under 11999 with the true flag and then registers 11999 for
            /// querying.
            /// </summary>
            public void SetAIConvDigFltrTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("11999", System.Globalization.NumberStyles.Integer), value, true);
                AddAIConvDigFltrTimebaseRateRequest();
                return;
            }

            public void ResetAIConvDigFltrTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("11999", System.Globalization.NumberStyles.Integer));
            }

            public void AddAIConvDigSyncEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12000", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Like the other enable settings, this uses int rather than bool for id 12000.
            /// </summary>
            public void GetAIConvDigSyncEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(Int32.Parse("12000", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages the int under 12000 and registers the query request, in the same order as the
            /// other setters.
            /// </summary>
            public void SetAIConvDigSyncEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(Int32.Parse("12000", System.Globalization.NumberStyles.Integer), value, true);
                AddAIConvDigSyncEnableRequest();
                return;
            }

            public void ResetAIConvDigSyncEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12000", System.Globalization.NumberStyles.Integer));
            }

            /// <summary>
            /// Registers id 5269. The ids in this class are not sorted, so search for the literal
            /// rather than relying on position when locating a setting.
            /// </summary>
            public void AddMasterTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("5269", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetMasterTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("5269", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages a double under 5269 without checking its sign or size, then registers 5269
            /// with the query manager.
            /// </summary>
            public void SetMasterTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("5269", System.Globalization.NumberStyles.Integer), value, true);
                AddMasterTimebaseRateRequest();
                return;
            }

            public void ResetMasterTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("5269", System.Globalization.NumberStyles.Integer));
            }

            public void AddMasterTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("4931", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 4931 as a string.
            /// </summary>
            public void GetMasterTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("4931", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages the string under 4931 unchecked, then registers the query for 4931.
            /// </summary>
            public void SetMasterTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("4931", System.Globalization.NumberStyles.Integer), value, true);
                AddMasterTimebaseSrcRequest();
                return;
            }

            public void ResetMasterTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("4931", System.Globalization.NumberStyles.Integer));
            }

            public void AddRefClkRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("4885", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 4885 as a double.
            /// </summary>
            public void GetRefClkRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("4885", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages the double under 4885 with the true flag, then registers 4885 for querying.
            /// </summary>
            public void SetRefClkRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("4885", System.Globalization.NumberStyles.Integer), value, true);
                AddRefClkRateRequest();
                return;
            }

            public void ResetRefClkRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("4885", System.Globalization.NumberStyles.Integer));
            }

            public void AddRefClkSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("4886", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 4886 as a string.
            /// </summary>
            public void GetRefClkSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("4886", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages the string under 4886 and registers its query. The rate setting above uses
            /// the neighbouring id 4885.
            /// </summary>
            public void SetRefClkSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("4886", System.Globalization.NumberStyles.Integer), value, true);
                AddRefClkSrcRequest();
                return;
            }

            public void ResetRefClkSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("4886", System.Globalization.NumberStyles.Integer));
            }

            /// <summary>
            /// The only method in this class that registers id 6221 with the query manager, because
            /// the setter below does not.
            /// </summary>
            public void AddRefClkAltAnlgClkImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("6221", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetRefClkAltAnlgClkImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("6221", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Unlike most setters here, this only stages the value under 6221 and registers no
            /// query request. A caller who wants 6221 queried has to call
            /// AddRefClkAltAnlgClkImpedanceRequest itself.
            /// </summary>
            public void SetRefClkAltAnlgClkImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("6221", System.Globalization.NumberStyles.Integer), value, true);
            }

            public void ResetRefClkAltAnlgClkImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("6221", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncPulseTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12598", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Converting to SyncPulseType is left to GetAttributeValue; nothing here checks that
            /// the result is a defined enum member.
            /// </summary>
            public void GetSyncPulseType(out SyncPulseType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<SyncPulseType>(Int32.Parse("12598", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSyncPulseType(SyncPulseType value)
            {
                // Stages the enum value under 12598, then registers the query for the same id.
                jsonTaskConfigurationBuilder.AddTaskAttribute<SyncPulseType>(Int32.Parse("12598", System.Globalization.NumberStyles.Integer), value, true);
                AddSyncPulseTypeRequest();
                return;
            }

            public void ResetSyncPulseType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12598", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncPulseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8765", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 8765 as a string.
            /// </summary>
            public void GetSyncPulseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("8765", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSyncPulseSrc(string value)
            {
                // Stages the string under 8765 with the true flag, then registers 8765 for
                // querying.
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("8765", System.Globalization.NumberStyles.Integer), value, true);
                AddSyncPulseSrcRequest();
                return;
            }

            public void ResetSyncPulseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8765", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncPulseTimeWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12599", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 12599 as a System.DateTime through the query manager.
            /// </summary>
            public void GetSyncPulseTimeWhen(out System.DateTime data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<System.DateTime>(Int32.Parse("12599", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSyncPulseTimeWhen(System.DateTime value)
            {
                // No explicit type argument is given here; the compiler infers DateTime from the
                // value, so this call matches the explicit AddTaskAttribute<DateTime> form.
                jsonTaskConfigurationBuilder.AddTaskAttribute(Int32.Parse("12599", System.Globalization.NumberStyles.Integer), value, true);
                AddSyncPulseTimeWhenRequest();
                return;
            }

            public void ResetSyncPulseTimeWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12599", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncPulseTimeTimescaleRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12600", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 12600 as Timescale2.
            /// </summary>
            public void GetSyncPulseTimeTimescale(out Timescale2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Timescale2>(Int32.Parse("12600", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSyncPulseTimeTimescale(Timescale2 value)
            {
                // Stages the Timescale2 value under 12600, then registers its query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<Timescale2>(Int32.Parse("12600", System.Globalization.NumberStyles.Integer), value, true);
                AddSyncPulseTimeTimescaleRequest();
                return;
            }

            public void ResetSyncPulseTimeTimescale()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12600", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncPulseSyncTimeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8766", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetSyncPulseSyncTime(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("8766", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSyncPulseSyncTime(double value)
            {
                // Passes false as the third argument, one of four timing setters that do so, along
                // with SyncPulseResetTime, SyncPulseTerm and FirstSampTimestampVal. The query
                // request is still registered afterward.
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("8766", System.Globalization.NumberStyles.Integer), value, false);
                AddSyncPulseSyncTimeRequest();
                return;
            }

            public void ResetSyncPulseSyncTime()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8766", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncPulseMinDelayToStartRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8767", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetSyncPulseMinDelayToStart(out double data)
            {
                // Reads id 8767 as a double.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("8767", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSyncPulseMinDelayToStart(double value)
            {
                // Stages the double under 8767 with the true flag, then registers the query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("8767", System.Globalization.NumberStyles.Integer), value, true);
                AddSyncPulseMinDelayToStartRequest();
                return;
            }

            public void ResetSyncPulseMinDelayToStart()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8767", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncPulseResetTimeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12156", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetSyncPulseResetTime(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("12156", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSyncPulseResetTime(double value)
            {
                // Passes false, like SetSyncPulseSyncTime, and still registers the query for 12156
                // afterward.
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("12156", System.Globalization.NumberStyles.Integer), value, false);
                AddSyncPulseResetTimeRequest();
                return;
            }

            public void ResetSyncPulseResetTime()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12156", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncPulseResetDelayRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12157", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetSyncPulseResetDelay(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("12157", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSyncPulseResetDelay(double value)
            {
                // Stages the double under 12157 with the true flag. The neighbouring reset-time
                // setting uses 12156 with false, so the two differ in more than their id.
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("12157", System.Globalization.NumberStyles.Integer), value, true);
                AddSyncPulseResetDelayRequest();
                return;
            }

            public void ResetSyncPulseResetDelay()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12157", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncPulseTermRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12165", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetSyncPulseTerm(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("12165", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSyncPulseTerm(string value)
            {
                // Stages the string under 12165 with the false flag, then registers the query for
                // 12165.
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("12165", System.Globalization.NumberStyles.Integer), value, false);
                AddSyncPulseTermRequest();
                return;
            }

            public void ResetSyncPulseTerm()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12165", System.Globalization.NumberStyles.Integer));
            }

            public void AddSyncClkIntervalRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12158", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 12158 as a uint.
            /// </summary>
            public void GetSyncClkInterval(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Int32.Parse("12158", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Takes a uint, so a negative interval cannot be passed. Any value from 0 to
            /// 4294967295 reaches the builder unchecked before the query request is registered.
            /// </summary>
            public void SetSyncClkInterval(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>(Int32.Parse("12158", System.Globalization.NumberStyles.Integer), value, true);
                AddSyncClkIntervalRequest();
                return;
            }

            public void ResetSyncClkInterval()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12158", System.Globalization.NumberStyles.Integer));
            }

            public void AddSampTimingEngineRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("10790", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetSampTimingEngine(out uint data)
            {
                // Reads id 10790 as a uint.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Int32.Parse("10790", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetSampTimingEngine(uint value)
            {
                // Stages the uint under 10790 and registers its query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>(Int32.Parse("10790", System.Globalization.NumberStyles.Integer), value, true);
                AddSampTimingEngineRequest();
                return;
            }

            public void ResetSampTimingEngine()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("10790", System.Globalization.NumberStyles.Integer));
            }

            public void AddFirstSampTimestampEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12601", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetFirstSampTimestampEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(Int32.Parse("12601", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages an int under 12601 and registers its query. As with the other enable
            /// settings, any integer is accepted.
            /// </summary>
            public void SetFirstSampTimestampEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(Int32.Parse("12601", System.Globalization.NumberStyles.Integer), value, true);
                AddFirstSampTimestampEnableRequest();
                return;
            }

            public void ResetFirstSampTimestampEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12601", System.Globalization.NumberStyles.Integer));
            }

            /// <summary>
            /// Uses 12603, while the value setting below uses 12602. The ids are not in declaration
            /// order here, so match each method to its own literal, not its position.
            /// </summary>
            public void AddFirstSampTimestampTimescaleRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12603", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetFirstSampTimestampTimescale(out Timescale2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Timescale2>(Int32.Parse("12603", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetFirstSampTimestampTimescale(Timescale2 value)
            {
                // Stages the Timescale2 value under 12603, then registers 12603 for querying.
                jsonTaskConfigurationBuilder.AddTaskAttribute<Timescale2>(Int32.Parse("12603", System.Globalization.NumberStyles.Integer), value, true);
                AddFirstSampTimestampTimescaleRequest();
                return;
            }

            public void ResetFirstSampTimestampTimescale()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12603", System.Globalization.NumberStyles.Integer));
            }

            public void AddFirstSampTimestampValRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12602", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetFirstSampTimestampVal(out System.DateTime data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<System.DateTime>(Int32.Parse("12602", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetFirstSampTimestampVal(System.DateTime value)
            {
                // Combines two differences from most setters: the type argument is inferred as
                // DateTime, and the flag is false. The query for 12602 is still registered.
                jsonTaskConfigurationBuilder.AddTaskAttribute(Int32.Parse("12602", System.Globalization.NumberStyles.Integer), value, false);
                AddFirstSampTimestampValRequest();
                return;
            }

            public void ResetFirstSampTimestampVal()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12602", System.Globalization.NumberStyles.Integer));
            }

            public void AddFirstSampClkWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12674", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetFirstSampClkWhen(out System.DateTime data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<System.DateTime>(Int32.Parse("12674", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetFirstSampClkWhen(System.DateTime value)
            {
                // The type argument is again inferred as DateTime, and the flag is true for 12674.
                jsonTaskConfigurationBuilder.AddTaskAttribute(Int32.Parse("12674", System.Globalization.NumberStyles.Integer), value, true);
                AddFirstSampClkWhenRequest();
                return;
            }

            public void ResetFirstSampClkWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12674", System.Globalization.NumberStyles.Integer));
            }

            public void AddFirstSampClkTimescaleRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12675", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetFirstSampClkTimescale(out Timescale2 data)
            {
                // Reads id 12675 as Timescale2.
                data = jsonTaskQueryManager.GetAttributeValue<Timescale2>(Int32.Parse("12675", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetFirstSampClkTimescale(Timescale2 value)
            {
                // Stages the Timescale2 value under 12675, then registers its query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<Timescale2>(Int32.Parse("12675", System.Globalization.NumberStyles.Integer), value, true);
                AddFirstSampClkTimescaleRequest();
                return;
            }

            public void ResetFirstSampClkTimescale()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12675", System.Globalization.NumberStyles.Integer));
            }

            public void AddFirstSampClkOffsetRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12714", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetFirstSampClkOffset(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("12714", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetFirstSampClkOffset(double value)
            {
                // Stages a double under 12714 with no range check, then registers the query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("12714", System.Globalization.NumberStyles.Integer), value, true);
                AddFirstSampClkOffsetRequest();
                return;
            }

            public void ResetFirstSampClkOffset()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12714", System.Globalization.NumberStyles.Integer));
            }

            public void AddFakeTimingI32EnumVtrRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("10875", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Passes the array from GetAttributeValue&lt;ACExcitWireMode[]&gt; for id 10875
            /// straight through.
            /// </summary>
            public void GetFakeTimingI32EnumVtr(out ACExcitWireMode[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ACExcitWireMode[]>(Int32.Parse("10875", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetFakeTimingI32EnumVtr(ACExcitWireMode[] value)
            {
                // Stages the array under 10875 without a null check and registers no query
                // request. Only AddFakeTimingI32EnumVtrRequest registers that id.
                jsonTaskConfigurationBuilder.AddTaskAttribute<ACExcitWireMode[]>(Int32.Parse("10875", System.Globalization.NumberStyles.Integer), value, true);
            }

            public void ResetFakeTimingI32EnumVtr()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("10875", System.Globalization.NumberStyles.Integer));
            }

            public void AddFakeDeviceU32Request()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("10874", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetFakeDeviceU32(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Int32.Parse("10874", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages the uint under 10874 and registers no query request, unlike most setters. The
            /// return statement after it does not change control flow.
            /// </summary>
            public void SetFakeDeviceU32(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>(Int32.Parse("10874", System.Globalization.NumberStyles.Integer), value, true);
                return;
            }

            /// <summary>
            /// Removes the staged value for 10874 from the builder. This and the other reset
            /// methods in this class never touch the query manager.
            /// </summary>
            public void ResetFakeDeviceU32()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("10874", System.Globalization.NumberStyles.Integer));
            }
        }
    }
}
