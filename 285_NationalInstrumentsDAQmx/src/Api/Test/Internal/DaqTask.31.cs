/*
 * Lets a test stand in for a DAQmx task by implementing each IDaqTask member in this part
 * explicitly and forwarding it to a public delegate property of the same name. A test assigns
 * those properties to record calls or to supply values. When a property is left null, the call
 * does nothing, so a test only has to wire the members it cares about. Getters first write a fixed
 * default into their out parameter and then let the delegate overwrite it. The class stores no
 * values itself, so a set followed by a get only round-trips if the test's delegates share state.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    partial class DaqTask:IDaqTask
    {
        /// <summary>
        /// Test hook for the setter below. Leaving it null turns the interface call into a no-op
        /// rather than a NullReferenceException.
        /// </summary>
        public SetDigEdgeAdvTrigDigFltrEnableDelegate SetDigEdgeAdvTrigDigFltrEnable { get; set; }
        /// <summary>
        /// This is an explicit implementation, so it can only be reached through an IDaqTask
        /// reference. On the class itself the name resolves to the delegate property above, which
        /// is what lets both share one name.
        /// </summary>
        void IDaqTask.SetDigEdgeAdvTrigDigFltrEnable(Int32 data)
        {
            // The null-conditional reads the property once, so the Int32 goes unchanged to
            // whatever delegate is assigned at that moment.
            SetDigEdgeAdvTrigDigFltrEnable?.Invoke(data);
        }
    
        public ResetDigEdgeAdvTrigDigFltrEnableDelegate ResetDigEdgeAdvTrigDigFltrEnable { get; set; }
        /// <summary>
        /// Reset methods carry no data, so a test can only observe that the call happened, for
        /// example by setting a flag in the assigned lambda.
        /// </summary>
        void IDaqTask.ResetDigEdgeAdvTrigDigFltrEnable()
        {
            ResetDigEdgeAdvTrigDigFltrEnable?.Invoke();;
        }
    
        /// <summary>
        /// Getter hook. Its delegate type has an out parameter, so any delegate assigned here must
        /// write a value for the caller.
        /// </summary>
        public GetHshkTrigTypeDelegate GetHshkTrigType { get; set; }
        void IDaqTask.GetHshkTrigType(out TriggerType9 data)
        {
            // An out parameter must be assigned before the method returns even when no delegate is
            // set, and None is what the caller sees in that case.
            data = TriggerType9.None;
            // When a delegate is set, its out assignment replaces the preset None. The preset
            // therefore only matters on the unset path.
            GetHshkTrigType?.Invoke(out data);
        }
    
        public SetHshkTrigTypeDelegate SetHshkTrigType { get; set; }
        void IDaqTask.SetHshkTrigType(TriggerType9 data)
        {
            // The enum value is passed through as is. C# enums accept any underlying integer, and
            // nothing here checks the range, so a cast value outside the named members reaches the
            // delegate unchanged.
            SetHshkTrigType?.Invoke(data);
        }
    
        public ResetHshkTrigTypeDelegate ResetHshkTrigType { get; set; }
        void IDaqTask.ResetHshkTrigType()
        {
            ResetHshkTrigType?.Invoke();;
        }
    
        /// <summary>
        /// Getter hook for the interlocked handshake trigger source string.
        /// </summary>
        public GetInterlockedHshkTrigSrcDelegate GetInterlockedHshkTrigSrc { get; set; }
        void IDaqTask.GetInterlockedHshkTrigSrc(out String data)
        {
            // String getters in this file preset null, so a caller reading an unwired source
            // receives null and must handle it.
            data = null;
            GetInterlockedHshkTrigSrc?.Invoke(out data);
        }
    
        public SetInterlockedHshkTrigSrcDelegate SetInterlockedHshkTrigSrc { get; set; }
        void IDaqTask.SetInterlockedHshkTrigSrc(String data)
        {
            // A null string passes straight to the delegate, since nothing in this method rejects
            // it.
            SetInterlockedHshkTrigSrc?.Invoke(data);
        }
    
        public ResetInterlockedHshkTrigSrcDelegate ResetInterlockedHshkTrigSrc { get; set; }
        void IDaqTask.ResetInterlockedHshkTrigSrc()
        {
            ResetInterlockedHshkTrigSrc?.Invoke();;
        }
    
        /// <summary>
        /// Getter hook for the asserted level of the interlocked handshake trigger.
        /// </summary>
        public GetInterlockedHshkTrigAssertedLvlDelegate GetInterlockedHshkTrigAssertedLvl { get; set; }
        void IDaqTask.GetInterlockedHshkTrigAssertedLvl(out Level1 data)
        {
            // Level1.High is the preset for the Level1 getters in this file, unlike the numeric
            // getters, which preset 0.
            data = Level1.High;
            GetInterlockedHshkTrigAssertedLvl?.Invoke(out data);
        }
    
        public SetInterlockedHshkTrigAssertedLvlDelegate SetInterlockedHshkTrigAssertedLvl { get; set; }
        void IDaqTask.SetInterlockedHshkTrigAssertedLvl(Level1 data)
        {
            SetInterlockedHshkTrigAssertedLvl?.Invoke(data);
        }
    
        public ResetInterlockedHshkTrigAssertedLvlDelegate ResetInterlockedHshkTrigAssertedLvl { get; set; }
        void IDaqTask.ResetInterlockedHshkTrigAssertedLvl()
        {
            ResetInterlockedHshkTrigAssertedLvl?.Invoke();;
        }
    
        /// <summary>
        /// Start of the pause trigger hooks. The type getter and setter here use TriggerType6,
        /// while the handshake trigger above uses TriggerType9.
        /// </summary>
        public GetPauseTrigTypeDelegate GetPauseTrigType { get; set; }
        void IDaqTask.GetPauseTrigType(out TriggerType6 data)
        {
            // With no delegate assigned, an unwired pause trigger type reads as None, the same
            // preset the handshake type uses.
            data = TriggerType6.None;
            GetPauseTrigType?.Invoke(out data);
        }
    
        public SetPauseTrigTypeDelegate SetPauseTrigType { get; set; }
        void IDaqTask.SetPauseTrigType(TriggerType6 data)
        {
            SetPauseTrigType?.Invoke(data);
        }
    
        public ResetPauseTrigTypeDelegate ResetPauseTrigType { get; set; }
        void IDaqTask.ResetPauseTrigType()
        {
            ResetPauseTrigType?.Invoke();;
        }
    
        public GetPauseTrigTermDelegate GetPauseTrigTerm { get; set; }
        /// <summary>
        /// The pause trigger terminal is exposed here only as a getter, so a test supplies its
        /// value by assigning the delegate above.
        /// </summary>
        void IDaqTask.GetPauseTrigTerm(out String data)
        {
            data = null;
            // The preset null stands until a delegate writes the out value.
            GetPauseTrigTerm?.Invoke(out data);
        }
    
        public GetAnlgLvlPauseTrigSrcDelegate GetAnlgLvlPauseTrigSrc { get; set; }
        /// <summary>
        /// The analog level pause trigger hooks begin here. Each setting below has a get, set and
        /// reset triple that follows the same forwarding pattern.
        /// </summary>
        void IDaqTask.GetAnlgLvlPauseTrigSrc(out String data)
        {
            data = null;
            // A delegate assigned to this hook decides the source string every caller sees. The
            // class keeps no copy between calls.
            GetAnlgLvlPauseTrigSrc?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigSrcDelegate SetAnlgLvlPauseTrigSrc { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigSrc(String data)
        {
            SetAnlgLvlPauseTrigSrc?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigSrcDelegate ResetAnlgLvlPauseTrigSrc { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigSrc()
        {
            ResetAnlgLvlPauseTrigSrc?.Invoke();;
        }
    
        public GetAnlgLvlPauseTrigWhenDelegate GetAnlgLvlPauseTrigWhen { get; set; }
        void IDaqTask.GetAnlgLvlPauseTrigWhen(out ActiveLevel data)
        {
            // ActiveLevel.High is the preset returned when the condition hook is unassigned.
            data = ActiveLevel.High;
            GetAnlgLvlPauseTrigWhen?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigWhenDelegate SetAnlgLvlPauseTrigWhen { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigWhen(ActiveLevel data)
        {
            SetAnlgLvlPauseTrigWhen?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigWhenDelegate ResetAnlgLvlPauseTrigWhen { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigWhen()
        {
            ResetAnlgLvlPauseTrigWhen?.Invoke();;
        }
    
        public GetAnlgLvlPauseTrigLvlDelegate GetAnlgLvlPauseTrigLvl { get; set; }
        /// <summary>
        /// Double getters in this file preset 0. For example, with GetAnlgLvlPauseTrigLvl unset the
        /// caller reads 0, and with a delegate that writes 2.5 it reads 2.5.
        /// </summary>
        void IDaqTask.GetAnlgLvlPauseTrigLvl(out Double data)
        {
            data = 0;
            GetAnlgLvlPauseTrigLvl?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigLvlDelegate SetAnlgLvlPauseTrigLvl { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigLvl(Double data)
        {
            // The level is forwarded without validation, so NaN, infinities or negative values
            // reach the delegate as given.
            SetAnlgLvlPauseTrigLvl?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigLvlDelegate ResetAnlgLvlPauseTrigLvl { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigLvl()
        {
            ResetAnlgLvlPauseTrigLvl?.Invoke();;
        }
    
        public GetAnlgLvlPauseTrigHystDelegate GetAnlgLvlPauseTrigHyst { get; set; }
        void IDaqTask.GetAnlgLvlPauseTrigHyst(out Double data)
        {
            // Hysteresis reads as 0 when unwired, the same preset as the trigger level.
            data = 0;
            GetAnlgLvlPauseTrigHyst?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigHystDelegate SetAnlgLvlPauseTrigHyst { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigHyst(Double data)
        {
            SetAnlgLvlPauseTrigHyst?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigHystDelegate ResetAnlgLvlPauseTrigHyst { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigHyst()
        {
            ResetAnlgLvlPauseTrigHyst?.Invoke();;
        }
    
        public GetAnlgLvlPauseTrigCouplingDelegate GetAnlgLvlPauseTrigCoupling { get; set; }
        void IDaqTask.GetAnlgLvlPauseTrigCoupling(out Coupling2 data)
        {
            // Coupling2.Ac is the preset for coupling getters here, used for both the level and
            // the window pause triggers.
            data = Coupling2.Ac;
            GetAnlgLvlPauseTrigCoupling?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigCouplingDelegate SetAnlgLvlPauseTrigCoupling { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigCoupling(Coupling2 data)
        {
            SetAnlgLvlPauseTrigCoupling?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigCouplingDelegate ResetAnlgLvlPauseTrigCoupling { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigCoupling()
        {
            ResetAnlgLvlPauseTrigCoupling?.Invoke();;
        }
    
        public GetAnlgLvlPauseTrigDigFltrEnableDelegate GetAnlgLvlPauseTrigDigFltrEnable { get; set; }
        /// <summary>
        /// The digital filter enable flag is typed Int32 rather than bool. An unwired getter yields
        /// the preset 0, and any nonzero value a delegate writes reaches the caller unchanged.
        /// </summary>
        void IDaqTask.GetAnlgLvlPauseTrigDigFltrEnable(out Int32 data)
        {
            data = 0;
            GetAnlgLvlPauseTrigDigFltrEnable?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigDigFltrEnableDelegate SetAnlgLvlPauseTrigDigFltrEnable { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigDigFltrEnable(Int32 data)
        {
            // No conversion to a boolean happens here, so values such as 2 or -1 are forwarded
            // exactly.
            SetAnlgLvlPauseTrigDigFltrEnable?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigDigFltrEnableDelegate ResetAnlgLvlPauseTrigDigFltrEnable { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigDigFltrEnable()
        {
            ResetAnlgLvlPauseTrigDigFltrEnable?.Invoke();;
        }
    
        public GetAnlgLvlPauseTrigDigFltrMinPulseWidthDelegate GetAnlgLvlPauseTrigDigFltrMinPulseWidth { get; set; }
        void IDaqTask.GetAnlgLvlPauseTrigDigFltrMinPulseWidth(out Double data)
        {
            // Minimum pulse width reads as 0 when no delegate supplies a value.
            data = 0;
            GetAnlgLvlPauseTrigDigFltrMinPulseWidth?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigDigFltrMinPulseWidthDelegate SetAnlgLvlPauseTrigDigFltrMinPulseWidth { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigDigFltrMinPulseWidth(Double data)
        {
            SetAnlgLvlPauseTrigDigFltrMinPulseWidth?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigDigFltrMinPulseWidthDelegate ResetAnlgLvlPauseTrigDigFltrMinPulseWidth { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigDigFltrMinPulseWidth()
        {
            ResetAnlgLvlPauseTrigDigFltrMinPulseWidth?.Invoke();;
        }
    
        public GetAnlgLvlPauseTrigDigFltrTimebaseSrcDelegate GetAnlgLvlPauseTrigDigFltrTimebaseSrc { get; set; }
        void IDaqTask.GetAnlgLvlPauseTrigDigFltrTimebaseSrc(out String data)
        {
            // The timebase source is a string and follows the null preset of the other string
            // getters.
            data = null;
            GetAnlgLvlPauseTrigDigFltrTimebaseSrc?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigDigFltrTimebaseSrcDelegate SetAnlgLvlPauseTrigDigFltrTimebaseSrc { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigDigFltrTimebaseSrc(String data)
        {
            SetAnlgLvlPauseTrigDigFltrTimebaseSrc?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigDigFltrTimebaseSrcDelegate ResetAnlgLvlPauseTrigDigFltrTimebaseSrc { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigDigFltrTimebaseSrc()
        {
            ResetAnlgLvlPauseTrigDigFltrTimebaseSrc?.Invoke();;
        }
    
        public GetAnlgLvlPauseTrigDigFltrTimebaseRateDelegate GetAnlgLvlPauseTrigDigFltrTimebaseRate { get; set; }
        void IDaqTask.GetAnlgLvlPauseTrigDigFltrTimebaseRate(out Double data)
        {
            // Timebase rate reads as 0 when unwired. A caller that divides by it would fault on
            // the unset path unless the test assigns this hook.
            data = 0;
            GetAnlgLvlPauseTrigDigFltrTimebaseRate?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigDigFltrTimebaseRateDelegate SetAnlgLvlPauseTrigDigFltrTimebaseRate { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigDigFltrTimebaseRate(Double data)
        {
            SetAnlgLvlPauseTrigDigFltrTimebaseRate?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigDigFltrTimebaseRateDelegate ResetAnlgLvlPauseTrigDigFltrTimebaseRate { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigDigFltrTimebaseRate()
        {
            ResetAnlgLvlPauseTrigDigFltrTimebaseRate?.Invoke();;
        }
    
        public GetAnlgLvlPauseTrigDigSyncEnableDelegate GetAnlgLvlPauseTrigDigSyncEnable { get; set; }
        void IDaqTask.GetAnlgLvlPauseTrigDigSyncEnable(out Int32 data)
        {
            // The digital sync enable flag is another Int32 flag with a 0 preset, mirroring the
            // filter enable flag above.
            data = 0;
            GetAnlgLvlPauseTrigDigSyncEnable?.Invoke(out data);
        }
    
        public SetAnlgLvlPauseTrigDigSyncEnableDelegate SetAnlgLvlPauseTrigDigSyncEnable { get; set; }
        void IDaqTask.SetAnlgLvlPauseTrigDigSyncEnable(Int32 data)
        {
            SetAnlgLvlPauseTrigDigSyncEnable?.Invoke(data);
        }
    
        public ResetAnlgLvlPauseTrigDigSyncEnableDelegate ResetAnlgLvlPauseTrigDigSyncEnable { get; set; }
        void IDaqTask.ResetAnlgLvlPauseTrigDigSyncEnable()
        {
            ResetAnlgLvlPauseTrigDigSyncEnable?.Invoke();;
        }
    
        /// <summary>
        /// The analog window pause trigger hooks start here. They mirror the analog level group but
        /// replace the single level and hysteresis with top and bottom bounds.
        /// </summary>
        public GetAnlgWinPauseTrigSrcDelegate GetAnlgWinPauseTrigSrc { get; set; }
        void IDaqTask.GetAnlgWinPauseTrigSrc(out String data)
        {
            data = null;
            GetAnlgWinPauseTrigSrc?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigSrcDelegate SetAnlgWinPauseTrigSrc { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigSrc(String data)
        {
            SetAnlgWinPauseTrigSrc?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigSrcDelegate ResetAnlgWinPauseTrigSrc { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigSrc()
        {
            ResetAnlgWinPauseTrigSrc?.Invoke();;
        }
    
        public GetAnlgWinPauseTrigWhenDelegate GetAnlgWinPauseTrigWhen { get; set; }
        void IDaqTask.GetAnlgWinPauseTrigWhen(out WindowTriggerCondition2 data)
        {
            // InsideWindow is what the caller sees when the window condition hook is unassigned.
            data = WindowTriggerCondition2.InsideWindow;
            GetAnlgWinPauseTrigWhen?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigWhenDelegate SetAnlgWinPauseTrigWhen { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigWhen(WindowTriggerCondition2 data)
        {
            // The WindowTriggerCondition2 value reaches the delegate unchanged, with no range
            // check.
            SetAnlgWinPauseTrigWhen?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigWhenDelegate ResetAnlgWinPauseTrigWhen { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigWhen()
        {
            ResetAnlgWinPauseTrigWhen?.Invoke();;
        }
    
        public GetAnlgWinPauseTrigTopDelegate GetAnlgWinPauseTrigTop { get; set; }
        /// <summary>
        /// The top bound has its own hook, separate from the bottom bound below.
        /// </summary>
        void IDaqTask.GetAnlgWinPauseTrigTop(out Double data)
        {
            data = 0;
            GetAnlgWinPauseTrigTop?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigTopDelegate SetAnlgWinPauseTrigTop { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigTop(Double data)
        {
            // Nothing here compares the top against the bottom, so a test can feed inverted window
            // bounds and they will be forwarded as given.
            SetAnlgWinPauseTrigTop?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigTopDelegate ResetAnlgWinPauseTrigTop { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigTop()
        {
            ResetAnlgWinPauseTrigTop?.Invoke();;
        }
    
        public GetAnlgWinPauseTrigBtmDelegate GetAnlgWinPauseTrigBtm { get; set; }
        void IDaqTask.GetAnlgWinPauseTrigBtm(out Double data)
        {
            // The bottom bound also presets 0, so an unwired window reads as zero width with both
            // bounds at 0.
            data = 0;
            GetAnlgWinPauseTrigBtm?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigBtmDelegate SetAnlgWinPauseTrigBtm { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigBtm(Double data)
        {
            SetAnlgWinPauseTrigBtm?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigBtmDelegate ResetAnlgWinPauseTrigBtm { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigBtm()
        {
            ResetAnlgWinPauseTrigBtm?.Invoke();;
        }
    
        public GetAnlgWinPauseTrigCouplingDelegate GetAnlgWinPauseTrigCoupling { get; set; }
        void IDaqTask.GetAnlgWinPauseTrigCoupling(out Coupling2 data)
        {
            data = Coupling2.Ac;
            // An unwired window coupling hook returns the same Ac preset as the level trigger
            // coupling.
            GetAnlgWinPauseTrigCoupling?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigCouplingDelegate SetAnlgWinPauseTrigCoupling { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigCoupling(Coupling2 data)
        {
            SetAnlgWinPauseTrigCoupling?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigCouplingDelegate ResetAnlgWinPauseTrigCoupling { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigCoupling()
        {
            ResetAnlgWinPauseTrigCoupling?.Invoke();;
        }
    
        public GetAnlgWinPauseTrigDigFltrEnableDelegate GetAnlgWinPauseTrigDigFltrEnable { get; set; }
        void IDaqTask.GetAnlgWinPauseTrigDigFltrEnable(out Int32 data)
        {
            // The window group's filter enable flag is also Int32 with a 0 preset.
            data = 0;
            GetAnlgWinPauseTrigDigFltrEnable?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigDigFltrEnableDelegate SetAnlgWinPauseTrigDigFltrEnable { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigDigFltrEnable(Int32 data)
        {
            SetAnlgWinPauseTrigDigFltrEnable?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigDigFltrEnableDelegate ResetAnlgWinPauseTrigDigFltrEnable { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigDigFltrEnable()
        {
            ResetAnlgWinPauseTrigDigFltrEnable?.Invoke();;
        }
    
        public GetAnlgWinPauseTrigDigFltrMinPulseWidthDelegate GetAnlgWinPauseTrigDigFltrMinPulseWidth { get; set; }
        void IDaqTask.GetAnlgWinPauseTrigDigFltrMinPulseWidth(out Double data)
        {
            data = 0;
            // Minimum pulse width for the window trigger filter reads as 0 unless a delegate
            // writes it.
            GetAnlgWinPauseTrigDigFltrMinPulseWidth?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigDigFltrMinPulseWidthDelegate SetAnlgWinPauseTrigDigFltrMinPulseWidth { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigDigFltrMinPulseWidth(Double data)
        {
            SetAnlgWinPauseTrigDigFltrMinPulseWidth?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigDigFltrMinPulseWidthDelegate ResetAnlgWinPauseTrigDigFltrMinPulseWidth { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigDigFltrMinPulseWidth()
        {
            ResetAnlgWinPauseTrigDigFltrMinPulseWidth?.Invoke();;
        }
    
        public GetAnlgWinPauseTrigDigFltrTimebaseSrcDelegate GetAnlgWinPauseTrigDigFltrTimebaseSrc { get; set; }
        void IDaqTask.GetAnlgWinPauseTrigDigFltrTimebaseSrc(out String data)
        {
            data = null;
            // The window filter timebase source presets null, like every string getter in this
            // file.
            GetAnlgWinPauseTrigDigFltrTimebaseSrc?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigDigFltrTimebaseSrcDelegate SetAnlgWinPauseTrigDigFltrTimebaseSrc { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigDigFltrTimebaseSrc(String data)
        {
            SetAnlgWinPauseTrigDigFltrTimebaseSrc?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigDigFltrTimebaseSrcDelegate ResetAnlgWinPauseTrigDigFltrTimebaseSrc { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigDigFltrTimebaseSrc()
        {
            ResetAnlgWinPauseTrigDigFltrTimebaseSrc?.Invoke();;
        }
    
        public GetAnlgWinPauseTrigDigFltrTimebaseRateDelegate GetAnlgWinPauseTrigDigFltrTimebaseRate { get; set; }
        void IDaqTask.GetAnlgWinPauseTrigDigFltrTimebaseRate(out Double data)
        {
            data = 0;
            // Window filter timebase rate reads as 0 when unwired.
            GetAnlgWinPauseTrigDigFltrTimebaseRate?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigDigFltrTimebaseRateDelegate SetAnlgWinPauseTrigDigFltrTimebaseRate { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigDigFltrTimebaseRate(Double data)
        {
            SetAnlgWinPauseTrigDigFltrTimebaseRate?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigDigFltrTimebaseRateDelegate ResetAnlgWinPauseTrigDigFltrTimebaseRate { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigDigFltrTimebaseRate()
        {
            ResetAnlgWinPauseTrigDigFltrTimebaseRate?.Invoke();;
        }
    
        public GetAnlgWinPauseTrigDigSyncEnableDelegate GetAnlgWinPauseTrigDigSyncEnable { get; set; }
        void IDaqTask.GetAnlgWinPauseTrigDigSyncEnable(out Int32 data)
        {
            // The window digital sync flag presets 0 and passes any delegate-written Int32
            // through.
            data = 0;
            GetAnlgWinPauseTrigDigSyncEnable?.Invoke(out data);
        }
    
        public SetAnlgWinPauseTrigDigSyncEnableDelegate SetAnlgWinPauseTrigDigSyncEnable { get; set; }
        void IDaqTask.SetAnlgWinPauseTrigDigSyncEnable(Int32 data)
        {
            // The setter forwards the flag to the delegate and keeps nothing, so a later get is
            // answered only by the getter hook.
            SetAnlgWinPauseTrigDigSyncEnable?.Invoke(data);
        }
    
        public ResetAnlgWinPauseTrigDigSyncEnableDelegate ResetAnlgWinPauseTrigDigSyncEnable { get; set; }
        void IDaqTask.ResetAnlgWinPauseTrigDigSyncEnable()
        {
            ResetAnlgWinPauseTrigDigSyncEnable?.Invoke();;
        }
    
        public GetDigLvlPauseTrigSrcDelegate GetDigLvlPauseTrigSrc { get; set; }
        /// <summary>
        /// The digital level pause trigger hooks start here, with a string source followed by a
        /// Level1 condition.
        /// </summary>
        void IDaqTask.GetDigLvlPauseTrigSrc(out String data)
        {
            data = null;
            GetDigLvlPauseTrigSrc?.Invoke(out data);
        }
    
        public SetDigLvlPauseTrigSrcDelegate SetDigLvlPauseTrigSrc { get; set; }
        void IDaqTask.SetDigLvlPauseTrigSrc(String data)
        {
            // The source string goes to the delegate as given, including null.
            SetDigLvlPauseTrigSrc?.Invoke(data);
        }
    
        public ResetDigLvlPauseTrigSrcDelegate ResetDigLvlPauseTrigSrc { get; set; }
        void IDaqTask.ResetDigLvlPauseTrigSrc()
        {
            ResetDigLvlPauseTrigSrc?.Invoke();;
        }
    
        public GetDigLvlPauseTrigWhenDelegate GetDigLvlPauseTrigWhen { get; set; }
        void IDaqTask.GetDigLvlPauseTrigWhen(out Level1 data)
        {
            // The digital level condition presets Level1.High, matching the interlocked handshake
            // asserted-level getter.
            data = Level1.High;
            GetDigLvlPauseTrigWhen?.Invoke(out data);
        }
    
        public SetDigLvlPauseTrigWhenDelegate SetDigLvlPauseTrigWhen { get; set; }
        void IDaqTask.SetDigLvlPauseTrigWhen(Level1 data)
        {
            // The Level1 value is forwarded unchanged to the assigned delegate.
            SetDigLvlPauseTrigWhen?.Invoke(data);
        }
    
        /// <summary>
        /// Reset hook for the digital level pause trigger condition. Like every auto-property here
        /// it starts null until a test assigns it.
        /// </summary>
        public ResetDigLvlPauseTrigWhenDelegate ResetDigLvlPauseTrigWhen { get; set; }
    
    }
}
