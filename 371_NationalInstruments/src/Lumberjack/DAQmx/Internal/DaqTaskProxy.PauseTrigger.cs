/*
 * Exposes the trigger and write attribute accessors of IDaqTask by forwarding each call unchanged
 * to the Attributes.Trigger or Attributes.Write member of the class. Getters fill their out
 * parameter from the matching inner getter, setters pass their argument through, and resets call
 * the matching inner reset. This part keeps no state of its own and enforces no call order, so any
 * rule linking one attribute to another is left to the inner calls. GetWriteCurrWritePos is the
 * only accessor that does more than forward: it reads a double and turns it into a ulong.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal abstract partial class DaqTaskProxy : IDaqTask
    {
        /// <summary>
        /// Every accessor here is an expression-bodied forwarder. The out parameter is passed
        /// straight to the inner getter, so the caller gets exactly what that getter assigns.
        /// Nothing is cached or checked, and any exception from the inner call reaches the caller
        /// unchanged, because there is no try or catch in this part.
        /// </summary>
        public void GetAdvTrigType(out TriggerType5 data) => Attributes.Trigger.GetAdvTrigType(out data);

        /// <summary>
        /// The argument goes through without range or consistency checks. Whether an unexpected
        /// TriggerType5 value is accepted depends only on Attributes.Trigger.
        /// </summary>
        public void SetAdvTrigType(TriggerType5 data) => Attributes.Trigger.SetAdvTrigType(data);

        /// <summary>
        /// Reset takes no argument and does not affect any value a caller read earlier through
        /// GetAdvTrigType. A caller that needs the current value must call the getter again after
        /// resetting.
        /// </summary>
        public void ResetAdvTrigType() => Attributes.Trigger.ResetAdvTrigType();

        /// <summary>
        /// The source string is forwarded as given. Null or empty strings are not intercepted here,
        /// so their handling belongs to the inner setter.
        /// </summary>
        public void GetDigEdgeAdvTrigSrc(out string data) => Attributes.Trigger.GetDigEdgeAdvTrigSrc(out data);

        public void SetDigEdgeAdvTrigSrc(string data) => Attributes.Trigger.SetDigEdgeAdvTrigSrc(data);

        public void ResetDigEdgeAdvTrigSrc() => Attributes.Trigger.ResetDigEdgeAdvTrigSrc();

        /// <summary>
        /// Edge1 is also the type of the DigEdgeArmStartTrigEdge accessors, so a value read from
        /// one edge attribute can be passed to the other without conversion.
        /// </summary>
        public void GetDigEdgeAdvTrigEdge(out Edge1 data) => Attributes.Trigger.GetDigEdgeAdvTrigEdge(out data);

        public void SetDigEdgeAdvTrigEdge(Edge1 data) => Attributes.Trigger.SetDigEdgeAdvTrigEdge(data);

        public void ResetDigEdgeAdvTrigEdge() => Attributes.Trigger.ResetDigEdgeAdvTrigEdge();

        /// <summary>
        /// Enable flags here and in every DigFltrEnable, DigSyncEnable and TimestampEnable accessor
        /// travel as int rather than bool. The proxy does no mapping, so any int, including values
        /// other than 0 and 1, reaches the inner call unchanged.
        /// </summary>
        public void GetDigEdgeAdvTrigDigFltrEnable(out int data) => Attributes.Trigger.GetDigEdgeAdvTrigDigFltrEnable(out data);

        public void SetDigEdgeAdvTrigDigFltrEnable(int data) => Attributes.Trigger.SetDigEdgeAdvTrigDigFltrEnable(data);

        public void ResetDigEdgeAdvTrigDigFltrEnable() => Attributes.Trigger.ResetDigEdgeAdvTrigDigFltrEnable();

        /// <summary>
        /// HshkTrigType uses TriggerType9, AdvTrigType uses TriggerType5, PauseTrigType uses
        /// TriggerType6 and ArmStartTrigType uses TriggerType4. Because each kind has its own enum
        /// type, passing one kind's value to another kind's setter fails at compile time.
        /// </summary>
        public void GetHshkTrigType(out TriggerType9 data) => Attributes.Trigger.GetHshkTrigType(out data);

        public void SetHshkTrigType(TriggerType9 data) => Attributes.Trigger.SetHshkTrigType(data);

        public void ResetHshkTrigType() => Attributes.Trigger.ResetHshkTrigType();

        /// <summary>
        /// The Interlocked source and asserted-level accessors sit beside HshkTrigType, but setting
        /// them does not change the trigger type here. Only an explicit SetHshkTrigType call
        /// changes it.
        /// </summary>
        public void GetInterlockedHshkTrigSrc(out string data) => Attributes.Trigger.GetInterlockedHshkTrigSrc(out data);

        public void SetInterlockedHshkTrigSrc(string data) => Attributes.Trigger.SetInterlockedHshkTrigSrc(data);

        public void ResetInterlockedHshkTrigSrc() => Attributes.Trigger.ResetInterlockedHshkTrigSrc();

        /// <summary>
        /// Level1 is shared with the DigLvlPauseTrigWhen accessors, so the same enum values serve
        /// both attributes.
        /// </summary>
        public void GetInterlockedHshkTrigAssertedLvl(out Level1 data) => Attributes.Trigger.GetInterlockedHshkTrigAssertedLvl(out data);

        public void SetInterlockedHshkTrigAssertedLvl(Level1 data) => Attributes.Trigger.SetInterlockedHshkTrigAssertedLvl(data);

        public void ResetInterlockedHshkTrigAssertedLvl() => Attributes.Trigger.ResetInterlockedHshkTrigAssertedLvl();

        /// <summary>
        /// PauseTrigType sits alongside the AnlgLvl, AnlgWin, DigLvl and DigPattern pause families
        /// below. The proxy does not check that a family being set matches the type currently
        /// selected, so setting, for example, AnlgWin values while PauseTrigType names another
        /// family is simply forwarded.
        /// </summary>
        public void GetPauseTrigType(out TriggerType6 data) => Attributes.Trigger.GetPauseTrigType(out data);

        public void SetPauseTrigType(TriggerType6 data) => Attributes.Trigger.SetPauseTrigType(data);

        public void ResetPauseTrigType() => Attributes.Trigger.ResetPauseTrigType();

        /// <summary>
        /// GetPauseTrigTerm has no Set or Reset partner in this part, so callers of this proxy can
        /// only read it.
        /// </summary>
        public void GetPauseTrigTerm(out string data) => Attributes.Trigger.GetPauseTrigTerm(out data);

        /// <summary>
        /// The AnlgLvl pause family starts here. Its source, condition, level, hysteresis,
        /// coupling, filter and sync settings are separate attributes, each with its own Get, Set
        /// and Reset.
        /// </summary>
        public void GetAnlgLvlPauseTrigSrc(out string data) => Attributes.Trigger.GetAnlgLvlPauseTrigSrc(out data);

        public void SetAnlgLvlPauseTrigSrc(string data) => Attributes.Trigger.SetAnlgLvlPauseTrigSrc(data);

        public void ResetAnlgLvlPauseTrigSrc() => Attributes.Trigger.ResetAnlgLvlPauseTrigSrc();

        /// <summary>
        /// ActiveLevel is the condition type for this family only; the AnlgWin family uses
        /// WindowTriggerCondition2 instead.
        /// </summary>
        public void GetAnlgLvlPauseTrigWhen(out ActiveLevel data) => Attributes.Trigger.GetAnlgLvlPauseTrigWhen(out data);

        public void SetAnlgLvlPauseTrigWhen(ActiveLevel data) => Attributes.Trigger.SetAnlgLvlPauseTrigWhen(data);

        public void ResetAnlgLvlPauseTrigWhen() => Attributes.Trigger.ResetAnlgLvlPauseTrigWhen();

        /// <summary>
        /// Lvl and Hyst are independent doubles. No relation between them is enforced here, so a
        /// negative hysteresis or a level outside any input range is passed on as is.
        /// </summary>
        public void GetAnlgLvlPauseTrigLvl(out double data) => Attributes.Trigger.GetAnlgLvlPauseTrigLvl(out data);

        public void SetAnlgLvlPauseTrigLvl(double data) => Attributes.Trigger.SetAnlgLvlPauseTrigLvl(data);

        public void ResetAnlgLvlPauseTrigLvl() => Attributes.Trigger.ResetAnlgLvlPauseTrigLvl();

        public void GetAnlgLvlPauseTrigHyst(out double data) => Attributes.Trigger.GetAnlgLvlPauseTrigHyst(out data);

        public void SetAnlgLvlPauseTrigHyst(double data) => Attributes.Trigger.SetAnlgLvlPauseTrigHyst(data);

        public void ResetAnlgLvlPauseTrigHyst() => Attributes.Trigger.ResetAnlgLvlPauseTrigHyst();

        /// <summary>
        /// Coupling2 is shared with AnlgWinPauseTrigCoupling, but the two are separate attributes.
        /// Setting one here leaves the other untouched.
        /// </summary>
        public void GetAnlgLvlPauseTrigCoupling(out Coupling2 data) => Attributes.Trigger.GetAnlgLvlPauseTrigCoupling(out data);

        public void SetAnlgLvlPauseTrigCoupling(Coupling2 data) => Attributes.Trigger.SetAnlgLvlPauseTrigCoupling(data);

        public void ResetAnlgLvlPauseTrigCoupling() => Attributes.Trigger.ResetAnlgLvlPauseTrigCoupling();

        public void GetAnlgLvlPauseTrigDigFltrEnable(out int data) => Attributes.Trigger.GetAnlgLvlPauseTrigDigFltrEnable(out data);

        public void SetAnlgLvlPauseTrigDigFltrEnable(int data) => Attributes.Trigger.SetAnlgLvlPauseTrigDigFltrEnable(data);

        public void ResetAnlgLvlPauseTrigDigFltrEnable() => Attributes.Trigger.ResetAnlgLvlPauseTrigDigFltrEnable();

        /// <summary>
        /// MinPulseWidth, TimebaseSrc and TimebaseRate are set by separate calls. Changing the rate
        /// does not recompute the pulse width in this proxy, so any dependency between them is
        /// resolved, if at all, inside Attributes.Trigger.
        /// </summary>
        public void GetAnlgLvlPauseTrigDigFltrMinPulseWidth(out double data) => Attributes.Trigger.GetAnlgLvlPauseTrigDigFltrMinPulseWidth(out data);

        public void SetAnlgLvlPauseTrigDigFltrMinPulseWidth(double data) => Attributes.Trigger.SetAnlgLvlPauseTrigDigFltrMinPulseWidth(data);

        public void ResetAnlgLvlPauseTrigDigFltrMinPulseWidth() => Attributes.Trigger.ResetAnlgLvlPauseTrigDigFltrMinPulseWidth();

        public void GetAnlgLvlPauseTrigDigFltrTimebaseSrc(out string data) => Attributes.Trigger.GetAnlgLvlPauseTrigDigFltrTimebaseSrc(out data);

        public void SetAnlgLvlPauseTrigDigFltrTimebaseSrc(string data) => Attributes.Trigger.SetAnlgLvlPauseTrigDigFltrTimebaseSrc(data);

        public void ResetAnlgLvlPauseTrigDigFltrTimebaseSrc() => Attributes.Trigger.ResetAnlgLvlPauseTrigDigFltrTimebaseSrc();

        public void GetAnlgLvlPauseTrigDigFltrTimebaseRate(out double data) => Attributes.Trigger.GetAnlgLvlPauseTrigDigFltrTimebaseRate(out data);

        public void SetAnlgLvlPauseTrigDigFltrTimebaseRate(double data) => Attributes.Trigger.SetAnlgLvlPauseTrigDigFltrTimebaseRate(data);

        public void ResetAnlgLvlPauseTrigDigFltrTimebaseRate() => Attributes.Trigger.ResetAnlgLvlPauseTrigDigFltrTimebaseRate();

        /// <summary>
        /// The DigSyncEnable flag is an int like the filter enable flag and is forwarded without
        /// conversion.
        /// </summary>
        public void GetAnlgLvlPauseTrigDigSyncEnable(out int data) => Attributes.Trigger.GetAnlgLvlPauseTrigDigSyncEnable(out data);

        public void SetAnlgLvlPauseTrigDigSyncEnable(int data) => Attributes.Trigger.SetAnlgLvlPauseTrigDigSyncEnable(data);

        public void ResetAnlgLvlPauseTrigDigSyncEnable() => Attributes.Trigger.ResetAnlgLvlPauseTrigDigSyncEnable();

        /// <summary>
        /// The AnlgWin pause family mirrors the AnlgLvl accessors. It swaps level and hysteresis
        /// for a top and bottom pair and uses WindowTriggerCondition2 as its condition.
        /// </summary>
        public void GetAnlgWinPauseTrigSrc(out string data) => Attributes.Trigger.GetAnlgWinPauseTrigSrc(out data);

        public void SetAnlgWinPauseTrigSrc(string data) => Attributes.Trigger.SetAnlgWinPauseTrigSrc(data);

        public void ResetAnlgWinPauseTrigSrc() => Attributes.Trigger.ResetAnlgWinPauseTrigSrc();

        public void GetAnlgWinPauseTrigWhen(out WindowTriggerCondition2 data) => Attributes.Trigger.GetAnlgWinPauseTrigWhen(out data);

        public void SetAnlgWinPauseTrigWhen(WindowTriggerCondition2 data) => Attributes.Trigger.SetAnlgWinPauseTrigWhen(data);

        public void ResetAnlgWinPauseTrigWhen() => Attributes.Trigger.ResetAnlgWinPauseTrigWhen();

        /// <summary>
        /// Top and Btm are written by separate calls. The proxy does not require Top to be above
        /// Btm: for example, Top 1.0 then Btm 2.0 are both forwarded unchanged, and any ordering
        /// rule lives in the inner setters.
        /// </summary>
        public void GetAnlgWinPauseTrigTop(out double data) => Attributes.Trigger.GetAnlgWinPauseTrigTop(out data);

        public void SetAnlgWinPauseTrigTop(double data) => Attributes.Trigger.SetAnlgWinPauseTrigTop(data);

        public void ResetAnlgWinPauseTrigTop() => Attributes.Trigger.ResetAnlgWinPauseTrigTop();

        public void GetAnlgWinPauseTrigBtm(out double data) => Attributes.Trigger.GetAnlgWinPauseTrigBtm(out data);

        public void SetAnlgWinPauseTrigBtm(double data) => Attributes.Trigger.SetAnlgWinPauseTrigBtm(data);

        public void ResetAnlgWinPauseTrigBtm() => Attributes.Trigger.ResetAnlgWinPauseTrigBtm();

        public void GetAnlgWinPauseTrigCoupling(out Coupling2 data) => Attributes.Trigger.GetAnlgWinPauseTrigCoupling(out data);

        public void SetAnlgWinPauseTrigCoupling(Coupling2 data) => Attributes.Trigger.SetAnlgWinPauseTrigCoupling(data);

        public void ResetAnlgWinPauseTrigCoupling() => Attributes.Trigger.ResetAnlgWinPauseTrigCoupling();

        /// <summary>
        /// The filter and sync accessors of this family address the AnlgWin attributes, not the
        /// AnlgLvl ones, even though their types and shapes are identical.
        /// </summary>
        public void GetAnlgWinPauseTrigDigFltrEnable(out int data) => Attributes.Trigger.GetAnlgWinPauseTrigDigFltrEnable(out data);

        public void SetAnlgWinPauseTrigDigFltrEnable(int data) => Attributes.Trigger.SetAnlgWinPauseTrigDigFltrEnable(data);

        public void ResetAnlgWinPauseTrigDigFltrEnable() => Attributes.Trigger.ResetAnlgWinPauseTrigDigFltrEnable();

        public void GetAnlgWinPauseTrigDigFltrMinPulseWidth(out double data) => Attributes.Trigger.GetAnlgWinPauseTrigDigFltrMinPulseWidth(out data);

        public void SetAnlgWinPauseTrigDigFltrMinPulseWidth(double data) => Attributes.Trigger.SetAnlgWinPauseTrigDigFltrMinPulseWidth(data);

        public void ResetAnlgWinPauseTrigDigFltrMinPulseWidth() => Attributes.Trigger.ResetAnlgWinPauseTrigDigFltrMinPulseWidth();

        public void GetAnlgWinPauseTrigDigFltrTimebaseSrc(out string data) => Attributes.Trigger.GetAnlgWinPauseTrigDigFltrTimebaseSrc(out data);

        public void SetAnlgWinPauseTrigDigFltrTimebaseSrc(string data) => Attributes.Trigger.SetAnlgWinPauseTrigDigFltrTimebaseSrc(data);

        public void ResetAnlgWinPauseTrigDigFltrTimebaseSrc() => Attributes.Trigger.ResetAnlgWinPauseTrigDigFltrTimebaseSrc();

        public void GetAnlgWinPauseTrigDigFltrTimebaseRate(out double data) => Attributes.Trigger.GetAnlgWinPauseTrigDigFltrTimebaseRate(out data);

        public void SetAnlgWinPauseTrigDigFltrTimebaseRate(double data) => Attributes.Trigger.SetAnlgWinPauseTrigDigFltrTimebaseRate(data);

        public void ResetAnlgWinPauseTrigDigFltrTimebaseRate() => Attributes.Trigger.ResetAnlgWinPauseTrigDigFltrTimebaseRate();

        public void GetAnlgWinPauseTrigDigSyncEnable(out int data) => Attributes.Trigger.GetAnlgWinPauseTrigDigSyncEnable(out data);

        public void SetAnlgWinPauseTrigDigSyncEnable(int data) => Attributes.Trigger.SetAnlgWinPauseTrigDigSyncEnable(data);

        public void ResetAnlgWinPauseTrigDigSyncEnable() => Attributes.Trigger.ResetAnlgWinPauseTrigDigSyncEnable();

        /// <summary>
        /// The DigLvl pause family has the same filter and sync accessors as the analog families,
        /// plus a Level1 condition in place of a level value.
        /// </summary>
        public void GetDigLvlPauseTrigSrc(out string data) => Attributes.Trigger.GetDigLvlPauseTrigSrc(out data);

        public void SetDigLvlPauseTrigSrc(string data) => Attributes.Trigger.SetDigLvlPauseTrigSrc(data);

        public void ResetDigLvlPauseTrigSrc() => Attributes.Trigger.ResetDigLvlPauseTrigSrc();

        public void GetDigLvlPauseTrigWhen(out Level1 data) => Attributes.Trigger.GetDigLvlPauseTrigWhen(out data);

        public void SetDigLvlPauseTrigWhen(Level1 data) => Attributes.Trigger.SetDigLvlPauseTrigWhen(data);

        public void ResetDigLvlPauseTrigWhen() => Attributes.Trigger.ResetDigLvlPauseTrigWhen();

        public void GetDigLvlPauseTrigDigFltrEnable(out int data) => Attributes.Trigger.GetDigLvlPauseTrigDigFltrEnable(out data);

        public void SetDigLvlPauseTrigDigFltrEnable(int data) => Attributes.Trigger.SetDigLvlPauseTrigDigFltrEnable(data);

        public void ResetDigLvlPauseTrigDigFltrEnable() => Attributes.Trigger.ResetDigLvlPauseTrigDigFltrEnable();

        /// <summary>
        /// Pulse width and timebase rate are plain doubles; zero, negative or NaN values are not
        /// filtered before forwarding.
        /// </summary>
        public void GetDigLvlPauseTrigDigFltrMinPulseWidth(out double data) => Attributes.Trigger.GetDigLvlPauseTrigDigFltrMinPulseWidth(out data);

        public void SetDigLvlPauseTrigDigFltrMinPulseWidth(double data) => Attributes.Trigger.SetDigLvlPauseTrigDigFltrMinPulseWidth(data);

        public void ResetDigLvlPauseTrigDigFltrMinPulseWidth() => Attributes.Trigger.ResetDigLvlPauseTrigDigFltrMinPulseWidth();

        public void GetDigLvlPauseTrigDigFltrTimebaseSrc(out string data) => Attributes.Trigger.GetDigLvlPauseTrigDigFltrTimebaseSrc(out data);

        public void SetDigLvlPauseTrigDigFltrTimebaseSrc(string data) => Attributes.Trigger.SetDigLvlPauseTrigDigFltrTimebaseSrc(data);

        public void ResetDigLvlPauseTrigDigFltrTimebaseSrc() => Attributes.Trigger.ResetDigLvlPauseTrigDigFltrTimebaseSrc();

        public void GetDigLvlPauseTrigDigFltrTimebaseRate(out double data) => Attributes.Trigger.GetDigLvlPauseTrigDigFltrTimebaseRate(out data);

        public void SetDigLvlPauseTrigDigFltrTimebaseRate(double data) => Attributes.Trigger.SetDigLvlPauseTrigDigFltrTimebaseRate(data);

        public void ResetDigLvlPauseTrigDigFltrTimebaseRate() => Attributes.Trigger.ResetDigLvlPauseTrigDigFltrTimebaseRate();

        public void GetDigLvlPauseTrigDigSyncEnable(out int data) => Attributes.Trigger.GetDigLvlPauseTrigDigSyncEnable(out data);

        public void SetDigLvlPauseTrigDigSyncEnable(int data) => Attributes.Trigger.SetDigLvlPauseTrigDigSyncEnable(data);

        public void ResetDigLvlPauseTrigDigSyncEnable() => Attributes.Trigger.ResetDigLvlPauseTrigDigSyncEnable();

        /// <summary>
        /// The DigPattern pause family passes source and pattern as strings. The pattern text is
        /// not parsed or validated here.
        /// </summary>
        public void GetDigPatternPauseTrigSrc(out string data) => Attributes.Trigger.GetDigPatternPauseTrigSrc(out data);

        public void SetDigPatternPauseTrigSrc(string data) => Attributes.Trigger.SetDigPatternPauseTrigSrc(data);

        public void ResetDigPatternPauseTrigSrc() => Attributes.Trigger.ResetDigPatternPauseTrigSrc();

        public void GetDigPatternPauseTrigPattern(out string data) => Attributes.Trigger.GetDigPatternPauseTrigPattern(out data);

        public void SetDigPatternPauseTrigPattern(string data) => Attributes.Trigger.SetDigPatternPauseTrigPattern(data);

        public void ResetDigPatternPauseTrigPattern() => Attributes.Trigger.ResetDigPatternPauseTrigPattern();

        /// <summary>
        /// DigitalPatternCondition1 is the only condition type in this part used by the pattern
        /// family.
        /// </summary>
        public void GetDigPatternPauseTrigWhen(out DigitalPatternCondition1 data) => Attributes.Trigger.GetDigPatternPauseTrigWhen(out data);

        public void SetDigPatternPauseTrigWhen(DigitalPatternCondition1 data) => Attributes.Trigger.SetDigPatternPauseTrigWhen(data);

        public void ResetDigPatternPauseTrigWhen() => Attributes.Trigger.ResetDigPatternPauseTrigWhen();

        /// <summary>
        /// The arm start group uses TriggerType4. As with the pause group, setting its digital edge
        /// accessors does not switch the type here.
        /// </summary>
        public void GetArmStartTrigType(out TriggerType4 data) => Attributes.Trigger.GetArmStartTrigType(out data);

        public void SetArmStartTrigType(TriggerType4 data) => Attributes.Trigger.SetArmStartTrigType(data);

        public void ResetArmStartTrigType() => Attributes.Trigger.ResetArmStartTrigType();

        /// <summary>
        /// GetArmStartTerm is read-only through this proxy, with no setter or reset alongside it.
        /// </summary>
        public void GetArmStartTerm(out string data) => Attributes.Trigger.GetArmStartTerm(out data);

        public void GetDigEdgeArmStartTrigSrc(out string data) => Attributes.Trigger.GetDigEdgeArmStartTrigSrc(out data);

        public void SetDigEdgeArmStartTrigSrc(string data) => Attributes.Trigger.SetDigEdgeArmStartTrigSrc(data);

        public void ResetDigEdgeArmStartTrigSrc() => Attributes.Trigger.ResetDigEdgeArmStartTrigSrc();

        public void GetDigEdgeArmStartTrigEdge(out Edge1 data) => Attributes.Trigger.GetDigEdgeArmStartTrigEdge(out data);

        public void SetDigEdgeArmStartTrigEdge(Edge1 data) => Attributes.Trigger.SetDigEdgeArmStartTrigEdge(data);

        public void ResetDigEdgeArmStartTrigEdge() => Attributes.Trigger.ResetDigEdgeArmStartTrigEdge();

        /// <summary>
        /// The arm start digital filter accessors repeat the enable, pulse width, timebase source
        /// and rate, and sync pattern of the pause families, but target the arm start attributes.
        /// </summary>
        public void GetDigEdgeArmStartTrigDigFltrEnable(out int data) => Attributes.Trigger.GetDigEdgeArmStartTrigDigFltrEnable(out data);

        public void SetDigEdgeArmStartTrigDigFltrEnable(int data) => Attributes.Trigger.SetDigEdgeArmStartTrigDigFltrEnable(data);

        public void ResetDigEdgeArmStartTrigDigFltrEnable() => Attributes.Trigger.ResetDigEdgeArmStartTrigDigFltrEnable();

        public void GetDigEdgeArmStartTrigDigFltrMinPulseWidth(out double data) => Attributes.Trigger.GetDigEdgeArmStartTrigDigFltrMinPulseWidth(out data);

        public void SetDigEdgeArmStartTrigDigFltrMinPulseWidth(double data) => Attributes.Trigger.SetDigEdgeArmStartTrigDigFltrMinPulseWidth(data);

        public void ResetDigEdgeArmStartTrigDigFltrMinPulseWidth() => Attributes.Trigger.ResetDigEdgeArmStartTrigDigFltrMinPulseWidth();

        public void GetDigEdgeArmStartTrigDigFltrTimebaseSrc(out string data) => Attributes.Trigger.GetDigEdgeArmStartTrigDigFltrTimebaseSrc(out data);

        public void SetDigEdgeArmStartTrigDigFltrTimebaseSrc(string data) => Attributes.Trigger.SetDigEdgeArmStartTrigDigFltrTimebaseSrc(data);

        public void ResetDigEdgeArmStartTrigDigFltrTimebaseSrc() => Attributes.Trigger.ResetDigEdgeArmStartTrigDigFltrTimebaseSrc();

        public void GetDigEdgeArmStartTrigDigFltrTimebaseRate(out double data) => Attributes.Trigger.GetDigEdgeArmStartTrigDigFltrTimebaseRate(out data);

        public void SetDigEdgeArmStartTrigDigFltrTimebaseRate(double data) => Attributes.Trigger.SetDigEdgeArmStartTrigDigFltrTimebaseRate(data);

        public void ResetDigEdgeArmStartTrigDigFltrTimebaseRate() => Attributes.Trigger.ResetDigEdgeArmStartTrigDigFltrTimebaseRate();

        public void GetDigEdgeArmStartTrigDigSyncEnable(out int data) => Attributes.Trigger.GetDigEdgeArmStartTrigDigSyncEnable(out data);

        public void SetDigEdgeArmStartTrigDigSyncEnable(int data) => Attributes.Trigger.SetDigEdgeArmStartTrigDigSyncEnable(data);

        public void ResetDigEdgeArmStartTrigDigSyncEnable() => Attributes.Trigger.ResetDigEdgeArmStartTrigDigSyncEnable();

        /// <summary>
        /// DateTime is a struct, so the caller receives a copy. Its Kind is neither read nor
        /// converted here, so local and UTC values are forwarded exactly as given.
        /// </summary>
        public void GetArmStartTrigTrigWhen(out DateTime data) => Attributes.Trigger.GetArmStartTrigTrigWhen(out data);

        public void SetArmStartTrigTrigWhen(DateTime data) => Attributes.Trigger.SetArmStartTrigTrigWhen(data);

        public void ResetArmStartTrigTrigWhen() => Attributes.Trigger.ResetArmStartTrigTrigWhen();

        /// <summary>
        /// Timescale2 types both ArmStartTrigTimescale and ArmStartTrigTimestampTimescale. They are
        /// distinct attributes, and setting one does not change the other here.
        /// </summary>
        public void GetArmStartTrigTimescale(out Timescale2 data) => Attributes.Trigger.GetArmStartTrigTimescale(out data);

        public void SetArmStartTrigTimescale(Timescale2 data) => Attributes.Trigger.SetArmStartTrigTimescale(data);

        public void ResetArmStartTrigTimescale() => Attributes.Trigger.ResetArmStartTrigTimescale();

        public void GetArmStartTrigTimestampEnable(out int data) => Attributes.Trigger.GetArmStartTrigTimestampEnable(out data);

        public void SetArmStartTrigTimestampEnable(int data) => Attributes.Trigger.SetArmStartTrigTimestampEnable(data);

        public void ResetArmStartTrigTimestampEnable() => Attributes.Trigger.ResetArmStartTrigTimestampEnable();

        public void GetArmStartTrigTimestampTimescale(out Timescale2 data) => Attributes.Trigger.GetArmStartTrigTimestampTimescale(out data);

        public void SetArmStartTrigTimestampTimescale(Timescale2 data) => Attributes.Trigger.SetArmStartTrigTimestampTimescale(data);

        public void ResetArmStartTrigTimestampTimescale() => Attributes.Trigger.ResetArmStartTrigTimestampTimescale();

        /// <summary>
        /// GetArmStartTrigTimestampVal has only a getter in this part. It returns whatever DateTime
        /// the inner getter assigns.
        /// </summary>
        public void GetArmStartTrigTimestampVal(out DateTime data) => Attributes.Trigger.GetArmStartTrigTimestampVal(out data);

        /// <summary>
        /// TriggerSyncType is still routed through Attributes.Trigger. Its SyncType value is not
        /// tied to any particular trigger group here.
        /// </summary>
        public void GetTriggerSyncType(out SyncType data) => Attributes.Trigger.GetTriggerSyncType(out data);

        public void SetTriggerSyncType(SyncType data) => Attributes.Trigger.SetTriggerSyncType(data);

        public void ResetTriggerSyncType() => Attributes.Trigger.ResetTriggerSyncType();

        /// <summary>
        /// From here on the accessors forward to Attributes.Write instead of Attributes.Trigger. An
        /// accessor added to this block must use that member to reach the write attributes.
        /// </summary>
        public void GetWriteRelativeTo(out WriteRelativeTo data) => Attributes.Write.GetWriteRelativeTo(out data);

        public void SetWriteRelativeTo(WriteRelativeTo data) => Attributes.Write.SetWriteRelativeTo(data);

        public void ResetWriteRelativeTo() => Attributes.Write.ResetWriteRelativeTo();

        /// <summary>
        /// WriteOffset is a signed int, so negative offsets are passed through unchanged. Its
        /// meaning relative to WriteRelativeTo is applied only by the inner calls.
        /// </summary>
        public void GetWriteOffset(out int data) => Attributes.Write.GetWriteOffset(out data);

        public void SetWriteOffset(int data) => Attributes.Write.SetWriteOffset(data);

        public void ResetWriteOffset() => Attributes.Write.ResetWriteOffset();

        /// <summary>
        /// RegenerationMode1 values are forwarded without checks. Setting it does not reset
        /// WriteOffset or WriteRelativeTo here.
        /// </summary>
        public void GetWriteRegenMode(out RegenerationMode1 data) => Attributes.Write.GetWriteRegenMode(out data);

        public void SetWriteRegenMode(RegenerationMode1 data) => Attributes.Write.SetWriteRegenMode(data);

        public void ResetWriteRegenMode() => Attributes.Write.ResetWriteRegenMode();

        /// <summary>
        /// IDaqTask exposes the write position as ulong, while Attributes.Write supplies it as a
        /// double. This method bridges the two types instead of forwarding directly.
        /// </summary>
        public void GetWriteCurrWritePos(out ulong data)
        {
            // The local receives the raw double from the inner getter before any conversion.
            double num;
            Attributes.Write.GetWriteCurrWritePos(out num);
            // Convert.ToUInt64 rounds to the nearest integer with ties to even, so 41.5 becomes 42
            // and 42.5 also becomes 42. A NaN, a value at or below -0.5, or one at or above 2^64
            // throws OverflowException, and the caller gets no data. Doubles above 2^53 cannot
            // hold every integer, so large positions arrive already rounded by the double.
            data = Convert.ToUInt64(num);
        }
    }
}
