/*
 * Implements IDaqCal so that each calibration call can be redirected to code chosen by the caller
 * at run time. For every interface method there is a matching public delegate type and a settable
 * property of that type, and the explicit interface method forwards its arguments unchanged to
 * whatever delegate the property holds. An unset property makes the call do nothing, and out
 * parameters then come back as zero or null. The class keeps no state of its own beyond these
 * properties, so no call order is enforced and no call affects another. The Action alias points at
 * the DAQmx internal Action type rather than System.Action, which the System import would
 * otherwise also bring into scope.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;
using Action = NationalInstruments.DAQmx.Api.Internal.Action;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    /// <summary>
    /// Each interface member is implemented explicitly, so the public property and the IDaqCal
    /// method can share a name; code holding a DaqCal reference sees only the properties, and the
    /// forwarding methods run only through an IDaqCal reference.
    /// </summary>
    internal class DaqCal : IDaqCal
    {
        #region ESeriesCalAdjust

        /// <summary>
        /// The delegate's parameter list matches IDaqCal.ESeriesCalAdjust exactly, so the stored
        /// handler receives the same referenceVoltage the caller passed, with no conversion.
        /// </summary>
        public delegate void ESeriesCalAdjustDelegate(double referenceVoltage);

        /// <summary>
        /// The property starts out null, so until a handler is assigned, calls through the
        /// interface do nothing; assigning null again restores that no-op behaviour.
        /// </summary>
        public ESeriesCalAdjustDelegate ESeriesCalAdjust { get; set; }

        /// <summary>
        /// The call runs synchronously on the caller's thread, and any exception thrown by the
        /// handler reaches the caller unchanged, because nothing here catches it.
        /// </summary>
        void IDaqCal.ESeriesCalAdjust(double referenceVoltage)
        {
            // Without this check, invoking an unset delegate would throw NullReferenceException;
            // with it, an unconfigured call quietly returns.
            if (ESeriesCalAdjust != null)
            {
                // If the property holds a combined delegate built with +, every handler in its
                // invocation list runs in order with the same referenceVoltage.
                ESeriesCalAdjust(referenceVoltage);
            }
        }

        #endregion ESeriesCalAdjust

        #region MSeriesCalAdjust

        /// <summary>
        /// The signature is a copy of the ESeries one, but the delegate type is distinct, so a
        /// handler built for one cannot be assigned to the other without wrapping it in a lambda or
        /// a new delegate.
        /// </summary>
        public delegate void MSeriesCalAdjustDelegate(double referenceVoltage);

        public MSeriesCalAdjustDelegate MSeriesCalAdjust { get; set; }

        /// <summary>
        /// Forwards to MSeriesCalAdjust only; the other series properties are not consulted, so
        /// configuring the E, S or X series handler has no effect on this call.
        /// </summary>
        void IDaqCal.MSeriesCalAdjust(double referenceVoltage)
        {
            if (MSeriesCalAdjust != null)
            {
                MSeriesCalAdjust(referenceVoltage);
            }
        }

        #endregion MSeriesCalAdjust

        #region SSeriesCalAdjust

        /// <summary>
        /// A lambda such as v =&gt; seen = v can be assigned to SSeriesCalAdjust to record the
        /// reference voltage that the code under call passes in.
        /// </summary>
        public delegate void SSeriesCalAdjustDelegate(double referenceVoltage);

        public SSeriesCalAdjustDelegate SSeriesCalAdjust { get; set; }

        /// <summary>
        /// Null check followed by invocation, the same pattern every forwarding method in this
        /// class uses; nothing is returned, and nothing is logged on the no-op path.
        /// </summary>
        void IDaqCal.SSeriesCalAdjust(double referenceVoltage)
        {
            if (SSeriesCalAdjust != null)
            {
                SSeriesCalAdjust(referenceVoltage);
            }
        }

        #endregion SSeriesCalAdjust

        #region SCBaseboardCalAdjust

        /// <summary>
        /// The SCBaseboard handler takes the single referenceVoltage argument, just as the series
        /// handlers above do.
        /// </summary>
        public delegate void SCBaseboardCalAdjustDelegate(double referenceVoltage);

        public SCBaseboardCalAdjustDelegate SCBaseboardCalAdjust { get; set; }

        /// <summary>
        /// The argument is passed straight through, so special values such as NaN or infinity reach
        /// the handler as given; no range check happens here.
        /// </summary>
        void IDaqCal.SCBaseboardCalAdjust(double referenceVoltage)
        {
            if (SCBaseboardCalAdjust != null)
            {
                SCBaseboardCalAdjust(referenceVoltage);
            }
        }

        #endregion SCBaseboardCalAdjust

        #region AOSeriesCalAdjust

        /// <summary>
        /// Delegate for the AO series adjustment; like the others it returns void, so the handler
        /// can only report back through captured variables or by throwing.
        /// </summary>
        public delegate void AOSeriesCalAdjustDelegate(double referenceVoltage);

        public AOSeriesCalAdjustDelegate AOSeriesCalAdjust { get; set; }

        /// <summary>
        /// When AOSeriesCalAdjust is unset the call returns at once, which lets a caller leave any
        /// calibration step it does not care about unconfigured.
        /// </summary>
        void IDaqCal.AOSeriesCalAdjust(double referenceVoltage)
        {
            if (AOSeriesCalAdjust != null)
            {
                AOSeriesCalAdjust(referenceVoltage);
            }
        }

        #endregion AOSeriesCalAdjust

        #region XSeriesCalAdjust

        /// <summary>
        /// XSeries handler mirrors IDaqCal.XSeriesCalAdjust; replacing the property with a new
        /// handler discards the previous one unless the two were combined.
        /// </summary>
        public delegate void XSeriesCalAdjustDelegate(double referenceVoltage);

        public XSeriesCalAdjustDelegate XSeriesCalAdjust { get; set; }

        /// <summary>
        /// Reads the property once for the check and once for the call, so the handler that runs is
        /// the one stored at the moment of the call.
        /// </summary>
        void IDaqCal.XSeriesCalAdjust(double referenceVoltage)
        {
            if (XSeriesCalAdjust != null)
            {
                XSeriesCalAdjust(referenceVoltage);
            }
        }

        #endregion XSeriesCalAdjust

        #region CloseExtCal

        /// <summary>
        /// Action here resolves through the file's alias to the DAQmx internal Action type, not
        /// System.Action, so the handler receives that value unchanged.
        /// </summary>
        public delegate void CloseExtCalDelegate(Action action);

        public CloseExtCalDelegate CloseExtCal { get; set; }

        /// <summary>
        /// The action value is forwarded without inspection; whatever distinguishes one action from
        /// another is left entirely to the assigned handler.
        /// </summary>
        void IDaqCal.CloseExtCal(Action action)
        {
            if (CloseExtCal != null)
            {
                CloseExtCal(action);
            }
        }

        #endregion CloseExtCal

        #region DSASetCalTemp

        /// <summary>
        /// Temperature setter delegate; the double is handed over as received, with no unit
        /// conversion and no bounds check in this class.
        /// </summary>
        public delegate void DSASetCalTempDelegate(double temperature);

        public DSASetCalTempDelegate DSASetCalTemp { get; set; }

        /// <summary>
        /// With no DSASetCalTemp handler the temperature is simply dropped; nothing keeps it for
        /// later calls.
        /// </summary>
        void IDaqCal.DSASetCalTemp(double temperature)
        {
            if (DSASetCalTemp != null)
            {
                DSASetCalTemp(temperature);
            }
        }

        #endregion DSASetCalTemp

        #region AdjustDSAAICal

        /// <summary>
        /// Single-argument DSA analog input adjustment; the Ex and gain-and-coupling variants below
        /// use separate properties and are not routed through this one.
        /// </summary>
        public delegate void AdjustDSAAICalDelegate(double referenceVoltage);

        public AdjustDSAAICalDelegate AdjustDSAAICal { get; set; }

        /// <summary>
        /// Calling AdjustDSAAICal never triggers AdjustDSAAICalEx or
        /// AdjustDSAAICalWithGainAndCoupling; each interface method maps to its own property only.
        /// </summary>
        void IDaqCal.AdjustDSAAICal(double referenceVoltage)
        {
            if (AdjustDSAAICal != null)
            {
                AdjustDSAAICal(referenceVoltage);
            }
        }

        #endregion AdjustDSAAICal

        #region AdjustDSAAICalEx

        /// <summary>
        /// Adds an int inputsShorted after referenceVoltage; the int is forwarded as is, so any
        /// nonzero or negative value reaches the handler without being normalised to a flag.
        /// </summary>
        public delegate void AdjustDSAAICalExDelegate(double referenceVoltage, int inputsShorted);

        public AdjustDSAAICalExDelegate AdjustDSAAICalEx { get; set; }

        /// <summary>
        /// Both arguments keep their order when forwarded, so a handler must take referenceVoltage
        /// first and inputsShorted second.
        /// </summary>
        void IDaqCal.AdjustDSAAICalEx(double referenceVoltage, int inputsShorted)
        {
            if (AdjustDSAAICalEx != null)
            {
                AdjustDSAAICalEx(referenceVoltage, inputsShorted);
            }
        }

        #endregion AdjustDSAAICalEx

        #region AdjustDSAAICalWithGainAndCoupling

        /// <summary>
        /// The order here is coupling, gain, referenceVoltage, with referenceVoltage last, unlike
        /// the earlier DSA methods where it comes first; the handler must follow this order.
        /// </summary>
        public delegate void AdjustDSAAICalWithGainAndCouplingDelegate(Coupling1 coupling, double gain, double referenceVoltage);

        public AdjustDSAAICalWithGainAndCouplingDelegate AdjustDSAAICalWithGainAndCoupling { get; set; }

        /// <summary>
        /// The Coupling1 value is passed unchecked, so even a value outside the enum's named
        /// members reaches the handler.
        /// </summary>
        void IDaqCal.AdjustDSAAICalWithGainAndCoupling(Coupling1 coupling, double gain, double referenceVoltage)
        {
            if (AdjustDSAAICalWithGainAndCoupling != null)
            {
                AdjustDSAAICalWithGainAndCoupling(coupling, gain, referenceVoltage);
            }
        }

        #endregion AdjustDSAAICalWithGainAndCoupling

        #region AdjustDSAAOCal

        /// <summary>
        /// Six parameters in the order channel, requested low, actual low, requested high, actual
        /// high, gain setting; the handler must declare them in the same order, since the four
        /// doubles cannot be told apart by type.
        /// </summary>
        public delegate void AdjustDSAAOCalDelegate(uint channel, double requestedLowVoltage, double actualLowVoltage, double requestedHighVoltage, double actualHighVoltage, double gainSetting);

        public AdjustDSAAOCalDelegate AdjustDSAAOCal { get; set; }

        /// <summary>
        /// channel is a uint, so negative channel numbers cannot occur; the value is passed on as
        /// received, with no range check.
        /// </summary>
        void IDaqCal.AdjustDSAAOCal(uint channel, double requestedLowVoltage, double actualLowVoltage, double requestedHighVoltage, double actualHighVoltage, double gainSetting)
        {
            if (AdjustDSAAOCal != null)
            {
                AdjustDSAAOCal(channel, requestedLowVoltage, actualLowVoltage, requestedHighVoltage, actualHighVoltage, gainSetting);
            }
        }

        #endregion AdjustDSAAOCal

        #region Adjust4610Cal

        /// <summary>
        /// Takes one channel name plus gain and offset; channelName goes to the handler without
        /// checks, so null or empty strings reach it unchanged.
        /// </summary>
        public delegate void Adjust4610CalDelegate(string channelName, double gain, double offset);

        public Adjust4610CalDelegate Adjust4610Cal { get; set; }

        /// <summary>
        /// gain and offset keep their positions, so a handler written as (name, offset, gain) would
        /// silently swap them; the compiler cannot catch that because both are double.
        /// </summary>
        void IDaqCal.Adjust4610Cal(string channelName, double gain, double offset)
        {
            if (Adjust4610Cal != null)
            {
                Adjust4610Cal(channelName, gain, offset);
            }
        }

        #endregion Adjust4610Cal

        #region AdjustDSATimebaseCal

        /// <summary>
        /// Timebase adjustment receives a frequency rather than a voltage, but like the others it
        /// is a plain double forwarded unchanged.
        /// </summary>
        public delegate void AdjustDSATimebaseCalDelegate(double referenceFrequency);

        public AdjustDSATimebaseCalDelegate AdjustDSATimebaseCal { get; set; }

        /// <summary>
        /// Separate from AdjustDSAAOTimebaseCal and AdjustTIOTimebaseCal; setting one of those
        /// properties does not affect this call.
        /// </summary>
        void IDaqCal.AdjustDSATimebaseCal(double referenceFrequency)
        {
            if (AdjustDSATimebaseCal != null)
            {
                AdjustDSATimebaseCal(referenceFrequency);
            }
        }

        #endregion AdjustDSATimebaseCal

        #region AdjustDSAAOTimebaseCal

        /// <summary>
        /// The out int lets a handler report back to the caller; it is the only Adjust delegate
        /// here that returns a value this way.
        /// </summary>
        public delegate void AdjustDSAAOTimebaseCalDelegate(double measuredFrequency, out int calComplete);

        public AdjustDSAAOTimebaseCalDelegate AdjustDSAAOTimebaseCal { get; set; }

        /// <summary>
        /// An out parameter must be assigned before the method returns, so the default is written
        /// first and the handler, if any, overwrites it.
        /// </summary>
        void IDaqCal.AdjustDSAAOTimebaseCal(double measuredFrequency, out int calComplete)
        {
            // Unconfigured calls therefore report calComplete = 0; a caller waiting for a nonzero
            // value would keep waiting if no handler is set.
            calComplete = 0;
            if (AdjustDSAAOTimebaseCal != null)
            {
                // With a combined delegate, each handler assigns calComplete in turn and the
                // caller sees the value written by the last one in the invocation list.
                AdjustDSAAOTimebaseCal(measuredFrequency, out calComplete);
            }
        }

        #endregion AdjustDSAAOTimebaseCal

        #region SetupDSAAOTimebaseCal

        /// <summary>
        /// The setup delegate has only an out parameter, so its only observable effect besides side
        /// effects in the handler is the frequency it hands back.
        /// </summary>
        public delegate void SetupDSAAOTimebaseCalDelegate(out double expectedFrequency);

        public SetupDSAAOTimebaseCalDelegate SetupDSAAOTimebaseCal { get; set; }

        void IDaqCal.SetupDSAAOTimebaseCal(out double expectedFrequency)
        {
            // Default of 0 covers the no-handler case; a caller that divides by expectedFrequency
            // would divide by zero when no handler is set.
            expectedFrequency = 0;
            if (SetupDSAAOTimebaseCal != null)
            {
                // The handler has to assign expectedFrequency itself, since C# requires every out
                // parameter to be set before the handler returns.
                SetupDSAAOTimebaseCal(out expectedFrequency);
            }
        }

        #endregion SetupDSAAOTimebaseCal

        #region Get4463AdjustPoints

        /// <summary>
        /// Inputs come first and the out array last; the array's length and contents are decided
        /// entirely by the handler.
        /// </summary>
        public delegate void Get4463AdjustPointsDelegate(CalibrationTerminalConfig terminalConfig, double gain, out double[] adjustmentPoints);

        public Get4463AdjustPointsDelegate Get4463AdjustPoints { get; set; }

        /// <summary>
        /// Returns the handler's array itself, not a copy, so later changes to its elements by
        /// either side are seen by the other.
        /// </summary>
        void IDaqCal.Get4463AdjustPoints(CalibrationTerminalConfig terminalConfig, double gain, out double[] adjustmentPoints)
        {
            // Null rather than an empty array is the result when no handler is configured, so a
            // caller that enumerates the points must check for null first.
            adjustmentPoints = null;
            if (Get4463AdjustPoints != null)
            {
                Get4463AdjustPoints(terminalConfig, gain, out adjustmentPoints);
            }
        }

        #endregion Get4463AdjustPoints

        #region Adjust4463Cal

        /// <summary>
        /// channelNames is a single string, so a list of channels travels as one value; this class
        /// does not split or validate it.
        /// </summary>
        public delegate void Adjust4463CalDelegate(string channelNames, double referenceVoltage);

        public Adjust4463CalDelegate Adjust4463Cal { get; set; }

        /// <summary>
        /// Nothing links this to Get4463AdjustPoints or Setup4463Cal; a handler that needs data
        /// from those calls must capture it through shared variables.
        /// </summary>
        void IDaqCal.Adjust4463Cal(string channelNames, double referenceVoltage)
        {
            if (Adjust4463Cal != null)
            {
                Adjust4463Cal(channelNames, referenceVoltage);
            }
        }

        #endregion Adjust4463Cal

        #region Setup4463Cal

        /// <summary>
        /// Setup for the 4463 takes channel names, a terminal configuration, a gain and an output
        /// voltage, forwarded in that order.
        /// </summary>
        public delegate void Setup4463CalDelegate(string channelNames, CalibrationTerminalConfig terminalConfig, double gain, double outputVoltage);

        public Setup4463CalDelegate Setup4463Cal { get; set; }

        /// <summary>
        /// The CalibrationTerminalConfig value goes through unchanged, matching the type that
        /// Get4463AdjustPoints also receives.
        /// </summary>
        void IDaqCal.Setup4463Cal(string channelNames, CalibrationTerminalConfig terminalConfig, double gain, double outputVoltage)
        {
            if (Setup4463Cal != null)
            {
                Setup4463Cal(channelNames, terminalConfig, gain, outputVoltage);
            }
        }

        #endregion Setup4463Cal

        #region Setup4480Cal

        /// <summary>
        /// The 4480 setup takes a CalibrationMode2 value, a different enum type from the
        /// CalibrationMode1 used by the 4339 setup below.
        /// </summary>
        public delegate void Setup4480CalDelegate(string channelNames, CalibrationMode2 calMode);

        public Setup4480CalDelegate Setup4480Cal { get; set; }

        /// <summary>
        /// With no Setup4480Cal handler the call returns without effect.
        /// </summary>
        void IDaqCal.Setup4480Cal(string channelNames, CalibrationMode2 calMode)
        {
            if (Setup4480Cal != null)
            {
                Setup4480Cal(channelNames, calMode);
            }
        }

        #endregion Setup4480Cal

        #region AdjustTIOTimebaseCal

        /// <summary>
        /// Timebase adjustment with one frequency argument, handled by its own property separate
        /// from the DSA timebase calls.
        /// </summary>
        public delegate void AdjustTIOTimebaseCalDelegate(double referenceFrequency);

        public AdjustTIOTimebaseCalDelegate AdjustTIOTimebaseCal { get; set; }

        /// <summary>
        /// The frequency is forwarded exactly as received, zero and negative values included.
        /// </summary>
        void IDaqCal.AdjustTIOTimebaseCal(double referenceFrequency)
        {
            if (AdjustTIOTimebaseCal != null)
            {
                AdjustTIOTimebaseCal(referenceFrequency);
            }
        }

        #endregion AdjustTIOTimebaseCal

        #region Adjust4204Cal

        /// <summary>
        /// trackHoldEnabled arrives as an int rather than a bool, and the handler gets the raw
        /// integer.
        /// </summary>
        public delegate void Adjust4204CalDelegate(string channelNames, double lowPassFreq, int trackHoldEnabled, double inputVal);

        public Adjust4204CalDelegate Adjust4204Cal { get; set; }

        /// <summary>
        /// Four arguments in a fixed order: channelNames, lowPassFreq, trackHoldEnabled, inputVal.
        /// </summary>
        void IDaqCal.Adjust4204Cal(string channelNames, double lowPassFreq, int trackHoldEnabled, double inputVal)
        {
            if (Adjust4204Cal != null)
            {
                Adjust4204Cal(channelNames, lowPassFreq, trackHoldEnabled, inputVal);
            }
        }

        #endregion Adjust4204Cal

        #region Adjust4220Cal

        /// <summary>
        /// The 4220, 4224 and 4225 delegates share the shape (channelNames, gain, inputVal) but are
        /// distinct types, each with its own property.
        /// </summary>
        public delegate void Adjust4220CalDelegate(string channelNames, double gain, double inputVal);

        public Adjust4220CalDelegate Adjust4220Cal { get; set; }

        /// <summary>
        /// Forwards only to Adjust4220Cal; a handler set on Adjust4224Cal or Adjust4225Cal is not
        /// called here.
        /// </summary>
        void IDaqCal.Adjust4220Cal(string channelNames, double gain, double inputVal)
        {
            if (Adjust4220Cal != null)
            {
                Adjust4220Cal(channelNames, gain, inputVal);
            }
        }

        #endregion Adjust4220Cal

        #region Adjust4224Cal

        /// <summary>
        /// Same parameter layout as the 4220 delegate; a single method can be assigned to all three
        /// properties if the same behaviour is wanted.
        /// </summary>
        public delegate void Adjust4224CalDelegate(string channelNames, double gain, double inputVal);

        public Adjust4224CalDelegate Adjust4224Cal { get; set; }

        /// <summary>
        /// With no handler the gain and input value are discarded.
        /// </summary>
        void IDaqCal.Adjust4224Cal(string channelNames, double gain, double inputVal)
        {
            if (Adjust4224Cal != null)
            {
                Adjust4224Cal(channelNames, gain, inputVal);
            }
        }

        #endregion Adjust4224Cal

        #region Adjust4225Cal

        /// <summary>
        /// Last of the three (channelNames, gain, inputVal) delegates.
        /// </summary>
        public delegate void Adjust4225CalDelegate(string channelNames, double gain, double inputVal);

        public Adjust4225CalDelegate Adjust4225Cal { get; set; }

        /// <summary>
        /// The handler runs synchronously, so the call returns only after the handler finishes.
        /// </summary>
        void IDaqCal.Adjust4225Cal(string channelNames, double gain, double inputVal)
        {
            if (Adjust4225Cal != null)
            {
                Adjust4225Cal(channelNames, gain, inputVal);
            }
        }

        #endregion Adjust4225Cal

        #region Setup433xCal

        /// <summary>
        /// The 433x setup passes an excitation voltage along with the channel names.
        /// </summary>
        public delegate void Setup433xCalDelegate(string channelNames, double excitationVoltage);

        public Setup433xCalDelegate Setup433xCal { get; set; }

        /// <summary>
        /// No validation of excitationVoltage happens here; whatever the caller passes is what the
        /// handler sees.
        /// </summary>
        void IDaqCal.Setup433xCal(string channelNames, double excitationVoltage)
        {
            if (Setup433xCal != null)
            {
                Setup433xCal(channelNames, excitationVoltage);
            }
        }

        #endregion Setup433xCal

        #region Adjust433xCal

        /// <summary>
        /// The 433x adjustment takes two doubles followed by a ShuntElementLocation; refVoltage
        /// comes before refExcitation.
        /// </summary>
        public delegate void Adjust433xCalDelegate(double refVoltage, double refExcitation, ShuntElementLocation shuntLocation);

        public Adjust433xCalDelegate Adjust433xCal { get; set; }

        /// <summary>
        /// No channel names appear here, unlike in Setup433xCal, so a handler that needs them must
        /// keep them from the setup call itself.
        /// </summary>
        void IDaqCal.Adjust433xCal(double refVoltage, double refExcitation, ShuntElementLocation shuntLocation)
        {
            if (Adjust433xCal != null)
            {
                Adjust433xCal(refVoltage, refExcitation, shuntLocation);
            }
        }

        #endregion Adjust433xCal

        #region Setup4339Cal

        /// <summary>
        /// Five parameters in a fixed order; note that rangeMax comes before rangeMin here, the
        /// reverse of the Setup4302 to 4305 delegates.
        /// </summary>
        public delegate void Setup4339CalDelegate(string channelNames, CalibrationMode1 calMode, double rangeMax, double rangeMin, double excitationVoltage);

        public Setup4339CalDelegate Setup4339Cal { get; set; }

        /// <summary>
        /// Because rangeMax and rangeMin are both double, a handler that declares them in the
        /// opposite order compiles but reads them swapped.
        /// </summary>
        void IDaqCal.Setup4339Cal(string channelNames, CalibrationMode1 calMode, double rangeMax, double rangeMin, double excitationVoltage)
        {
            if (Setup4339Cal != null)
            {
                Setup4339Cal(channelNames, calMode, rangeMax, rangeMin, excitationVoltage);
            }
        }

        #endregion Setup4339Cal

        #region Adjust4339Cal

        /// <summary>
        /// Single refVoltage adjustment, the same shape as the 4300, 4302 to 4305, 4309 and 4310
        /// delegates, each with its own property.
        /// </summary>
        public delegate void Adjust4339CalDelegate(double refVoltage);

        public Adjust4339CalDelegate Adjust4339Cal { get; set; }

        /// <summary>
        /// Returns without effect when Adjust4339Cal is unset.
        /// </summary>
        void IDaqCal.Adjust4339Cal(double refVoltage)
        {
            if (Adjust4339Cal != null)
            {
                Adjust4339Cal(refVoltage);
            }
        }

        #endregion Adjust4339Cal

        #region Get4339CalAdjustPoints

        /// <summary>
        /// Only an out parameter, so whatever adjustment points exist come entirely from the
        /// handler.
        /// </summary>
        public delegate void Get4339CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get4339CalAdjustPointsDelegate Get4339CalAdjustPoints { get; set; }

        /// <summary>
        /// Assigns null first to satisfy the out rule; the handler's array replaces it when one is
        /// configured.
        /// </summary>
        void IDaqCal.Get4339CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get4339CalAdjustPoints != null)
            {
                // If the handler throws, the exception propagates and the caller never receives
                // the null default, because the out value is discarded with the failed call.
                Get4339CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get4339CalAdjustPoints

        #region Adjust4300Cal

        /// <summary>
        /// 4300 adjustment delegate taking the single reference voltage.
        /// </summary>
        public delegate void Adjust4300CalDelegate(double refVoltage);

        public Adjust4300CalDelegate Adjust4300Cal { get; set; }

        /// <summary>
        /// Forwarded unchanged to Adjust4300Cal; no setup or points call is involved.
        /// </summary>
        void IDaqCal.Adjust4300Cal(double refVoltage)
        {
            if (Adjust4300Cal != null)
            {
                Adjust4300Cal(refVoltage);
            }
        }

        #endregion Adjust4300Cal

        #region Setup4302Cal

        /// <summary>
        /// Range is given as rangeMin then rangeMax, an order shared by the 4303, 4304 and 4305
        /// setup delegates.
        /// </summary>
        public delegate void Setup4302CalDelegate(string channelNames, double rangeMin, double rangeMax);

        public Setup4302CalDelegate Setup4302Cal { get; set; }

        /// <summary>
        /// A reversed range, with min above max, is passed through without being checked or
        /// swapped.
        /// </summary>
        void IDaqCal.Setup4302Cal(string channelNames, double rangeMin, double rangeMax)
        {
            if (Setup4302Cal != null)
            {
                Setup4302Cal(channelNames, rangeMin, rangeMax);
            }
        }

        #endregion Setup4302Cal

        #region Get4302CalAdjustPoints

        /// <summary>
        /// The points getter for the 4302 has no input arguments, so it cannot depend on the range
        /// given to Setup4302Cal unless the handler remembers that range.
        /// </summary>
        public delegate void Get4302CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get4302CalAdjustPointsDelegate Get4302CalAdjustPoints { get; set; }

        /// <summary>
        /// Yields null when Get4302CalAdjustPoints is unset.
        /// </summary>
        void IDaqCal.Get4302CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get4302CalAdjustPoints != null)
            {
                Get4302CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get4302CalAdjustPoints

        #region Adjust4302Cal

        /// <summary>
        /// Reference voltage adjustment for the 4302.
        /// </summary>
        public delegate void Adjust4302CalDelegate(double refVoltage);

        public Adjust4302CalDelegate Adjust4302Cal { get; set; }

        /// <summary>
        /// The handler runs only if it has been assigned; the refVoltage is not stored otherwise.
        /// </summary>
        void IDaqCal.Adjust4302Cal(double refVoltage)
        {
            if (Adjust4302Cal != null)
            {
                Adjust4302Cal(refVoltage);
            }
        }

        #endregion Adjust4302Cal

        #region Setup4303Cal

        /// <summary>
        /// Same (channelNames, rangeMin, rangeMax) layout as Setup4302Cal.
        /// </summary>
        public delegate void Setup4303CalDelegate(string channelNames, double rangeMin, double rangeMax);

        public Setup4303CalDelegate Setup4303Cal { get; set; }

        /// <summary>
        /// Calls only Setup4303Cal; the 4302, 4304 and 4305 setups are unaffected.
        /// </summary>
        void IDaqCal.Setup4303Cal(string channelNames, double rangeMin, double rangeMax)
        {
            if (Setup4303Cal != null)
            {
                Setup4303Cal(channelNames, rangeMin, rangeMax);
            }
        }

        #endregion Setup4303Cal

        #region Get4303CalAdjustPoints

        /// <summary>
        /// No-input getter returning the 4303 adjustment points through the out array.
        /// </summary>
        public delegate void Get4303CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get4303CalAdjustPointsDelegate Get4303CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns the handler's array reference, or null when no handler is configured.
        /// </summary>
        void IDaqCal.Get4303CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get4303CalAdjustPoints != null)
            {
                Get4303CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get4303CalAdjustPoints

        #region Adjust4303Cal

        /// <summary>
        /// Single refVoltage delegate for the 4303.
        /// </summary>
        public delegate void Adjust4303CalDelegate(double refVoltage);

        public Adjust4303CalDelegate Adjust4303Cal { get; set; }

        /// <summary>
        /// Like its siblings, a silent no-op when unset.
        /// </summary>
        void IDaqCal.Adjust4303Cal(double refVoltage)
        {
            if (Adjust4303Cal != null)
            {
                Adjust4303Cal(refVoltage);
            }
        }

        #endregion Adjust4303Cal

        #region Setup4304Cal

        /// <summary>
        /// 4304 setup, with the same range ordering as the other 430x setups.
        /// </summary>
        public delegate void Setup4304CalDelegate(string channelNames, double rangeMin, double rangeMax);

        public Setup4304CalDelegate Setup4304Cal { get; set; }

        /// <summary>
        /// channelNames, rangeMin and rangeMax are forwarded in declaration order.
        /// </summary>
        void IDaqCal.Setup4304Cal(string channelNames, double rangeMin, double rangeMax)
        {
            if (Setup4304Cal != null)
            {
                Setup4304Cal(channelNames, rangeMin, rangeMax);
            }
        }

        #endregion Setup4304Cal

        #region Get4304CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 4304.
        /// </summary>
        public delegate void Get4304CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get4304CalAdjustPointsDelegate Get4304CalAdjustPoints { get; set; }

        /// <summary>
        /// The null default means an unconfigured call gives the caller no points array at all.
        /// </summary>
        void IDaqCal.Get4304CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get4304CalAdjustPoints != null)
            {
                Get4304CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get4304CalAdjustPoints

        #region Adjust4304Cal

        /// <summary>
        /// 4304 adjustment delegate with a single double.
        /// </summary>
        public delegate void Adjust4304CalDelegate(double refVoltage);

        public Adjust4304CalDelegate Adjust4304Cal { get; set; }

        /// <summary>
        /// Forwards the double with no bounds check.
        /// </summary>
        void IDaqCal.Adjust4304Cal(double refVoltage)
        {
            if (Adjust4304Cal != null)
            {
                Adjust4304Cal(refVoltage);
            }
        }

        #endregion Adjust4304Cal

        #region Setup4305Cal

        /// <summary>
        /// 4305 setup delegate, the last of the 430x range setups.
        /// </summary>
        public delegate void Setup4305CalDelegate(string channelNames, double rangeMin, double rangeMax);

        public Setup4305CalDelegate Setup4305Cal { get; set; }

        /// <summary>
        /// A null channelNames is passed on rather than rejected.
        /// </summary>
        void IDaqCal.Setup4305Cal(string channelNames, double rangeMin, double rangeMax)
        {
            if (Setup4305Cal != null)
            {
                Setup4305Cal(channelNames, rangeMin, rangeMax);
            }
        }

        #endregion Setup4305Cal

        #region Get4305CalAdjustPoints

        /// <summary>
        /// The 4305 points come only from the handler.
        /// </summary>
        public delegate void Get4305CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get4305CalAdjustPointsDelegate Get4305CalAdjustPoints { get; set; }

        /// <summary>
        /// The out value is set to null first, then replaced by the handler's array when
        /// Get4305CalAdjustPoints is set.
        /// </summary>
        void IDaqCal.Get4305CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get4305CalAdjustPoints != null)
            {
                Get4305CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get4305CalAdjustPoints

        #region Adjust4305Cal

        /// <summary>
        /// Reference voltage adjustment for the 4305.
        /// </summary>
        public delegate void Adjust4305CalDelegate(double refVoltage);

        public Adjust4305CalDelegate Adjust4305Cal { get; set; }

        /// <summary>
        /// Calls Adjust4305Cal only when it is set.
        /// </summary>
        void IDaqCal.Adjust4305Cal(double refVoltage)
        {
            if (Adjust4305Cal != null)
            {
                Adjust4305Cal(refVoltage);
            }
        }

        #endregion Adjust4305Cal

        #region Adjust4309Cal

        /// <summary>
        /// The 4309 has only an adjustment delegate here, with no matching setup or points member
        /// in this class.
        /// </summary>
        public delegate void Adjust4309CalDelegate(double refVoltage);

        public Adjust4309CalDelegate Adjust4309Cal { get; set; }

        /// <summary>
        /// The refVoltage is forwarded or, if no handler is set, ignored.
        /// </summary>
        void IDaqCal.Adjust4309Cal(double refVoltage)
        {
            if (Adjust4309Cal != null)
            {
                Adjust4309Cal(refVoltage);
            }
        }

        #endregion Adjust4309Cal

        #region Adjust4310Cal

        /// <summary>
        /// 4310 adjustment, the same shape as 4309, with no setup or points counterpart in this
        /// class.
        /// </summary>
        public delegate void Adjust4310CalDelegate(double refVoltage);

        public Adjust4310CalDelegate Adjust4310Cal { get; set; }

        /// <summary>
        /// No-op when Adjust4310Cal is null.
        /// </summary>
        void IDaqCal.Adjust4310Cal(double refVoltage)
        {
            if (Adjust4310Cal != null)
            {
                Adjust4310Cal(refVoltage);
            }
        }

        #endregion Adjust4310Cal

        #region Adjust4353Cal

        /// <summary>
        /// Takes one reference value for the given channels; compare Adjust4357Cal, which takes an
        /// array.
        /// </summary>
        public delegate void Adjust4353CalDelegate(string channelNames, double refVal);

        public Adjust4353CalDelegate Adjust4353Cal { get; set; }

        /// <summary>
        /// channelNames and refVal go through in order without checks.
        /// </summary>
        void IDaqCal.Adjust4353Cal(string channelNames, double refVal)
        {
            if (Adjust4353Cal != null)
            {
                Adjust4353Cal(channelNames, refVal);
            }
        }

        #endregion Adjust4353Cal

        #region Adjust4357Cal

        /// <summary>
        /// refVals is an array, so the handler receives the caller's array itself; changes it makes
        /// to the elements are visible to the caller after the call.
        /// </summary>
        public delegate void Adjust4357CalDelegate(string channelNames, double[] refVals);

        public Adjust4357CalDelegate Adjust4357Cal { get; set; }

        /// <summary>
        /// A null or empty refVals array reaches the handler as is; this class neither checks its
        /// length nor copies it.
        /// </summary>
        void IDaqCal.Adjust4357Cal(string channelNames, double[] refVals)
        {
            if (Adjust4357Cal != null)
            {
                Adjust4357Cal(channelNames, refVals);
            }
        }

        #endregion Adjust4357Cal

        #region Setup4322Cal

        /// <summary>
        /// The output type comes between the channel names and the output value; the same
        /// CalibrationOutputChannelType is taken by Get4322CalAdjustPoints.
        /// </summary>
        public delegate void Setup4322CalDelegate(string channelNames, CalibrationOutputChannelType outputType, double outputVal);

        public Setup4322CalDelegate Setup4322Cal { get; set; }

        /// <summary>
        /// Forwards to Setup4322Cal only; the points getter and the adjustment stay independent.
        /// </summary>
        void IDaqCal.Setup4322Cal(string channelNames, CalibrationOutputChannelType outputType, double outputVal)
        {
            if (Setup4322Cal != null)
            {
                Setup4322Cal(channelNames, outputType, outputVal);
            }
        }

        #endregion Setup4322Cal

        #region Adjust4322Cal

        /// <summary>
        /// 4322 adjustment with one reference value per call.
        /// </summary>
        public delegate void Adjust4322CalDelegate(string channelNames, double refVal);

        public Adjust4322CalDelegate Adjust4322Cal { get; set; }

        /// <summary>
        /// With no handler, the reference value is dropped.
        /// </summary>
        void IDaqCal.Adjust4322Cal(string channelNames, double refVal)
        {
            if (Adjust4322Cal != null)
            {
                Adjust4322Cal(channelNames, refVal);
            }
        }

        #endregion Adjust4322Cal

        #region Get4322CalAdjustPoints

        /// <summary>
        /// The getter takes an output type, so a handler can return a different point set per type
        /// by branching on it.
        /// </summary>
        public delegate void Get4322CalAdjustPointsDelegate(CalibrationOutputChannelType outputType, out double[] adjustmentPoints);

        public Get4322CalAdjustPointsDelegate Get4322CalAdjustPoints { get; set; }

        /// <summary>
        /// The outputType is passed on even though this method itself never branches on it.
        /// </summary>
        void IDaqCal.Get4322CalAdjustPoints(CalibrationOutputChannelType outputType, out double[] adjustmentPoints)
        {
            // Null default for the no-handler case, the same as the other array getters.
            adjustmentPoints = null;
            if (Get4322CalAdjustPoints != null)
            {
                Get4322CalAdjustPoints(outputType, out adjustmentPoints);
            }
        }

        #endregion Get4322CalAdjustPoints

        #region ConnectSCExpressCalAccChans

        /// <summary>
        /// Both arguments are plain strings forwarded unchanged; their format is left to the
        /// handler.
        /// </summary>
        public delegate void ConnectSCExpressCalAccChansDelegate(string channelNames, string connection);

        public ConnectSCExpressCalAccChansDelegate ConnectSCExpressCalAccChans { get; set; }

        /// <summary>
        /// The connect and disconnect properties are separate, so nothing tracks whether a
        /// connection is open; disconnect can be called without a prior connect.
        /// </summary>
        void IDaqCal.ConnectSCExpressCalAccChans(string channelNames, string connection)
        {
            if (ConnectSCExpressCalAccChans != null)
            {
                ConnectSCExpressCalAccChans(channelNames, connection);
            }
        }

        #endregion ConnectSCExpressCalAccChans

        #region DisconnectSCExpressCalAccChans

        /// <summary>
        /// The only parameterless delegate in the class, so any handler can only act on captured
        /// state.
        /// </summary>
        public delegate void DisconnectSCExpressCalAccChansDelegate();

        public DisconnectSCExpressCalAccChansDelegate DisconnectSCExpressCalAccChans { get; set; }

        /// <summary>
        /// Returns immediately when DisconnectSCExpressCalAccChans is unset.
        /// </summary>
        void IDaqCal.DisconnectSCExpressCalAccChans()
        {
            if (DisconnectSCExpressCalAccChans != null)
            {
                DisconnectSCExpressCalAccChans();
            }
        }

        #endregion DisconnectSCExpressCalAccChans

        #region SetSCExpressCalAccBridgeOutput

        /// <summary>
        /// voltsPerVolt is forwarded unchanged as a single double.
        /// </summary>
        public delegate void SetSCExpressCalAccBridgeOutputDelegate(double voltsPerVolt);

        public SetSCExpressCalAccBridgeOutputDelegate SetSCExpressCalAccBridgeOutput { get; set; }

        /// <summary>
        /// Its handler is independent of the connect and disconnect handlers; the call succeeds
        /// even if no connection call came first.
        /// </summary>
        void IDaqCal.SetSCExpressCalAccBridgeOutput(double voltsPerVolt)
        {
            if (SetSCExpressCalAccBridgeOutput != null)
            {
                SetSCExpressCalAccBridgeOutput(voltsPerVolt);
            }
        }

        #endregion SetSCExpressCalAccBridgeOutput

        #region FieldDAQSetCalTemp

        /// <summary>
        /// The same temperature-setting shape as DSASetCalTemp and CSeriesSetCalTemp, but stored in
        /// its own property.
        /// </summary>
        public delegate void FieldDAQSetCalTempDelegate(double temperature);

        public FieldDAQSetCalTempDelegate FieldDAQSetCalTemp { get; set; }

        /// <summary>
        /// A value set here is not shared with the other temperature calls; each only reaches its
        /// own handler.
        /// </summary>
        void IDaqCal.FieldDAQSetCalTemp(double temperature)
        {
            if (FieldDAQSetCalTemp != null)
            {
                FieldDAQSetCalTemp(temperature);
            }
        }

        #endregion FieldDAQSetCalTemp

        #region Get11601CalAdjustPoints

        /// <summary>
        /// Unlike most getters, this one returns a single double through out, and a bufferSize
        /// argument follows it; the same shape is used for 11603, 11605, 11613, 11614 and 11634.
        /// </summary>
        public delegate void Get11601CalAdjustPointsDelegate(out double adjustmentPoints, uint bufferSize);

        public Get11601CalAdjustPointsDelegate Get11601CalAdjustPoints { get; set; }

        /// <summary>
        /// bufferSize is handed to the handler but not used here; nothing ties the single out
        /// double to that size.
        /// </summary>
        void IDaqCal.Get11601CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
        {
            // The no-handler result is 0.0 rather than null, because the out type is a value type.
            adjustmentPoints = 0;
            if (Get11601CalAdjustPoints != null)
            {
                // The argument order puts the out parameter first, so the handler's signature must
                // start with out double.
                Get11601CalAdjustPoints(out adjustmentPoints, bufferSize);
            }
        }

        #endregion Get11601CalAdjustPoints

        #region Adjust11601Cal

        /// <summary>
        /// The 11601 adjustment takes channel names and one value, like most C Series adjustments
        /// below.
        /// </summary>
        public delegate void Adjust11601CalDelegate(string channelNames, double value);

        public Adjust11601CalDelegate Adjust11601Cal { get; set; }

        /// <summary>
        /// No-op when Adjust11601Cal is unset.
        /// </summary>
        void IDaqCal.Adjust11601Cal(string channelNames, double value)
        {
            if (Adjust11601Cal != null)
            {
                Adjust11601Cal(channelNames, value);
            }
        }

        #endregion Adjust11601Cal

        #region Get11603CalAdjustPoints

        /// <summary>
        /// Scalar-out getter with bufferSize, matching the 11601 one.
        /// </summary>
        public delegate void Get11603CalAdjustPointsDelegate(out double adjustmentPoints, uint bufferSize);

        public Get11603CalAdjustPointsDelegate Get11603CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns 0 for adjustmentPoints when no handler is set; otherwise the handler's value.
        /// </summary>
        void IDaqCal.Get11603CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
        {
            adjustmentPoints = 0;
            if (Get11603CalAdjustPoints != null)
            {
                Get11603CalAdjustPoints(out adjustmentPoints, bufferSize);
            }
        }

        #endregion Get11603CalAdjustPoints

        #region Adjust11603Cal

        /// <summary>
        /// Channel names plus one double for the 11603.
        /// </summary>
        public delegate void Adjust11603CalDelegate(string channelNames, double value);

        public Adjust11603CalDelegate Adjust11603Cal { get; set; }

        /// <summary>
        /// Arguments reach the handler in the same order.
        /// </summary>
        void IDaqCal.Adjust11603Cal(string channelNames, double value)
        {
            if (Adjust11603Cal != null)
            {
                Adjust11603Cal(channelNames, value);
            }
        }

        #endregion Adjust11603Cal

        #region Setup11605Cal

        /// <summary>
        /// This setup takes only a range, with no channel names, so a handler cannot tell which
        /// channels it applies to from the arguments alone.
        /// </summary>
        public delegate void Setup11605CalDelegate(double rangeMin, double rangeMax);

        public Setup11605CalDelegate Setup11605Cal { get; set; }

        /// <summary>
        /// rangeMin then rangeMax are forwarded, with no check that min is below max.
        /// </summary>
        void IDaqCal.Setup11605Cal(double rangeMin, double rangeMax)
        {
            if (Setup11605Cal != null)
            {
                Setup11605Cal(rangeMin, rangeMax);
            }
        }

        #endregion Setup11605Cal

        #region Get11605CalAdjustPoints

        /// <summary>
        /// Getter for the 11605 using the scalar-out and bufferSize pattern.
        /// </summary>
        public delegate void Get11605CalAdjustPointsDelegate(out double adjustmentPoints, uint bufferSize);

        public Get11605CalAdjustPointsDelegate Get11605CalAdjustPoints { get; set; }

        /// <summary>
        /// Zero default, replaced by the handler's value when one is set.
        /// </summary>
        void IDaqCal.Get11605CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
        {
            adjustmentPoints = 0;
            if (Get11605CalAdjustPoints != null)
            {
                Get11605CalAdjustPoints(out adjustmentPoints, bufferSize);
            }
        }

        #endregion Get11605CalAdjustPoints

        #region Adjust11605Cal

        /// <summary>
        /// 11605 adjustment delegate.
        /// </summary>
        public delegate void Adjust11605CalDelegate(string channelNames, double value);

        public Adjust11605CalDelegate Adjust11605Cal { get; set; }

        /// <summary>
        /// Forwards channelNames and value, or does nothing.
        /// </summary>
        void IDaqCal.Adjust11605Cal(string channelNames, double value)
        {
            if (Adjust11605Cal != null)
            {
                Adjust11605Cal(channelNames, value);
            }
        }

        #endregion Adjust11605Cal

        #region Get11613CalAdjustPoints

        /// <summary>
        /// Scalar-out getter for the 11613; there is no setup member for this number.
        /// </summary>
        public delegate void Get11613CalAdjustPointsDelegate(out double adjustmentPoints, uint bufferSize);

        public Get11613CalAdjustPointsDelegate Get11613CalAdjustPoints { get; set; }

        /// <summary>
        /// bufferSize is forwarded untouched and only the handler can act on it.
        /// </summary>
        void IDaqCal.Get11613CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
        {
            adjustmentPoints = 0;
            if (Get11613CalAdjustPoints != null)
            {
                Get11613CalAdjustPoints(out adjustmentPoints, bufferSize);
            }
        }

        #endregion Get11613CalAdjustPoints

        #region Adjust11613Cal

        /// <summary>
        /// Adjustment delegate for the 11613.
        /// </summary>
        public delegate void Adjust11613CalDelegate(string channelNames, double value);

        public Adjust11613CalDelegate Adjust11613Cal { get; set; }

        /// <summary>
        /// Silent no-op when Adjust11613Cal is null.
        /// </summary>
        void IDaqCal.Adjust11613Cal(string channelNames, double value)
        {
            if (Adjust11613Cal != null)
            {
                Adjust11613Cal(channelNames, value);
            }
        }

        #endregion Adjust11613Cal

        #region Get11614CalAdjustPoints

        /// <summary>
        /// Scalar-out getter for the 11614.
        /// </summary>
        public delegate void Get11614CalAdjustPointsDelegate(out double adjustmentPoints, uint bufferSize);

        public Get11614CalAdjustPointsDelegate Get11614CalAdjustPoints { get; set; }

        /// <summary>
        /// Writes 0 first, then lets the handler assign the real value.
        /// </summary>
        void IDaqCal.Get11614CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
        {
            adjustmentPoints = 0;
            if (Get11614CalAdjustPoints != null)
            {
                Get11614CalAdjustPoints(out adjustmentPoints, bufferSize);
            }
        }

        #endregion Get11614CalAdjustPoints

        #region Adjust11614Cal

        /// <summary>
        /// Adjustment delegate for the 11614.
        /// </summary>
        public delegate void Adjust11614CalDelegate(string channelNames, double value);

        public Adjust11614CalDelegate Adjust11614Cal { get; set; }

        /// <summary>
        /// The call does not depend on Get11614CalAdjustPoints having been called first.
        /// </summary>
        void IDaqCal.Adjust11614Cal(string channelNames, double value)
        {
            if (Adjust11614Cal != null)
            {
                Adjust11614Cal(channelNames, value);
            }
        }

        #endregion Adjust11614Cal

        #region Setup11634Cal

        /// <summary>
        /// Range-only setup, shaped like Setup11605Cal.
        /// </summary>
        public delegate void Setup11634CalDelegate(double rangeMin, double rangeMax);

        public Setup11634CalDelegate Setup11634Cal { get; set; }

        /// <summary>
        /// Forwards rangeMin and rangeMax, or returns when no handler is set.
        /// </summary>
        void IDaqCal.Setup11634Cal(double rangeMin, double rangeMax)
        {
            if (Setup11634Cal != null)
            {
                Setup11634Cal(rangeMin, rangeMax);
            }
        }

        #endregion Setup11634Cal

        #region Get11634CalAdjustPoints

        /// <summary>
        /// Scalar-out getter for the 11634.
        /// </summary>
        public delegate void Get11634CalAdjustPointsDelegate(out double adjustmentPoints, uint bufferSize);

        public Get11634CalAdjustPointsDelegate Get11634CalAdjustPoints { get; set; }

        /// <summary>
        /// Zero is what a caller gets when Get11634CalAdjustPoints is unset.
        /// </summary>
        void IDaqCal.Get11634CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
        {
            adjustmentPoints = 0;
            if (Get11634CalAdjustPoints != null)
            {
                Get11634CalAdjustPoints(out adjustmentPoints, bufferSize);
            }
        }

        #endregion Get11634CalAdjustPoints

        #region Adjust11634Cal

        /// <summary>
        /// Adjustment delegate for the 11634.
        /// </summary>
        public delegate void Adjust11634CalDelegate(string channelNames, double value);

        public Adjust11634CalDelegate Adjust11634Cal { get; set; }

        /// <summary>
        /// The value is passed through as the caller's double.
        /// </summary>
        void IDaqCal.Adjust11634Cal(string channelNames, double value)
        {
            if (Adjust11634Cal != null)
            {
                Adjust11634Cal(channelNames, value);
            }
        }

        #endregion Adjust11634Cal

        #region Setup11637Cal

        /// <summary>
        /// bridgeConfig is a plain int here rather than the BridgeConfiguration1 enum used by
        /// Setup9219Cal, so any integer reaches the handler.
        /// </summary>
        public delegate void Setup11637CalDelegate(string channelNames, int bridgeConfig, double voltageExcitation);

        public Setup11637CalDelegate Setup11637Cal { get; set; }

        /// <summary>
        /// Three arguments in order: channelNames, bridgeConfig, voltageExcitation.
        /// </summary>
        void IDaqCal.Setup11637Cal(string channelNames, int bridgeConfig, double voltageExcitation)
        {
            if (Setup11637Cal != null)
            {
                Setup11637Cal(channelNames, bridgeConfig, voltageExcitation);
            }
        }

        #endregion Setup11637Cal

        #region Adjust11637Cal

        /// <summary>
        /// Four doubles in a fixed order (value, actualReading, asFoundGainError,
        /// asFoundOffsetError); a handler that reorders them compiles but misreads them.
        /// </summary>
        public delegate void Adjust11637CalDelegate(double value, double actualReading, double asFoundGainError, double asFoundOffsetError);

        public Adjust11637CalDelegate Adjust11637Cal { get; set; }

        /// <summary>
        /// No channel names are passed, so a handler that needs them must keep them from
        /// Setup11637Cal.
        /// </summary>
        void IDaqCal.Adjust11637Cal(double value, double actualReading, double asFoundGainError, double asFoundOffsetError)
        {
            if (Adjust11637Cal != null)
            {
                Adjust11637Cal(value, actualReading, asFoundGainError, asFoundOffsetError);
            }
        }

        #endregion Adjust11637Cal

        #region Get9201CalAdjustPoints

        /// <summary>
        /// Array-out getter without inputs, the common shape for most of the C Series points
        /// getters that follow.
        /// </summary>
        public delegate void Get9201CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9201CalAdjustPointsDelegate Get9201CalAdjustPoints { get; set; }

        /// <summary>
        /// The array comes back as the handler's own reference, not a copy.
        /// </summary>
        void IDaqCal.Get9201CalAdjustPoints(out double[] adjustmentPoints)
        {
            // Null is the result when Get9201CalAdjustPoints is not set.
            adjustmentPoints = null;
            if (Get9201CalAdjustPoints != null)
            {
                Get9201CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9201CalAdjustPoints

        #region CSeriesSetCalTemp

        /// <summary>
        /// The C Series temperature call stores nothing here and only forwards to its handler.
        /// </summary>
        public delegate void CSeriesSetCalTempDelegate(double temperature);

        public CSeriesSetCalTempDelegate CSeriesSetCalTemp { get; set; }

        /// <summary>
        /// Not linked to the 9201 members around it; it reaches only CSeriesSetCalTemp.
        /// </summary>
        void IDaqCal.CSeriesSetCalTemp(double temperature)
        {
            if (CSeriesSetCalTemp != null)
            {
                CSeriesSetCalTemp(temperature);
            }
        }

        #endregion CSeriesSetCalTemp

        #region Adjust9201Cal

        /// <summary>
        /// Channel names plus one value, the usual C Series adjustment shape.
        /// </summary>
        public delegate void Adjust9201CalDelegate(string channelNames, double value);

        public Adjust9201CalDelegate Adjust9201Cal { get; set; }

        /// <summary>
        /// Forwarded in order, or ignored when no handler is set.
        /// </summary>
        void IDaqCal.Adjust9201Cal(string channelNames, double value)
        {
            if (Adjust9201Cal != null)
            {
                Adjust9201Cal(channelNames, value);
            }
        }

        #endregion Adjust9201Cal

        #region Get9202CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9202.
        /// </summary>
        public delegate void Get9202CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9202CalAdjustPointsDelegate Get9202CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default, then the handler's array if one is configured.
        /// </summary>
        void IDaqCal.Get9202CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9202CalAdjustPoints != null)
            {
                Get9202CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9202CalAdjustPoints

        #region Adjust9202Cal

        /// <summary>
        /// 9202 adjustment delegate.
        /// </summary>
        public delegate void Adjust9202CalDelegate(string channelNames, double value);

        public Adjust9202CalDelegate Adjust9202Cal { get; set; }

        /// <summary>
        /// Returns at once when Adjust9202Cal is null.
        /// </summary>
        void IDaqCal.Adjust9202Cal(string channelNames, double value)
        {
            if (Adjust9202Cal != null)
            {
                Adjust9202Cal(channelNames, value);
            }
        }

        #endregion Adjust9202Cal

        #region Get9203CalAdjustPoints

        /// <summary>
        /// The 9203 getter takes a range first, so a handler can return different points for each
        /// range it is given.
        /// </summary>
        public delegate void Get9203CalAdjustPointsDelegate(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        public Get9203CalAdjustPointsDelegate Get9203CalAdjustPoints { get; set; }

        /// <summary>
        /// rangeMin and rangeMax are forwarded in order ahead of the out array.
        /// </summary>
        void IDaqCal.Get9203CalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
        {
            // Null is returned for any range when no handler is configured.
            adjustmentPoints = null;
            if (Get9203CalAdjustPoints != null)
            {
                Get9203CalAdjustPoints(rangeMin, rangeMax, out adjustmentPoints);
            }
        }

        #endregion Get9203CalAdjustPoints

        #region Adjust9203GainCal

        /// <summary>
        /// The gain adjustment repeats the range as well as the value, so the handler sees which
        /// range the value belongs to.
        /// </summary>
        public delegate void Adjust9203GainCalDelegate(string channelNames, double rangeMin, double rangeMax, double value);

        public Adjust9203GainCalDelegate Adjust9203GainCal { get; set; }

        /// <summary>
        /// Four arguments in order: channelNames, rangeMin, rangeMax, value.
        /// </summary>
        void IDaqCal.Adjust9203GainCal(string channelNames, double rangeMin, double rangeMax, double value)
        {
            if (Adjust9203GainCal != null)
            {
                Adjust9203GainCal(channelNames, rangeMin, rangeMax, value);
            }
        }

        #endregion Adjust9203GainCal

        #region Adjust9203OffsetCal

        /// <summary>
        /// The offset adjustment has no value argument, only channels and range.
        /// </summary>
        public delegate void Adjust9203OffsetCalDelegate(string channelNames, double rangeMin, double rangeMax);

        public Adjust9203OffsetCalDelegate Adjust9203OffsetCal { get; set; }

        /// <summary>
        /// Separate from Adjust9203GainCal; calling one never runs the other's handler.
        /// </summary>
        void IDaqCal.Adjust9203OffsetCal(string channelNames, double rangeMin, double rangeMax)
        {
            if (Adjust9203OffsetCal != null)
            {
                Adjust9203OffsetCal(channelNames, rangeMin, rangeMax);
            }
        }

        #endregion Adjust9203OffsetCal

        #region Adjust9205Cal

        /// <summary>
        /// Takes only a value, with no channel names, like the 9206 delegate below.
        /// </summary>
        public delegate void Adjust9205CalDelegate(double value);

        public Adjust9205CalDelegate Adjust9205Cal { get; set; }

        /// <summary>
        /// The value is forwarded unchanged to Adjust9205Cal.
        /// </summary>
        void IDaqCal.Adjust9205Cal(double value)
        {
            if (Adjust9205Cal != null)
            {
                Adjust9205Cal(value);
            }
        }

        #endregion Adjust9205Cal

        #region Adjust9206Cal

        /// <summary>
        /// Value-only adjustment for the 9206.
        /// </summary>
        public delegate void Adjust9206CalDelegate(double value);

        public Adjust9206CalDelegate Adjust9206Cal { get; set; }

        /// <summary>
        /// No-op when Adjust9206Cal is unset.
        /// </summary>
        void IDaqCal.Adjust9206Cal(double value)
        {
            if (Adjust9206Cal != null)
            {
                Adjust9206Cal(value);
            }
        }

        #endregion Adjust9206Cal

        #region Get9207CalAdjustPoints

        /// <summary>
        /// The getter takes channel names, so a handler may return different points per channel
        /// string.
        /// </summary>
        public delegate void Get9207CalAdjustPointsDelegate(string channelNames, out double[] adjustmentPoints);

        public Get9207CalAdjustPointsDelegate Get9207CalAdjustPoints { get; set; }

        /// <summary>
        /// channelNames is forwarded even though this method never reads it.
        /// </summary>
        void IDaqCal.Get9207CalAdjustPoints(string channelNames, out double[] adjustmentPoints)
        {
            // Null out value when no handler is set.
            adjustmentPoints = null;
            if (Get9207CalAdjustPoints != null)
            {
                Get9207CalAdjustPoints(channelNames, out adjustmentPoints);
            }
        }

        #endregion Get9207CalAdjustPoints

        #region Adjust9207GainCal

        /// <summary>
        /// Gain adjustment with channel names and one value.
        /// </summary>
        public delegate void Adjust9207GainCalDelegate(string channelNames, double value);

        public Adjust9207GainCalDelegate Adjust9207GainCal { get; set; }

        /// <summary>
        /// Does not call Adjust9207OffsetCal; gain and offset steps are fully separate.
        /// </summary>
        void IDaqCal.Adjust9207GainCal(string channelNames, double value)
        {
            if (Adjust9207GainCal != null)
            {
                Adjust9207GainCal(channelNames, value);
            }
        }

        #endregion Adjust9207GainCal

        #region Adjust9207OffsetCal

        /// <summary>
        /// Offset adjustment taking only channel names.
        /// </summary>
        public delegate void Adjust9207OffsetCalDelegate(string channelNames);

        public Adjust9207OffsetCalDelegate Adjust9207OffsetCal { get; set; }

        /// <summary>
        /// With no handler set, the channel names are ignored.
        /// </summary>
        void IDaqCal.Adjust9207OffsetCal(string channelNames)
        {
            if (Adjust9207OffsetCal != null)
            {
                Adjust9207OffsetCal(channelNames);
            }
        }

        #endregion Adjust9207OffsetCal

        #region Get9208CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9208.
        /// </summary>
        public delegate void Get9208CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9208CalAdjustPointsDelegate Get9208CalAdjustPoints { get; set; }

        /// <summary>
        /// The handler's array, or null when none is configured.
        /// </summary>
        void IDaqCal.Get9208CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9208CalAdjustPoints != null)
            {
                Get9208CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9208CalAdjustPoints

        #region Adjust9208GainCal

        /// <summary>
        /// 9208 gain adjustment.
        /// </summary>
        public delegate void Adjust9208GainCalDelegate(string channelNames, double value);

        public Adjust9208GainCalDelegate Adjust9208GainCal { get; set; }

        /// <summary>
        /// Forwards channelNames and value in order.
        /// </summary>
        void IDaqCal.Adjust9208GainCal(string channelNames, double value)
        {
            if (Adjust9208GainCal != null)
            {
                Adjust9208GainCal(channelNames, value);
            }
        }

        #endregion Adjust9208GainCal

        #region Adjust9208OffsetCal

        /// <summary>
        /// 9208 offset adjustment with channel names only.
        /// </summary>
        public delegate void Adjust9208OffsetCalDelegate(string channelNames);

        public Adjust9208OffsetCalDelegate Adjust9208OffsetCal { get; set; }

        /// <summary>
        /// No-op when Adjust9208OffsetCal is null.
        /// </summary>
        void IDaqCal.Adjust9208OffsetCal(string channelNames)
        {
            if (Adjust9208OffsetCal != null)
            {
                Adjust9208OffsetCal(channelNames);
            }
        }

        #endregion Adjust9208OffsetCal

        #region Get9209CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9209.
        /// </summary>
        public delegate void Get9209CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9209CalAdjustPointsDelegate Get9209CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default, overwritten by the handler.
        /// </summary>
        void IDaqCal.Get9209CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9209CalAdjustPoints != null)
            {
                Get9209CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9209CalAdjustPoints

        #region Adjust9209GainCal

        /// <summary>
        /// Passes an InputTermCfg2 terminal configuration between the channel names and the value.
        /// </summary>
        public delegate void Adjust9209GainCalDelegate(string channelNames, InputTermCfg2 terminalConfig, double value);

        public Adjust9209GainCalDelegate Adjust9209GainCal { get; set; }

        /// <summary>
        /// The enum value is forwarded without checking that it is a defined member.
        /// </summary>
        void IDaqCal.Adjust9209GainCal(string channelNames, InputTermCfg2 terminalConfig, double value)
        {
            if (Adjust9209GainCal != null)
            {
                Adjust9209GainCal(channelNames, terminalConfig, value);
            }
        }

        #endregion Adjust9209GainCal

        #region Adjust9209OffsetCal

        /// <summary>
        /// 9209 offset adjustment with channel names only.
        /// </summary>
        public delegate void Adjust9209OffsetCalDelegate(string channelNames);

        public Adjust9209OffsetCalDelegate Adjust9209OffsetCal { get; set; }

        /// <summary>
        /// Returns without effect when Adjust9209OffsetCal is unset.
        /// </summary>
        void IDaqCal.Adjust9209OffsetCal(string channelNames)
        {
            if (Adjust9209OffsetCal != null)
            {
                Adjust9209OffsetCal(channelNames);
            }
        }

        #endregion Adjust9209OffsetCal

        #region Adjust9210Cal

        /// <summary>
        /// The 9210 and 9211 have adjustment delegates but no getters or setups in this class.
        /// </summary>
        public delegate void Adjust9210CalDelegate(string channelNames, double value);

        public Adjust9210CalDelegate Adjust9210Cal { get; set; }

        /// <summary>
        /// channelNames and value reach Adjust9210Cal unchanged.
        /// </summary>
        void IDaqCal.Adjust9210Cal(string channelNames, double value)
        {
            if (Adjust9210Cal != null)
            {
                Adjust9210Cal(channelNames, value);
            }
        }

        #endregion Adjust9210Cal

        #region Adjust9211Cal

        /// <summary>
        /// Adjustment delegate for the 9211.
        /// </summary>
        public delegate void Adjust9211CalDelegate(string channelNames, double value);

        public Adjust9211CalDelegate Adjust9211Cal { get; set; }

        /// <summary>
        /// Silent when Adjust9211Cal is null.
        /// </summary>
        void IDaqCal.Adjust9211Cal(string channelNames, double value)
        {
            if (Adjust9211Cal != null)
            {
                Adjust9211Cal(channelNames, value);
            }
        }

        #endregion Adjust9211Cal

        #region Get9212CalAdjustPoints

        /// <summary>
        /// The 9212 getter takes channel names, like the 9207 and 9214 getters.
        /// </summary>
        public delegate void Get9212CalAdjustPointsDelegate(string channelNames, out double[] adjustmentPoints);

        public Get9212CalAdjustPointsDelegate Get9212CalAdjustPoints { get; set; }

        /// <summary>
        /// The handler's array is returned by reference.
        /// </summary>
        void IDaqCal.Get9212CalAdjustPoints(string channelNames, out double[] adjustmentPoints)
        {
            // Null when Get9212CalAdjustPoints is unset.
            adjustmentPoints = null;
            if (Get9212CalAdjustPoints != null)
            {
                Get9212CalAdjustPoints(channelNames, out adjustmentPoints);
            }
        }

        #endregion Get9212CalAdjustPoints

        #region Adjust9212Cal

        /// <summary>
        /// Adjustment delegate for the 9212.
        /// </summary>
        public delegate void Adjust9212CalDelegate(string channelNames, double value);

        public Adjust9212CalDelegate Adjust9212Cal { get; set; }

        /// <summary>
        /// Forwarded in order or ignored.
        /// </summary>
        void IDaqCal.Adjust9212Cal(string channelNames, double value)
        {
            if (Adjust9212Cal != null)
            {
                Adjust9212Cal(channelNames, value);
            }
        }

        #endregion Adjust9212Cal

        #region Get9213CalAdjustPoints

        /// <summary>
        /// Range-in getter for the 9213, the same shape as the 9203 getter.
        /// </summary>
        public delegate void Get9213CalAdjustPointsDelegate(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        public Get9213CalAdjustPointsDelegate Get9213CalAdjustPoints { get; set; }

        /// <summary>
        /// Passes rangeMin and rangeMax ahead of the out array.
        /// </summary>
        void IDaqCal.Get9213CalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
        {
            // Null is returned whenever no handler is set, whatever the range.
            adjustmentPoints = null;
            if (Get9213CalAdjustPoints != null)
            {
                Get9213CalAdjustPoints(rangeMin, rangeMax, out adjustmentPoints);
            }
        }

        #endregion Get9213CalAdjustPoints

        #region Adjust9213Cal

        /// <summary>
        /// The adjustment repeats the range along with the value, like Adjust9203GainCal.
        /// </summary>
        public delegate void Adjust9213CalDelegate(string channelNames, double rangeMin, double rangeMax, double value);

        public Adjust9213CalDelegate Adjust9213Cal { get; set; }

        /// <summary>
        /// Four arguments forwarded in declaration order.
        /// </summary>
        void IDaqCal.Adjust9213Cal(string channelNames, double rangeMin, double rangeMax, double value)
        {
            if (Adjust9213Cal != null)
            {
                Adjust9213Cal(channelNames, rangeMin, rangeMax, value);
            }
        }

        #endregion Adjust9213Cal

        #region Get9214CalAdjustPoints

        /// <summary>
        /// Channel-based getter for the 9214.
        /// </summary>
        public delegate void Get9214CalAdjustPointsDelegate(string channelNames, out double[] adjustmentPoints);

        public Get9214CalAdjustPointsDelegate Get9214CalAdjustPoints { get; set; }

        /// <summary>
        /// channelNames goes to the handler; the out array comes back from it.
        /// </summary>
        void IDaqCal.Get9214CalAdjustPoints(string channelNames, out double[] adjustmentPoints)
        {
            // Null default for the no-handler case.
            adjustmentPoints = null;
            if (Get9214CalAdjustPoints != null)
            {
                Get9214CalAdjustPoints(channelNames, out adjustmentPoints);
            }
        }

        #endregion Get9214CalAdjustPoints

        #region Adjust9214Cal

        /// <summary>
        /// Adjustment delegate for the 9214.
        /// </summary>
        public delegate void Adjust9214CalDelegate(string channelNames, double value);

        public Adjust9214CalDelegate Adjust9214Cal { get; set; }

        /// <summary>
        /// No-op when Adjust9214Cal is null.
        /// </summary>
        void IDaqCal.Adjust9214Cal(string channelNames, double value)
        {
            if (Adjust9214Cal != null)
            {
                Adjust9214Cal(channelNames, value);
            }
        }

        #endregion Adjust9214Cal

        #region Get9215CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9215.
        /// </summary>
        public delegate void Get9215CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9215CalAdjustPointsDelegate Get9215CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns the handler's array or null.
        /// </summary>
        void IDaqCal.Get9215CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9215CalAdjustPoints != null)
            {
                Get9215CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9215CalAdjustPoints

        #region Adjust9215Cal

        /// <summary>
        /// 9215 adjustment delegate.
        /// </summary>
        public delegate void Adjust9215CalDelegate(string channelNames, double value);

        public Adjust9215CalDelegate Adjust9215Cal { get; set; }

        /// <summary>
        /// Forwards channelNames and value.
        /// </summary>
        void IDaqCal.Adjust9215Cal(string channelNames, double value)
        {
            if (Adjust9215Cal != null)
            {
                Adjust9215Cal(channelNames, value);
            }
        }

        #endregion Adjust9215Cal

        #region Get9216CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9216.
        /// </summary>
        public delegate void Get9216CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9216CalAdjustPointsDelegate Get9216CalAdjustPoints { get; set; }

        /// <summary>
        /// Null out value unless the handler assigns one.
        /// </summary>
        void IDaqCal.Get9216CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9216CalAdjustPoints != null)
            {
                Get9216CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9216CalAdjustPoints

        #region Adjust9216Cal

        /// <summary>
        /// 9216 adjustment delegate.
        /// </summary>
        public delegate void Adjust9216CalDelegate(string channelNames, double value);

        public Adjust9216CalDelegate Adjust9216Cal { get; set; }

        /// <summary>
        /// With no handler, nothing happens.
        /// </summary>
        void IDaqCal.Adjust9216Cal(string channelNames, double value)
        {
            if (Adjust9216Cal != null)
            {
                Adjust9216Cal(channelNames, value);
            }
        }

        #endregion Adjust9216Cal

        #region Get9217CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9217.
        /// </summary>
        public delegate void Get9217CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9217CalAdjustPointsDelegate Get9217CalAdjustPoints { get; set; }

        /// <summary>
        /// The array reference comes straight from the handler.
        /// </summary>
        void IDaqCal.Get9217CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9217CalAdjustPoints != null)
            {
                Get9217CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9217CalAdjustPoints

        #region Adjust9217Cal

        /// <summary>
        /// 9217 adjustment delegate.
        /// </summary>
        public delegate void Adjust9217CalDelegate(string channelNames, double value);

        public Adjust9217CalDelegate Adjust9217Cal { get; set; }

        /// <summary>
        /// Arguments forwarded unchanged.
        /// </summary>
        void IDaqCal.Adjust9217Cal(string channelNames, double value)
        {
            if (Adjust9217Cal != null)
            {
                Adjust9217Cal(channelNames, value);
            }
        }

        #endregion Adjust9217Cal

        #region Setup9218Cal

        /// <summary>
        /// The 9218 setup adds an AIMeasurementType after the range, with rangeMin before rangeMax.
        /// </summary>
        public delegate void Setup9218CalDelegate(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType);

        public Setup9218CalDelegate Setup9218Cal { get; set; }

        /// <summary>
        /// All four arguments go through unchecked, the enum value included.
        /// </summary>
        void IDaqCal.Setup9218Cal(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType)
        {
            if (Setup9218Cal != null)
            {
                Setup9218Cal(channelNames, rangeMin, rangeMax, measType);
            }
        }

        #endregion Setup9218Cal

        #region Get9218CalAdjustPoints

        /// <summary>
        /// The 9218 getter has no inputs, so it cannot see the measurement type given to
        /// Setup9218Cal unless the handler keeps it.
        /// </summary>
        public delegate void Get9218CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9218CalAdjustPointsDelegate Get9218CalAdjustPoints { get; set; }

        /// <summary>
        /// Null when no handler is configured.
        /// </summary>
        void IDaqCal.Get9218CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9218CalAdjustPoints != null)
            {
                Get9218CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9218CalAdjustPoints

        #region Adjust9218Cal

        /// <summary>
        /// 9218 adjustment delegate.
        /// </summary>
        public delegate void Adjust9218CalDelegate(string channelNames, double value);

        public Adjust9218CalDelegate Adjust9218Cal { get; set; }

        /// <summary>
        /// No-op without a handler; no prior setup call is required.
        /// </summary>
        void IDaqCal.Adjust9218Cal(string channelNames, double value)
        {
            if (Adjust9218Cal != null)
            {
                Adjust9218Cal(channelNames, value);
            }
        }

        #endregion Adjust9218Cal

        #region Setup9219Cal

        /// <summary>
        /// Five arguments; the BridgeConfiguration1 enum comes last, after the measurement type.
        /// </summary>
        public delegate void Setup9219CalDelegate(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType, BridgeConfiguration1 bridgeConfig);

        public Setup9219CalDelegate Setup9219Cal { get; set; }

        /// <summary>
        /// Forwards channelNames, rangeMin, rangeMax, measType and bridgeConfig in order.
        /// </summary>
        void IDaqCal.Setup9219Cal(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType, BridgeConfiguration1 bridgeConfig)
        {
            if (Setup9219Cal != null)
            {
                Setup9219Cal(channelNames, rangeMin, rangeMax, measType, bridgeConfig);
            }
        }

        #endregion Setup9219Cal

        #region Get9219CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9219.
        /// </summary>
        public delegate void Get9219CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9219CalAdjustPointsDelegate Get9219CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default, then the handler's array.
        /// </summary>
        void IDaqCal.Get9219CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9219CalAdjustPoints != null)
            {
                Get9219CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9219CalAdjustPoints

        #region Adjust9219Cal

        /// <summary>
        /// 9219 adjustment delegate.
        /// </summary>
        public delegate void Adjust9219CalDelegate(string channelNames, double value);

        public Adjust9219CalDelegate Adjust9219Cal { get; set; }

        /// <summary>
        /// Returns at once when Adjust9219Cal is null.
        /// </summary>
        void IDaqCal.Adjust9219Cal(string channelNames, double value)
        {
            if (Adjust9219Cal != null)
            {
                Adjust9219Cal(channelNames, value);
            }
        }

        #endregion Adjust9219Cal

        #region Get9220CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9220.
        /// </summary>
        public delegate void Get9220CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9220CalAdjustPointsDelegate Get9220CalAdjustPoints { get; set; }

        /// <summary>
        /// The handler decides the array's length; this method does not check it.
        /// </summary>
        void IDaqCal.Get9220CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9220CalAdjustPoints != null)
            {
                Get9220CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9220CalAdjustPoints

        #region Adjust9220Cal

        /// <summary>
        /// 9220 adjustment delegate.
        /// </summary>
        public delegate void Adjust9220CalDelegate(string channelNames, double value);

        public Adjust9220CalDelegate Adjust9220Cal { get; set; }

        /// <summary>
        /// Forwarded in order, or nothing.
        /// </summary>
        void IDaqCal.Adjust9220Cal(string channelNames, double value)
        {
            if (Adjust9220Cal != null)
            {
                Adjust9220Cal(channelNames, value);
            }
        }

        #endregion Adjust9220Cal

        #region Get9221CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9221.
        /// </summary>
        public delegate void Get9221CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9221CalAdjustPointsDelegate Get9221CalAdjustPoints { get; set; }

        /// <summary>
        /// Null when unset.
        /// </summary>
        void IDaqCal.Get9221CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9221CalAdjustPoints != null)
            {
                Get9221CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9221CalAdjustPoints

        #region Adjust9221Cal

        /// <summary>
        /// 9221 adjustment delegate.
        /// </summary>
        public delegate void Adjust9221CalDelegate(string channelNames, double value);

        public Adjust9221CalDelegate Adjust9221Cal { get; set; }

        /// <summary>
        /// Passes channelNames and value straight through.
        /// </summary>
        void IDaqCal.Adjust9221Cal(string channelNames, double value)
        {
            if (Adjust9221Cal != null)
            {
                Adjust9221Cal(channelNames, value);
            }
        }

        #endregion Adjust9221Cal

        #region Get9222CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9222.
        /// </summary>
        public delegate void Get9222CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9222CalAdjustPointsDelegate Get9222CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns the handler's array reference.
        /// </summary>
        void IDaqCal.Get9222CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9222CalAdjustPoints != null)
            {
                Get9222CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9222CalAdjustPoints

        #region Adjust9222Cal

        /// <summary>
        /// 9222 adjustment delegate.
        /// </summary>
        public delegate void Adjust9222CalDelegate(string channelNames, double value);

        public Adjust9222CalDelegate Adjust9222Cal { get; set; }

        /// <summary>
        /// No-op if Adjust9222Cal is null.
        /// </summary>
        void IDaqCal.Adjust9222Cal(string channelNames, double value)
        {
            if (Adjust9222Cal != null)
            {
                Adjust9222Cal(channelNames, value);
            }
        }

        #endregion Adjust9222Cal

        #region Get9223CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9223.
        /// </summary>
        public delegate void Get9223CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9223CalAdjustPointsDelegate Get9223CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default, replaced by the handler.
        /// </summary>
        void IDaqCal.Get9223CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9223CalAdjustPoints != null)
            {
                Get9223CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9223CalAdjustPoints

        #region Adjust9223Cal

        /// <summary>
        /// 9223 adjustment delegate.
        /// </summary>
        public delegate void Adjust9223CalDelegate(string channelNames, double value);

        public Adjust9223CalDelegate Adjust9223Cal { get; set; }

        /// <summary>
        /// Forwarded unchanged.
        /// </summary>
        void IDaqCal.Adjust9223Cal(string channelNames, double value)
        {
            if (Adjust9223Cal != null)
            {
                Adjust9223Cal(channelNames, value);
            }
        }

        #endregion Adjust9223Cal

        #region Get9224CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9224.
        /// </summary>
        public delegate void Get9224CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9224CalAdjustPointsDelegate Get9224CalAdjustPoints { get; set; }

        /// <summary>
        /// The caller sees null when no handler is set.
        /// </summary>
        void IDaqCal.Get9224CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9224CalAdjustPoints != null)
            {
                Get9224CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9224CalAdjustPoints

        #region Adjust9224Cal

        /// <summary>
        /// 9224 adjustment delegate.
        /// </summary>
        public delegate void Adjust9224CalDelegate(string channelNames, double value);

        public Adjust9224CalDelegate Adjust9224Cal { get; set; }

        /// <summary>
        /// Silent when unconfigured.
        /// </summary>
        void IDaqCal.Adjust9224Cal(string channelNames, double value)
        {
            if (Adjust9224Cal != null)
            {
                Adjust9224Cal(channelNames, value);
            }
        }

        #endregion Adjust9224Cal

        #region Get9225CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9225.
        /// </summary>
        public delegate void Get9225CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9225CalAdjustPointsDelegate Get9225CalAdjustPoints { get; set; }

        /// <summary>
        /// The handler's array is returned as is.
        /// </summary>
        void IDaqCal.Get9225CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9225CalAdjustPoints != null)
            {
                Get9225CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9225CalAdjustPoints

        #region Adjust9225Cal

        /// <summary>
        /// 9225 adjustment delegate.
        /// </summary>
        public delegate void Adjust9225CalDelegate(string channelNames, double value);

        public Adjust9225CalDelegate Adjust9225Cal { get; set; }

        /// <summary>
        /// channelNames and value forwarded in order.
        /// </summary>
        void IDaqCal.Adjust9225Cal(string channelNames, double value)
        {
            if (Adjust9225Cal != null)
            {
                Adjust9225Cal(channelNames, value);
            }
        }

        #endregion Adjust9225Cal

        #region Get9226CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9226.
        /// </summary>
        public delegate void Get9226CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9226CalAdjustPointsDelegate Get9226CalAdjustPoints { get; set; }

        /// <summary>
        /// Null unless Get9226CalAdjustPoints assigns an array.
        /// </summary>
        void IDaqCal.Get9226CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9226CalAdjustPoints != null)
            {
                Get9226CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9226CalAdjustPoints

        #region Adjust9226Cal

        /// <summary>
        /// 9226 adjustment delegate.
        /// </summary>
        public delegate void Adjust9226CalDelegate(string channelNames, double value);

        public Adjust9226CalDelegate Adjust9226Cal { get; set; }

        /// <summary>
        /// No-op when unset.
        /// </summary>
        void IDaqCal.Adjust9226Cal(string channelNames, double value)
        {
            if (Adjust9226Cal != null)
            {
                Adjust9226Cal(channelNames, value);
            }
        }

        #endregion Adjust9226Cal

        #region Get9227CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9227.
        /// </summary>
        public delegate void Get9227CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9227CalAdjustPointsDelegate Get9227CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns the array the handler produced, or null.
        /// </summary>
        void IDaqCal.Get9227CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9227CalAdjustPoints != null)
            {
                Get9227CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9227CalAdjustPoints

        #region Adjust9227Cal

        /// <summary>
        /// 9227 adjustment delegate.
        /// </summary>
        public delegate void Adjust9227CalDelegate(string channelNames, double value);

        public Adjust9227CalDelegate Adjust9227Cal { get; set; }

        /// <summary>
        /// Forwards both arguments.
        /// </summary>
        void IDaqCal.Adjust9227Cal(string channelNames, double value)
        {
            if (Adjust9227Cal != null)
            {
                Adjust9227Cal(channelNames, value);
            }
        }

        #endregion Adjust9227Cal

        #region Get9228CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9228.
        /// </summary>
        public delegate void Get9228CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9228CalAdjustPointsDelegate Get9228CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default for the no-handler path.
        /// </summary>
        void IDaqCal.Get9228CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9228CalAdjustPoints != null)
            {
                Get9228CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9228CalAdjustPoints

        #region Adjust9228Cal

        /// <summary>
        /// 9228 adjustment delegate.
        /// </summary>
        public delegate void Adjust9228CalDelegate(string channelNames, double value);

        public Adjust9228CalDelegate Adjust9228Cal { get; set; }

        /// <summary>
        /// Ignored when Adjust9228Cal is null.
        /// </summary>
        void IDaqCal.Adjust9228Cal(string channelNames, double value)
        {
            if (Adjust9228Cal != null)
            {
                Adjust9228Cal(channelNames, value);
            }
        }

        #endregion Adjust9228Cal

        #region Get9229CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9229.
        /// </summary>
        public delegate void Get9229CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9229CalAdjustPointsDelegate Get9229CalAdjustPoints { get; set; }

        /// <summary>
        /// The handler's array, not a copy.
        /// </summary>
        void IDaqCal.Get9229CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9229CalAdjustPoints != null)
            {
                Get9229CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9229CalAdjustPoints

        #region Adjust9229Cal

        /// <summary>
        /// 9229 adjustment delegate.
        /// </summary>
        public delegate void Adjust9229CalDelegate(string channelNames, double value);

        public Adjust9229CalDelegate Adjust9229Cal { get; set; }

        /// <summary>
        /// Arguments reach the handler unchanged.
        /// </summary>
        void IDaqCal.Adjust9229Cal(string channelNames, double value)
        {
            if (Adjust9229Cal != null)
            {
                Adjust9229Cal(channelNames, value);
            }
        }

        #endregion Adjust9229Cal

        #region Get9230CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9230.
        /// </summary>
        public delegate void Get9230CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9230CalAdjustPointsDelegate Get9230CalAdjustPoints { get; set; }

        /// <summary>
        /// Null if unset.
        /// </summary>
        void IDaqCal.Get9230CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9230CalAdjustPoints != null)
            {
                Get9230CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9230CalAdjustPoints

        #region Adjust9230Cal

        /// <summary>
        /// 9230 adjustment delegate.
        /// </summary>
        public delegate void Adjust9230CalDelegate(string channelNames, double value);

        public Adjust9230CalDelegate Adjust9230Cal { get; set; }

        /// <summary>
        /// No-op without a handler.
        /// </summary>
        void IDaqCal.Adjust9230Cal(string channelNames, double value)
        {
            if (Adjust9230Cal != null)
            {
                Adjust9230Cal(channelNames, value);
            }
        }

        #endregion Adjust9230Cal

        #region Get9231CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9231.
        /// </summary>
        public delegate void Get9231CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9231CalAdjustPointsDelegate Get9231CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns the handler's array or null.
        /// </summary>
        void IDaqCal.Get9231CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9231CalAdjustPoints != null)
            {
                Get9231CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9231CalAdjustPoints

        #region Adjust9231Cal

        /// <summary>
        /// 9231 adjustment delegate.
        /// </summary>
        public delegate void Adjust9231CalDelegate(string channelNames, double value);

        public Adjust9231CalDelegate Adjust9231Cal { get; set; }

        /// <summary>
        /// Forwarded in order.
        /// </summary>
        void IDaqCal.Adjust9231Cal(string channelNames, double value)
        {
            if (Adjust9231Cal != null)
            {
                Adjust9231Cal(channelNames, value);
            }
        }

        #endregion Adjust9231Cal

        #region Get9232CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9232.
        /// </summary>
        public delegate void Get9232CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9232CalAdjustPointsDelegate Get9232CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default overwritten by the handler.
        /// </summary>
        void IDaqCal.Get9232CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9232CalAdjustPoints != null)
            {
                Get9232CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9232CalAdjustPoints

        #region Adjust9232Cal

        /// <summary>
        /// 9232 adjustment delegate.
        /// </summary>
        public delegate void Adjust9232CalDelegate(string channelNames, double value);

        public Adjust9232CalDelegate Adjust9232Cal { get; set; }

        /// <summary>
        /// Silent when Adjust9232Cal is null.
        /// </summary>
        void IDaqCal.Adjust9232Cal(string channelNames, double value)
        {
            if (Adjust9232Cal != null)
            {
                Adjust9232Cal(channelNames, value);
            }
        }

        #endregion Adjust9232Cal

        #region Get9234CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9234, which is paired with separate gain and offset
        /// adjustments below.
        /// </summary>
        public delegate void Get9234CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9234CalAdjustPointsDelegate Get9234CalAdjustPoints { get; set; }

        /// <summary>
        /// Null when no handler is set.
        /// </summary>
        void IDaqCal.Get9234CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9234CalAdjustPoints != null)
            {
                Get9234CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9234CalAdjustPoints

        #region Adjust9234GainCal

        /// <summary>
        /// 9234 gain adjustment with channel names and a value.
        /// </summary>
        public delegate void Adjust9234GainCalDelegate(string channelNames, double value);

        public Adjust9234GainCalDelegate Adjust9234GainCal { get; set; }

        /// <summary>
        /// Independent of Adjust9234OffsetCal; each runs only its own handler.
        /// </summary>
        void IDaqCal.Adjust9234GainCal(string channelNames, double value)
        {
            if (Adjust9234GainCal != null)
            {
                Adjust9234GainCal(channelNames, value);
            }
        }

        #endregion Adjust9234GainCal

        #region Adjust9234OffsetCal

        /// <summary>
        /// 9234 offset adjustment taking channel names only.
        /// </summary>
        public delegate void Adjust9234OffsetCalDelegate(string channelNames);

        public Adjust9234OffsetCalDelegate Adjust9234OffsetCal { get; set; }

        /// <summary>
        /// Does nothing when Adjust9234OffsetCal is unset.
        /// </summary>
        void IDaqCal.Adjust9234OffsetCal(string channelNames)
        {
            if (Adjust9234OffsetCal != null)
            {
                Adjust9234OffsetCal(channelNames);
            }
        }

        #endregion Adjust9234OffsetCal

        #region Get9238CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9238.
        /// </summary>
        public delegate void Get9238CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9238CalAdjustPointsDelegate Get9238CalAdjustPoints { get; set; }

        /// <summary>
        /// The handler's array reference, or null.
        /// </summary>
        void IDaqCal.Get9238CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9238CalAdjustPoints != null)
            {
                Get9238CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9238CalAdjustPoints

        #region Adjust9238Cal

        /// <summary>
        /// 9238 adjustment delegate.
        /// </summary>
        public delegate void Adjust9238CalDelegate(string channelNames, double value);

        public Adjust9238CalDelegate Adjust9238Cal { get; set; }

        /// <summary>
        /// Forwarded unchanged.
        /// </summary>
        void IDaqCal.Adjust9238Cal(string channelNames, double value)
        {
            if (Adjust9238Cal != null)
            {
                Adjust9238Cal(channelNames, value);
            }
        }

        #endregion Adjust9238Cal

        #region Get9239CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9239.
        /// </summary>
        public delegate void Get9239CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9239CalAdjustPointsDelegate Get9239CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default for unconfigured calls.
        /// </summary>
        void IDaqCal.Get9239CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9239CalAdjustPoints != null)
            {
                Get9239CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9239CalAdjustPoints

        #region Adjust9239Cal

        /// <summary>
        /// 9239 adjustment delegate.
        /// </summary>
        public delegate void Adjust9239CalDelegate(string channelNames, double value);

        public Adjust9239CalDelegate Adjust9239Cal { get; set; }

        /// <summary>
        /// No-op if unset.
        /// </summary>
        void IDaqCal.Adjust9239Cal(string channelNames, double value)
        {
            if (Adjust9239Cal != null)
            {
                Adjust9239Cal(channelNames, value);
            }
        }

        #endregion Adjust9239Cal

        #region Get9242CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9242; this number also has a setup taking a double.
        /// </summary>
        public delegate void Get9242CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9242CalAdjustPointsDelegate Get9242CalAdjustPoints { get; set; }

        /// <summary>
        /// Null unless the handler assigns the array.
        /// </summary>
        void IDaqCal.Get9242CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9242CalAdjustPoints != null)
            {
                Get9242CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9242CalAdjustPoints

        #region Setup9242Cal

        /// <summary>
        /// The 9242 setup takes a double value, while the 9260 to 9269 setups take an int.
        /// </summary>
        public delegate void Setup9242CalDelegate(string channelNames, double value);

        public Setup9242CalDelegate Setup9242Cal { get; set; }

        /// <summary>
        /// No order relative to Get9242CalAdjustPoints or Adjust9242Cal is enforced.
        /// </summary>
        void IDaqCal.Setup9242Cal(string channelNames, double value)
        {
            if (Setup9242Cal != null)
            {
                Setup9242Cal(channelNames, value);
            }
        }

        #endregion Setup9242Cal

        #region Adjust9242Cal

        /// <summary>
        /// 9242 adjustment delegate, the same shape as its setup but stored separately.
        /// </summary>
        public delegate void Adjust9242CalDelegate(string channelNames, double value);

        public Adjust9242CalDelegate Adjust9242Cal { get; set; }

        /// <summary>
        /// Because setup and adjust share a signature, one method can serve both properties, yet
        /// each call reaches only its own property.
        /// </summary>
        void IDaqCal.Adjust9242Cal(string channelNames, double value)
        {
            if (Adjust9242Cal != null)
            {
                Adjust9242Cal(channelNames, value);
            }
        }

        #endregion Adjust9242Cal

        #region Get9244CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9244.
        /// </summary>
        public delegate void Get9244CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9244CalAdjustPointsDelegate Get9244CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns the handler's array or null.
        /// </summary>
        void IDaqCal.Get9244CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9244CalAdjustPoints != null)
            {
                Get9244CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9244CalAdjustPoints

        #region Setup9244Cal

        /// <summary>
        /// 9244 setup with channel names and a double.
        /// </summary>
        public delegate void Setup9244CalDelegate(string channelNames, double value);

        public Setup9244CalDelegate Setup9244Cal { get; set; }

        /// <summary>
        /// Forwarded in order, or ignored.
        /// </summary>
        void IDaqCal.Setup9244Cal(string channelNames, double value)
        {
            if (Setup9244Cal != null)
            {
                Setup9244Cal(channelNames, value);
            }
        }

        #endregion Setup9244Cal

        #region Adjust9244Cal

        /// <summary>
        /// 9244 adjustment delegate.
        /// </summary>
        public delegate void Adjust9244CalDelegate(string channelNames, double value);

        public Adjust9244CalDelegate Adjust9244Cal { get; set; }

        /// <summary>
        /// Silent when Adjust9244Cal is null.
        /// </summary>
        void IDaqCal.Adjust9244Cal(string channelNames, double value)
        {
            if (Adjust9244Cal != null)
            {
                Adjust9244Cal(channelNames, value);
            }
        }

        #endregion Adjust9244Cal

        #region Get9246CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9246.
        /// </summary>
        public delegate void Get9246CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9246CalAdjustPointsDelegate Get9246CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default.
        /// </summary>
        void IDaqCal.Get9246CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9246CalAdjustPoints != null)
            {
                Get9246CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9246CalAdjustPoints

        #region Adjust9246Cal

        /// <summary>
        /// 9246 adjustment delegate.
        /// </summary>
        public delegate void Adjust9246CalDelegate(string channelNames, double value);

        public Adjust9246CalDelegate Adjust9246Cal { get; set; }

        /// <summary>
        /// Arguments passed through unchanged.
        /// </summary>
        void IDaqCal.Adjust9246Cal(string channelNames, double value)
        {
            if (Adjust9246Cal != null)
            {
                Adjust9246Cal(channelNames, value);
            }
        }

        #endregion Adjust9246Cal

        #region Get9247CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9247.
        /// </summary>
        public delegate void Get9247CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9247CalAdjustPointsDelegate Get9247CalAdjustPoints { get; set; }

        /// <summary>
        /// The handler's array, by reference.
        /// </summary>
        void IDaqCal.Get9247CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9247CalAdjustPoints != null)
            {
                Get9247CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9247CalAdjustPoints

        #region Adjust9247Cal

        /// <summary>
        /// 9247 adjustment delegate.
        /// </summary>
        public delegate void Adjust9247CalDelegate(string channelNames, double value);

        public Adjust9247CalDelegate Adjust9247Cal { get; set; }

        /// <summary>
        /// No-op without a handler.
        /// </summary>
        void IDaqCal.Adjust9247Cal(string channelNames, double value)
        {
            if (Adjust9247Cal != null)
            {
                Adjust9247Cal(channelNames, value);
            }
        }

        #endregion Adjust9247Cal

        #region Get9250CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9250.
        /// </summary>
        public delegate void Get9250CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9250CalAdjustPointsDelegate Get9250CalAdjustPoints { get; set; }

        /// <summary>
        /// Null when unset.
        /// </summary>
        void IDaqCal.Get9250CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9250CalAdjustPoints != null)
            {
                Get9250CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9250CalAdjustPoints

        #region Adjust9250Cal

        /// <summary>
        /// 9250 adjustment delegate.
        /// </summary>
        public delegate void Adjust9250CalDelegate(string channelNames, double value);

        public Adjust9250CalDelegate Adjust9250Cal { get; set; }

        /// <summary>
        /// Forwarded in order.
        /// </summary>
        void IDaqCal.Adjust9250Cal(string channelNames, double value)
        {
            if (Adjust9250Cal != null)
            {
                Adjust9250Cal(channelNames, value);
            }
        }

        #endregion Adjust9250Cal

        #region Get9251CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9251.
        /// </summary>
        public delegate void Get9251CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9251CalAdjustPointsDelegate Get9251CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default replaced by the handler's array.
        /// </summary>
        void IDaqCal.Get9251CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9251CalAdjustPoints != null)
            {
                Get9251CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9251CalAdjustPoints

        #region Adjust9251Cal

        /// <summary>
        /// 9251 adjustment delegate.
        /// </summary>
        public delegate void Adjust9251CalDelegate(string channelNames, double value);

        public Adjust9251CalDelegate Adjust9251Cal { get; set; }

        /// <summary>
        /// Ignored when Adjust9251Cal is null.
        /// </summary>
        void IDaqCal.Adjust9251Cal(string channelNames, double value)
        {
            if (Adjust9251Cal != null)
            {
                Adjust9251Cal(channelNames, value);
            }
        }

        #endregion Adjust9251Cal

        #region Get9252CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9252.
        /// </summary>
        public delegate void Get9252CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9252CalAdjustPointsDelegate Get9252CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns the handler's array or null.
        /// </summary>
        void IDaqCal.Get9252CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9252CalAdjustPoints != null)
            {
                Get9252CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9252CalAdjustPoints

        #region Adjust9252Cal

        /// <summary>
        /// 9252 adjustment delegate.
        /// </summary>
        public delegate void Adjust9252CalDelegate(string channelNames, double value);

        public Adjust9252CalDelegate Adjust9252Cal { get; set; }

        /// <summary>
        /// Passes both arguments straight through.
        /// </summary>
        void IDaqCal.Adjust9252Cal(string channelNames, double value)
        {
            if (Adjust9252Cal != null)
            {
                Adjust9252Cal(channelNames, value);
            }
        }

        #endregion Adjust9252Cal

        #region Get9253CalAdjustPoints

        /// <summary>
        /// Output-only getter for the 9253.
        /// </summary>
        public delegate void Get9253CalAdjustPointsDelegate(out double[] adjustmentPoints);

        public Get9253CalAdjustPointsDelegate Get9253CalAdjustPoints { get; set; }

        /// <summary>
        /// Null for unconfigured calls.
        /// </summary>
        void IDaqCal.Get9253CalAdjustPoints(out double[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9253CalAdjustPoints != null)
            {
                Get9253CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9253CalAdjustPoints

        #region Adjust9253Cal

        /// <summary>
        /// 9253 adjustment delegate.
        /// </summary>
        public delegate void Adjust9253CalDelegate(string channelNames, double value);

        public Adjust9253CalDelegate Adjust9253Cal { get; set; }

        /// <summary>
        /// No-op if unset.
        /// </summary>
        void IDaqCal.Adjust9253Cal(string channelNames, double value)
        {
            if (Adjust9253Cal != null)
            {
                Adjust9253Cal(channelNames, value);
            }
        }

        #endregion Adjust9253Cal

        #region Get9260CalAdjustPoints

        /// <summary>
        /// The points come back as int[] rather than double[], the shape shared by the 9263, 9264,
        /// 9265, 9266 and 9269 getters.
        /// </summary>
        public delegate void Get9260CalAdjustPointsDelegate(out int[] adjustmentPoints);

        public Get9260CalAdjustPointsDelegate Get9260CalAdjustPoints { get; set; }

        /// <summary>
        /// A handler written for a double[] getter cannot be assigned here; the element type must
        /// match.
        /// </summary>
        void IDaqCal.Get9260CalAdjustPoints(out int[] adjustmentPoints)
        {
            // Null is still the default, the same as for the double array getters.
            adjustmentPoints = null;
            if (Get9260CalAdjustPoints != null)
            {
                Get9260CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9260CalAdjustPoints

        #region Setup9260Cal

        /// <summary>
        /// The setup value is an int, matching the int points the getter returns, while
        /// Adjust9260Cal takes a double.
        /// </summary>
        public delegate void Setup9260CalDelegate(string channelNames, int value);

        public Setup9260CalDelegate Setup9260Cal { get; set; }

        /// <summary>
        /// The int is forwarded without range checks.
        /// </summary>
        void IDaqCal.Setup9260Cal(string channelNames, int value)
        {
            if (Setup9260Cal != null)
            {
                Setup9260Cal(channelNames, value);
            }
        }

        #endregion Setup9260Cal

        #region Adjust9260Cal

        /// <summary>
        /// The adjustment takes a double even though the points and setup use int; the handler
        /// receives the caller's double unchanged.
        /// </summary>
        public delegate void Adjust9260CalDelegate(string channelNames, double value);

        public Adjust9260CalDelegate Adjust9260Cal { get; set; }

        /// <summary>
        /// No-op when Adjust9260Cal is null.
        /// </summary>
        void IDaqCal.Adjust9260Cal(string channelNames, double value)
        {
            if (Adjust9260Cal != null)
            {
                Adjust9260Cal(channelNames, value);
            }
        }

        #endregion Adjust9260Cal

        #region Get9263CalAdjustPoints

        /// <summary>
        /// int[] getter for the 9263.
        /// </summary>
        public delegate void Get9263CalAdjustPointsDelegate(out int[] adjustmentPoints);

        public Get9263CalAdjustPointsDelegate Get9263CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns the handler's int array or null.
        /// </summary>
        void IDaqCal.Get9263CalAdjustPoints(out int[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9263CalAdjustPoints != null)
            {
                Get9263CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9263CalAdjustPoints

        #region Setup9263Cal

        /// <summary>
        /// Int-valued setup for the 9263.
        /// </summary>
        public delegate void Setup9263CalDelegate(string channelNames, int value);

        public Setup9263CalDelegate Setup9263Cal { get; set; }

        /// <summary>
        /// Forwarded in order, or ignored.
        /// </summary>
        void IDaqCal.Setup9263Cal(string channelNames, int value)
        {
            if (Setup9263Cal != null)
            {
                Setup9263Cal(channelNames, value);
            }
        }

        #endregion Setup9263Cal

        #region Adjust9263Cal

        /// <summary>
        /// Double-valued adjustment for the 9263.
        /// </summary>
        public delegate void Adjust9263CalDelegate(string channelNames, double value);

        public Adjust9263CalDelegate Adjust9263Cal { get; set; }

        /// <summary>
        /// Silent when Adjust9263Cal is unset.
        /// </summary>
        void IDaqCal.Adjust9263Cal(string channelNames, double value)
        {
            if (Adjust9263Cal != null)
            {
                Adjust9263Cal(channelNames, value);
            }
        }

        #endregion Adjust9263Cal

        #region Get9264CalAdjustPoints

        /// <summary>
        /// int[] getter for the 9264.
        /// </summary>
        public delegate void Get9264CalAdjustPointsDelegate(out int[] adjustmentPoints);

        public Get9264CalAdjustPointsDelegate Get9264CalAdjustPoints { get; set; }

        /// <summary>
        /// Null default.
        /// </summary>
        void IDaqCal.Get9264CalAdjustPoints(out int[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9264CalAdjustPoints != null)
            {
                Get9264CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9264CalAdjustPoints

        #region Setup9264Cal

        /// <summary>
        /// Int-valued setup for the 9264.
        /// </summary>
        public delegate void Setup9264CalDelegate(string channelNames, int value);

        public Setup9264CalDelegate Setup9264Cal { get; set; }

        /// <summary>
        /// channelNames and the int value are passed through.
        /// </summary>
        void IDaqCal.Setup9264Cal(string channelNames, int value)
        {
            if (Setup9264Cal != null)
            {
                Setup9264Cal(channelNames, value);
            }
        }

        #endregion Setup9264Cal

        #region Adjust9264Cal

        /// <summary>
        /// Double-valued adjustment for the 9264.
        /// </summary>
        public delegate void Adjust9264CalDelegate(string channelNames, double value);

        public Adjust9264CalDelegate Adjust9264Cal { get; set; }

        /// <summary>
        /// No-op without a handler.
        /// </summary>
        void IDaqCal.Adjust9264Cal(string channelNames, double value)
        {
            if (Adjust9264Cal != null)
            {
                Adjust9264Cal(channelNames, value);
            }
        }

        #endregion Adjust9264Cal

        #region Get9265CalAdjustPoints

        /// <summary>
        /// int[] getter for the 9265.
        /// </summary>
        public delegate void Get9265CalAdjustPointsDelegate(out int[] adjustmentPoints);

        public Get9265CalAdjustPointsDelegate Get9265CalAdjustPoints { get; set; }

        /// <summary>
        /// The handler's array, by reference.
        /// </summary>
        void IDaqCal.Get9265CalAdjustPoints(out int[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9265CalAdjustPoints != null)
            {
                Get9265CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9265CalAdjustPoints

        #region Setup9265Cal

        /// <summary>
        /// Int-valued setup for the 9265.
        /// </summary>
        public delegate void Setup9265CalDelegate(string channelNames, int value);

        public Setup9265CalDelegate Setup9265Cal { get; set; }

        /// <summary>
        /// Forwarded unchanged.
        /// </summary>
        void IDaqCal.Setup9265Cal(string channelNames, int value)
        {
            if (Setup9265Cal != null)
            {
                Setup9265Cal(channelNames, value);
            }
        }

        #endregion Setup9265Cal

        #region Adjust9265Cal

        /// <summary>
        /// Double-valued adjustment for the 9265.
        /// </summary>
        public delegate void Adjust9265CalDelegate(string channelNames, double value);

        public Adjust9265CalDelegate Adjust9265Cal { get; set; }

        /// <summary>
        /// Ignored when Adjust9265Cal is null.
        /// </summary>
        void IDaqCal.Adjust9265Cal(string channelNames, double value)
        {
            if (Adjust9265Cal != null)
            {
                Adjust9265Cal(channelNames, value);
            }
        }

        #endregion Adjust9265Cal

        #region Get9266CalAdjustPoints

        /// <summary>
        /// int[] getter for the 9266.
        /// </summary>
        public delegate void Get9266CalAdjustPointsDelegate(out int[] adjustmentPoints);

        public Get9266CalAdjustPointsDelegate Get9266CalAdjustPoints { get; set; }

        /// <summary>
        /// Null when unset.
        /// </summary>
        void IDaqCal.Get9266CalAdjustPoints(out int[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9266CalAdjustPoints != null)
            {
                Get9266CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9266CalAdjustPoints

        #region Setup9266Cal

        /// <summary>
        /// Int-valued setup for the 9266.
        /// </summary>
        public delegate void Setup9266CalDelegate(string channelNames, int value);

        public Setup9266CalDelegate Setup9266Cal { get; set; }

        /// <summary>
        /// Forwarded in order.
        /// </summary>
        void IDaqCal.Setup9266Cal(string channelNames, int value)
        {
            if (Setup9266Cal != null)
            {
                Setup9266Cal(channelNames, value);
            }
        }

        #endregion Setup9266Cal

        #region Adjust9266Cal

        /// <summary>
        /// Double-valued adjustment for the 9266.
        /// </summary>
        public delegate void Adjust9266CalDelegate(string channelNames, double value);

        public Adjust9266CalDelegate Adjust9266Cal { get; set; }

        /// <summary>
        /// No-op when unconfigured.
        /// </summary>
        void IDaqCal.Adjust9266Cal(string channelNames, double value)
        {
            if (Adjust9266Cal != null)
            {
                Adjust9266Cal(channelNames, value);
            }
        }

        #endregion Adjust9266Cal

        #region Get9269CalAdjustPoints

        /// <summary>
        /// int[] getter for the 9269, the last of the int-point group.
        /// </summary>
        public delegate void Get9269CalAdjustPointsDelegate(out int[] adjustmentPoints);

        public Get9269CalAdjustPointsDelegate Get9269CalAdjustPoints { get; set; }

        /// <summary>
        /// Returns the handler's array or null.
        /// </summary>
        void IDaqCal.Get9269CalAdjustPoints(out int[] adjustmentPoints)
        {
            adjustmentPoints = null;
            if (Get9269CalAdjustPoints != null)
            {
                Get9269CalAdjustPoints(out adjustmentPoints);
            }
        }

        #endregion Get9269CalAdjustPoints

        #region Setup9269Cal

        /// <summary>
        /// Int-valued setup for the 9269.
        /// </summary>
        public delegate void Setup9269CalDelegate(string channelNames, int value);

        public Setup9269CalDelegate Setup9269Cal { get; set; }

        /// <summary>
        /// Passes the int straight through.
        /// </summary>
        void IDaqCal.Setup9269Cal(string channelNames, int value)
        {
            if (Setup9269Cal != null)
            {
                Setup9269Cal(channelNames, value);
            }
        }

        #endregion Setup9269Cal

        #region Adjust9269Cal

        /// <summary>
        /// Double-valued adjustment for the 9269.
        /// </summary>
        public delegate void Adjust9269CalDelegate(string channelNames, double value);

        public Adjust9269CalDelegate Adjust9269Cal { get; set; }

        /// <summary>
        /// Silent when Adjust9269Cal is null.
        /// </summary>
        void IDaqCal.Adjust9269Cal(string channelNames, double value)
        {
            if (Adjust9269Cal != null)
            {
                Adjust9269Cal(channelNames, value);
            }
        }

        #endregion Adjust9269Cal

        #region Get9775CalAdjustPoints

        /// <summary>
        /// The 9775 getter takes a Coupling2 value, so a handler can return a separate point set
        /// per coupling.
        /// </summary>
        public delegate void Get9775CalAdjustPointsDelegate(Coupling2 coupling, out double[] adjustmentPoints);

        public Get9775CalAdjustPointsDelegate Get9775CalAdjustPoints { get; set; }

        /// <summary>
        /// The coupling is forwarded; this method itself never branches on it.
        /// </summary>
        void IDaqCal.Get9775CalAdjustPoints(Coupling2 coupling, out double[] adjustmentPoints)
        {
            // Null regardless of coupling when no handler is set.
            adjustmentPoints = null;
            if (Get9775CalAdjustPoints != null)
            {
                Get9775CalAdjustPoints(coupling, out adjustmentPoints);
            }
        }

        #endregion Get9775CalAdjustPoints

        #region Adjust9775Cal

        /// <summary>
        /// The coupling comes last here, after channelNames and value, whereas in the getter it
        /// comes first.
        /// </summary>
        public delegate void Adjust9775CalDelegate(string channelNames, double value, Coupling2 coupling);

        public Adjust9775CalDelegate Adjust9775Cal { get; set; }

        /// <summary>
        /// All three arguments are forwarded in declaration order.
        /// </summary>
        void IDaqCal.Adjust9775Cal(string channelNames, double value, Coupling2 coupling)
        {
            if (Adjust9775Cal != null)
            {
                Adjust9775Cal(channelNames, value, coupling);
            }
        }

        #endregion Adjust9775Cal

        #region Setup1102Cal

        /// <summary>
        /// This setup and those that follow take a single channelName, named in the singular,
        /// instead of a channelNames string.
        /// </summary>
        public delegate void Setup1102CalDelegate(string channelName, double gain);

        public Setup1102CalDelegate Setup1102Cal { get; set; }

        /// <summary>
        /// channelName and gain are forwarded, or the call is ignored.
        /// </summary>
        void IDaqCal.Setup1102Cal(string channelName, double gain)
        {
            if (Setup1102Cal != null)
            {
                Setup1102Cal(channelName, gain);
            }
        }

        #endregion Setup1102Cal

        #region Adjust1102Cal

        /// <summary>
        /// The adjustment takes a reference voltage and a measured output, but no channel; a
        /// handler that needs the channel must keep it from Setup1102Cal.
        /// </summary>
        public delegate void Adjust1102CalDelegate(double refVoltage, double measOutput);

        public Adjust1102CalDelegate Adjust1102Cal { get; set; }

        /// <summary>
        /// refVoltage comes first and measOutput second; swapping them in a handler compiles but
        /// reverses their meaning.
        /// </summary>
        void IDaqCal.Adjust1102Cal(double refVoltage, double measOutput)
        {
            if (Adjust1102Cal != null)
            {
                Adjust1102Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1102Cal

        #region Setup1104Cal

        /// <summary>
        /// The 1104 setup takes only a channel name, with no gain.
        /// </summary>
        public delegate void Setup1104CalDelegate(string channelName);

        public Setup1104CalDelegate Setup1104Cal { get; set; }

        /// <summary>
        /// No-op when Setup1104Cal is null.
        /// </summary>
        void IDaqCal.Setup1104Cal(string channelName)
        {
            if (Setup1104Cal != null)
            {
                Setup1104Cal(channelName);
            }
        }

        #endregion Setup1104Cal

        #region Adjust1104Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1104.
        /// </summary>
        public delegate void Adjust1104CalDelegate(double refVoltage, double measOutput);

        public Adjust1104CalDelegate Adjust1104Cal { get; set; }

        /// <summary>
        /// Forwarded in order.
        /// </summary>
        void IDaqCal.Adjust1104Cal(double refVoltage, double measOutput)
        {
            if (Adjust1104Cal != null)
            {
                Adjust1104Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1104Cal

        #region Setup1112Cal

        /// <summary>
        /// Channel-only setup for the 1112.
        /// </summary>
        public delegate void Setup1112CalDelegate(string channelName);

        public Setup1112CalDelegate Setup1112Cal { get; set; }

        /// <summary>
        /// Ignored when unset.
        /// </summary>
        void IDaqCal.Setup1112Cal(string channelName)
        {
            if (Setup1112Cal != null)
            {
                Setup1112Cal(channelName);
            }
        }

        #endregion Setup1112Cal

        #region Adjust1112Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1112.
        /// </summary>
        public delegate void Adjust1112CalDelegate(double refVoltage, double measOutput);

        public Adjust1112CalDelegate Adjust1112Cal { get; set; }

        /// <summary>
        /// Both doubles are passed through unchanged.
        /// </summary>
        void IDaqCal.Adjust1112Cal(double refVoltage, double measOutput)
        {
            if (Adjust1112Cal != null)
            {
                Adjust1112Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1112Cal

        #region Setup1122Cal

        /// <summary>
        /// Channel and gain setup for the 1122.
        /// </summary>
        public delegate void Setup1122CalDelegate(string channelName, double gain);

        public Setup1122CalDelegate Setup1122Cal { get; set; }

        /// <summary>
        /// Forwards channelName and gain.
        /// </summary>
        void IDaqCal.Setup1122Cal(string channelName, double gain)
        {
            if (Setup1122Cal != null)
            {
                Setup1122Cal(channelName, gain);
            }
        }

        #endregion Setup1122Cal

        #region Adjust1122Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1122.
        /// </summary>
        public delegate void Adjust1122CalDelegate(double refVoltage, double measOutput);

        public Adjust1122CalDelegate Adjust1122Cal { get; set; }

        /// <summary>
        /// No-op without a handler.
        /// </summary>
        void IDaqCal.Adjust1122Cal(double refVoltage, double measOutput)
        {
            if (Adjust1122Cal != null)
            {
                Adjust1122Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1122Cal

        #region Setup1124Cal

        /// <summary>
        /// The 1124 setup takes an SCXI1124Range and an unsigned dacValue, so negative DAC values
        /// cannot be passed.
        /// </summary>
        public delegate void Setup1124CalDelegate(string channelName, SCXI1124Range range, uint dacValue);

        public Setup1124CalDelegate Setup1124Cal { get; set; }

        /// <summary>
        /// All three arguments are forwarded with no range check.
        /// </summary>
        void IDaqCal.Setup1124Cal(string channelName, SCXI1124Range range, uint dacValue)
        {
            if (Setup1124Cal != null)
            {
                Setup1124Cal(channelName, range, dacValue);
            }
        }

        #endregion Setup1124Cal

        #region Adjust1124Cal

        /// <summary>
        /// The 1124 adjustment takes only the measured output, with no reference voltage.
        /// </summary>
        public delegate void Adjust1124CalDelegate(double measOutput);

        public Adjust1124CalDelegate Adjust1124Cal { get; set; }

        /// <summary>
        /// Silent when Adjust1124Cal is null.
        /// </summary>
        void IDaqCal.Adjust1124Cal(double measOutput)
        {
            if (Adjust1124Cal != null)
            {
                Adjust1124Cal(measOutput);
            }
        }

        #endregion Adjust1124Cal

        #region Setup1125Cal

        /// <summary>
        /// Channel and gain setup for the 1125.
        /// </summary>
        public delegate void Setup1125CalDelegate(string channelName, double gain);

        public Setup1125CalDelegate Setup1125Cal { get; set; }

        /// <summary>
        /// Forwarded in order.
        /// </summary>
        void IDaqCal.Setup1125Cal(string channelName, double gain)
        {
            if (Setup1125Cal != null)
            {
                Setup1125Cal(channelName, gain);
            }
        }

        #endregion Setup1125Cal

        #region Adjust1125Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1125.
        /// </summary>
        public delegate void Adjust1125CalDelegate(double refVoltage, double measOutput);

        public Adjust1125CalDelegate Adjust1125Cal { get; set; }

        /// <summary>
        /// Ignored when unset.
        /// </summary>
        void IDaqCal.Adjust1125Cal(double refVoltage, double measOutput)
        {
            if (Adjust1125Cal != null)
            {
                Adjust1125Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1125Cal

        #region Setup1126Cal

        /// <summary>
        /// The 1126 setup passes an upper frequency limit instead of a gain.
        /// </summary>
        public delegate void Setup1126CalDelegate(string channelName, double upperFreqLimit);

        public Setup1126CalDelegate Setup1126Cal { get; set; }

        /// <summary>
        /// channelName and upperFreqLimit are forwarded unchanged.
        /// </summary>
        void IDaqCal.Setup1126Cal(string channelName, double upperFreqLimit)
        {
            if (Setup1126Cal != null)
            {
                Setup1126Cal(channelName, upperFreqLimit);
            }
        }

        #endregion Setup1126Cal

        #region Adjust1126Cal

        /// <summary>
        /// The 1126 adjustment uses a reference frequency in place of a reference voltage, followed
        /// by the measured output.
        /// </summary>
        public delegate void Adjust1126CalDelegate(double refFreq, double measOutput);

        public Adjust1126CalDelegate Adjust1126Cal { get; set; }

        /// <summary>
        /// No-op when Adjust1126Cal is null.
        /// </summary>
        void IDaqCal.Adjust1126Cal(double refFreq, double measOutput)
        {
            if (Adjust1126Cal != null)
            {
                Adjust1126Cal(refFreq, measOutput);
            }
        }

        #endregion Adjust1126Cal

        #region Setup1141Cal

        /// <summary>
        /// Channel and gain setup for the 1141.
        /// </summary>
        public delegate void Setup1141CalDelegate(string channelName, double gain);

        public Setup1141CalDelegate Setup1141Cal { get; set; }

        /// <summary>
        /// Forwards both arguments.
        /// </summary>
        void IDaqCal.Setup1141Cal(string channelName, double gain)
        {
            if (Setup1141Cal != null)
            {
                Setup1141Cal(channelName, gain);
            }
        }

        #endregion Setup1141Cal

        #region Adjust1141Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1141.
        /// </summary>
        public delegate void Adjust1141CalDelegate(double refVoltage, double measOutput);

        public Adjust1141CalDelegate Adjust1141Cal { get; set; }

        /// <summary>
        /// Silent without a handler.
        /// </summary>
        void IDaqCal.Adjust1141Cal(double refVoltage, double measOutput)
        {
            if (Adjust1141Cal != null)
            {
                Adjust1141Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1141Cal

        #region Setup1142Cal

        /// <summary>
        /// Channel and gain setup for the 1142.
        /// </summary>
        public delegate void Setup1142CalDelegate(string channelName, double gain);

        public Setup1142CalDelegate Setup1142Cal { get; set; }

        /// <summary>
        /// Forwarded in order.
        /// </summary>
        void IDaqCal.Setup1142Cal(string channelName, double gain)
        {
            if (Setup1142Cal != null)
            {
                Setup1142Cal(channelName, gain);
            }
        }

        #endregion Setup1142Cal

        #region Adjust1142Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1142.
        /// </summary>
        public delegate void Adjust1142CalDelegate(double refVoltage, double measOutput);

        public Adjust1142CalDelegate Adjust1142Cal { get; set; }

        /// <summary>
        /// Ignored when unset.
        /// </summary>
        void IDaqCal.Adjust1142Cal(double refVoltage, double measOutput)
        {
            if (Adjust1142Cal != null)
            {
                Adjust1142Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1142Cal

        #region Setup1143Cal

        /// <summary>
        /// Channel and gain setup for the 1143.
        /// </summary>
        public delegate void Setup1143CalDelegate(string channelName, double gain);

        public Setup1143CalDelegate Setup1143Cal { get; set; }

        /// <summary>
        /// Passes channelName and gain through.
        /// </summary>
        void IDaqCal.Setup1143Cal(string channelName, double gain)
        {
            if (Setup1143Cal != null)
            {
                Setup1143Cal(channelName, gain);
            }
        }

        #endregion Setup1143Cal

        #region Adjust1143Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1143.
        /// </summary>
        public delegate void Adjust1143CalDelegate(double refVoltage, double measOutput);

        public Adjust1143CalDelegate Adjust1143Cal { get; set; }

        /// <summary>
        /// No-op when Adjust1143Cal is null.
        /// </summary>
        void IDaqCal.Adjust1143Cal(double refVoltage, double measOutput)
        {
            if (Adjust1143Cal != null)
            {
                Adjust1143Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1143Cal

        #region Setup1502Cal

        /// <summary>
        /// Channel and gain setup for the 1502.
        /// </summary>
        public delegate void Setup1502CalDelegate(string channelName, double gain);

        public Setup1502CalDelegate Setup1502Cal { get; set; }

        /// <summary>
        /// Forwarded unchanged.
        /// </summary>
        void IDaqCal.Setup1502Cal(string channelName, double gain)
        {
            if (Setup1502Cal != null)
            {
                Setup1502Cal(channelName, gain);
            }
        }

        #endregion Setup1502Cal

        #region Adjust1502Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1502.
        /// </summary>
        public delegate void Adjust1502CalDelegate(double refVoltage, double measOutput);

        public Adjust1502CalDelegate Adjust1502Cal { get; set; }

        /// <summary>
        /// Silent when unconfigured.
        /// </summary>
        void IDaqCal.Adjust1502Cal(double refVoltage, double measOutput)
        {
            if (Adjust1502Cal != null)
            {
                Adjust1502Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1502Cal

        #region Setup1503Cal

        /// <summary>
        /// Channel and gain setup for the 1503, which also has a separate current adjustment below.
        /// </summary>
        public delegate void Setup1503CalDelegate(string channelName, double gain);

        public Setup1503CalDelegate Setup1503Cal { get; set; }

        /// <summary>
        /// Forwards channelName and gain.
        /// </summary>
        void IDaqCal.Setup1503Cal(string channelName, double gain)
        {
            if (Setup1503Cal != null)
            {
                Setup1503Cal(channelName, gain);
            }
        }

        #endregion Setup1503Cal

        #region Adjust1503Cal

        /// <summary>
        /// Voltage-based adjustment for the 1503.
        /// </summary>
        public delegate void Adjust1503CalDelegate(double refVoltage, double measOutput);

        public Adjust1503CalDelegate Adjust1503Cal { get; set; }

        /// <summary>
        /// Does not involve Adjust1503CurrentCal; the two adjustments use separate properties.
        /// </summary>
        void IDaqCal.Adjust1503Cal(double refVoltage, double measOutput)
        {
            if (Adjust1503Cal != null)
            {
                Adjust1503Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1503Cal

        #region Adjust1503CurrentCal

        /// <summary>
        /// The current adjustment names its channel directly and passes a measured current.
        /// </summary>
        public delegate void Adjust1503CurrentCalDelegate(string channelName, double measCurrent);

        public Adjust1503CurrentCalDelegate Adjust1503CurrentCal { get; set; }

        /// <summary>
        /// channelName and measCurrent are forwarded in order, or the call does nothing.
        /// </summary>
        void IDaqCal.Adjust1503CurrentCal(string channelName, double measCurrent)
        {
            if (Adjust1503CurrentCal != null)
            {
                Adjust1503CurrentCal(channelName, measCurrent);
            }
        }

        #endregion Adjust1503CurrentCal

        #region Setup1520Cal

        /// <summary>
        /// Channel and gain setup for the 1520.
        /// </summary>
        public delegate void Setup1520CalDelegate(string channelName, double gain);

        public Setup1520CalDelegate Setup1520Cal { get; set; }

        /// <summary>
        /// Forwarded unchanged.
        /// </summary>
        void IDaqCal.Setup1520Cal(string channelName, double gain)
        {
            if (Setup1520Cal != null)
            {
                Setup1520Cal(channelName, gain);
            }
        }

        #endregion Setup1520Cal

        #region Adjust1520Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1520.
        /// </summary>
        public delegate void Adjust1520CalDelegate(double refVoltage, double measOutput);

        public Adjust1520CalDelegate Adjust1520Cal { get; set; }

        /// <summary>
        /// No-op when Adjust1520Cal is null.
        /// </summary>
        void IDaqCal.Adjust1520Cal(double refVoltage, double measOutput)
        {
            if (Adjust1520Cal != null)
            {
                Adjust1520Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1520Cal

        #region Setup1521Cal

        /// <summary>
        /// Channel-only setup for the 1521.
        /// </summary>
        public delegate void Setup1521CalDelegate(string channelName);

        public Setup1521CalDelegate Setup1521Cal { get; set; }

        /// <summary>
        /// Ignored when unset.
        /// </summary>
        void IDaqCal.Setup1521Cal(string channelName)
        {
            if (Setup1521Cal != null)
            {
                Setup1521Cal(channelName);
            }
        }

        #endregion Setup1521Cal

        #region Adjust1521Cal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 1521.
        /// </summary>
        public delegate void Adjust1521CalDelegate(double refVoltage, double measOutput);

        public Adjust1521CalDelegate Adjust1521Cal { get; set; }

        /// <summary>
        /// Both doubles are forwarded in order.
        /// </summary>
        void IDaqCal.Adjust1521Cal(double refVoltage, double measOutput)
        {
            if (Adjust1521Cal != null)
            {
                Adjust1521Cal(refVoltage, measOutput);
            }
        }

        #endregion Adjust1521Cal

        #region Setup153xCal

        /// <summary>
        /// Channel and gain setup for the 153x.
        /// </summary>
        public delegate void Setup153xCalDelegate(string channelName, double gain);

        public Setup153xCalDelegate Setup153xCal { get; set; }

        /// <summary>
        /// Passes channelName and gain through.
        /// </summary>
        void IDaqCal.Setup153xCal(string channelName, double gain)
        {
            if (Setup153xCal != null)
            {
                Setup153xCal(channelName, gain);
            }
        }

        #endregion Setup153xCal

        #region Adjust153xCal

        /// <summary>
        /// (refVoltage, measOutput) adjustment for the 153x.
        /// </summary>
        public delegate void Adjust153xCalDelegate(double refVoltage, double measOutput);

        public Adjust153xCalDelegate Adjust153xCal { get; set; }

        /// <summary>
        /// Silent without a handler.
        /// </summary>
        void IDaqCal.Adjust153xCal(double refVoltage, double measOutput)
        {
            if (Adjust153xCal != null)
            {
                Adjust153xCal(refVoltage, measOutput);
            }
        }

        #endregion Adjust153xCal

        #region Setup1540Cal

        /// <summary>
        /// The 1540 setup takes an excitation voltage and an excitation frequency, in that order,
        /// after the channel name.
        /// </summary>
        public delegate void Setup1540CalDelegate(string channelName, double excitationVoltage, double excitationFreq);

        public Setup1540CalDelegate Setup1540Cal { get; set; }

        /// <summary>
        /// Both excitation values are doubles, so a handler that swaps them compiles but misreads
        /// them.
        /// </summary>
        void IDaqCal.Setup1540Cal(string channelName, double excitationVoltage, double excitationFreq)
        {
            if (Setup1540Cal != null)
            {
                Setup1540Cal(channelName, excitationVoltage, excitationFreq);
            }
        }

        #endregion Setup1540Cal

        #region Adjust1540Cal

        /// <summary>
        /// The 1540 adjustment adds an InputCalSource after refVoltage and measOutput.
        /// </summary>
        public delegate void Adjust1540CalDelegate(double refVoltage, double measOutput, InputCalSource inputCalSource);

        public Adjust1540CalDelegate Adjust1540Cal { get; set; }

        /// <summary>
        /// Forwards all three arguments, the enum unchecked, or does nothing when Adjust1540Cal is
        /// null.
        /// </summary>
        void IDaqCal.Adjust1540Cal(double refVoltage, double measOutput, InputCalSource inputCalSource)
        {
            if (Adjust1540Cal != null)
            {
                Adjust1540Cal(refVoltage, measOutput, inputCalSource);
            }
        }

        #endregion Adjust1540Cal
    }
}
