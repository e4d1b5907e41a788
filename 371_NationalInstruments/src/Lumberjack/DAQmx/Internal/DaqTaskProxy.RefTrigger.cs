/*
 * Gives a DAQmx task proxy its trigger attributes by passing every call straight to
 * Attributes.Trigger, using the same method name and the same argument. Each attribute comes as a
 * Get, Set and Reset group: Get fills an out parameter from the callee, Set passes one value down,
 * and Reset is passed on with no argument. These members hold no state of their own, so every read
 * goes through to Attributes.Trigger each time, and nothing is cached, converted or validated on
 * the way. The members cover the analog window start trigger, start trigger timing and
 * retriggering, and the reference trigger in its digital edge, digital pattern, analog edge,
 * multi-edge and analog window forms, plus its timestamp and retrigger settings.
 */
namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal abstract partial class DaqTaskProxy : NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {
        /// <summary>
        /// The WindowTriggerCondition1 value is forwarded unchanged. C# enums can hold values
        /// outside their named members, so a value such as (WindowTriggerCondition1)99 gets through
        /// this layer, and any rejection can come only from Attributes.Trigger.
        /// </summary>
        public void SetAnlgWinStartTrigWhen(NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 data)
        {
            Attributes.Trigger.SetAnlgWinStartTrigWhen(data);
        }

        /// <summary>
        /// The proxy does nothing before or after the forwarded call. What a later
        /// GetAnlgWinStartTrigWhen returns after a reset depends entirely on Attributes.Trigger.
        /// </summary>
        public void ResetAnlgWinStartTrigWhen()
        {
            Attributes.Trigger.ResetAnlgWinStartTrigWhen();
        }

        /// <summary>
        /// C# requires Attributes.Trigger to assign the out parameter before it returns normally.
        /// So whenever no exception escapes, data holds the callee's value and never a value left
        /// over from the caller.
        /// </summary>
        public void GetAnlgWinStartTrigTop(out double data)
        {
            Attributes.Trigger.GetAnlgWinStartTrigTop(out data);
        }

        /// <summary>
        /// Top and bottom are separate attributes with separate calls. Setting top to 5.0 and then
        /// bottom to 1.0 makes two independent forwards, and nothing here checks that one bound
        /// lies above the other.
        /// </summary>
        public void SetAnlgWinStartTrigTop(double data)
        {
            Attributes.Trigger.SetAnlgWinStartTrigTop(data);
        }

        public void ResetAnlgWinStartTrigTop()
        {
            Attributes.Trigger.ResetAnlgWinStartTrigTop();
        }

        public void GetAnlgWinStartTrigBtm(out double data)
        {
            Attributes.Trigger.GetAnlgWinStartTrigBtm(out data);
        }

        /// <summary>
        /// The bottom bound is forwarded on its own. Calling this before or after
        /// SetAnlgWinStartTrigTop makes no difference at this layer, because neither call reads the
        /// other value.
        /// </summary>
        public void SetAnlgWinStartTrigBtm(double data)
        {
            Attributes.Trigger.SetAnlgWinStartTrigBtm(data);
        }

        public void ResetAnlgWinStartTrigBtm()
        {
            Attributes.Trigger.ResetAnlgWinStartTrigBtm();
        }

        /// <summary>
        /// Coupling2 is the same enum type used later for the analog edge, multi-edge and analog
        /// window reference triggers. A value read here can therefore be passed directly to those
        /// setters without conversion.
        /// </summary>
        public void GetAnlgWinStartTrigCoupling(out NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
        {
            Attributes.Trigger.GetAnlgWinStartTrigCoupling(out data);
        }

        public void SetAnlgWinStartTrigCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
        {
            Attributes.Trigger.SetAnlgWinStartTrigCoupling(data);
        }

        public void ResetAnlgWinStartTrigCoupling()
        {
            Attributes.Trigger.ResetAnlgWinStartTrigCoupling();
        }

        /// <summary>
        /// Enable flags travel as int rather than bool, and the int is returned exactly as
        /// Attributes.Trigger assigns it. Callers comparing it should not assume it is only 0 or 1
        /// unless the callee guarantees that.
        /// </summary>
        public void GetAnlgWinStartTrigDigFltrEnable(out int data)
        {
            Attributes.Trigger.GetAnlgWinStartTrigDigFltrEnable(out data);
        }

        /// <summary>
        /// Any int is forwarded, including values other than 0 and 1, such as -1 or 2. Mapping
        /// those to on or off, or rejecting them, is left to Attributes.Trigger.
        /// </summary>
        public void SetAnlgWinStartTrigDigFltrEnable(int data)
        {
            Attributes.Trigger.SetAnlgWinStartTrigDigFltrEnable(data);
        }

        public void ResetAnlgWinStartTrigDigFltrEnable()
        {
            Attributes.Trigger.ResetAnlgWinStartTrigDigFltrEnable();
        }

        /// <summary>
        /// The pulse width is a double forwarded as given, so NaN, negative numbers or zero are not
        /// filtered here.
        /// </summary>
        public void GetAnlgWinStartTrigDigFltrMinPulseWidth(out double data)
        {
            Attributes.Trigger.GetAnlgWinStartTrigDigFltrMinPulseWidth(out data);
        }

        public void SetAnlgWinStartTrigDigFltrMinPulseWidth(double data)
        {
            Attributes.Trigger.SetAnlgWinStartTrigDigFltrMinPulseWidth(data);
        }

        public void ResetAnlgWinStartTrigDigFltrMinPulseWidth()
        {
            Attributes.Trigger.ResetAnlgWinStartTrigDigFltrMinPulseWidth();
        }

        /// <summary>
        /// The timebase source is a plain string passed through. This layer does not parse, trim or
        /// check it for an empty value.
        /// </summary>
        public void GetAnlgWinStartTrigDigFltrTimebaseSrc(out string data)
        {
            Attributes.Trigger.GetAnlgWinStartTrigDigFltrTimebaseSrc(out data);
        }

        /// <summary>
        /// A null or empty string reaches Attributes.Trigger unchanged, because no guard sits in
        /// front of the call.
        /// </summary>
        public void SetAnlgWinStartTrigDigFltrTimebaseSrc(string data)
        {
            Attributes.Trigger.SetAnlgWinStartTrigDigFltrTimebaseSrc(data);
        }

        public void ResetAnlgWinStartTrigDigFltrTimebaseSrc()
        {
            Attributes.Trigger.ResetAnlgWinStartTrigDigFltrTimebaseSrc();
        }

        /// <summary>
        /// The rate is forwarded with no unit conversion. A value of 20e6 arrives at
        /// Attributes.Trigger as exactly 20e6.
        /// </summary>
        public void GetAnlgWinStartTrigDigFltrTimebaseRate(out double data)
        {
            Attributes.Trigger.GetAnlgWinStartTrigDigFltrTimebaseRate(out data);
        }

        public void SetAnlgWinStartTrigDigFltrTimebaseRate(double data)
        {
            Attributes.Trigger.SetAnlgWinStartTrigDigFltrTimebaseRate(data);
        }

        public void ResetAnlgWinStartTrigDigFltrTimebaseRate()
        {
            Attributes.Trigger.ResetAnlgWinStartTrigDigFltrTimebaseRate();
        }

        /// <summary>
        /// This is the same int-flag pattern as the digital filter enable above: the value is
        /// returned exactly as the callee assigns it.
        /// </summary>
        public void GetAnlgWinStartTrigDigSyncEnable(out int data)
        {
            Attributes.Trigger.GetAnlgWinStartTrigDigSyncEnable(out data);
        }

        public void SetAnlgWinStartTrigDigSyncEnable(int data)
        {
            Attributes.Trigger.SetAnlgWinStartTrigDigSyncEnable(data);
        }

        public void ResetAnlgWinStartTrigDigSyncEnable()
        {
            Attributes.Trigger.ResetAnlgWinStartTrigDigSyncEnable();
        }

        /// <summary>
        /// The DateTime is passed by value as a struct, with its Kind left as the caller set it. No
        /// conversion between local and UTC time happens here.
        /// </summary>
        public void GetStartTrigTrigWhen(out System.DateTime data)
        {
            Attributes.Trigger.GetStartTrigTrigWhen(out data);
        }

        /// <summary>
        /// Because DateTime is a value type, later changes to the caller's variable cannot affect
        /// what was forwarded.
        /// </summary>
        public void SetStartTrigTrigWhen(System.DateTime data)
        {
            Attributes.Trigger.SetStartTrigTrigWhen(data);
        }

        public void ResetStartTrigTrigWhen()
        {
            Attributes.Trigger.ResetStartTrigTrigWhen();
        }

        /// <summary>
        /// Timescale2 also types the start and reference trigger timestamp timescales below, so one
        /// value can be passed to all of these setters.
        /// </summary>
        public void GetStartTrigTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data)
        {
            Attributes.Trigger.GetStartTrigTimescale(out data);
        }

        public void SetStartTrigTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 data)
        {
            Attributes.Trigger.SetStartTrigTimescale(data);
        }

        public void ResetStartTrigTimescale()
        {
            Attributes.Trigger.ResetStartTrigTimescale();
        }

        /// <summary>
        /// The timestamp enable flag is forwarded as an int, like the other enable attributes in
        /// this class.
        /// </summary>
        public void GetStartTrigTimestampEnable(out int data)
        {
            Attributes.Trigger.GetStartTrigTimestampEnable(out data);
        }

        public void SetStartTrigTimestampEnable(int data)
        {
            Attributes.Trigger.SetStartTrigTimestampEnable(data);
        }

        public void ResetStartTrigTimestampEnable()
        {
            Attributes.Trigger.ResetStartTrigTimestampEnable();
        }

        /// <summary>
        /// This timescale is a separate attribute from StartTrigTimescale even though the two share
        /// a type. Setting one does not change the other at this layer.
        /// </summary>
        public void GetStartTrigTimestampTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data)
        {
            Attributes.Trigger.GetStartTrigTimestampTimescale(out data);
        }

        public void SetStartTrigTimestampTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 data)
        {
            Attributes.Trigger.SetStartTrigTimestampTimescale(data);
        }

        public void ResetStartTrigTimestampTimescale()
        {
            Attributes.Trigger.ResetStartTrigTimestampTimescale();
        }

        /// <summary>
        /// Only a getter sits beside this value, with no Set or Reset counterpart next to it.
        /// Callers receive whatever DateTime Attributes.Trigger assigns.
        /// </summary>
        public void GetStartTrigTimestampVal(out System.DateTime data)
        {
            Attributes.Trigger.GetStartTrigTimestampVal(out data);
        }

        /// <summary>
        /// The delay is returned as a raw double. This method applies no scaling or unit handling,
        /// so its meaning is whatever Attributes.Trigger stores.
        /// </summary>
        public void GetStartTrigDelay(out double data)
        {
            Attributes.Trigger.GetStartTrigDelay(out data);
        }

        /// <summary>
        /// The delay is forwarded as given, so negative, zero or NaN values are not screened here.
        /// </summary>
        public void SetStartTrigDelay(double data)
        {
            Attributes.Trigger.SetStartTrigDelay(data);
        }

        public void ResetStartTrigDelay()
        {
            Attributes.Trigger.ResetStartTrigDelay();
        }

        /// <summary>
        /// DigitalWidthUnits1 is read and written as a separate attribute. Changing it through this
        /// proxy does not rewrite the stored delay value.
        /// </summary>
        public void GetStartTrigDelayUnits(out NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits1 data)
        {
            Attributes.Trigger.GetStartTrigDelayUnits(out data);
        }

        public void SetStartTrigDelayUnits(NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits1 data)
        {
            Attributes.Trigger.SetStartTrigDelayUnits(data);
        }

        public void ResetStartTrigDelayUnits()
        {
            Attributes.Trigger.ResetStartTrigDelayUnits();
        }

        /// <summary>
        /// The retriggerable setting is an int flag, returned as the callee assigns it.
        /// </summary>
        public void GetStartTrigRetriggerable(out int data)
        {
            Attributes.Trigger.GetStartTrigRetriggerable(out data);
        }

        public void SetStartTrigRetriggerable(int data)
        {
            Attributes.Trigger.SetStartTrigRetriggerable(data);
        }

        public void ResetStartTrigRetriggerable()
        {
            Attributes.Trigger.ResetStartTrigRetriggerable();
        }

        /// <summary>
        /// The trigger window is a double passed straight through, with no range check between it
        /// and the retrigger window.
        /// </summary>
        public void GetStartTrigTrigWin(out double data)
        {
            Attributes.Trigger.GetStartTrigTrigWin(out data);
        }

        public void SetStartTrigTrigWin(double data)
        {
            Attributes.Trigger.SetStartTrigTrigWin(data);
        }

        public void ResetStartTrigTrigWin()
        {
            Attributes.Trigger.ResetStartTrigTrigWin();
        }

        /// <summary>
        /// The retrigger window is read independently of StartTrigTrigWin. Each getter makes its
        /// own call, so the two values come from two separate reads.
        /// </summary>
        public void GetStartTrigRetriggerWin(out double data)
        {
            Attributes.Trigger.GetStartTrigRetriggerWin(out data);
        }

        public void SetStartTrigRetriggerWin(double data)
        {
            Attributes.Trigger.SetStartTrigRetriggerWin(data);
        }

        public void ResetStartTrigRetriggerWin()
        {
            Attributes.Trigger.ResetStartTrigRetriggerWin();
        }

        /// <summary>
        /// The count is a uint, so the type rules out negative values, while 0 and uint.MaxValue
        /// both pass through unchanged.
        /// </summary>
        public void GetStartTrigMaxNumTrigsToDetect(out uint data)
        {
            Attributes.Trigger.GetStartTrigMaxNumTrigsToDetect(out data);
        }

        /// <summary>
        /// No upper bound is applied here. A value such as 4294967295 is forwarded exactly as
        /// received.
        /// </summary>
        public void SetStartTrigMaxNumTrigsToDetect(uint data)
        {
            Attributes.Trigger.SetStartTrigMaxNumTrigsToDetect(data);
        }

        public void ResetStartTrigMaxNumTrigsToDetect()
        {
            Attributes.Trigger.ResetStartTrigMaxNumTrigsToDetect();
        }

        /// <summary>
        /// The reference trigger type is its own attribute here. Setting it does not touch any of
        /// the per-kind reference trigger attributes that follow, which keep whatever
        /// Attributes.Trigger holds.
        /// </summary>
        public void GetRefTrigType(out NationalInstruments.DAQmx.Api.Internal.TriggerType8 data)
        {
            Attributes.Trigger.GetRefTrigType(out data);
        }

        /// <summary>
        /// TriggerType8 is forwarded without a range check, so an out-of-range cast value reaches
        /// the callee unchanged.
        /// </summary>
        public void SetRefTrigType(NationalInstruments.DAQmx.Api.Internal.TriggerType8 data)
        {
            Attributes.Trigger.SetRefTrigType(data);
        }

        public void ResetRefTrigType()
        {
            Attributes.Trigger.ResetRefTrigType();
        }

        /// <summary>
        /// Pretrigger samples are a uint. The proxy does not compare the value with any other
        /// setting before it is forwarded.
        /// </summary>
        public void GetRefTrigPretrigSamples(out uint data)
        {
            Attributes.Trigger.GetRefTrigPretrigSamples(out data);
        }

        public void SetRefTrigPretrigSamples(uint data)
        {
            Attributes.Trigger.SetRefTrigPretrigSamples(data);
        }

        public void ResetRefTrigPretrigSamples()
        {
            Attributes.Trigger.ResetRefTrigPretrigSamples();
        }

        /// <summary>
        /// A getter with no Set or Reset counterpart beside it. The string is returned as assigned
        /// by Attributes.Trigger, including null if the callee assigns it.
        /// </summary>
        public void GetRefTrigTerm(out string data)
        {
            Attributes.Trigger.GetRefTrigTerm(out data);
        }

        /// <summary>
        /// The digital edge reference trigger source is a string passed through unparsed, like the
        /// filter timebase source above.
        /// </summary>
        public void GetDigEdgeRefTrigSrc(out string data)
        {
            Attributes.Trigger.GetDigEdgeRefTrigSrc(out data);
        }

        public void SetDigEdgeRefTrigSrc(string data)
        {
            Attributes.Trigger.SetDigEdgeRefTrigSrc(data);
        }

        public void ResetDigEdgeRefTrigSrc()
        {
            Attributes.Trigger.ResetDigEdgeRefTrigSrc();
        }

        /// <summary>
        /// Edge1 is forwarded without validation, so any cast integer value arrives at
        /// Attributes.Trigger as is.
        /// </summary>
        public void GetDigEdgeRefTrigEdge(out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Trigger.GetDigEdgeRefTrigEdge(out data);
        }

        public void SetDigEdgeRefTrigEdge(NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Trigger.SetDigEdgeRefTrigEdge(data);
        }

        public void ResetDigEdgeRefTrigEdge()
        {
            Attributes.Trigger.ResetDigEdgeRefTrigEdge();
        }

        /// <summary>
        /// From here down to the digital sync enable, this group mirrors the analog window start
        /// trigger filter members. Each one is a single forwarded call on the digital edge
        /// reference trigger attributes.
        /// </summary>
        public void GetDigEdgeRefTrigDigFltrEnable(out int data)
        {
            Attributes.Trigger.GetDigEdgeRefTrigDigFltrEnable(out data);
        }

        public void SetDigEdgeRefTrigDigFltrEnable(int data)
        {
            Attributes.Trigger.SetDigEdgeRefTrigDigFltrEnable(data);
        }

        public void ResetDigEdgeRefTrigDigFltrEnable()
        {
            Attributes.Trigger.ResetDigEdgeRefTrigDigFltrEnable();
        }

        /// <summary>
        /// The minimum pulse width is returned without conversion; a stored value of 1e-6 comes
        /// back as 1e-6.
        /// </summary>
        public void GetDigEdgeRefTrigDigFltrMinPulseWidth(out double data)
        {
            Attributes.Trigger.GetDigEdgeRefTrigDigFltrMinPulseWidth(out data);
        }

        public void SetDigEdgeRefTrigDigFltrMinPulseWidth(double data)
        {
            Attributes.Trigger.SetDigEdgeRefTrigDigFltrMinPulseWidth(data);
        }

        public void ResetDigEdgeRefTrigDigFltrMinPulseWidth()
        {
            Attributes.Trigger.ResetDigEdgeRefTrigDigFltrMinPulseWidth();
        }

        /// <summary>
        /// The timebase source is returned by reference, as whatever string Attributes.Trigger
        /// assigns.
        /// </summary>
        public void GetDigEdgeRefTrigDigFltrTimebaseSrc(out string data)
        {
            Attributes.Trigger.GetDigEdgeRefTrigDigFltrTimebaseSrc(out data);
        }

        public void SetDigEdgeRefTrigDigFltrTimebaseSrc(string data)
        {
            Attributes.Trigger.SetDigEdgeRefTrigDigFltrTimebaseSrc(data);
        }

        public void ResetDigEdgeRefTrigDigFltrTimebaseSrc()
        {
            Attributes.Trigger.ResetDigEdgeRefTrigDigFltrTimebaseSrc();
        }

        /// <summary>
        /// The timebase rate is a double passed straight through, as for the start trigger filter.
        /// </summary>
        public void GetDigEdgeRefTrigDigFltrTimebaseRate(out double data)
        {
            Attributes.Trigger.GetDigEdgeRefTrigDigFltrTimebaseRate(out data);
        }

        public void SetDigEdgeRefTrigDigFltrTimebaseRate(double data)
        {
            Attributes.Trigger.SetDigEdgeRefTrigDigFltrTimebaseRate(data);
        }

        public void ResetDigEdgeRefTrigDigFltrTimebaseRate()
        {
            Attributes.Trigger.ResetDigEdgeRefTrigDigFltrTimebaseRate();
        }

        /// <summary>
        /// The sync enable flag is an int, returned as assigned.
        /// </summary>
        public void GetDigEdgeRefTrigDigSyncEnable(out int data)
        {
            Attributes.Trigger.GetDigEdgeRefTrigDigSyncEnable(out data);
        }

        public void SetDigEdgeRefTrigDigSyncEnable(int data)
        {
            Attributes.Trigger.SetDigEdgeRefTrigDigSyncEnable(data);
        }

        public void ResetDigEdgeRefTrigDigSyncEnable()
        {
            Attributes.Trigger.ResetDigEdgeRefTrigDigSyncEnable();
        }

        /// <summary>
        /// The pattern source is a string forwarded without being split or checked here.
        /// </summary>
        public void GetDigPatternRefTrigSrc(out string data)
        {
            Attributes.Trigger.GetDigPatternRefTrigSrc(out data);
        }

        public void SetDigPatternRefTrigSrc(string data)
        {
            Attributes.Trigger.SetDigPatternRefTrigSrc(data);
        }

        public void ResetDigPatternRefTrigSrc()
        {
            Attributes.Trigger.ResetDigPatternRefTrigSrc();
        }

        /// <summary>
        /// The pattern string's format is not inspected at this layer. Any length or characters
        /// reach Attributes.Trigger, and it alone can reject them.
        /// </summary>
        public void GetDigPatternRefTrigPattern(out string data)
        {
            Attributes.Trigger.GetDigPatternRefTrigPattern(out data);
        }

        public void SetDigPatternRefTrigPattern(string data)
        {
            Attributes.Trigger.SetDigPatternRefTrigPattern(data);
        }

        public void ResetDigPatternRefTrigPattern()
        {
            Attributes.Trigger.ResetDigPatternRefTrigPattern();
        }

        /// <summary>
        /// DigitalPatternCondition1 is forwarded without a range check, like the other enum-typed
        /// setters in this class.
        /// </summary>
        public void GetDigPatternRefTrigWhen(out NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data)
        {
            Attributes.Trigger.GetDigPatternRefTrigWhen(out data);
        }

        public void SetDigPatternRefTrigWhen(NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data)
        {
            Attributes.Trigger.SetDigPatternRefTrigWhen(data);
        }

        public void ResetDigPatternRefTrigWhen()
        {
            Attributes.Trigger.ResetDigPatternRefTrigWhen();
        }

        /// <summary>
        /// The analog edge source is a single string. Compare AnlgMultiEdgeRefTrigSrcs below, which
        /// is also one string but is paired with array-valued settings.
        /// </summary>
        public void GetAnlgEdgeRefTrigSrc(out string data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigSrc(out data);
        }

        public void SetAnlgEdgeRefTrigSrc(string data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigSrc(data);
        }

        public void ResetAnlgEdgeRefTrigSrc()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigSrc();
        }

        /// <summary>
        /// Slope1 also appears as the element type of the multi-edge slopes array, so single and
        /// multi-edge slopes share one value set.
        /// </summary>
        public void GetAnlgEdgeRefTrigSlope(out NationalInstruments.DAQmx.Api.Internal.Slope1 data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigSlope(out data);
        }

        public void SetAnlgEdgeRefTrigSlope(NationalInstruments.DAQmx.Api.Internal.Slope1 data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigSlope(data);
        }

        public void ResetAnlgEdgeRefTrigSlope()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigSlope();
        }

        /// <summary>
        /// The level is a raw double with no scaling applied. A value of 2.5 is forwarded exactly
        /// as 2.5.
        /// </summary>
        public void GetAnlgEdgeRefTrigLvl(out double data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigLvl(out data);
        }

        public void SetAnlgEdgeRefTrigLvl(double data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigLvl(data);
        }

        public void ResetAnlgEdgeRefTrigLvl()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigLvl();
        }

        /// <summary>
        /// Hysteresis is forwarded on its own. Nothing here relates it to the level or checks it
        /// against the level.
        /// </summary>
        public void GetAnlgEdgeRefTrigHyst(out double data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigHyst(out data);
        }

        public void SetAnlgEdgeRefTrigHyst(double data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigHyst(data);
        }

        public void ResetAnlgEdgeRefTrigHyst()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigHyst();
        }

        /// <summary>
        /// The coupling uses the same Coupling2 type as the analog window triggers.
        /// </summary>
        public void GetAnlgEdgeRefTrigCoupling(out NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigCoupling(out data);
        }

        public void SetAnlgEdgeRefTrigCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigCoupling(data);
        }

        public void ResetAnlgEdgeRefTrigCoupling()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigCoupling();
        }

        /// <summary>
        /// From here to the analog edge sync enable, the digital filter members repeat the same
        /// single-call forwarding pattern as the other trigger kinds.
        /// </summary>
        public void GetAnlgEdgeRefTrigDigFltrEnable(out int data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigDigFltrEnable(out data);
        }

        public void SetAnlgEdgeRefTrigDigFltrEnable(int data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigDigFltrEnable(data);
        }

        public void ResetAnlgEdgeRefTrigDigFltrEnable()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigDigFltrEnable();
        }

        /// <summary>
        /// The pulse width is returned as stored by Attributes.Trigger, without conversion.
        /// </summary>
        public void GetAnlgEdgeRefTrigDigFltrMinPulseWidth(out double data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigDigFltrMinPulseWidth(out data);
        }

        public void SetAnlgEdgeRefTrigDigFltrMinPulseWidth(double data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigDigFltrMinPulseWidth(data);
        }

        public void ResetAnlgEdgeRefTrigDigFltrMinPulseWidth()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigDigFltrMinPulseWidth();
        }

        public void GetAnlgEdgeRefTrigDigFltrTimebaseSrc(out string data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigDigFltrTimebaseSrc(out data);
        }

        /// <summary>
        /// A null or empty timebase source is not intercepted here and is forwarded as given.
        /// </summary>
        public void SetAnlgEdgeRefTrigDigFltrTimebaseSrc(string data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigDigFltrTimebaseSrc(data);
        }

        public void ResetAnlgEdgeRefTrigDigFltrTimebaseSrc()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigDigFltrTimebaseSrc();
        }

        public void GetAnlgEdgeRefTrigDigFltrTimebaseRate(out double data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigDigFltrTimebaseRate(out data);
        }

        /// <summary>
        /// The timebase rate is forwarded unchanged.
        /// </summary>
        public void SetAnlgEdgeRefTrigDigFltrTimebaseRate(double data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigDigFltrTimebaseRate(data);
        }

        public void ResetAnlgEdgeRefTrigDigFltrTimebaseRate()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigDigFltrTimebaseRate();
        }

        public void GetAnlgEdgeRefTrigDigSyncEnable(out int data)
        {
            Attributes.Trigger.GetAnlgEdgeRefTrigDigSyncEnable(out data);
        }

        /// <summary>
        /// The sync enable flag is an int, forwarded as is.
        /// </summary>
        public void SetAnlgEdgeRefTrigDigSyncEnable(int data)
        {
            Attributes.Trigger.SetAnlgEdgeRefTrigDigSyncEnable(data);
        }

        public void ResetAnlgEdgeRefTrigDigSyncEnable()
        {
            Attributes.Trigger.ResetAnlgEdgeRefTrigDigSyncEnable();
        }

        /// <summary>
        /// The multi-edge sources are held in one string, while slopes, levels, hysteresis values
        /// and couplings are arrays. This proxy does not split the string or count its entries.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigSrcs(out string data)
        {
            Attributes.Trigger.GetAnlgMultiEdgeRefTrigSrcs(out data);
        }

        public void SetAnlgMultiEdgeRefTrigSrcs(string data)
        {
            Attributes.Trigger.SetAnlgMultiEdgeRefTrigSrcs(data);
        }

        public void ResetAnlgMultiEdgeRefTrigSrcs()
        {
            Attributes.Trigger.ResetAnlgMultiEdgeRefTrigSrcs();
        }

        /// <summary>
        /// The out array is whatever reference Attributes.Trigger assigns. This method makes no
        /// copy of its own, so the caller holds the callee's array reference directly.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigSlopes(out NationalInstruments.DAQmx.Api.Internal.Slope1[] data)
        {
            Attributes.Trigger.GetAnlgMultiEdgeRefTrigSlopes(out data);
        }

        /// <summary>
        /// The array reference is passed down as received, with no length check. For example, two
        /// slopes and three levels would both be forwarded without complaint from this layer.
        /// </summary>
        public void SetAnlgMultiEdgeRefTrigSlopes(NationalInstruments.DAQmx.Api.Internal.Slope1[] data)
        {
            Attributes.Trigger.SetAnlgMultiEdgeRefTrigSlopes(data);
        }

        public void ResetAnlgMultiEdgeRefTrigSlopes()
        {
            Attributes.Trigger.ResetAnlgMultiEdgeRefTrigSlopes();
        }

        /// <summary>
        /// The levels come back as the array reference produced by Attributes.Trigger, without
        /// copying or resizing here.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigLvls(out double[] data)
        {
            Attributes.Trigger.GetAnlgMultiEdgeRefTrigLvls(out data);
        }

        /// <summary>
        /// No check ties the length of this array to the number of sources or to the length of the
        /// slopes array.
        /// </summary>
        public void SetAnlgMultiEdgeRefTrigLvls(double[] data)
        {
            Attributes.Trigger.SetAnlgMultiEdgeRefTrigLvls(data);
        }

        public void ResetAnlgMultiEdgeRefTrigLvls()
        {
            Attributes.Trigger.ResetAnlgMultiEdgeRefTrigLvls();
        }

        /// <summary>
        /// The hysteresis array is returned as assigned by the callee. No element-wise processing
        /// happens at this layer.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigHysts(out double[] data)
        {
            Attributes.Trigger.GetAnlgMultiEdgeRefTrigHysts(out data);
        }

        /// <summary>
        /// The hysteresis array is forwarded by reference. Elements such as NaN or negative values
        /// are not screened here.
        /// </summary>
        public void SetAnlgMultiEdgeRefTrigHysts(double[] data)
        {
            Attributes.Trigger.SetAnlgMultiEdgeRefTrigHysts(data);
        }

        public void ResetAnlgMultiEdgeRefTrigHysts()
        {
            Attributes.Trigger.ResetAnlgMultiEdgeRefTrigHysts();
        }

        /// <summary>
        /// The element type is Coupling2, matching the single-value coupling attributes, so each
        /// element uses the same value set.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigCouplings(out NationalInstruments.DAQmx.Api.Internal.Coupling2[] data)
        {
            Attributes.Trigger.GetAnlgMultiEdgeRefTrigCouplings(out data);
        }

        /// <summary>
        /// As with the other multi-edge setters, the array goes down unchecked and uncopied by this
        /// method.
        /// </summary>
        public void SetAnlgMultiEdgeRefTrigCouplings(NationalInstruments.DAQmx.Api.Internal.Coupling2[] data)
        {
            Attributes.Trigger.SetAnlgMultiEdgeRefTrigCouplings(data);
        }

        public void ResetAnlgMultiEdgeRefTrigCouplings()
        {
            Attributes.Trigger.ResetAnlgMultiEdgeRefTrigCouplings();
        }

        /// <summary>
        /// The analog window reference source is a string forwarded without parsing, like the other
        /// source attributes.
        /// </summary>
        public void GetAnlgWinRefTrigSrc(out string data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigSrc(out data);
        }

        public void SetAnlgWinRefTrigSrc(string data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigSrc(data);
        }

        public void ResetAnlgWinRefTrigSrc()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigSrc();
        }

        /// <summary>
        /// WindowTriggerCondition1 is the same type used by the analog window start trigger, so one
        /// value can serve both setters.
        /// </summary>
        public void GetAnlgWinRefTrigWhen(out NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigWhen(out data);
        }

        public void SetAnlgWinRefTrigWhen(NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigWhen(data);
        }

        public void ResetAnlgWinRefTrigWhen()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigWhen();
        }

        /// <summary>
        /// The top bound is read independently of the bottom bound, with one forwarded call each.
        /// </summary>
        public void GetAnlgWinRefTrigTop(out double data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigTop(out data);
        }

        /// <summary>
        /// Top is set independently of bottom. Setting top to 1.0 while bottom stays at 3.0 is not
        /// caught at this layer.
        /// </summary>
        public void SetAnlgWinRefTrigTop(double data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigTop(data);
        }

        public void ResetAnlgWinRefTrigTop()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigTop();
        }

        public void GetAnlgWinRefTrigBtm(out double data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigBtm(out data);
        }

        public void SetAnlgWinRefTrigBtm(double data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigBtm(data);
        }

        public void ResetAnlgWinRefTrigBtm()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigBtm();
        }

        /// <summary>
        /// The coupling uses the Coupling2 type and is forwarded unchanged.
        /// </summary>
        public void GetAnlgWinRefTrigCoupling(out NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigCoupling(out data);
        }

        public void SetAnlgWinRefTrigCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigCoupling(data);
        }

        public void ResetAnlgWinRefTrigCoupling()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigCoupling();
        }

        /// <summary>
        /// The analog window reference filter members from here to the sync enable repeat the same
        /// forwarding pattern as the start trigger version.
        /// </summary>
        public void GetAnlgWinRefTrigDigFltrEnable(out int data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigDigFltrEnable(out data);
        }

        public void SetAnlgWinRefTrigDigFltrEnable(int data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigDigFltrEnable(data);
        }

        public void ResetAnlgWinRefTrigDigFltrEnable()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigDigFltrEnable();
        }

        public void GetAnlgWinRefTrigDigFltrMinPulseWidth(out double data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigDigFltrMinPulseWidth(out data);
        }

        /// <summary>
        /// The pulse width double is forwarded without range checks.
        /// </summary>
        public void SetAnlgWinRefTrigDigFltrMinPulseWidth(double data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigDigFltrMinPulseWidth(data);
        }

        public void ResetAnlgWinRefTrigDigFltrMinPulseWidth()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigDigFltrMinPulseWidth();
        }

        public void GetAnlgWinRefTrigDigFltrTimebaseSrc(out string data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigDigFltrTimebaseSrc(out data);
        }

        /// <summary>
        /// The timebase source string is passed through as given, including null.
        /// </summary>
        public void SetAnlgWinRefTrigDigFltrTimebaseSrc(string data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigDigFltrTimebaseSrc(data);
        }

        public void ResetAnlgWinRefTrigDigFltrTimebaseSrc()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigDigFltrTimebaseSrc();
        }

        public void GetAnlgWinRefTrigDigFltrTimebaseRate(out double data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigDigFltrTimebaseRate(out data);
        }

        /// <summary>
        /// The timebase rate is forwarded unchanged.
        /// </summary>
        public void SetAnlgWinRefTrigDigFltrTimebaseRate(double data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigDigFltrTimebaseRate(data);
        }

        public void ResetAnlgWinRefTrigDigFltrTimebaseRate()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigDigFltrTimebaseRate();
        }

        public void GetAnlgWinRefTrigDigSyncEnable(out int data)
        {
            Attributes.Trigger.GetAnlgWinRefTrigDigSyncEnable(out data);
        }

        /// <summary>
        /// The sync enable flag is an int, forwarded as is.
        /// </summary>
        public void SetAnlgWinRefTrigDigSyncEnable(int data)
        {
            Attributes.Trigger.SetAnlgWinRefTrigDigSyncEnable(data);
        }

        public void ResetAnlgWinRefTrigDigSyncEnable()
        {
            Attributes.Trigger.ResetAnlgWinRefTrigDigSyncEnable();
        }

        /// <summary>
        /// The auto-trigger enable is an int flag, distinct from the read-only AutoTriggered value
        /// below.
        /// </summary>
        public void GetRefTrigAutoTrigEnable(out int data)
        {
            Attributes.Trigger.GetRefTrigAutoTrigEnable(out data);
        }

        public void SetRefTrigAutoTrigEnable(int data)
        {
            Attributes.Trigger.SetRefTrigAutoTrigEnable(data);
        }

        public void ResetRefTrigAutoTrigEnable()
        {
            Attributes.Trigger.ResetRefTrigAutoTrigEnable();
        }

        /// <summary>
        /// Only a getter is provided for this value, with no Set or Reset beside it. The int is
        /// returned exactly as Attributes.Trigger assigns it.
        /// </summary>
        public void GetRefTrigAutoTriggered(out int data)
        {
            Attributes.Trigger.GetRefTrigAutoTriggered(out data);
        }

        /// <summary>
        /// The reference timestamp enable works like the start trigger one but is a separate
        /// attribute, so each must be set on its own.
        /// </summary>
        public void GetRefTrigTimestampEnable(out int data)
        {
            Attributes.Trigger.GetRefTrigTimestampEnable(out data);
        }

        public void SetRefTrigTimestampEnable(int data)
        {
            Attributes.Trigger.SetRefTrigTimestampEnable(data);
        }

        public void ResetRefTrigTimestampEnable()
        {
            Attributes.Trigger.ResetRefTrigTimestampEnable();
        }

        /// <summary>
        /// Timescale2 is shared with the start trigger timestamp timescale. Setting one here does
        /// not change the other.
        /// </summary>
        public void GetRefTrigTimestampTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data)
        {
            Attributes.Trigger.GetRefTrigTimestampTimescale(out data);
        }

        public void SetRefTrigTimestampTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 data)
        {
            Attributes.Trigger.SetRefTrigTimestampTimescale(data);
        }

        public void ResetRefTrigTimestampTimescale()
        {
            Attributes.Trigger.ResetRefTrigTimestampTimescale();
        }

        /// <summary>
        /// A getter with no counterpart beside it. The DateTime comes straight from
        /// Attributes.Trigger, with its Kind as the callee set it.
        /// </summary>
        public void GetRefTrigTimestampVal(out System.DateTime data)
        {
            Attributes.Trigger.GetRefTrigTimestampVal(out data);
        }

        /// <summary>
        /// The reference delay is a raw double with no paired units attribute in this group, and no
        /// conversion is applied.
        /// </summary>
        public void GetRefTrigDelay(out double data)
        {
            Attributes.Trigger.GetRefTrigDelay(out data);
        }

        public void SetRefTrigDelay(double data)
        {
            Attributes.Trigger.SetRefTrigDelay(data);
        }

        public void ResetRefTrigDelay()
        {
            Attributes.Trigger.ResetRefTrigDelay();
        }

        /// <summary>
        /// The retriggerable flag is an int, returned as assigned.
        /// </summary>
        public void GetRefTrigRetriggerable(out int data)
        {
            Attributes.Trigger.GetRefTrigRetriggerable(out data);
        }

        public void SetRefTrigRetriggerable(int data)
        {
            Attributes.Trigger.SetRefTrigRetriggerable(data);
        }

        public void ResetRefTrigRetriggerable()
        {
            Attributes.Trigger.ResetRefTrigRetriggerable();
        }

        /// <summary>
        /// The trigger window is a double forwarded without comparison to RefTrigRetriggerWin.
        /// </summary>
        public void GetRefTrigTrigWin(out double data)
        {
            Attributes.Trigger.GetRefTrigTrigWin(out data);
        }

        public void SetRefTrigTrigWin(double data)
        {
            Attributes.Trigger.SetRefTrigTrigWin(data);
        }

        public void ResetRefTrigTrigWin()
        {
            Attributes.Trigger.ResetRefTrigTrigWin();
        }

        /// <summary>
        /// The retrigger window is read by a separate forwarded call, so its value is fetched
        /// independently of the trigger window.
        /// </summary>
        public void GetRefTrigRetriggerWin(out double data)
        {
            Attributes.Trigger.GetRefTrigRetriggerWin(out data);
        }

        public void SetRefTrigRetriggerWin(double data)
        {
            Attributes.Trigger.SetRefTrigRetriggerWin(data);
        }

        public void ResetRefTrigRetriggerWin()
        {
            Attributes.Trigger.ResetRefTrigRetriggerWin();
        }

        /// <summary>
        /// The detection count is a uint, so negative values are impossible by type, and 0 is
        /// returned as stored.
        /// </summary>
        public void GetRefTrigMaxNumTrigsToDetect(out uint data)
        {
            Attributes.Trigger.GetRefTrigMaxNumTrigsToDetect(out data);
        }

        /// <summary>
        /// Any uint, including 0 or uint.MaxValue, is forwarded unchanged; no bound is enforced at
        /// this layer.
        /// </summary>
        public void SetRefTrigMaxNumTrigsToDetect(uint data)
        {
            Attributes.Trigger.SetRefTrigMaxNumTrigsToDetect(data);
        }

        public void ResetRefTrigMaxNumTrigsToDetect()
        {
            Attributes.Trigger.ResetRefTrigMaxNumTrigsToDetect();
        }
    }
}
