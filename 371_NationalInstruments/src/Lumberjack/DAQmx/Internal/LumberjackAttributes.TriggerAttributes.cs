/*
 * Exposes pause, script and arm-start trigger settings as groups of methods that share one numeric
 * attribute ID per setting. Set writes the value into jsonTaskConfigurationBuilder through
 * AddTaskAttribute and, in most groups, then calls the group's Add...Request so the same ID is
 * registered with jsonTaskQueryManager. Get later reads the typed value for that ID from the query
 * manager, and Reset removes the ID from the configuration builder only. The groups differ in the
 * boolean passed to AddTaskAttribute and in whether Set queues the read-back, so keep both details
 * per ID when editing. Every method works through one of those two shared objects and keeps no
 * state of its own.
 */
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api;
using NationalInstruments.DAQmx.Api.Internal;
using System;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class TriggerAttributes
        {
            /// <summary>
            /// Removes attribute 0x2EF3 from the task configuration; within this class no setter,
            /// getter or request method uses that ID, so this call only undoes a value added by
            /// some other path.
            /// </summary>
            public void ResetAnlgLvlPauseTrigDigFltrTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EF3);
            }

            /// <summary>
            /// Registers 0x2EF4 with the query manager so a value for it can be fetched;
            /// SetAnlgLvlPauseTrigDigSyncEnable calls this right after writing the same ID.
            /// </summary>
            public void AddAnlgLvlPauseTrigDigSyncEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2EF4, "");
            }

            /// <summary>
            /// The out value comes from the query manager, not from the configuration builder, so
            /// it reflects whatever the manager holds for 0x2EF4; the enable flag is carried as int
            /// rather than bool.
            /// </summary>
            public void GetAnlgLvlPauseTrigDigSyncEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x2EF4, "");
            }

            /// <summary>
            /// The setter pairs a configuration write with a query registration, both keyed by
            /// 0x2EF4; changing the ID in one place and not the other would write one attribute and
            /// read back another.
            /// </summary>
            public void SetAnlgLvlPauseTrigDigSyncEnable(int value)
            {
                // Writes the value first, so the configuration holds it before the ID is queued
                // for reading back.
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2EF4, value, true);
                // Queues the read-back through the group's own request method rather than calling
                // AddQueryAttribute directly, keeping the ID in one spot per operation.
                AddAnlgLvlPauseTrigDigSyncEnableRequest();
            }
            /// <summary>
            /// Only the configuration entry is removed; nothing is called on the query manager, so
            /// a query registered earlier for 0x2EF4 is left as it was.
            /// </summary>
            public void ResetAnlgLvlPauseTrigDigSyncEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EF4);
            }

            /// <summary>
            /// Query registration for the analog window pause trigger source, ID 0x1373.
            /// </summary>
            public void AddAnlgWinPauseTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1373, "");
            }

            /// <summary>
            /// The source is read back as a string of whatever form the query manager stores for
            /// 0x1373.
            /// </summary>
            public void GetAnlgWinPauseTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x1373, "");
            }

            /// <summary>
            /// Same write-then-register order as the other queued setters, here for the string
            /// source under 0x1373.
            /// </summary>
            public void SetAnlgWinPauseTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1373, value, true);
                AddAnlgWinPauseTrigSrcRequest();
            }
            /// <summary>
            /// Clears only the configured source; a later Get still reads from the query manager.
            /// </summary>
            public void ResetAnlgWinPauseTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1373);
            }

            public void AddAnlgWinPauseTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1374, "");
            }

            /// <summary>
            /// The generic getter is asked for WindowTriggerCondition2, so converting the stored
            /// value into that enum is left to GetAttributeValue.
            /// </summary>
            public void GetAnlgWinPauseTrigWhen(out WindowTriggerCondition2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<WindowTriggerCondition2>(0x1374, "");
            }

            /// <summary>
            /// Passes the enum value unchanged to AddTaskAttribute under 0x1374 and then queues the
            /// same ID.
            /// </summary>
            public void SetAnlgWinPauseTrigWhen(WindowTriggerCondition2 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1374, value, true);
                AddAnlgWinPauseTrigWhenRequest();
            }
            public void ResetAnlgWinPauseTrigWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1374);
            }

            public void AddAnlgWinPauseTrigTopRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1376, "");
            }

            /// <summary>
            /// Top of the window is read as a double from ID 0x1376; the bottom uses the
            /// neighbouring ID 0x1375, so keep the two apart when editing.
            /// </summary>
            public void GetAnlgWinPauseTrigTop(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x1376, "");
            }

            /// <summary>
            /// Writes the window top under 0x1376 and registers it for read-back; nothing here
            /// checks it against the bottom value.
            /// </summary>
            public void SetAnlgWinPauseTrigTop(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1376, value, true);
                AddAnlgWinPauseTrigTopRequest();
            }
            public void ResetAnlgWinPauseTrigTop()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1376);
            }

            public void AddAnlgWinPauseTrigBtmRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1375, "");
            }

            /// <summary>
            /// Reads the window bottom as a double from ID 0x1375, the partner of the top at
            /// 0x1376.
            /// </summary>
            public void GetAnlgWinPauseTrigBtm(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x1375, "");
            }

            /// <summary>
            /// Bottom setter; like the top setter it accepts any double and leaves range checking
            /// to whatever consumes the configuration.
            /// </summary>
            public void SetAnlgWinPauseTrigBtm(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1375, value, true);
                AddAnlgWinPauseTrigBtmRequest();
            }
            public void ResetAnlgWinPauseTrigBtm()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1375);
            }

            public void AddAnlgWinPauseTrigCouplingRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2237, "");
            }

            /// <summary>
            /// Coupling is read back as the Coupling2 enum under ID 0x2237.
            /// </summary>
            public void GetAnlgWinPauseTrigCoupling(out Coupling2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Coupling2>(0x2237, "");
            }

            /// <summary>
            /// Writes the Coupling2 value under 0x2237 and then queues that ID for reading back.
            /// </summary>
            public void SetAnlgWinPauseTrigCoupling(Coupling2 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2237, value, true);
                AddAnlgWinPauseTrigCouplingRequest();
            }
            public void ResetAnlgWinPauseTrigCoupling()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2237);
            }

            public void AddAnlgWinPauseTrigDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2EF5, "");
            }

            /// <summary>
            /// The window trigger's digital filter enable is an int flag read from 0x2EF5.
            /// </summary>
            public void GetAnlgWinPauseTrigDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x2EF5, "");
            }

            /// <summary>
            /// Sets the filter enable flag under 0x2EF5; the filter pulse width, timebase source
            /// and timebase rate follow as separate groups 0x2EF6 to 0x2EF8.
            /// </summary>
            public void SetAnlgWinPauseTrigDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2EF5, value, true);
                AddAnlgWinPauseTrigDigFltrEnableRequest();
            }
            public void ResetAnlgWinPauseTrigDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EF5);
            }

            public void AddAnlgWinPauseTrigDigFltrMinPulseWidthRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2EF6, "");
            }

            /// <summary>
            /// Minimum pulse width is returned as a double from 0x2EF6, with no unit conversion in
            /// this method.
            /// </summary>
            public void GetAnlgWinPauseTrigDigFltrMinPulseWidth(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x2EF6, "");
            }

            public void SetAnlgWinPauseTrigDigFltrMinPulseWidth(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2EF6, value, true);
                AddAnlgWinPauseTrigDigFltrMinPulseWidthRequest();
            }
            public void ResetAnlgWinPauseTrigDigFltrMinPulseWidth()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EF6);
            }

            public void AddAnlgWinPauseTrigDigFltrTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2EF7, "");
            }

            /// <summary>
            /// Timebase source for the window trigger filter is a string under 0x2EF7.
            /// </summary>
            public void GetAnlgWinPauseTrigDigFltrTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x2EF7, "");
            }

            public void SetAnlgWinPauseTrigDigFltrTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2EF7, value, true);
                AddAnlgWinPauseTrigDigFltrTimebaseSrcRequest();
            }
            public void ResetAnlgWinPauseTrigDigFltrTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EF7);
            }

            public void AddAnlgWinPauseTrigDigFltrTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2EF8, "");
            }

            /// <summary>
            /// Timebase rate is a double under 0x2EF8, read directly from the query manager.
            /// </summary>
            public void GetAnlgWinPauseTrigDigFltrTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x2EF8, "");
            }

            public void SetAnlgWinPauseTrigDigFltrTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2EF8, value, true);
                AddAnlgWinPauseTrigDigFltrTimebaseRateRequest();
            }
            public void ResetAnlgWinPauseTrigDigFltrTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EF8);
            }

            public void AddAnlgWinPauseTrigDigSyncEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2EF9, "");
            }

            /// <summary>
            /// Digital sync enable for the window pause trigger, read as int from 0x2EF9.
            /// </summary>
            public void GetAnlgWinPauseTrigDigSyncEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x2EF9, "");
            }

            /// <summary>
            /// Last of the analog window pause groups; like each group before it, writes then
            /// queues 0x2EF9.
            /// </summary>
            public void SetAnlgWinPauseTrigDigSyncEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2EF9, value, true);
                AddAnlgWinPauseTrigDigSyncEnableRequest();
            }
            public void ResetAnlgWinPauseTrigDigSyncEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EF9);
            }

            /// <summary>
            /// Registers the digital level pause trigger source, ID 0x1379, for fetching.
            /// </summary>
            public void AddDigLvlPauseTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1379, "");
            }

            public void GetDigLvlPauseTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x1379, "");
            }

            public void SetDigLvlPauseTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1379, value, true);
                AddDigLvlPauseTrigSrcRequest();
            }
            public void ResetDigLvlPauseTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1379);
            }

            /// <summary>
            /// Query registration for 0x1380, which SetDigLvlPauseTrigWhen calls after its write.
            /// </summary>
            public void AddDigLvlPauseTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1380, "");
            }

            /// <summary>
            /// The level condition is read as the Level1 enum; the digital level script trigger
            /// level at 0x1386 uses the same type.
            /// </summary>
            public void GetDigLvlPauseTrigWhen(out Level1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Level1>(0x1380, "");
            }

            public void SetDigLvlPauseTrigWhen(Level1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1380, value, true);
                AddDigLvlPauseTrigWhenRequest();
            }
            public void ResetDigLvlPauseTrigWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1380);
            }

            public void AddDigLvlPauseTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2284, "");
            }

            /// <summary>
            /// Impedance is read as a double from 0x2284; this ID is only registered for fetching
            /// when AddDigLvlPauseTrigImpedanceRequest is called, because the setter below does not
            /// call it.
            /// </summary>
            public void GetDigLvlPauseTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x2284, "");
            }

            /// <summary>
            /// Unlike most setters in this class, this one passes false as the third argument of
            /// AddTaskAttribute and does not queue the read-back.
            /// </summary>
            public void SetDigLvlPauseTrigImpedance(double value)
            {
                // The false flag here is one of five in the class, alongside the other impedance
                // setters and SetArmStartTerm; keep it as is when copying the pattern.
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2284, value, false);
            }
            /// <summary>
            /// Reset removes 0x2284 from the configuration just as the other resets do, regardless
            /// of the flag used when it was added.
            /// </summary>
            public void ResetDigLvlPauseTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2284);
            }

            /// <summary>
            /// Registers terminal configuration 0x22DF for fetching; the setter below does not call
            /// this, so callers must.
            /// </summary>
            public void AddDigLvlPauseTrigTermCfgRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x22DF, "");
            }

            /// <summary>
            /// Reads the InputTermCfg enum for the digital level pause trigger terminal
            /// configuration.
            /// </summary>
            public void GetDigLvlPauseTrigTermCfg(out InputTermCfg data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg>(0x22DF, "");
            }

            /// <summary>
            /// Passes true to AddTaskAttribute like the queued setters, yet queues no query for
            /// 0x22DF.
            /// </summary>
            public void SetDigLvlPauseTrigTermCfg(InputTermCfg value)
            {
                // Without a separate call to AddDigLvlPauseTrigTermCfgRequest, setting this value
                // does not register the ID with the query manager.
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x22DF, value, true);
            }
            public void ResetDigLvlPauseTrigTermCfg()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x22DF);
            }

            /// <summary>
            /// Digital filter enable for the digital level pause trigger; this filter set spans IDs
            /// 0x2228 to 0x222C.
            /// </summary>
            public void AddDigLvlPauseTrigDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2228, "");
            }

            /// <summary>
            /// Returns the filter enable as an int read from 0x2228.
            /// </summary>
            public void GetDigLvlPauseTrigDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x2228, "");
            }

            public void SetDigLvlPauseTrigDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2228, value, true);
                AddDigLvlPauseTrigDigFltrEnableRequest();
            }
            public void ResetDigLvlPauseTrigDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2228);
            }

            /// <summary>
            /// Minimum pulse width request for 0x2229, queued by its setter after the write.
            /// </summary>
            public void AddDigLvlPauseTrigDigFltrMinPulseWidthRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2229, "");
            }

            public void GetDigLvlPauseTrigDigFltrMinPulseWidth(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x2229, "");
            }

            public void SetDigLvlPauseTrigDigFltrMinPulseWidth(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2229, value, true);
                AddDigLvlPauseTrigDigFltrMinPulseWidthRequest();
            }
            public void ResetDigLvlPauseTrigDigFltrMinPulseWidth()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2229);
            }

            /// <summary>
            /// Filter timebase source, a string attribute under 0x222A.
            /// </summary>
            public void AddDigLvlPauseTrigDigFltrTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x222A, "");
            }

            public void GetDigLvlPauseTrigDigFltrTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x222A, "");
            }

            public void SetDigLvlPauseTrigDigFltrTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x222A, value, true);
                AddDigLvlPauseTrigDigFltrTimebaseSrcRequest();
            }
            public void ResetDigLvlPauseTrigDigFltrTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x222A);
            }

            /// <summary>
            /// Filter timebase rate, a double under 0x222B.
            /// </summary>
            public void AddDigLvlPauseTrigDigFltrTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x222B, "");
            }

            public void GetDigLvlPauseTrigDigFltrTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x222B, "");
            }

            public void SetDigLvlPauseTrigDigFltrTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x222B, value, true);
                AddDigLvlPauseTrigDigFltrTimebaseRateRequest();
            }
            public void ResetDigLvlPauseTrigDigFltrTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x222B);
            }

            /// <summary>
            /// Sync enable for the digital level pause trigger, int under 0x222C, closing this
            /// filter set.
            /// </summary>
            public void AddDigLvlPauseTrigDigSyncEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x222C, "");
            }

            public void GetDigLvlPauseTrigDigSyncEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x222C, "");
            }

            public void SetDigLvlPauseTrigDigSyncEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x222C, value, true);
                AddDigLvlPauseTrigDigSyncEnableRequest();
            }
            public void ResetDigLvlPauseTrigDigSyncEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x222C);
            }

            /// <summary>
            /// Digital pattern pause trigger source, string under 0x216F.
            /// </summary>
            public void AddDigPatternPauseTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x216F, "");
            }

            public void GetDigPatternPauseTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x216F, "");
            }

            public void SetDigPatternPauseTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x216F, value, true);
                AddDigPatternPauseTrigSrcRequest();
            }
            public void ResetDigPatternPauseTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x216F);
            }

            /// <summary>
            /// The pattern itself is a separate string attribute, 0x2188, from the source at
            /// 0x216F.
            /// </summary>
            public void AddDigPatternPauseTrigPatternRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2188, "");
            }

            /// <summary>
            /// Pattern text is returned exactly as the query manager yields it; this method does
            /// not parse or validate it.
            /// </summary>
            public void GetDigPatternPauseTrigPattern(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x2188, "");
            }

            /// <summary>
            /// Stores the pattern string under 0x2188 and then registers that ID for read-back.
            /// </summary>
            public void SetDigPatternPauseTrigPattern(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2188, value, true);
                AddDigPatternPauseTrigPatternRequest();
            }
            public void ResetDigPatternPauseTrigPattern()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2188);
            }

            /// <summary>
            /// Registers the pattern match condition, 0x2170.
            /// </summary>
            public void AddDigPatternPauseTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2170, "");
            }

            /// <summary>
            /// Match condition is read as the DigitalPatternCondition1 enum.
            /// </summary>
            public void GetDigPatternPauseTrigWhen(out DigitalPatternCondition1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DigitalPatternCondition1>(0x2170, "");
            }

            public void SetDigPatternPauseTrigWhen(DigitalPatternCondition1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2170, value, true);
                AddDigPatternPauseTrigWhenRequest();
            }
            public void ResetDigPatternPauseTrigWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2170);
            }

            /// <summary>
            /// Impedance for the pattern pause trigger, 0x2285; its setter does not register it for
            /// fetching, so call this directly to read it back.
            /// </summary>
            public void AddDigPatternPauseTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2285, "");
            }

            public void GetDigPatternPauseTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x2285, "");
            }

            /// <summary>
            /// Another impedance setter passing false and skipping the read-back, the same as the
            /// digital level one.
            /// </summary>
            public void SetDigPatternPauseTrigImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2285, value, false);
            }
            public void ResetDigPatternPauseTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2285);
            }

            /// <summary>
            /// Script trigger type request, ID 0x1392; none of the script trigger setters call
            /// their request method.
            /// </summary>
            public void AddScriptTrigTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1392, "");
            }

            /// <summary>
            /// Reads the script trigger type as the TriggerType7 enum, which differs from the
            /// TriggerType4 used for the arm start trigger.
            /// </summary>
            public void GetScriptTrigType(out TriggerType7 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<TriggerType7>(0x1392, "");
            }

            /// <summary>
            /// Writes the script trigger type with the true flag but queues no query.
            /// </summary>
            public void SetScriptTrigType(TriggerType7 value)
            {
                // To read this value back, AddScriptTrigTypeRequest has to be called separately
                // before the query manager is used.
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1392, value, true);
            }
            public void ResetScriptTrigType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1392);
            }

            /// <summary>
            /// Digital edge script trigger source, 0x1384; registered only through this method.
            /// </summary>
            public void AddDigEdgeScriptTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1384, "");
            }

            public void GetDigEdgeScriptTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x1384, "");
            }

            /// <summary>
            /// Script trigger source setter; as with every script trigger setter, only the
            /// configuration is updated.
            /// </summary>
            public void SetDigEdgeScriptTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1384, value, true);
            }
            public void ResetDigEdgeScriptTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1384);
            }

            /// <summary>
            /// Edge request for 0x1381, which the edge setter does not invoke.
            /// </summary>
            public void AddDigEdgeScriptTrigEdgeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1381, "");
            }

            /// <summary>
            /// Reads the edge as Edge1, the same enum the digital edge arm start trigger uses at
            /// 0x1415.
            /// </summary>
            public void GetDigEdgeScriptTrigEdge(out Edge1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>(0x1381, "");
            }

            /// <summary>
            /// Stores the edge under 0x1381 without registering a query.
            /// </summary>
            public void SetDigEdgeScriptTrigEdge(Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1381, value, true);
            }
            public void ResetDigEdgeScriptTrigEdge()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1381);
            }

            /// <summary>
            /// Impedance of the digital edge script trigger, 0x2286.
            /// </summary>
            public void AddDigEdgeScriptTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2286, "");
            }

            public void GetDigEdgeScriptTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x2286, "");
            }

            /// <summary>
            /// Passes false to AddTaskAttribute and skips the read-back, like the other impedance
            /// setters.
            /// </summary>
            public void SetDigEdgeScriptTrigImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2286, value, false);
            }
            public void ResetDigEdgeScriptTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2286);
            }

            /// <summary>
            /// Terminal configuration request for the digital edge script trigger, 0x22E0.
            /// </summary>
            public void AddDigEdgeScriptTrigTermCfgRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x22E0, "");
            }

            public void GetDigEdgeScriptTrigTermCfg(out InputTermCfg data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg>(0x22E0, "");
            }

            /// <summary>
            /// Writes the InputTermCfg value with the true flag and no read-back registration.
            /// </summary>
            public void SetDigEdgeScriptTrigTermCfg(InputTermCfg value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x22E0, value, true);
            }
            public void ResetDigEdgeScriptTrigTermCfg()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x22E0);
            }

            /// <summary>
            /// Digital level script trigger source, 0x1388.
            /// </summary>
            public void AddDigLvlScriptTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1388, "");
            }

            public void GetDigLvlScriptTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x1388, "");
            }

            /// <summary>
            /// Stores the source only in the configuration; queue 0x1388 through
            /// AddDigLvlScriptTrigSrcRequest to read it back.
            /// </summary>
            public void SetDigLvlScriptTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1388, value, true);
            }
            public void ResetDigLvlScriptTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1388);
            }

            /// <summary>
            /// Level request for 0x1386.
            /// </summary>
            public void AddDigLvlScriptTrigLvlRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1386, "");
            }

            public void GetDigLvlScriptTrigLvl(out Level1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Level1>(0x1386, "");
            }

            /// <summary>
            /// Writes the Level1 value for the script trigger level without queuing a query.
            /// </summary>
            public void SetDigLvlScriptTrigLvl(Level1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1386, value, true);
            }
            public void ResetDigLvlScriptTrigLvl()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1386);
            }

            /// <summary>
            /// Impedance of the digital level script trigger, 0x2287.
            /// </summary>
            public void AddDigLvlScriptTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2287, "");
            }

            public void GetDigLvlScriptTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x2287, "");
            }

            /// <summary>
            /// False flag and no read-back, matching the other three impedance setters.
            /// </summary>
            public void SetDigLvlScriptTrigImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2287, value, false);
            }
            public void ResetDigLvlScriptTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2287);
            }

            /// <summary>
            /// Terminal configuration request for the digital level script trigger, 0x22E1.
            /// </summary>
            public void AddDigLvlScriptTrigTermCfgRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x22E1, "");
            }

            public void GetDigLvlScriptTrigTermCfg(out InputTermCfg data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg>(0x22E1, "");
            }

            /// <summary>
            /// Last of the script trigger setters, also configuration-only.
            /// </summary>
            public void SetDigLvlScriptTrigTermCfg(InputTermCfg value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x22E1, value, true);
            }
            public void ResetDigLvlScriptTrigTermCfg()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x22E1);
            }

            /// <summary>
            /// Arm start trigger type request, 0x1414; the arm start setters below queue their
            /// queries again.
            /// </summary>
            public void AddArmStartTrigTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1414, "");
            }

            /// <summary>
            /// Type is read as the TriggerType4 enum.
            /// </summary>
            public void GetArmStartTrigType(out TriggerType4 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<TriggerType4>(0x1414, "");
            }

            /// <summary>
            /// Writes the arm start trigger type and queues 0x1414 for read-back.
            /// </summary>
            public void SetArmStartTrigType(TriggerType4 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1414, value, true);
                AddArmStartTrigTypeRequest();
            }
            public void ResetArmStartTrigType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1414);
            }

            /// <summary>
            /// Arm start terminal request for 0x2F7F.
            /// </summary>
            public void AddArmStartTermRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2F7F, "");
            }

            /// <summary>
            /// The terminal is returned as a string from the query manager.
            /// </summary>
            public void GetArmStartTerm(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x2F7F, "");
            }

            /// <summary>
            /// This is the only setter that both passes false to AddTaskAttribute and queues its
            /// read-back.
            /// </summary>
            public void SetArmStartTerm(string value)
            {
                // The false flag matches the impedance setters, though, unlike them, this setter
                // goes on to register the query.
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2F7F, value, false);
                // Queues 0x2F7F so the terminal value is among those fetched.
                AddArmStartTermRequest();
            }
            public void ResetArmStartTerm()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2F7F);
            }

            /// <summary>
            /// Digital edge arm start trigger source, 0x1417.
            /// </summary>
            public void AddDigEdgeArmStartTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1417, "");
            }

            public void GetDigEdgeArmStartTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x1417, "");
            }

            /// <summary>
            /// Writes the source string under 0x1417, then registers it.
            /// </summary>
            public void SetDigEdgeArmStartTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1417, value, true);
                AddDigEdgeArmStartTrigSrcRequest();
            }
            public void ResetDigEdgeArmStartTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1417);
            }

            /// <summary>
            /// Edge request for the arm start trigger, 0x1415.
            /// </summary>
            public void AddDigEdgeArmStartTrigEdgeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1415, "");
            }

            public void GetDigEdgeArmStartTrigEdge(out Edge1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>(0x1415, "");
            }

            public void SetDigEdgeArmStartTrigEdge(Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1415, value, true);
                AddDigEdgeArmStartTrigEdgeRequest();
            }
            public void ResetDigEdgeArmStartTrigEdge()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1415);
            }

            /// <summary>
            /// Filter enable for the digital edge arm start trigger; this filter set spans 0x222D
            /// to 0x2231.
            /// </summary>
            public void AddDigEdgeArmStartTrigDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x222D, "");
            }

            public void GetDigEdgeArmStartTrigDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x222D, "");
            }

            /// <summary>
            /// Int flag written under 0x222D and then queued.
            /// </summary>
            public void SetDigEdgeArmStartTrigDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x222D, value, true);
                AddDigEdgeArmStartTrigDigFltrEnableRequest();
            }
            public void ResetDigEdgeArmStartTrigDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x222D);
            }

            /// <summary>
            /// Minimum pulse width request, 0x222E.
            /// </summary>
            public void AddDigEdgeArmStartTrigDigFltrMinPulseWidthRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x222E, "");
            }

            public void GetDigEdgeArmStartTrigDigFltrMinPulseWidth(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x222E, "");
            }

            /// <summary>
            /// Stores the double pulse width with no range check and queues it.
            /// </summary>
            public void SetDigEdgeArmStartTrigDigFltrMinPulseWidth(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x222E, value, true);
                AddDigEdgeArmStartTrigDigFltrMinPulseWidthRequest();
            }
            public void ResetDigEdgeArmStartTrigDigFltrMinPulseWidth()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x222E);
            }

            /// <summary>
            /// Filter timebase source request, 0x222F.
            /// </summary>
            public void AddDigEdgeArmStartTrigDigFltrTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x222F, "");
            }

            public void GetDigEdgeArmStartTrigDigFltrTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x222F, "");
            }

            public void SetDigEdgeArmStartTrigDigFltrTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x222F, value, true);
                AddDigEdgeArmStartTrigDigFltrTimebaseSrcRequest();
            }
            public void ResetDigEdgeArmStartTrigDigFltrTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x222F);
            }

            /// <summary>
            /// Filter timebase rate request, 0x2230.
            /// </summary>
            public void AddDigEdgeArmStartTrigDigFltrTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2230, "");
            }

            public void GetDigEdgeArmStartTrigDigFltrTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x2230, "");
            }

            public void SetDigEdgeArmStartTrigDigFltrTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2230, value, true);
                AddDigEdgeArmStartTrigDigFltrTimebaseRateRequest();
            }
            public void ResetDigEdgeArmStartTrigDigFltrTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2230);
            }

            /// <summary>
            /// Sync enable request for the arm start trigger, 0x2231.
            /// </summary>
            public void AddDigEdgeArmStartTrigDigSyncEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2231, "");
            }

            public void GetDigEdgeArmStartTrigDigSyncEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x2231, "");
            }

            /// <summary>
            /// Writes the int sync flag and queues 0x2231, closing the arm start filter set.
            /// </summary>
            public void SetDigEdgeArmStartTrigDigSyncEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2231, value, true);
                AddDigEdgeArmStartTrigDigSyncEnableRequest();
            }
            public void ResetDigEdgeArmStartTrigDigSyncEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2231);
            }

            /// <summary>
            /// Registers 0x3131, the arm start trigger time, for fetching.
            /// </summary>
            public void AddArmStartTrigTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x3131, "");
            }

            /// <summary>
            /// The trigger time is requested from the query manager as DateTime, so turning the
            /// stored value into a DateTime happens inside GetAttributeValue.
            /// </summary>
            public void GetArmStartTrigTrigWhen(out DateTime data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DateTime>(0x3131, "");
            }

            /// <summary>
            /// Hands the DateTime straight to AddTaskAttribute; its Kind and time zone are not
            /// adjusted in this method.
            /// </summary>
            public void SetArmStartTrigTrigWhen(DateTime value)
            {
                // Same write-then-register order as the other arm start setters.
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x3131, value, true);
                AddArmStartTrigTrigWhenRequest();
            }
            /// <summary>
            /// Removes 0x3131 from the configuration and leaves the query manager untouched.
            /// </summary>
            public void ResetArmStartTrigTrigWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x3131);
            }

            /// <summary>
            /// Registers 0x3132 for fetching; in this class no getter, setter or reset uses that
            /// ID.
            /// </summary>
            public void AddArmStartTrigTimescaleRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x3132, "");
            }

        }
    }
}
