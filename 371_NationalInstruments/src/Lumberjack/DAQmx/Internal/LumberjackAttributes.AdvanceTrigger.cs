/*
 * Maps reference, advance, pause, handshake and related trigger attributes onto two shared
 * collaborators, each attribute keyed by a fixed integer. jsonTaskConfigurationBuilder collects
 * values to apply, and jsonTaskQueryManager collects attributes to query and returns their typed
 * values. Each attribute has up to four methods that all use the same integer: an Add...Request
 * that registers a query, a Get that fills an out parameter, a Set that stores a value, and a
 * Reset that removes the stored value. Many setters also call their own Add...Request, which
 * leaves a query registered for that integer without a separate call.
 */
using System;
using System.Xml.Serialization;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Design;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class TriggerAttributes
        {
            #region RefTrigTimestampEnable
            /// <summary>
            /// Stores the int under 12590 with true as the third argument, then registers a query
            /// for the same attribute. For example, SetRefTrigTimestampEnable(1) leaves 12590 → 1
            /// in the builder and a pending query for 12590. Any int reaches the builder unchanged,
            /// not only 0 or 1.
            /// </summary>
            public void SetRefTrigTimestampEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12590, value, true);
                AddRefTrigTimestampEnableRequest();
            }

            /// <summary>
            /// Touches only the configuration builder, so a query registered by the setter stays in
            /// the query manager after the reset.
            /// </summary>
            public void ResetRefTrigTimestampEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12590);
            }
            #endregion
            #region RefTrigTimestampTimescale
            /// <summary>
            /// The query for 12592 is registered from a single place, which both external callers
            /// and SetRefTrigTimestampTimescale use. Changing the id therefore means changing it
            /// here and in the Get, Set and Reset methods together.
            /// </summary>
            public void AddRefTrigTimestampTimescaleRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12592, "");
            }

            /// <summary>
            /// The out parameter is assigned from GetAttributeValue, typed as Timescale2 by the
            /// generic argument. It uses the same id and second argument as the Add call above, so
            /// both refer to one query entry.
            /// </summary>
            public void GetRefTrigTimestampTimescale(out Timescale2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Timescale2>(12592, "");
            }

            /// <summary>
            /// Records the Timescale2 value with true as the third argument and then registers the
            /// matching query. SetRefTrigTimestampTimescale followed by
            /// GetRefTrigTimestampTimescale needs no extra Add call in between.
            /// </summary>
            public void SetRefTrigTimestampTimescale(Timescale2 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12592, value, true);
                AddRefTrigTimestampTimescaleRequest();
            }

            public void ResetRefTrigTimestampTimescale()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12592);
            }
            #endregion

            #region RefTrigTimestampVal
            /// <summary>
            /// The ids in this group do not follow the order of the regions: 12591 belongs to the
            /// timestamp value, while the timescale above uses 12592. Match methods by id, not by
            /// position in the file.
            /// </summary>
            public void AddRefTrigTimestampValRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12591, "");
            }

            /// <summary>
            /// DateTime is a value type, so the out parameter always holds a DateTime and never
            /// null, whatever the query manager returns for 12591.
            /// </summary>
            public void GetRefTrigTimestampVal(out DateTime data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DateTime>(12591, "");
            }

            /// <summary>
            /// Unlike most setters here, this one passes false as the third argument to
            /// AddTaskAttribute. It still registers a query for 12591 afterwards, so the
            /// set-then-query behaviour matches its neighbours.
            /// </summary>
            public void SetRefTrigTimestampVal(DateTime value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12591, value, false);
                AddRefTrigTimestampValRequest();
            }

            /// <summary>
            /// Removes the stored timestamp value only; the query registered by the setter is not
            /// withdrawn.
            /// </summary>
            public void ResetRefTrigTimestampVal()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12591);
            }
            #endregion

            #region RefTrigDelay
            /// <summary>
            /// Registers 5251, the id shared by every method in the RefTrigDelay group.
            /// </summary>
            public void AddRefTrigDelayRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5251, "");
            }

            /// <summary>
            /// Returns the delay as a double through the out parameter; no unit conversion or range
            /// check happens here.
            /// </summary>
            public void GetRefTrigDelay(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(5251, "");
            }

            /// <summary>
            /// Records the value and registers the query, in that order. For example,
            /// SetRefTrigDelay(0.002) leaves 5251 → 0.002 in the builder and 5251 queued in the
            /// query manager. No validation is done here, so a negative or NaN delay reaches the
            /// builder as given.
            /// </summary>
            public void SetRefTrigDelay(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(5251, value, true);
                AddRefTrigDelayRequest();
            }

            public void ResetRefTrigDelay()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5251);
            }
            #endregion


            #region RefTrigRetriggerable
            /// <summary>
            /// Registers 12573, the first of four consecutive ids (12573 to 12576) used by the
            /// retrigger-related groups that follow.
            /// </summary>
            public void AddRefTrigRetriggerableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12573, "");
            }

            /// <summary>
            /// The value is an int rather than a bool, so callers receive the raw integer from the
            /// query manager.
            /// </summary>
            public void GetRefTrigRetriggerable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12573, "");
            }

            /// <summary>
            /// Stores the int with true as the third argument, then queues the matching query.
            /// Passing 0 or any other int is forwarded unchanged.
            /// </summary>
            public void SetRefTrigRetriggerable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12573, value, true);
                AddRefTrigRetriggerableRequest();
            }

            public void ResetRefTrigRetriggerable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12573);
            }
            #endregion

            #region RefTrigTrigWin
            /// <summary>
            /// Queries 12574. This group and RefTrigRetriggerWin below both carry double values but
            /// use different ids.
            /// </summary>
            public void AddRefTrigTrigWinRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12574, "");
            }

            public void GetRefTrigTrigWin(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12574, "");
            }

            /// <summary>
            /// Forwards the double without a range check, then queues 12574 so the value can be
            /// queried next.
            /// </summary>
            public void SetRefTrigTrigWin(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12574, value, true);
                AddRefTrigTrigWinRequest();
            }

            public void ResetRefTrigTrigWin()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12574);
            }
            #endregion

            #region RefTrigRetriggerWin
            /// <summary>
            /// Registers 12575 for the retrigger window, one id after the trigger window above.
            /// </summary>
            public void AddRefTrigRetriggerWinRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12575, "");
            }

            public void GetRefTrigRetriggerWin(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12575, "");
            }

            /// <summary>
            /// Follows the same set-then-register order as SetRefTrigTrigWin, but keyed on 12575.
            /// Swapping the two ids would silently exchange the two windows.
            /// </summary>
            public void SetRefTrigRetriggerWin(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12575, value, true);
                AddRefTrigRetriggerWinRequest();
            }

            public void ResetRefTrigRetriggerWin()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12575);
            }
            #endregion

            #region RefTrigMaxNumTrigsToDetect
            /// <summary>
            /// Registers 12576, the count attribute that ends the consecutive retrigger block.
            /// </summary>
            public void AddRefTrigMaxNumTrigsToDetectRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12576, "");
            }

            /// <summary>
            /// The generic argument is uint, so a count read back can never be negative.
            /// </summary>
            public void GetRefTrigMaxNumTrigsToDetect(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(12576, "");
            }

            /// <summary>
            /// Because the parameter is uint, negative counts cannot be passed. Zero is forwarded
            /// as is, and a query for 12576 is queued afterwards.
            /// </summary>
            public void SetRefTrigMaxNumTrigsToDetect(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12576, value, true);
                AddRefTrigMaxNumTrigsToDetectRequest();
            }

            public void ResetRefTrigMaxNumTrigsToDetect()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12576);
            }
            #endregion

            #region RefTrigHoldoff
            /// <summary>
            /// Registers 5252, one above the RefTrigDelay id 5251.
            /// </summary>
            public void AddRefTrigHoldoffRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5252, "");
            }

            public void GetRefTrigHoldoff(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(5252, "");
            }

            /// <summary>
            /// Only records the value: unlike SetRefTrigDelay, it does not call
            /// AddRefTrigHoldoffRequest. Registering the query is left to the caller, who must call
            /// that method before relying on GetRefTrigHoldoff.
            /// </summary>
            public void SetRefTrigHoldoff(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(5252, value, true);
            }

            public void ResetRefTrigHoldoff()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5252);
            }
            #endregion
            #region RefTrigDelayFromTerm
            /// <summary>
            /// Registers 6234; this id, 6235 and the analog impedance and reject-frequency ids 6232
            /// and 6233 form a consecutive run.
            /// </summary>
            public void AddRefTrigDelayFromTermRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6234, "");
            }

            public void GetRefTrigDelayFromTerm(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6234, "");
            }

            /// <summary>
            /// Stores the value without queuing a query, the same pattern as SetRefTrigHoldoff.
            /// </summary>
            public void SetRefTrigDelayFromTerm(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6234, value, true);
            }

            public void ResetRefTrigDelayFromTerm()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6234);
            }
            #endregion

            #region RefTrigSlaveTrigCorrection
            /// <summary>
            /// Registers 6235 for the slave trigger correction value.
            /// </summary>
            public void AddRefTrigSlaveTrigCorrectionRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6235, "");
            }

            public void GetRefTrigSlaveTrigCorrection(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6235, "");
            }

            /// <summary>
            /// Writes 6235 to the builder only; a query for it exists only if
            /// AddRefTrigSlaveTrigCorrectionRequest is called separately.
            /// </summary>
            public void SetRefTrigSlaveTrigCorrection(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6235, value, true);
            }

            public void ResetRefTrigSlaveTrigCorrection()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6235);
            }
            #endregion

            #region AnlgRefTrigImped
            /// <summary>
            /// Registers 6232, the analog reference trigger impedance.
            /// </summary>
            public void AddAnlgRefTrigImpedRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6232, "");
            }

            public void GetAnlgRefTrigImped(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6232, "");
            }

            /// <summary>
            /// Passes true as the third argument, unlike the digital impedance setters later in
            /// this file, which pass false. It does not queue a query.
            /// </summary>
            public void SetAnlgRefTrigImped(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6232, value, true);
            }

            public void ResetAnlgRefTrigImped()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6232);
            }
            #endregion

            #region AnlgRefTrigRejectFreq
            /// <summary>
            /// Registers 6233 for the reject frequency.
            /// </summary>
            public void AddAnlgRefTrigRejectFreqRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6233, "");
            }

            public void GetAnlgRefTrigRejectFreq(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6233, "");
            }

            /// <summary>
            /// Forwards the double unchanged and does not register a query, so the Get method above
            /// is only meaningful after a separate Add call.
            /// </summary>
            public void SetAnlgRefTrigRejectFreq(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6233, value, true);
            }

            public void ResetAnlgRefTrigRejectFreq()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6233);
            }
            #endregion
            #region VideoRefTrigLineNum
            /// <summary>
            /// Registers 6520, the first of four consecutive video trigger ids (6520 to 6523).
            /// </summary>
            public void AddVideoRefTrigLineNumRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6520, "");
            }

            /// <summary>
            /// Typed as uint, so a line number read back is never negative.
            /// </summary>
            public void GetVideoRefTrigLineNum(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(6520, "");
            }

            /// <summary>
            /// Stores the uint line number without queuing a query; zero and any other uint reach
            /// the builder unchanged.
            /// </summary>
            public void SetVideoRefTrigLineNum(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6520, value, true);
            }

            public void ResetVideoRefTrigLineNum()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6520);
            }
            #endregion

            #region VideoRefTrigFormat
            /// <summary>
            /// Registers 6521 for the VideoFormat value.
            /// </summary>
            public void AddVideoRefTrigFormatRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6521, "");
            }

            public void GetVideoRefTrigFormat(out VideoFormat data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<VideoFormat>(6521, "");
            }

            /// <summary>
            /// Records the VideoFormat enum value as passed; no check is made that it is a defined
            /// member of the enum.
            /// </summary>
            public void SetVideoRefTrigFormat(VideoFormat value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6521, value, true);
            }

            public void ResetVideoRefTrigFormat()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6521);
            }
            #endregion
            #region VideoRefTrigWhen
            /// <summary>
            /// Registers 6522 for the VideoTriggerCondition value.
            /// </summary>
            public void AddVideoRefTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6522, "");
            }

            public void GetVideoRefTrigWhen(out VideoTriggerCondition data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<VideoTriggerCondition>(6522, "");
            }

            /// <summary>
            /// Like the other video setters, this one stores the value and leaves query
            /// registration to the caller.
            /// </summary>
            public void SetVideoRefTrigWhen(VideoTriggerCondition value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6522, value, true);
            }

            public void ResetVideoRefTrigWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6522);
            }
            #endregion

            #region VideoRefTrigPolarity
            /// <summary>
            /// Registers 6523, which ends the video block.
            /// </summary>
            public void AddVideoRefTrigPolarityRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6523, "");
            }

            public void GetVideoRefTrigPolarity(out Polarity4 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Polarity4>(6523, "");
            }

            /// <summary>
            /// Stores the Polarity4 value with true as the third argument and no follow-up query.
            /// </summary>
            public void SetVideoRefTrigPolarity(Polarity4 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6523, value, true);
            }

            public void ResetVideoRefTrigPolarity()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6523);
            }
            #endregion
            #region AdvTrigType
            /// <summary>
            /// Registers 4965 for the advance trigger type, read back as TriggerType5.
            /// </summary>
            public void AddAdvTrigTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4965, "");
            }

            public void GetAdvTrigType(out TriggerType5 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<TriggerType5>(4965, "");
            }

            /// <summary>
            /// Stores the TriggerType5 value and then queues the matching query, so GetAdvTrigType
            /// can be called directly afterwards.
            /// </summary>
            public void SetAdvTrigType(TriggerType5 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4965, value, true);
                AddAdvTrigTypeRequest();
            }

            public void ResetAdvTrigType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4965);
            }
            #endregion
            #region AdvTrigPosition
            /// <summary>
            /// Registers 8840. PauseTrigPosition uses the same DataPosition type under a different
            /// id, 8850.
            /// </summary>
            public void AddAdvTrigPositionRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8840, "");
            }

            public void GetAdvTrigPosition(out DataPosition data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DataPosition>(8840, "");
            }

            /// <summary>
            /// Records the DataPosition without registering a query, unlike SetAdvTrigType just
            /// above.
            /// </summary>
            public void SetAdvTrigPosition(DataPosition value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8840, value, true);
            }

            public void ResetAdvTrigPosition()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8840);
            }
            #endregion
            #region DigEdgeAdvTrigSrc
            /// <summary>
            /// Registers 4962, the digital edge advance trigger source string.
            /// </summary>
            public void AddDigEdgeAdvTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4962, "");
            }

            /// <summary>
            /// Returns whatever string the query manager holds for 4962. The reference type means
            /// the result may be null if the query manager yields null.
            /// </summary>
            public void GetDigEdgeAdvTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(4962, "");
            }

            /// <summary>
            /// A null or empty source string is forwarded to the builder unchanged. The query for
            /// 4962 is queued after the value is stored.
            /// </summary>
            public void SetDigEdgeAdvTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4962, value, true);
                AddDigEdgeAdvTrigSrcRequest();
            }

            public void ResetDigEdgeAdvTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4962);
            }
            #endregion
            #region DigEdgeAdvTrigEdge
            /// <summary>
            /// Registers 4960; the source above uses 4962, so the edge and source ids are not
            /// adjacent.
            /// </summary>
            public void AddDigEdgeAdvTrigEdgeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4960, "");
            }

            public void GetDigEdgeAdvTrigEdge(out Edge1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>(4960, "");
            }

            /// <summary>
            /// Stores the Edge1 value and queues the query for 4960, matching SetDigEdgeAdvTrigSrc.
            /// </summary>
            public void SetDigEdgeAdvTrigEdge(Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4960, value, true);
                AddDigEdgeAdvTrigEdgeRequest();

            }

            public void ResetDigEdgeAdvTrigEdge()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4960);
            }
            #endregion
            #region DigEdgeAdvTrigImpedance
            /// <summary>
            /// Registers 8833, the first of three digital impedance ids (8833 to 8835).
            /// </summary>
            public void AddDigEdgeAdvTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8833, "");
            }

            public void GetDigEdgeAdvTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(8833, "");
            }

            /// <summary>
            /// Passes false as the third argument, as do the digital level and digital pattern
            /// impedance setters. None of the three queues a query.
            /// </summary>
            public void SetDigEdgeAdvTrigImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8833, value, false);
            }

            public void ResetDigEdgeAdvTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8833);
            }
            #endregion
            #region DigEdgeAdvTrigTermCfg
            /// <summary>
            /// Registers 8926 for the input terminal configuration.
            /// </summary>
            public void AddDigEdgeAdvTrigTermCfgRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8926, "");
            }

            public void GetDigEdgeAdvTrigTermCfg(out InputTermCfg data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg>(8926, "");
            }

            /// <summary>
            /// Stores the InputTermCfg value with true as the third argument and no follow-up
            /// query.
            /// </summary>
            public void SetDigEdgeAdvTrigTermCfg(InputTermCfg value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8926, value, true);
            }

            public void ResetDigEdgeAdvTrigTermCfg()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8926);
            }
            #endregion
            #region DigEdgeAdvTrigDigFltrEnable
            /// <summary>
            /// Registers 8760 for the digital filter enable on the edge advance trigger.
            /// </summary>
            public void AddDigEdgeAdvTrigDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8760, "");
            }

            public void GetDigEdgeAdvTrigDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8760, "");
            }

            /// <summary>
            /// Forwards the int unchanged, then queues the matching query.
            /// SetDigEdgeAdvTrigDigFltrEnable(1) leaves 8760 → 1 in the builder and 8760 queued.
            /// </summary>
            public void SetDigEdgeAdvTrigDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8760, value, true);
                AddDigEdgeAdvTrigDigFltrEnableRequest();
            }

            public void ResetDigEdgeAdvTrigDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8760);
            }
            #endregion
            #region DigLvlAdvTrigSrc
            /// <summary>
            /// Registers 6487. The digital level source and level use 6487 and 6488, unrelated to
            /// the edge ids in the 4960s.
            /// </summary>
            public void AddDigLvlAdvTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6487, "");
            }

            public void GetDigLvlAdvTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(6487, "");
            }

            /// <summary>
            /// Unlike SetDigEdgeAdvTrigSrc, this source setter does not register a query after
            /// storing the string.
            /// </summary>
            public void SetDigLvlAdvTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6487, value, true);
            }

            public void ResetDigLvlAdvTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6487);
            }
            #endregion
            #region DigLvlAdvTrigLvl
            /// <summary>
            /// Registers 6488; the value comes back as Level1, the same enum type used by
            /// InterlockedHshkTrigAssertedLvl under 8889.
            /// </summary>
            public void AddDigLvlAdvTrigLvlRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6488, "");
            }

            public void GetDigLvlAdvTrigLvl(out Level1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Level1>(6488, "");
            }

            /// <summary>
            /// Stores the Level1 value without a query registration.
            /// </summary>
            public void SetDigLvlAdvTrigLvl(Level1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6488, value, true);
            }

            public void ResetDigLvlAdvTrigLvl()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6488);
            }
            #endregion
            #region DigLvlAdvTrigImpedance
            public void AddDigLvlAdvTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8834, "");
            }

            /// <summary>
            /// Reads 8834 as a double, matching the setter below that passes false as the third
            /// argument.
            /// </summary>
            public void GetDigLvlAdvTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(8834, "");
            }

            /// <summary>
            /// Second of the three digital impedance setters that pass false; the value is stored
            /// under 8834 only.
            /// </summary>
            public void SetDigLvlAdvTrigImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8834, value, false);
            }

            public void ResetDigLvlAdvTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8834);
            }
            #endregion
            #region DigPatternAdvTrigWhen
            /// <summary>
            /// Registers 8841 for the DigitalPatternCondition1 value.
            /// </summary>
            public void AddDigPatternAdvTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8841, "");
            }

            public void GetDigPatternAdvTrigWhen(out DigitalPatternCondition1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DigitalPatternCondition1>(8841, "");
            }

            /// <summary>
            /// Stores the pattern condition with true as the third argument and no query
            /// registration.
            /// </summary>
            public void SetDigPatternAdvTrigWhen(DigitalPatternCondition1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8841, value, true);
            }

            public void ResetDigPatternAdvTrigWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8841);
            }
            #endregion
            #region DigPatternAdvTrigPattern
            /// <summary>
            /// Registers 8842 for the pattern string.
            /// </summary>
            public void AddDigPatternAdvTrigPatternRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8842, "");
            }

            public void GetDigPatternAdvTrigPattern(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(8842, "");
            }

            /// <summary>
            /// The pattern string is forwarded as given, including null or empty, and no query is
            /// registered.
            /// </summary>
            public void SetDigPatternAdvTrigPattern(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8842, value, true);
            }

            public void ResetDigPatternAdvTrigPattern()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8842);
            }
            #endregion
            #region DigPatternAdvTrigImpedance
            public void AddDigPatternAdvTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8835, "");
            }

            public void GetDigPatternAdvTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(8835, "");
            }

            /// <summary>
            /// Third impedance setter passing false; it stores 8835 and nothing else.
            /// </summary>
            public void SetDigPatternAdvTrigImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8835, value, false);
            }

            public void ResetDigPatternAdvTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8835);
            }
            #endregion
            #region GndOutputTrigType
            /// <summary>
            /// Registers 6229 for the ground output trigger type, read back as TriggerType3.
            /// </summary>
            public void AddGndOutputTrigTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6229, "");
            }

            public void GetGndOutputTrigType(out TriggerType3 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<TriggerType3>(6229, "");
            }

            /// <summary>
            /// Records the TriggerType3 value without registering a query.
            /// </summary>
            public void SetGndOutputTrigType(TriggerType3 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6229, value, true);
            }

            public void ResetGndOutputTrigType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6229);
            }
            #endregion

            #region DigLvlGndOutputTrigSrc
            /// <summary>
            /// Registers 4944 for the digital level ground output source string.
            /// </summary>
            public void AddDigLvlGndOutputTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4944, "");
            }

            public void GetDigLvlGndOutputTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(4944, "");
            }

            /// <summary>
            /// Stores the source string under 4944 and leaves query registration to the caller.
            /// </summary>
            public void SetDigLvlGndOutputTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4944, value, true);
            }

            public void ResetDigLvlGndOutputTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4944);
            }
            #endregion
            #region HshkTrigType
            /// <summary>
            /// Registers 8887. The handshake ids 8887 to 8889 are consecutive and cover type,
            /// source and asserted level.
            /// </summary>
            public void AddHshkTrigTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8887, "");
            }

            public void GetHshkTrigType(out TriggerType9 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<TriggerType9>(8887, "");
            }

            /// <summary>
            /// Stores the TriggerType9 value and then queues the query for 8887, so the type can be
            /// read back without a separate Add call.
            /// </summary>
            public void SetHshkTrigType(TriggerType9 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8887, value, true);
                AddHshkTrigTypeRequest();

            }

            public void ResetHshkTrigType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8887);
            }
            #endregion

            #region InterlockedHshkTrigSrc
            /// <summary>
            /// Registers 8888 for the interlocked handshake source.
            /// </summary>
            public void AddInterlockedHshkTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8888, "");
            }

            public void GetInterlockedHshkTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(8888, "");
            }

            /// <summary>
            /// Like SetHshkTrigType, it stores first and then registers the query, so the handshake
            /// setters all leave a pending query.
            /// </summary>
            public void SetInterlockedHshkTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8888, value, true);
                AddInterlockedHshkTrigSrcRequest();
            }

            public void ResetInterlockedHshkTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8888);
            }
            #endregion

            #region InterlockedHshkTrigAssertedLvl
            /// <summary>
            /// Registers 8889; the asserted level shares the Level1 type with DigLvlAdvTrigLvl but
            /// not its id.
            /// </summary>
            public void AddInterlockedHshkTrigAssertedLvlRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8889, "");
            }

            public void GetInterlockedHshkTrigAssertedLvl(out Level1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Level1>(8889, "");
            }

            /// <summary>
            /// Stores the Level1 value and queues 8889; for example, passing a Level1 member leaves
            /// 8889 mapped to it and queued.
            /// </summary>
            public void SetInterlockedHshkTrigAssertedLvl(Level1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8889, value, true);
                AddInterlockedHshkTrigAssertedLvlRequest();
            }

            public void ResetInterlockedHshkTrigAssertedLvl()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8889);
            }
            #endregion
            #region PauseTrigType
            /// <summary>
            /// Registers 4966 for the pause trigger type, read back as TriggerType6.
            /// </summary>
            public void AddPauseTrigTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4966, "");
            }

            public void GetPauseTrigType(out TriggerType6 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<TriggerType6>(4966, "");
            }

            /// <summary>
            /// Stores the TriggerType6 value and registers the query afterwards.
            /// </summary>
            public void SetPauseTrigType(TriggerType6 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4966, value, true);
                AddPauseTrigTypeRequest();
            }

            public void ResetPauseTrigType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4966);
            }
            #endregion
            #region PauseTrigPosition
            /// <summary>
            /// Registers 8850, the pause counterpart of the advance trigger position at 8840.
            /// </summary>
            public void AddPauseTrigPositionRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8850, "");
            }

            public void GetPauseTrigPosition(out DataPosition data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DataPosition>(8850, "");
            }

            /// <summary>
            /// Stores the DataPosition without registering a query, the same as SetAdvTrigPosition.
            /// </summary>
            public void SetPauseTrigPosition(DataPosition value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8850, value, true);
            }

            public void ResetPauseTrigPosition()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8850);
            }
            #endregion
            #region PauseTrigTerm
            /// <summary>
            /// Registers 12064 for the pause trigger terminal string.
            /// </summary>
            public void AddPauseTrigTermRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12064, "");
            }

            public void GetPauseTrigTerm(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12064, "");
            }

            /// <summary>
            /// One of two setters here that both pass false as the third argument and also queue a
            /// query, the other being SetRefTrigTimestampVal.
            /// </summary>
            public void SetPauseTrigTerm(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12064, value, false);
                AddPauseTrigTermRequest();
            }

            public void ResetPauseTrigTerm()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12064);
            }
            #endregion
            #region AnlgLvlPauseTrigSrc
            /// <summary>
            /// Registers 4976. Each analog level pause trigger setter from here to the end of the
            /// file also calls its own Add...Request.
            /// </summary>
            public void AddAnlgLvlPauseTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4976, "");
            }

            public void GetAnlgLvlPauseTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(4976, "");
            }

            /// <summary>
            /// Stores the source string, then queues 4976; null or empty strings are not rejected
            /// here.
            /// </summary>
            public void SetAnlgLvlPauseTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4976, value, true);
                AddAnlgLvlPauseTrigSrcRequest();
            }

            public void ResetAnlgLvlPauseTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4976);
            }
            #endregion
            #region AnlgLvlPauseTrigWhen
            /// <summary>
            /// Registers 4977, read back as ActiveLevel.
            /// </summary>
            public void AddAnlgLvlPauseTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4977, "");
            }

            public void GetAnlgLvlPauseTrigWhen(out ActiveLevel data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ActiveLevel>(4977, "");
            }

            /// <summary>
            /// Stores the ActiveLevel value and queues the matching query.
            /// </summary>
            public void SetAnlgLvlPauseTrigWhen(ActiveLevel value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4977, value, true);
                AddAnlgLvlPauseTrigWhenRequest();
            }

            public void ResetAnlgLvlPauseTrigWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4977);
            }
            #endregion

            #region AnlgLvlPauseTrigLvl
            /// <summary>
            /// Registers 4969. The level (4969) and hysteresis (4968) ids run in the opposite order
            /// to the regions.
            /// </summary>
            public void AddAnlgLvlPauseTrigLvlRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4969, "");
            }

            public void GetAnlgLvlPauseTrigLvl(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4969, "");
            }

            /// <summary>
            /// Stores the double and queues 4969. For example, SetAnlgLvlPauseTrigLvl(2.5) then
            /// SetAnlgLvlPauseTrigHyst(0.1) leaves 4969 → 2.5 and 4968 → 0.1 in the builder, with
            /// both ids queued.
            /// </summary>
            public void SetAnlgLvlPauseTrigLvl(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4969, value, true);
                AddAnlgLvlPauseTrigLvlRequest();
            }

            public void ResetAnlgLvlPauseTrigLvl()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4969);
            }
            #endregion
            #region AnlgLvlPauseTrigHyst
            /// <summary>
            /// Registers 4968 for the hysteresis value.
            /// </summary>
            public void AddAnlgLvlPauseTrigHystRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4968, "");
            }

            public void GetAnlgLvlPauseTrigHyst(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4968, "");
            }

            /// <summary>
            /// Forwards the hysteresis unchanged; a negative value reaches the builder as given,
            /// then 4968 is queued.
            /// </summary>
            public void SetAnlgLvlPauseTrigHyst(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4968, value, true);
                AddAnlgLvlPauseTrigHystRequest();
            }

            public void ResetAnlgLvlPauseTrigHyst()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4968);
            }
            #endregion
            #region AnlgLvlPauseTrigCoupling
            /// <summary>
            /// Registers 8758, read back as Coupling2.
            /// </summary>
            public void AddAnlgLvlPauseTrigCouplingRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8758, "");
            }

            public void GetAnlgLvlPauseTrigCoupling(out Coupling2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Coupling2>(8758, "");
            }

            /// <summary>
            /// Stores the Coupling2 value and queues the query for 8758.
            /// </summary>
            public void SetAnlgLvlPauseTrigCoupling(Coupling2 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8758, value, true);
                AddAnlgLvlPauseTrigCouplingRequest();
            }

            public void ResetAnlgLvlPauseTrigCoupling()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8758);
            }
            #endregion

            #region AnlgLvlPauseTrigDigFltrEnable
            /// <summary>
            /// Registers 12016, the first of the consecutive filter ids 12016 to 12019 (enable,
            /// minimum pulse width, timebase source, timebase rate).
            /// </summary>
            public void AddAnlgLvlPauseTrigDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12016, "");
            }

            public void GetAnlgLvlPauseTrigDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12016, "");
            }

            /// <summary>
            /// Forwards the int as given and queues 12016. Any int is passed, not only 0 or 1.
            /// </summary>
            public void SetAnlgLvlPauseTrigDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12016, value, true);
                AddAnlgLvlPauseTrigDigFltrEnableRequest();
            }

            public void ResetAnlgLvlPauseTrigDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12016);
            }
            #endregion
            #region AnlgLvlPauseTrigDigFltrMinPulseWidth
            /// <summary>
            /// Registers 12017 for the minimum pulse width.
            /// </summary>
            public void AddAnlgLvlPauseTrigDigFltrMinPulseWidthRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12017, "");
            }

            public void GetAnlgLvlPauseTrigDigFltrMinPulseWidth(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12017, "");
            }

            /// <summary>
            /// Stores the pulse width with true as the third argument and queues 12017; no range
            /// check is done.
            /// </summary>
            public void SetAnlgLvlPauseTrigDigFltrMinPulseWidth(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12017, value, true);
                AddAnlgLvlPauseTrigDigFltrMinPulseWidthRequest();
            }

            public void ResetAnlgLvlPauseTrigDigFltrMinPulseWidth()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12017);
            }
            #endregion
            #region AnlgLvlPauseTrigDigFltrTimebaseSrc
            /// <summary>
            /// Registers 12018 for the filter timebase source string.
            /// </summary>
            public void AddAnlgLvlPauseTrigDigFltrTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12018, "");
            }

            public void GetAnlgLvlPauseTrigDigFltrTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12018, "");
            }

            /// <summary>
            /// Stores the timebase source string and then queues 12018, following the same order as
            /// the other filter setters.
            /// </summary>
            public void SetAnlgLvlPauseTrigDigFltrTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12018, value, true);
                AddAnlgLvlPauseTrigDigFltrTimebaseSrcRequest();
            }

            public void ResetAnlgLvlPauseTrigDigFltrTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12018);
            }
            #endregion

            #region AnlgLvlPauseTrigDigFltrTimebaseRate
            /// <summary>
            /// Registers 12019 for the filter timebase rate.
            /// </summary>
            public void AddAnlgLvlPauseTrigDigFltrTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12019, "");
            }

            /// <summary>
            /// Returns the timebase rate as a double through the out parameter.
            /// </summary>
            public void GetAnlgLvlPauseTrigDigFltrTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12019, "");
            }

            /// <summary>
            /// Stores the rate with true as the third argument and queues 12019. For example,
            /// SetAnlgLvlPauseTrigDigFltrTimebaseRate(1e6) leaves 12019 → 1e6 in the builder and
            /// 12019 queued.
            /// </summary>
            public void SetAnlgLvlPauseTrigDigFltrTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12019, value, true);
                AddAnlgLvlPauseTrigDigFltrTimebaseRateRequest();
            }
            #endregion
        }
    }
}
