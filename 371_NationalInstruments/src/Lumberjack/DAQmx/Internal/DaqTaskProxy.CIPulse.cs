/*
 * Exposes per-channel settings, most named with a CI prefix, as small methods that each pass the
 * channel name and any value unchanged to the member of Attributes.Channel with the same name.
 * This code computes, validates, converts and caches nothing, so every result, default and error
 * comes from that callee, and any exception it throws reaches the caller directly. Most settings
 * come as a Get, Set and Reset triple. CIFilterDelay, CICount, CIOutputState, CITCReached,
 * CINumPossiblyInvalidSamps and COOutputType appear only as Get. No state is held here, so calls
 * may come in any order, and a Get after a Set or Reset reports whatever the callee then holds.
 */
namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal abstract partial class DaqTaskProxy : NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {
        /// <summary>
        /// Reads CISemiPeriodDigFltrMinPulseWidth by passing both arguments to Attributes.Channel.
        /// The out value is whatever that call assigns. If the call throws, the exception escapes
        /// with no catch here, and the caller's variable gets no value from this call.
        /// </summary>
        public void GetCISemiPeriodDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCISemiPeriodDigFltrMinPulseWidth(
                    channel,
                    out data);
        }

        /// <summary>
        /// Writes the double exactly as given. A value such as 0.000001 reaches the callee
        /// unaltered. There is no range check here, so a zero, negative, NaN or infinite width is
        /// accepted or rejected only by Attributes.Channel.
        /// </summary>
        public void SetCISemiPeriodDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCISemiPeriodDigFltrMinPulseWidth(
                    channel,
                    data);
        }

        /// <summary>
        /// Reset passes only the channel name. What the setting becomes afterwards is decided by
        /// Attributes.Channel, and a later Get reports that outcome rather than anything remembered
        /// in this class.
        /// </summary>
        public void ResetCISemiPeriodDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// String settings are forwarded as references. A null channel or a null or empty result is
        /// neither replaced nor checked here, so how such text is handled depends on the callee
        /// alone.
        /// </summary>
        public void GetCISemiPeriodDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCISemiPeriodDigFltrTimebaseSrc(
                    channel,
                    out data);
        }

        /// <summary>
        /// The source name is passed through untrimmed and unparsed. Text such as " abc " reaches
        /// the callee with its spaces, and any error for an unknown name comes from there.
        /// </summary>
        public void SetCISemiPeriodDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCISemiPeriodDigFltrTimebaseSrc(
                    channel,
                    data);
        }

        /// <summary>
        /// The reset is handed to Attributes.Channel by name. Calling it twice sends two identical
        /// requests, since nothing here tracks whether a reset has already happened.
        /// </summary>
        public void ResetCISemiPeriodDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// The rate is read as a double produced by the callee. This method does no rounding or
        /// unit conversion before handing it back through the out parameter.
        /// </summary>
        public void GetCISemiPeriodDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCISemiPeriodDigFltrTimebaseRate(
                    channel,
                    out data);
        }

        /// <summary>
        /// The rate is forwarded without a sign or magnitude check. For example, a set of
        /// 20000000.0 arrives at Attributes.Channel as 20000000.0, and the callee decides whether
        /// it fits.
        /// </summary>
        public void SetCISemiPeriodDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCISemiPeriodDigFltrTimebaseRate(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset for CISemiPeriodDigFltrTimebaseRate. Any link between this rate and
        /// the matching source setting is kept, if at all, by the callee, not by this method.
        /// </summary>
        public void ResetCISemiPeriodDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// The enable flag travels as an int, not a bool. Values other than 0 and 1 are not mapped
        /// to a bool here.
        /// </summary>
        public void GetCISemiPeriodDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCISemiPeriodDigSyncEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Any int is forwarded unchanged. Setting 2 sends 2 and setting -1 sends -1, so treating
        /// nonzero values as on or rejecting them is left to Attributes.Channel.
        /// </summary>
        public void SetCISemiPeriodDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCISemiPeriodDigSyncEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CISemiPeriodDigSyncEnable through the callee. A caller that needs the resulting
        /// value must call the matching Get afterwards, because the reset does not return one.
        /// </summary>
        public void ResetCISemiPeriodDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodDigSyncEnable(channel);
        }

        /// <summary>
        /// Edge1 is read straight from the callee into the out parameter. No default is put in its
        /// place if the callee reports an unexpected member.
        /// </summary>
        public void GetCISemiPeriodStartingEdge(string channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.GetCISemiPeriodStartingEdge(
                    channel,
                    out data);
        }

        /// <summary>
        /// C# allows any value of an enum's underlying type to be cast to the enum. Such an Edge1
        /// value, even one that names no member, passes through here without a check.
        /// </summary>
        public void SetCISemiPeriodStartingEdge(string channel, NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.SetCISemiPeriodStartingEdge(
                    channel,
                    data);
        }

        /// <summary>
        /// Returns the starting edge setting to whatever Attributes.Channel uses after a reset.
        /// This class keeps no copy of the earlier value.
        /// </summary>
        public void ResetCISemiPeriodStartingEdge(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodStartingEdge(channel);
        }

        /// <summary>
        /// Starts the CIPulseFreq methods. Their shape is repeated by the CIPulseTime methods and,
        /// without a units member, by the CIPulseTicks methods: Term, TermCfg, LogicLvlBehavior,
        /// the DigFltr settings, DigSyncEnable and StartEdge, each forwarding to the member of
        /// Attributes.Channel with the same name.
        /// </summary>
        public void GetCIPulseFreqUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data)
        {
            Attributes.Channel.GetCIPulseFreqUnits(
                    channel,
                    out data);
        }

        /// <summary>
        /// FrequencyUnits2 is passed on as the same enum type. Nothing here rescales any stored
        /// value when the units change.
        /// </summary>
        public void SetCIPulseFreqUnits(string channel, NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data)
        {
            Attributes.Channel.SetCIPulseFreqUnits(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIPulseFreqUnits only. Other CIPulseFreq settings stay as they are
        /// unless they are reset by their own calls.
        /// </summary>
        public void ResetCIPulseFreqUnits(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqUnits(channel);
        }

        /// <summary>
        /// Reads the CIPulseFreqTerm string from the callee. An empty or null result is returned as
        /// it is.
        /// </summary>
        public void GetCIPulseFreqTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIPulseFreqTerm(
                    channel,
                    out data);
        }

        /// <summary>
        /// The term name goes to Attributes.Channel verbatim. Case, spacing and validity are judged
        /// there, not here.
        /// </summary>
        public void SetCIPulseFreqTerm(string channel, string data)
        {
            Attributes.Channel.SetCIPulseFreqTerm(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseFreqTerm independently of CIPulseFreqTermCfg. Reset each one separately
        /// when both should return to their reset state.
        /// </summary>
        public void ResetCIPulseFreqTerm(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqTerm(channel);
        }

        /// <summary>
        /// InputTermCfg2 is read through the out parameter with no conversion. The value shows only
        /// what the callee reports.
        /// </summary>
        public void GetCIPulseFreqTermCfg(string channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            Attributes.Channel.GetCIPulseFreqTermCfg(
                    channel,
                    out data);
        }

        /// <summary>
        /// Any InputTermCfg2 value, including one cast from an integer outside the declared
        /// members, is forwarded without validation.
        /// </summary>
        public void SetCIPulseFreqTermCfg(string channel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            Attributes.Channel.SetCIPulseFreqTermCfg(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset for CIPulseFreqTermCfg by channel name alone.
        /// </summary>
        public void ResetCIPulseFreqTermCfg(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqTermCfg(channel);
        }

        /// <summary>
        /// LogicLvlBehavior is the same enum type used by the CIPulseTime and CIPulseTicks versions
        /// of this setting. Each version still reads its own attribute through its own callee
        /// member.
        /// </summary>
        public void GetCIPulseFreqLogicLvlBehavior(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIPulseFreqLogicLvlBehavior(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the LogicLvlBehavior value unchanged. Only the CIPulseFreq version is affected,
        /// because each group calls a differently named member of Attributes.Channel.
        /// </summary>
        public void SetCIPulseFreqLogicLvlBehavior(string channel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIPulseFreqLogicLvlBehavior(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseFreqLogicLvlBehavior through the callee.
        /// </summary>
        public void ResetCIPulseFreqLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Like the other enable flags, this one is an int whose meaning is decided by the callee.
        /// This method neither reads nor changes the value.
        /// </summary>
        public void GetCIPulseFreqDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIPulseFreqDigFltrEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards CIPulseFreqDigFltrEnable as given. Turning it on does not also set the DigFltr
        /// width or timebase settings; those need their own Set calls.
        /// </summary>
        public void SetCIPulseFreqDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIPulseFreqDigFltrEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseFreqDigFltrEnable only. The related width, source and rate settings are
        /// left as they are.
        /// </summary>
        public void ResetCIPulseFreqDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqDigFltrEnable(channel);
        }

        /// <summary>
        /// Reads the CIPulseFreq minimum pulse width as a double from Attributes.Channel.
        /// </summary>
        public void GetCIPulseFreqDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIPulseFreqDigFltrMinPulseWidth(
                    channel,
                    out data);
        }

        /// <summary>
        /// The width is sent unchecked. For example, 0.0 is forwarded as 0.0, and whether it is
        /// allowed is decided by the callee.
        /// </summary>
        public void SetCIPulseFreqDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIPulseFreqDigFltrMinPulseWidth(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIPulseFreqDigFltrMinPulseWidth.
        /// </summary>
        public void ResetCIPulseFreqDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// Reads the CIPulseFreq DigFltr timebase source as a string, which may be whatever the
        /// callee reports, including empty.
        /// </summary>
        public void GetCIPulseFreqDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIPulseFreqDigFltrTimebaseSrc(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the source string unchanged, null included.
        /// </summary>
        public void SetCIPulseFreqDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIPulseFreqDigFltrTimebaseSrc(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseFreqDigFltrTimebaseSrc through the callee.
        /// </summary>
        public void ResetCIPulseFreqDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// Reads the CIPulseFreq DigFltr timebase rate as a double.
        /// </summary>
        public void GetCIPulseFreqDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIPulseFreqDigFltrTimebaseRate(
                    channel,
                    out data);
        }

        /// <summary>
        /// The rate is forwarded without a positivity check. A negative value reaches
        /// Attributes.Channel, which alone decides the outcome.
        /// </summary>
        public void SetCIPulseFreqDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIPulseFreqDigFltrTimebaseRate(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIPulseFreqDigFltrTimebaseRate.
        /// </summary>
        public void ResetCIPulseFreqDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Reads CIPulseFreqDigSyncEnable as an int flag from the callee.
        /// </summary>
        public void GetCIPulseFreqDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIPulseFreqDigSyncEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Any int flag value is forwarded without being narrowed to 0 or 1.
        /// </summary>
        public void SetCIPulseFreqDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCIPulseFreqDigSyncEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseFreqDigSyncEnable through the callee.
        /// </summary>
        public void ResetCIPulseFreqDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqDigSyncEnable(channel);
        }

        /// <summary>
        /// Reads CIPulseFreqStartEdge as an Edge1 value. This is the same enum used by the
        /// semi-period starting edge and the timebase active edge.
        /// </summary>
        public void GetCIPulseFreqStartEdge(string channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.GetCIPulseFreqStartEdge(
                    channel,
                    out data);
        }

        /// <summary>
        /// The Edge1 value is forwarded as it is. Setting it here leaves the CIPulseTime and
        /// CIPulseTicks start edges unchanged.
        /// </summary>
        public void SetCIPulseFreqStartEdge(string channel, NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.SetCIPulseFreqStartEdge(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseFreqStartEdge only.
        /// </summary>
        public void ResetCIPulseFreqStartEdge(string channel)
        {
            Attributes.Channel.ResetCIPulseFreqStartEdge(channel);
        }

        /// <summary>
        /// Starts the CIPulseTime methods, which follow the CIPulseFreq layout but take TimeUnits2
        /// for units. Units are read here with no conversion.
        /// </summary>
        public void GetCIPulseTimeUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.TimeUnits2 data)
        {
            Attributes.Channel.GetCIPulseTimeUnits(
                    channel,
                    out data);
        }

        /// <summary>
        /// TimeUnits2 is forwarded unchanged. Nothing here converts values already held under the
        /// previous units.
        /// </summary>
        public void SetCIPulseTimeUnits(string channel, NationalInstruments.DAQmx.Api.Internal.TimeUnits2 data)
        {
            Attributes.Channel.SetCIPulseTimeUnits(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTimeUnits through the callee.
        /// </summary>
        public void ResetCIPulseTimeUnits(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeUnits(channel);
        }

        /// <summary>
        /// Reads the CIPulseTimeTerm string as reported by Attributes.Channel.
        /// </summary>
        public void GetCIPulseTimeTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIPulseTimeTerm(
                    channel,
                    out data);
        }

        /// <summary>
        /// The term string is forwarded verbatim.
        /// </summary>
        public void SetCIPulseTimeTerm(string channel, string data)
        {
            Attributes.Channel.SetCIPulseTimeTerm(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTimeTerm only. CIPulseTimeTermCfg needs its own reset.
        /// </summary>
        public void ResetCIPulseTimeTerm(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeTerm(channel);
        }

        /// <summary>
        /// Reads CIPulseTimeTermCfg, using the same InputTermCfg2 type as the CIPulseFreq and
        /// CIPulseTicks versions.
        /// </summary>
        public void GetCIPulseTimeTermCfg(string channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            Attributes.Channel.GetCIPulseTimeTermCfg(
                    channel,
                    out data);
        }

        /// <summary>
        /// The InputTermCfg2 value is forwarded without a membership check.
        /// </summary>
        public void SetCIPulseTimeTermCfg(string channel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            Attributes.Channel.SetCIPulseTimeTermCfg(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIPulseTimeTermCfg.
        /// </summary>
        public void ResetCIPulseTimeTermCfg(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeTermCfg(channel);
        }

        /// <summary>
        /// Reads CIPulseTimeLogicLvlBehavior from the callee.
        /// </summary>
        public void GetCIPulseTimeLogicLvlBehavior(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIPulseTimeLogicLvlBehavior(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the LogicLvlBehavior value unchanged.
        /// </summary>
        public void SetCIPulseTimeLogicLvlBehavior(string channel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIPulseTimeLogicLvlBehavior(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTimeLogicLvlBehavior through the callee.
        /// </summary>
        public void ResetCIPulseTimeLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Reads CIPulseTimeDigFltrEnable as an int flag.
        /// </summary>
        public void GetCIPulseTimeDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIPulseTimeDigFltrEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the int flag as given, whatever its value.
        /// </summary>
        public void SetCIPulseTimeDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIPulseTimeDigFltrEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTimeDigFltrEnable only. The other CIPulseTime DigFltr settings are not
        /// reset with it.
        /// </summary>
        public void ResetCIPulseTimeDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeDigFltrEnable(channel);
        }

        /// <summary>
        /// Reads CIPulseTimeDigFltrMinPulseWidth as a double.
        /// </summary>
        public void GetCIPulseTimeDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIPulseTimeDigFltrMinPulseWidth(
                    channel,
                    out data);
        }

        /// <summary>
        /// The width is forwarded with no range check.
        /// </summary>
        public void SetCIPulseTimeDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIPulseTimeDigFltrMinPulseWidth(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIPulseTimeDigFltrMinPulseWidth.
        /// </summary>
        public void ResetCIPulseTimeDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// Reads CIPulseTimeDigFltrTimebaseSrc as a string.
        /// </summary>
        public void GetCIPulseTimeDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIPulseTimeDigFltrTimebaseSrc(
                    channel,
                    out data);
        }

        /// <summary>
        /// The source string is forwarded verbatim, null included.
        /// </summary>
        public void SetCIPulseTimeDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIPulseTimeDigFltrTimebaseSrc(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTimeDigFltrTimebaseSrc through the callee.
        /// </summary>
        public void ResetCIPulseTimeDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// Reads CIPulseTimeDigFltrTimebaseRate as a double.
        /// </summary>
        public void GetCIPulseTimeDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIPulseTimeDigFltrTimebaseRate(
                    channel,
                    out data);
        }

        /// <summary>
        /// The rate is forwarded unchecked.
        /// </summary>
        public void SetCIPulseTimeDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIPulseTimeDigFltrTimebaseRate(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIPulseTimeDigFltrTimebaseRate.
        /// </summary>
        public void ResetCIPulseTimeDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Reads CIPulseTimeDigSyncEnable as an int flag.
        /// </summary>
        public void GetCIPulseTimeDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIPulseTimeDigSyncEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the int flag unchanged.
        /// </summary>
        public void SetCIPulseTimeDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCIPulseTimeDigSyncEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTimeDigSyncEnable through the callee.
        /// </summary>
        public void ResetCIPulseTimeDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeDigSyncEnable(channel);
        }

        /// <summary>
        /// Reads CIPulseTimeStartEdge as an Edge1 value.
        /// </summary>
        public void GetCIPulseTimeStartEdge(string channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.GetCIPulseTimeStartEdge(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the Edge1 value without checking that it names a member.
        /// </summary>
        public void SetCIPulseTimeStartEdge(string channel, NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.SetCIPulseTimeStartEdge(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTimeStartEdge only.
        /// </summary>
        public void ResetCIPulseTimeStartEdge(string channel)
        {
            Attributes.Channel.ResetCIPulseTimeStartEdge(channel);
        }

        /// <summary>
        /// Starts the CIPulseTicks methods. Unlike the CIPulseFreq and CIPulseTime methods, they
        /// have no units member and begin directly with Term.
        /// </summary>
        public void GetCIPulseTicksTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIPulseTicksTerm(
                    channel,
                    out data);
        }

        /// <summary>
        /// The CIPulseTicksTerm string is forwarded verbatim.
        /// </summary>
        public void SetCIPulseTicksTerm(string channel, string data)
        {
            Attributes.Channel.SetCIPulseTicksTerm(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTicksTerm through the callee.
        /// </summary>
        public void ResetCIPulseTicksTerm(string channel)
        {
            Attributes.Channel.ResetCIPulseTicksTerm(channel);
        }

        /// <summary>
        /// Reads CIPulseTicksTermCfg as InputTermCfg2.
        /// </summary>
        public void GetCIPulseTicksTermCfg(string channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            Attributes.Channel.GetCIPulseTicksTermCfg(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the InputTermCfg2 value unchanged.
        /// </summary>
        public void SetCIPulseTicksTermCfg(string channel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data)
        {
            Attributes.Channel.SetCIPulseTicksTermCfg(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTicksTermCfg only.
        /// </summary>
        public void ResetCIPulseTicksTermCfg(string channel)
        {
            Attributes.Channel.ResetCIPulseTicksTermCfg(channel);
        }

        /// <summary>
        /// Reads CIPulseTicksLogicLvlBehavior from the callee.
        /// </summary>
        public void GetCIPulseTicksLogicLvlBehavior(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIPulseTicksLogicLvlBehavior(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the LogicLvlBehavior value unchanged.
        /// </summary>
        public void SetCIPulseTicksLogicLvlBehavior(string channel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIPulseTicksLogicLvlBehavior(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTicksLogicLvlBehavior through the callee.
        /// </summary>
        public void ResetCIPulseTicksLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIPulseTicksLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Reads CIPulseTicksDigFltrEnable as an int flag.
        /// </summary>
        public void GetCIPulseTicksDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIPulseTicksDigFltrEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the int flag as given.
        /// </summary>
        public void SetCIPulseTicksDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIPulseTicksDigFltrEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTicksDigFltrEnable only.
        /// </summary>
        public void ResetCIPulseTicksDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCIPulseTicksDigFltrEnable(channel);
        }

        /// <summary>
        /// Reads CIPulseTicksDigFltrMinPulseWidth as a double.
        /// </summary>
        public void GetCIPulseTicksDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIPulseTicksDigFltrMinPulseWidth(
                    channel,
                    out data);
        }

        /// <summary>
        /// The width is forwarded unchecked.
        /// </summary>
        public void SetCIPulseTicksDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIPulseTicksDigFltrMinPulseWidth(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIPulseTicksDigFltrMinPulseWidth.
        /// </summary>
        public void ResetCIPulseTicksDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIPulseTicksDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// Reads CIPulseTicksDigFltrTimebaseSrc as a string.
        /// </summary>
        public void GetCIPulseTicksDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIPulseTicksDigFltrTimebaseSrc(
                    channel,
                    out data);
        }

        /// <summary>
        /// The source string is forwarded verbatim.
        /// </summary>
        public void SetCIPulseTicksDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIPulseTicksDigFltrTimebaseSrc(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTicksDigFltrTimebaseSrc through the callee.
        /// </summary>
        public void ResetCIPulseTicksDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIPulseTicksDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// Reads CIPulseTicksDigFltrTimebaseRate as a double.
        /// </summary>
        public void GetCIPulseTicksDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIPulseTicksDigFltrTimebaseRate(
                    channel,
                    out data);
        }

        /// <summary>
        /// The rate is forwarded unchecked.
        /// </summary>
        public void SetCIPulseTicksDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIPulseTicksDigFltrTimebaseRate(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIPulseTicksDigFltrTimebaseRate.
        /// </summary>
        public void ResetCIPulseTicksDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIPulseTicksDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Reads CIPulseTicksDigSyncEnable as an int flag.
        /// </summary>
        public void GetCIPulseTicksDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIPulseTicksDigSyncEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the int flag unchanged.
        /// </summary>
        public void SetCIPulseTicksDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCIPulseTicksDigSyncEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTicksDigSyncEnable through the callee.
        /// </summary>
        public void ResetCIPulseTicksDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCIPulseTicksDigSyncEnable(channel);
        }

        /// <summary>
        /// Reads CIPulseTicksStartEdge as an Edge1 value.
        /// </summary>
        public void GetCIPulseTicksStartEdge(string channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.GetCIPulseTicksStartEdge(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the Edge1 value unchanged.
        /// </summary>
        public void SetCIPulseTicksStartEdge(string channel, NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.SetCIPulseTicksStartEdge(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIPulseTicksStartEdge only.
        /// </summary>
        public void ResetCIPulseTicksStartEdge(string channel)
        {
            Attributes.Channel.ResetCIPulseTicksStartEdge(channel);
        }

        /// <summary>
        /// Starts the CICtrTimebase settings, which pass through in the same way. The source is
        /// read as a string reported by Attributes.Channel.
        /// </summary>
        public void GetCICtrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCICtrTimebaseSrc(
                    channel,
                    out data);
        }

        /// <summary>
        /// The source string is forwarded verbatim. Any check that it agrees with CICtrTimebaseRate
        /// is left to the callee.
        /// </summary>
        public void SetCICtrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCICtrTimebaseSrc(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CICtrTimebaseSrc alone. CICtrTimebaseRate is reset only by its own call.
        /// </summary>
        public void ResetCICtrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCICtrTimebaseSrc(channel);
        }

        /// <summary>
        /// Reads CICtrTimebaseRate as a double, with no rounding here.
        /// </summary>
        public void GetCICtrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCICtrTimebaseRate(
                    channel,
                    out data);
        }

        /// <summary>
        /// The rate is forwarded unchecked. A value of 0.0 reaches the callee as 0.0.
        /// </summary>
        public void SetCICtrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCICtrTimebaseRate(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CICtrTimebaseRate.
        /// </summary>
        public void ResetCICtrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCICtrTimebaseRate(channel);
        }

        /// <summary>
        /// Reads CICtrTimebaseActiveEdge as an Edge1 value.
        /// </summary>
        public void GetCICtrTimebaseActiveEdge(string channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.GetCICtrTimebaseActiveEdge(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the Edge1 value unchanged.
        /// </summary>
        public void SetCICtrTimebaseActiveEdge(string channel, NationalInstruments.DAQmx.Api.Internal.Edge1 data)
        {
            Attributes.Channel.SetCICtrTimebaseActiveEdge(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CICtrTimebaseActiveEdge through the callee.
        /// </summary>
        public void ResetCICtrTimebaseActiveEdge(string channel)
        {
            Attributes.Channel.ResetCICtrTimebaseActiveEdge(channel);
        }

        /// <summary>
        /// Reads CICtrTimebaseDigFltrEnable as an int flag.
        /// </summary>
        public void GetCICtrTimebaseDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCICtrTimebaseDigFltrEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the int flag as given.
        /// </summary>
        public void SetCICtrTimebaseDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCICtrTimebaseDigFltrEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CICtrTimebaseDigFltrEnable only.
        /// </summary>
        public void ResetCICtrTimebaseDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCICtrTimebaseDigFltrEnable(channel);
        }

        /// <summary>
        /// Reads CICtrTimebaseDigFltrMinPulseWidth as a double.
        /// </summary>
        public void GetCICtrTimebaseDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCICtrTimebaseDigFltrMinPulseWidth(
                    channel,
                    out data);
        }

        /// <summary>
        /// The width is forwarded unchecked.
        /// </summary>
        public void SetCICtrTimebaseDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCICtrTimebaseDigFltrMinPulseWidth(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CICtrTimebaseDigFltrMinPulseWidth.
        /// </summary>
        public void ResetCICtrTimebaseDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCICtrTimebaseDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// Reads CICtrTimebaseDigFltrTimebaseSrc as a string.
        /// </summary>
        public void GetCICtrTimebaseDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCICtrTimebaseDigFltrTimebaseSrc(
                    channel,
                    out data);
        }

        /// <summary>
        /// The source string is forwarded verbatim.
        /// </summary>
        public void SetCICtrTimebaseDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCICtrTimebaseDigFltrTimebaseSrc(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CICtrTimebaseDigFltrTimebaseSrc through the callee.
        /// </summary>
        public void ResetCICtrTimebaseDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCICtrTimebaseDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// Reads CICtrTimebaseDigFltrTimebaseRate as a double.
        /// </summary>
        public void GetCICtrTimebaseDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCICtrTimebaseDigFltrTimebaseRate(
                    channel,
                    out data);
        }

        /// <summary>
        /// The rate is forwarded unchecked.
        /// </summary>
        public void SetCICtrTimebaseDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCICtrTimebaseDigFltrTimebaseRate(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CICtrTimebaseDigFltrTimebaseRate.
        /// </summary>
        public void ResetCICtrTimebaseDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCICtrTimebaseDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Reads CICtrTimebaseDigSyncEnable as an int flag.
        /// </summary>
        public void GetCICtrTimebaseDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCICtrTimebaseDigSyncEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the int flag unchanged.
        /// </summary>
        public void SetCICtrTimebaseDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCICtrTimebaseDigSyncEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CICtrTimebaseDigSyncEnable through the callee.
        /// </summary>
        public void ResetCICtrTimebaseDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCICtrTimebaseDigSyncEnable(channel);
        }

        /// <summary>
        /// Reads CIThreshVoltage as a double from Attributes.Channel.
        /// </summary>
        public void GetCIThreshVoltage(string channel, out double data)
        {
            Attributes.Channel.GetCIThreshVoltage(
                    channel,
                    out data);
        }

        /// <summary>
        /// The voltage is forwarded with no limit here. For example, -5.0 reaches the callee as
        /// -5.0.
        /// </summary>
        public void SetCIThreshVoltage(string channel, double data)
        {
            Attributes.Channel.SetCIThreshVoltage(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIThreshVoltage.
        /// </summary>
        public void ResetCIThreshVoltage(string channel)
        {
            Attributes.Channel.ResetCIThreshVoltage(channel);
        }

        /// <summary>
        /// Starts the CIFilter settings. The enable flag is read as an int.
        /// </summary>
        public void GetCIFilterEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIFilterEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the int flag as given. Enabling it does not set CIFilterFreq, CIFilterResponse
        /// or CIFilterOrder.
        /// </summary>
        public void SetCIFilterEnable(string channel, int data)
        {
            Attributes.Channel.SetCIFilterEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIFilterEnable only.
        /// </summary>
        public void ResetCIFilterEnable(string channel)
        {
            Attributes.Channel.ResetCIFilterEnable(channel);
        }

        /// <summary>
        /// Reads CIFilterFreq as a double.
        /// </summary>
        public void GetCIFilterFreq(string channel, out double data)
        {
            Attributes.Channel.GetCIFilterFreq(
                    channel,
                    out data);
        }

        /// <summary>
        /// The frequency is forwarded unchecked.
        /// </summary>
        public void SetCIFilterFreq(string channel, double data)
        {
            Attributes.Channel.SetCIFilterFreq(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIFilterFreq.
        /// </summary>
        public void ResetCIFilterFreq(string channel)
        {
            Attributes.Channel.ResetCIFilterFreq(channel);
        }

        /// <summary>
        /// Reads CIFilterResponse as a FilterResponse1 value.
        /// </summary>
        public void GetCIFilterResponse(string channel, out NationalInstruments.DAQmx.Api.Internal.FilterResponse1 data)
        {
            Attributes.Channel.GetCIFilterResponse(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the FilterResponse1 value without a membership check.
        /// </summary>
        public void SetCIFilterResponse(string channel, NationalInstruments.DAQmx.Api.Internal.FilterResponse1 data)
        {
            Attributes.Channel.SetCIFilterResponse(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIFilterResponse through the callee.
        /// </summary>
        public void ResetCIFilterResponse(string channel)
        {
            Attributes.Channel.ResetCIFilterResponse(channel);
        }

        /// <summary>
        /// The order is a uint, so it cannot be negative. Zero through uint.MaxValue can all be
        /// returned.
        /// </summary>
        public void GetCIFilterOrder(string channel, out uint data)
        {
            Attributes.Channel.GetCIFilterOrder(
                    channel,
                    out data);
        }

        /// <summary>
        /// Any uint, including 0, is forwarded unchanged. Which orders are allowed is decided by
        /// Attributes.Channel.
        /// </summary>
        public void SetCIFilterOrder(string channel, uint data)
        {
            Attributes.Channel.SetCIFilterOrder(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIFilterOrder.
        /// </summary>
        public void ResetCIFilterOrder(string channel)
        {
            Attributes.Channel.ResetCIFilterOrder(channel);
        }

        /// <summary>
        /// CIFilterDelay is offered here only as a Get. It can still be read after the other
        /// CIFilter settings change, and it comes back as a bare double.
        /// </summary>
        public void GetCIFilterDelay(string channel, out double data)
        {
            Attributes.Channel.GetCIFilterDelay(
                    channel,
                    out data);
        }

        /// <summary>
        /// Reads the units for CIFilterDelay as DigitalWidthUnits4. Unlike the delay itself, these
        /// units can also be set and reset below.
        /// </summary>
        public void GetCIFilterDelayUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits4 data)
        {
            Attributes.Channel.GetCIFilterDelayUnits(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the DigitalWidthUnits4 value unchanged. Nothing here converts a delay read
        /// earlier under other units.
        /// </summary>
        public void SetCIFilterDelayUnits(string channel, NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits4 data)
        {
            Attributes.Channel.SetCIFilterDelayUnits(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIFilterDelayUnits through the callee.
        /// </summary>
        public void ResetCIFilterDelayUnits(string channel)
        {
            Attributes.Channel.ResetCIFilterDelayUnits(channel);
        }

        /// <summary>
        /// CICount is offered only as a Get and returned as a uint. Each call asks the callee
        /// again, with no caching here.
        /// </summary>
        public void GetCICount(string channel, out uint data)
        {
            Attributes.Channel.GetCICount(
                    channel,
                    out data);
        }

        /// <summary>
        /// CIOutputState is also offered only as a Get and is returned as a Level1 value from the
        /// callee.
        /// </summary>
        public void GetCIOutputState(string channel, out NationalInstruments.DAQmx.Api.Internal.Level1 data)
        {
            Attributes.Channel.GetCIOutputState(
                    channel,
                    out data);
        }

        /// <summary>
        /// CITCReached is offered only as a Get and comes back as an int flag. This method does not
        /// clear or change it.
        /// </summary>
        public void GetCITCReached(string channel, out int data)
        {
            Attributes.Channel.GetCITCReached(
                    channel,
                    out data);
        }

        /// <summary>
        /// Reads CICtrTimebaseMasterTimebaseDiv as a uint.
        /// </summary>
        public void GetCICtrTimebaseMasterTimebaseDiv(string channel, out uint data)
        {
            Attributes.Channel.GetCICtrTimebaseMasterTimebaseDiv(
                    channel,
                    out data);
        }

        /// <summary>
        /// The divisor is forwarded unchecked, so 0 reaches the callee as 0.
        /// </summary>
        public void SetCICtrTimebaseMasterTimebaseDiv(string channel, uint data)
        {
            Attributes.Channel.SetCICtrTimebaseMasterTimebaseDiv(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CICtrTimebaseMasterTimebaseDiv.
        /// </summary>
        public void ResetCICtrTimebaseMasterTimebaseDiv(string channel)
        {
            Attributes.Channel.ResetCICtrTimebaseMasterTimebaseDiv(channel);
        }

        /// <summary>
        /// Reads CISampClkOverrunBehavior as a SampClkOverrunBehavior value.
        /// </summary>
        public void GetCISampClkOverrunBehavior(string channel, out NationalInstruments.DAQmx.Api.Internal.SampClkOverrunBehavior data)
        {
            Attributes.Channel.GetCISampClkOverrunBehavior(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the enum value unchanged. CISampClkOverrunSentinelVal is a separate setting and
        /// must be set by its own call.
        /// </summary>
        public void SetCISampClkOverrunBehavior(string channel, NationalInstruments.DAQmx.Api.Internal.SampClkOverrunBehavior data)
        {
            Attributes.Channel.SetCISampClkOverrunBehavior(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CISampClkOverrunBehavior only.
        /// </summary>
        public void ResetCISampClkOverrunBehavior(string channel)
        {
            Attributes.Channel.ResetCISampClkOverrunBehavior(channel);
        }

        /// <summary>
        /// Reads CISampClkOverrunSentinelVal as an int.
        /// </summary>
        public void GetCISampClkOverrunSentinelVal(string channel, out int data)
        {
            Attributes.Channel.GetCISampClkOverrunSentinelVal(
                    channel,
                    out data);
        }

        /// <summary>
        /// Any int, negative values included, is forwarded unchanged.
        /// </summary>
        public void SetCISampClkOverrunSentinelVal(string channel, int data)
        {
            Attributes.Channel.SetCISampClkOverrunSentinelVal(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CISampClkOverrunSentinelVal.
        /// </summary>
        public void ResetCISampClkOverrunSentinelVal(string channel)
        {
            Attributes.Channel.ResetCISampClkOverrunSentinelVal(channel);
        }

        /// <summary>
        /// Reads CIDataXferMech as a DataTransferMechanism value.
        /// </summary>
        public void GetCIDataXferMech(string channel, out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data)
        {
            Attributes.Channel.GetCIDataXferMech(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the DataTransferMechanism value unchanged.
        /// </summary>
        public void SetCIDataXferMech(string channel, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data)
        {
            Attributes.Channel.SetCIDataXferMech(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIDataXferMech through the callee.
        /// </summary>
        public void ResetCIDataXferMech(string channel)
        {
            Attributes.Channel.ResetCIDataXferMech(channel);
        }

        /// <summary>
        /// Reads CIDataXferReqCond as an InputDataTransferCondition value.
        /// </summary>
        public void GetCIDataXferReqCond(string channel, out NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition data)
        {
            Attributes.Channel.GetCIDataXferReqCond(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the condition value without a membership check.
        /// </summary>
        public void SetCIDataXferReqCond(string channel, NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition data)
        {
            Attributes.Channel.SetCIDataXferReqCond(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIDataXferReqCond only.
        /// </summary>
        public void ResetCIDataXferReqCond(string channel)
        {
            Attributes.Channel.ResetCIDataXferReqCond(channel);
        }

        /// <summary>
        /// Reads CIUsbXferReqSize as a uint.
        /// </summary>
        public void GetCIUsbXferReqSize(string channel, out uint data)
        {
            Attributes.Channel.GetCIUsbXferReqSize(
                    channel,
                    out data);
        }

        /// <summary>
        /// The size is forwarded unchecked, 0 included. Any alignment or limit is enforced by the
        /// callee.
        /// </summary>
        public void SetCIUsbXferReqSize(string channel, uint data)
        {
            Attributes.Channel.SetCIUsbXferReqSize(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIUsbXferReqSize.
        /// </summary>
        public void ResetCIUsbXferReqSize(string channel)
        {
            Attributes.Channel.ResetCIUsbXferReqSize(channel);
        }

        /// <summary>
        /// Reads CIUsbXferReqCount as a uint.
        /// </summary>
        public void GetCIUsbXferReqCount(string channel, out uint data)
        {
            Attributes.Channel.GetCIUsbXferReqCount(
                    channel,
                    out data);
        }

        /// <summary>
        /// The count is forwarded unchanged. It is a separate setting from CIUsbXferReqSize.
        /// </summary>
        public void SetCIUsbXferReqCount(string channel, uint data)
        {
            Attributes.Channel.SetCIUsbXferReqCount(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIUsbXferReqCount through the callee.
        /// </summary>
        public void ResetCIUsbXferReqCount(string channel)
        {
            Attributes.Channel.ResetCIUsbXferReqCount(channel);
        }

        /// <summary>
        /// Reads CIMemMapEnable as an int flag.
        /// </summary>
        public void GetCIMemMapEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIMemMapEnable(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the int flag as given.
        /// </summary>
        public void SetCIMemMapEnable(string channel, int data)
        {
            Attributes.Channel.SetCIMemMapEnable(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIMemMapEnable only.
        /// </summary>
        public void ResetCIMemMapEnable(string channel)
        {
            Attributes.Channel.ResetCIMemMapEnable(channel);
        }

        /// <summary>
        /// CINumPossiblyInvalidSamps is offered only as a Get and returned as a uint exactly as the
        /// callee reports it.
        /// </summary>
        public void GetCINumPossiblyInvalidSamps(string channel, out uint data)
        {
            Attributes.Channel.GetCINumPossiblyInvalidSamps(
                    channel,
                    out data);
        }

        /// <summary>
        /// Reads CIDupCountPrevent as an int flag.
        /// </summary>
        public void GetCIDupCountPrevent(string channel, out int data)
        {
            Attributes.Channel.GetCIDupCountPrevent(
                    channel,
                    out data);
        }

        /// <summary>
        /// Forwards the int flag unchanged.
        /// </summary>
        public void SetCIDupCountPrevent(string channel, int data)
        {
            Attributes.Channel.SetCIDupCountPrevent(
                    channel,
                    data);
        }

        /// <summary>
        /// Resets CIDupCountPrevent through the callee.
        /// </summary>
        public void ResetCIDupCountPrevent(string channel)
        {
            Attributes.Channel.ResetCIDupCountPrevent(channel);
        }

        /// <summary>
        /// Reads CIPrescaler as a uint.
        /// </summary>
        public void GetCIPrescaler(string channel, out uint data)
        {
            Attributes.Channel.GetCIPrescaler(
                    channel,
                    out data);
        }

        /// <summary>
        /// The prescaler is forwarded as given. For example, 8 reaches Attributes.Channel as 8, and
        /// unsupported values are rejected there if at all.
        /// </summary>
        public void SetCIPrescaler(string channel, uint data)
        {
            Attributes.Channel.SetCIPrescaler(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIPrescaler.
        /// </summary>
        public void ResetCIPrescaler(string channel)
        {
            Attributes.Channel.ResetCIPrescaler(channel);
        }

        /// <summary>
        /// Reads CIMaxMeasPeriod as a double.
        /// </summary>
        public void GetCIMaxMeasPeriod(string channel, out double data)
        {
            Attributes.Channel.GetCIMaxMeasPeriod(
                    channel,
                    out data);
        }

        /// <summary>
        /// The period is forwarded unchecked, so zero or negative values reach the callee.
        /// </summary>
        public void SetCIMaxMeasPeriod(string channel, double data)
        {
            Attributes.Channel.SetCIMaxMeasPeriod(
                    channel,
                    data);
        }

        /// <summary>
        /// Forwards the reset of CIMaxMeasPeriod.
        /// </summary>
        public void ResetCIMaxMeasPeriod(string channel)
        {
            Attributes.Channel.ResetCIMaxMeasPeriod(channel);
        }

        /// <summary>
        /// COOutputType is the only CO-prefixed member in this code. It is offered only as a Get,
        /// forwarded to Attributes.Channel like the rest.
        /// </summary>
        public void GetCOOutputType(string channel, out NationalInstruments.DAQmx.Api.Internal.COOutputType data)
        {
            Attributes.Channel.GetCOOutputType(
                    channel,
                    out data);
        }
    }
}
