/*
 * Exposes the settings of a DrateMex session as small sealed wrapper objects, each of which reads
 * or writes one device attribute through Session.Impl, identified by an FgenPropertyId and a
 * channel, filter or marker name. Every attribute accessor wraps its single Impl call in a using
 * block over Session.Utility.Lock(), so that scope ends when the call returns or throws. FgenEvent
 * and FgenOnboardSignalProcessing act as containers: their constructors build child wrappers over
 * the same session, and their getters hand those cached children out after calling
 * Session.ThrowIfDisposed. Enum-typed settings travel as Int32 attributes and are cast in both
 * directions. The frequency-list members add argument checks and seconds-to-time-span conversion
 * around their Impl calls.
 */
using System;
using System.Security;
using System.Security.Permissions;

using NationalInstruments;
using NationalInstruments.ModularInstruments.DrateMex;
using NationalInstruments.ModularInstruments.DrateMex.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Holds the five event wrappers of one session and stores no attribute values of its own. All
    /// device access happens in the child objects it returns.
    /// </summary>
    public sealed class FgenEvent : FgenSubObject
    {
        /// <summary>
        /// These fields are readonly and assigned only in the constructor, so each property returns
        /// the same child instance for the life of this object instead of building a new wrapper on
        /// every access.
        /// </summary>
        private readonly FgenReadyForStartEvent _readyForStart;
        private readonly FgenStartedEvent _started;
        private readonly FgenDoneEvent _done;
        private readonly FgenDataMarkerEvent _dataMarker;
        private readonly FgenMarkerEvent _marker;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the object. Every
        /// child receives the same session that is passed to the base, so all of them share one
        /// Impl and one Utility.Lock source.
        /// </summary>
        internal FgenEvent(DrateMex session) : base(session)
        {
            _readyForStart = new FgenReadyForStartEvent(session);
            _started = new FgenStartedEvent(session);
            _done = new FgenDoneEvent(session);
            _dataMarker = new FgenDataMarkerEvent(session);
            _marker = new FgenMarkerEvent(session);
        }

        public FgenReadyForStartEvent ReadyForStart
        {
            get
            {
                // ThrowIfDisposed runs before the cached child is returned. The getter takes no
                // lock because it reads only a readonly field and makes no Impl call. The other
                // four properties follow the same two steps.
                Session.ThrowIfDisposed();
                return _readyForStart;
            }
        }

        public FgenStartedEvent Started
        {
            get
            {
                Session.ThrowIfDisposed();
                return _started;
            }
        }

        public FgenDoneEvent Done
        {
            get
            {
                Session.ThrowIfDisposed();
                return _done;
            }
        }

        public FgenDataMarkerEvent DataMarker
        {
            get
            {
                Session.ThrowIfDisposed();
                return _dataMarker;
            }
        }

        public FgenMarkerEvent Marker
        {
            get
            {
                Session.ThrowIfDisposed();
                return _marker;
            }
        }
    }

    /// <summary>
    /// Wraps the per-channel CIC filter attributes. Each method passes channelName unchanged as the
    /// first Impl argument and performs no check of its own on it, so any rejection of an empty or
    /// unknown name comes from the Impl call.
    /// </summary>
    public sealed class FgenCicFilter : FgenSubObject
    {
        internal FgenCicFilter(DrateMex session) : base(session)
        {
        }

        public Boolean GetEnabled(string channelName)
        {
            // The using block disposes the Lock() scope on both the return path and the exception
            // path. As a result, a failing GetAttributeBoolean still ends the scope before the
            // exception reaches the caller.
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeBoolean(channelName, FgenPropertyId.OspCicFilterEnabled);
            }
        }

        public void SetEnabled(string channelName, Boolean enabled)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeBoolean(channelName, FgenPropertyId.OspCicFilterEnabled, enabled);
            }
        }

        /// <summary>
        /// The gain is read and written as a double with no range check or rounding in this class,
        /// so any limits come from the Impl layer.
        /// </summary>
        public double GetGain(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspCicFilterGain);
            }
        }

        public void SetGain(string channelName, double gain)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspCicFilterGain, gain);
            }
        }

        /// <summary>
        /// The interpolation factor is a double attribute even though it is called a factor.
        /// Nothing here rounds it to a whole number, and the value is passed through exactly as
        /// given.
        /// </summary>
        public double GetInterpolationFactor(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspCicFilterInterpolation);
            }
        }

        public void SetInterpolationFactor(string channelName, double interpolationFactor)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspCicFilterInterpolation, interpolationFactor);
            }
        }
    }

    public sealed class FgenCarrier : FgenSubObject
    {
        internal FgenCarrier(DrateMex session) : base(session)
        {
        }

        public Boolean GetEnabled(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeBoolean(channelName, FgenPropertyId.OspCarrierEnabled);
            }
        }

        public void SetEnabled(string channelName, Boolean enabled)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeBoolean(channelName, FgenPropertyId.OspCarrierEnabled, enabled);
            }
        }

        public double GetFrequency(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspCarrierFrequency);
            }
        }

        public void SetFrequency(string channelName, double frequency)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspCarrierFrequency, frequency);
            }
        }

        public double GetPhaseI(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspCarrierPhaseI);
            }
        }

        public void SetPhaseI(string channelName, double phase)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspCarrierPhaseI, phase);
            }
        }

        public double GetPhaseQ(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspCarrierPhaseQ);
            }
        }

        public void SetPhaseQ(string channelName, double phase)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspCarrierPhaseQ, phase);
            }
        }
    }

    /// <summary>
    /// Wraps the FIR filter attributes plus two coefficient operations. Some methods take
    /// firFilterName and others take channelName, but both kinds of name go into the same first
    /// Impl argument position.
    /// </summary>
    public sealed class FgenFirFilter : FgenSubObject
    {
        internal FgenFirFilter(DrateMex session) : base(session)
        {
        }

        public Boolean GetEnabled(string firFilterName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeBoolean(firFilterName, FgenPropertyId.OspFirFilterEnabled);
            }
        }

        public void SetEnabled(string firFilterName, Boolean enabled)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeBoolean(firFilterName, FgenPropertyId.OspFirFilterEnabled, enabled);
            }
        }

        /// <summary>
        /// The Int32 attribute is cast straight to OspFirFilterType. A C# enum cast does not check
        /// that the value is defined, so an unlisted number comes back as an undefined enum value
        /// rather than throwing here.
        /// </summary>
        public OspFirFilterType GetFilterType(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return (OspFirFilterType)Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.OspFirFilterType);
            }
        }

        /// <summary>
        /// The enum's underlying integer is sent unchanged. An undefined value that a caller built
        /// by casting an int also passes through this method unchecked.
        /// </summary>
        public void SetFilterType(string channelName, OspFirFilterType firFilterType)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.OspFirFilterType, (int)firFilterType);
            }
        }

        public double GetInterpolationFactor(string firFilterName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(firFilterName, FgenPropertyId.OspFirFilterInterpolation);
            }
        }

        public void SetInterpolationFactor(string firFilterName, double interpolationFactor)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(firFilterName, FgenPropertyId.OspFirFilterInterpolation, interpolationFactor);
            }
        }

        /// <summary>
        /// The flat passband, Gaussian BT, raised-cosine alpha and root-raised-cosine alpha are
        /// four distinct double attributes. Each one is read or written independently, and this
        /// class does not tie any of them to the current filter type.
        /// </summary>
        public double GetFlatPassband(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspFirFilterFlatPassband);
            }
        }

        public void SetFlatPassband(string channelName, double passband)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspFirFilterFlatPassband, passband);
            }
        }

        public double GetGaussianBT(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspFirFilterGaussianBt);
            }
        }

        public void SetGaussianBT(string channelName, double btValue)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspFirFilterGaussianBt, btValue);
            }
        }

        public double GetRaisedCosineAlpha(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspFirFilterRaisedCosineAlpha);
            }
        }

        public void SetRaisedCosineAlpha(string channelName, double alpha)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspFirFilterRaisedCosineAlpha, alpha);
            }
        }

        public double GetRootRaisedCosineAlpha(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspFirFilterRootRaisedCosineAlpha);
            }
        }

        public void SetRootRaisedCosineAlpha(string channelName, double alpha)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspFirFilterRootRaisedCosineAlpha, alpha);
            }
        }

        /// <summary>
        /// Unlike the attribute setters, this method calls a dedicated Impl operation. The
        /// coefficients array is forwarded as given, with no null or length check, and that happens
        /// inside the lock scope.
        /// </summary>
        public void ConfigureCustomCoefficients(string channelName, double[] coefficients)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ConfigureCustomFirFilterCoefficients(channelName, coefficients);
            }
        }

        /// <summary>
        /// The array returned by GetFirFilterCoefficients is handed straight back to the caller
        /// with no conversion or copying in this method.
        /// </summary>
        public double[] GetCoefficients(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetFirFilterCoefficients(channelName);
            }
        }
    }

    /// <summary>
    /// Wraps marker event attributes. The two All* status properties call Impl with string.Empty as
    /// the name, while every other member takes a markerName and passes it through unchanged.
    /// </summary>
    public sealed class FgenMarkerEvent : FgenSubObject
    {
        internal FgenMarkerEvent(DrateMex session) : base(session)
        {
        }

        /// <summary>
        /// The getter and the setter each take their own lock scope. A read followed by a write
        /// from the caller is therefore two separate locked steps, not one combined operation.
        /// </summary>
        public int AllMarkerEventsLatchedStatus
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(string.Empty, FgenPropertyId.AllMarkerEventsLatchedStatus);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(string.Empty, FgenPropertyId.AllMarkerEventsLatchedStatus, value);
                }
            }
        }

        /// <summary>
        /// This property has only a getter. Per-marker live status likewise offers GetLiveStatus
        /// with no setter, whereas both latched-status members can be read and written.
        /// </summary>
        public int AllMarkerEventsLiveStatus
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(string.Empty, FgenPropertyId.AllMarkerEventsLiveStatus);
                }
            }
        }

        /// <summary>
        /// The delay number and its DelayUnits live in two separate attributes. A caller changing
        /// both must make two calls, and this class imposes no order between them.
        /// </summary>
        public double GetDelay(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(markerName, FgenPropertyId.MarkerEventDelay);
            }
        }

        public void SetDelay(string markerName, double delay)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(markerName, FgenPropertyId.MarkerEventDelay, delay);
            }
        }

        /// <summary>
        /// The Int32 attribute is cast to DelayUnits with no defined-value check, the same rule as
        /// every other enum getter in this document.
        /// </summary>
        public DelayUnits GetDelayUnits(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return (DelayUnits)Session.Impl.GetAttributeInt32(markerName, FgenPropertyId.MarkerEventDelayUnits);
            }
        }

        public void SetDelayUnits(string markerName, DelayUnits delayUnits)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeInt32(markerName, FgenPropertyId.MarkerEventDelayUnits, (int)delayUnits);
            }
        }

        public Boolean GetLatchedStatus(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeBoolean(markerName, FgenPropertyId.MarkerEventLatchedStatus);
            }
        }

        public void SetLatchedStatus(string markerName, Boolean latchedStatus)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeBoolean(markerName, FgenPropertyId.MarkerEventLatchedStatus, latchedStatus);
            }
        }

        public Boolean GetLiveStatus(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeBoolean(markerName, FgenPropertyId.MarkerEventLiveStatus);
            }
        }

        public OutputBehavior GetOutputBehavior(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return (OutputBehavior)Session.Impl.GetAttributeInt32(markerName, FgenPropertyId.MarkerEventOutputBehavior);
            }
        }

        public void SetOutputBehavior(string markerName, OutputBehavior outputBehavior)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeInt32(markerName, FgenPropertyId.MarkerEventOutputBehavior, (int)outputBehavior);
            }
        }

        /// <summary>
        /// The output terminal is a string attribute, passed to and from Impl unchanged. Any
        /// validation of the terminal name happens in the Impl call, not in this class.
        /// </summary>
        public string GetOutputTerminal(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeString(markerName, FgenPropertyId.MarkerEventOutputTerminal);
            }
        }

        public void SetOutputTerminal(string markerName, string outputTerminal)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeString(markerName, FgenPropertyId.MarkerEventOutputTerminal, outputTerminal);
            }
        }

        /// <summary>
        /// Pulse polarity and initial state both use the LogicLevel enum but are separate
        /// attributes (MarkerEventPulsePolarity and MarkerEventToggleInitialState), so setting one
        /// does not change the other here.
        /// </summary>
        public LogicLevel GetPulsePolarity(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return (LogicLevel)Session.Impl.GetAttributeInt32(markerName, FgenPropertyId.MarkerEventPulsePolarity);
            }
        }

        public void SetPulsePolarity(string markerName, LogicLevel pulsePolarity)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeInt32(markerName, FgenPropertyId.MarkerEventPulsePolarity, (int)pulsePolarity);
            }
        }

        /// <summary>
        /// The pulse width is a plain double whose meaning depends on the separate PulseWidthUnits
        /// attribute. Nothing here converts between units.
        /// </summary>
        public double GetPulseWidth(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(markerName, FgenPropertyId.MarkerEventPulseWidth);
            }
        }

        public void SetPulseWidth(string markerName, double pulseWidth)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(markerName, FgenPropertyId.MarkerEventPulseWidth, pulseWidth);
            }
        }

        public PulseWidthUnits GetPulseWidthUnits(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return (PulseWidthUnits)Session.Impl.GetAttributeInt32(markerName, FgenPropertyId.MarkerEventPulseWidthUnits);
            }
        }

        public void SetPulseWidthUnits(string markerName, PulseWidthUnits pulseWidthUnits)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeInt32(markerName, FgenPropertyId.MarkerEventPulseWidthUnits, (int)pulseWidthUnits);
            }
        }

        /// <summary>
        /// GetInitialState and SetInitialState read and write the MarkerEventToggleInitialState
        /// attribute.
        /// </summary>
        public LogicLevel GetInitialState(string markerName)
        {
            using (Session.Utility.Lock())
            {
                return (LogicLevel)Session.Impl.GetAttributeInt32(markerName, FgenPropertyId.MarkerEventToggleInitialState);
            }
        }

        public void SetInitialState(string markerName, LogicLevel initialState)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeInt32(markerName, FgenPropertyId.MarkerEventToggleInitialState, (int)initialState);
            }
        }
    }

    /// <summary>
    /// Wraps frequency-list limits and operations. Create returns an Int32 handle, and Configure,
    /// Clear and the Handle property all take the same Int32 type, so a handle moves between them
    /// unchanged.
    /// </summary>
    public sealed class FgenFrequencyList : FgenSubObject
    {
        internal FgenFrequencyList(DrateMex session) : base(session)
        {
        }

        /// <summary>
        /// This read-only, session-wide double is fetched by passing string.Empty as the name. It
        /// has no setter.
        /// </summary>
        public double DurationQuantum
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeDouble(string.Empty, FgenPropertyId.FreqListDurationQuantum);
                }
            }
        }

        public Int32 MaximumNumber
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(string.Empty, FgenPropertyId.MaxNumFreqLists);
                }
            }
        }

        /// <summary>
        /// The Handle property reads and writes an Int32 attribute in separate lock scopes. It does
        /// not call Create or Clear itself.
        /// </summary>
        public Int32 Handle
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeInt32(string.Empty, FgenPropertyId.FreqListHandle);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(string.Empty, FgenPropertyId.FreqListHandle, value);
                }
            }
        }

        /// <summary>
        /// Validation runs in a fixed order: a null frequencies throws first, then a null
        /// durations, then a length mismatch. For example, with frequencies of length 3 and
        /// durations of length 2, both null checks pass and the third check throws an
        /// InvalidArgument naming durations. Two empty arrays pass all three checks and reach Impl.
        /// </summary>
        public Int32 Create(StandardWaveform waveform, double[] frequencies, Ivi.Driver.PrecisionTimeSpan[] durations)
        {
            if (frequencies == null)
            {
                // ExceptionBuilderBase.ArgumentNull builds the exception and the throw statement
                // raises it, so the code after this point never runs for a null array.
                throw ExceptionBuilderBase.ArgumentNull("frequencies");
            }

            if (durations == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("durations");
            }

            if (frequencies.Length != durations.Length)
            {
                // The concatenation yields the message "The lengths of frequencies and durations
                // do not match. These arrays must be the same length." The argument name reported
                // is durations.
                throw ExceptionBuilderBase.InvalidArgument("durations", "The lengths of " + "frequencies" + " and " + "durations" + " do not match. " + "These arrays must be the same length.");
            }

            // The lock scope is entered only after every check passes, so invalid input throws
            // without ever calling Lock() or Impl.
            using (Session.Utility.Lock())
            {
                return Session.Impl.CreateFrequencyList(waveform, frequencies, durations);
            }
        }

        /// <summary>
        /// Unlike Create, Configure performs no argument checks. The handle, amplitude, DC offset
        /// and start phase are all forwarded exactly as given.
        /// </summary>
        public void Configure(string channelName, Int32 frequencyListHandle, double amplitude, double dcOffset, double startPhase)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ConfigureFrequencyList(channelName, frequencyListHandle, amplitude, dcOffset, startPhase);
            }
        }

        /// <summary>
        /// Clear takes only a handle and no channel. Whether the handle is valid is decided by the
        /// Impl call, not by this class.
        /// </summary>
        public void Clear(Int32 frequencyListHandle)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ClearFrequencyList(frequencyListHandle);
            }
        }

        /// <summary>
        /// The attribute holds seconds as a double, and FromSeconds turns it into a
        /// PrecisionTimeSpan. For example, a stored 0.25 comes back as a quarter-second span.
        /// </summary>
        public Ivi.Driver.PrecisionTimeSpan GetMaximumDuration(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Ivi.Driver.PrecisionTimeSpan.FromSeconds(Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.MaxFreqListDuration));
            }
        }

        /// <summary>
        /// This uses the same seconds-to-span conversion as GetMaximumDuration, applied to the
        /// MinFreqListDuration attribute.
        /// </summary>
        public Ivi.Driver.PrecisionTimeSpan GetMinimumDuration(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Ivi.Driver.PrecisionTimeSpan.FromSeconds(Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.MinFreqListDuration));
            }
        }

        /// <summary>
        /// The maximum and minimum lengths are Int32 attributes read per channel and returned with
        /// no conversion. Create does not check its arrays against them.
        /// </summary>
        public Int32 GetMaximumLength(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.MaxFreqListLength);
            }
        }

        public Int32 GetMinimumLength(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.MinFreqListLength);
            }
        }
    }

    /// <summary>
    /// Container and attribute wrapper for onboard signal processing. It holds the FIR, CIC and
    /// carrier children and also exposes session-wide and per-channel processing attributes
    /// directly.
    /// </summary>
    public sealed class FgenOnboardSignalProcessing : FgenSubObject
    {
        private readonly FgenFirFilter _firFilter;
        private readonly FgenCicFilter _cicFilter;
        private readonly FgenCarrier _carrier;

        /// <summary>
        /// All three children are built eagerly over the same session. After construction they are
        /// never replaced, so each property returns the same instance every time.
        /// </summary>
        internal FgenOnboardSignalProcessing(DrateMex session) : base(session)
        {
            _firFilter = new FgenFirFilter(session);
            _cicFilter = new FgenCicFilter(session);
            _carrier = new FgenCarrier(session);
        }

        public FgenFirFilter FirFilter
        {
            get
            {
                // As with FgenEvent, the session check happens before the cached child is
                // returned, and no lock is taken because only a readonly field is read.
                Session.ThrowIfDisposed();
                return _firFilter;
            }
        }

        public FgenCicFilter CicFilter
        {
            get
            {
                Session.ThrowIfDisposed();
                return _cicFilter;
            }
        }

        public FgenCarrier Carrier
        {
            get
            {
                Session.ThrowIfDisposed();
                return _carrier;
            }
        }

        /// <summary>
        /// CompensateForFilterDelay is a session-wide boolean. It is read and written by passing
        /// string.Empty as the name, with a separate lock scope for the get and for the set.
        /// </summary>
        public Boolean CompensateForFilterDelay
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Impl.GetAttributeBoolean(string.Empty, FgenPropertyId.OspCompensateForFilterGroupDelay);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeBoolean(string.Empty, FgenPropertyId.OspCompensateForFilterGroupDelay, value);
                }
            }
        }

        /// <summary>
        /// OverflowStatus can be written as well as read. The getter casts the Int32 to
        /// OspOverflowStatus without a defined-value check, and the setter sends the enum's integer
        /// value.
        /// </summary>
        public OspOverflowStatus OverflowStatus
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (OspOverflowStatus)Session.Impl.GetAttributeInt32(string.Empty, FgenPropertyId.OspOverflowStatus);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Impl.SetAttributeInt32(string.Empty, FgenPropertyId.OspOverflowStatus, (int)value);
                }
            }
        }

        /// <summary>
        /// The data processing mode, enable flag, mode and overflow error reporting are per-channel
        /// Int32 or boolean attributes. Each is forwarded with channelName unchanged and cast to or
        /// from its enum where needed.
        /// </summary>
        public OspDataProcessingMode GetDataProcessingMode(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return (OspDataProcessingMode)Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.OspDataProcessingMode);
            }
        }

        public void SetDataProcessingMode(string channelName, OspDataProcessingMode dataProcessingMode)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.OspDataProcessingMode, (int)dataProcessingMode);
            }
        }

        public Boolean GetEnabled(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeBoolean(channelName, FgenPropertyId.OspEnabled);
            }
        }

        public void SetEnabled(string channelName, Boolean enabled)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeBoolean(channelName, FgenPropertyId.OspEnabled, enabled);
            }
        }

        /// <summary>
        /// The frequency shift and IQ rate are independent double attributes. This class does not
        /// derive either one from the other or from the carrier settings.
        /// </summary>
        public double GetFrequencyShift(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspFrequencyShift);
            }
        }

        public void SetFrequencyShift(string channelName, double frequencyShift)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspFrequencyShift, frequencyShift);
            }
        }

        public double GetIQRate(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspIqRate);
            }
        }

        public void SetIQRate(string channelName, double rate)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspIqRate, rate);
            }
        }

        public OspMode GetMode(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return (OspMode)Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.OspMode);
            }
        }

        public void SetMode(string channelName, OspMode mode)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.OspMode, (int)mode);
            }
        }

        public OspOverflowErrorReporting GetOverflowErrorReporting(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return (OspOverflowErrorReporting)Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.OspOverflowErrorReporting);
            }
        }

        public void SetOverflowErrorReporting(string channelName, OspOverflowErrorReporting errorReporting)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.OspOverflowErrorReporting, (int)errorReporting);
            }
        }

        public double GetPrefilterGainI(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspPreFilterGainI);
            }
        }

        public void SetPrefilterGainI(string channelName, double gain)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspPreFilterGainI, gain);
            }
        }

        public double GetPrefilterGainQ(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspPreFilterGainQ);
            }
        }

        public void SetPrefilterGainQ(string channelName, double gain)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspPreFilterGainQ, gain);
            }
        }

        public double GetPrefilterOffsetI(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspPreFilterOffsetI);
            }
        }

        public void SetPrefilterOffsetI(string channelName, double offset)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspPreFilterOffsetI, offset);
            }
        }

        public double GetPrefilterOffsetQ(string channelName)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OspPreFilterOffsetQ);
            }
        }

        public void SetPrefilterOffsetQ(string channelName, double offset)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OspPreFilterOffsetQ, offset);
            }
        }
    }
}
