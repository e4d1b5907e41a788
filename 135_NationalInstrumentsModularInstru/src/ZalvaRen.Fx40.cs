using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Text;
using NationalInstruments;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.ModularInstruments.ZalvaRen;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Provides the NI-DCPower properties and methods that pertain to the exporting of a digital edge signal that indicates when the pulse is complete on a session.
    /// </summary>
    public sealed class DCPowerPulseCompleteEventOutputTerminal
    {
        /// <summary>
        /// Holds the terminal name passed to the driver; an empty string means the signal is not
        /// exported.
        /// </summary>
        private string _outputTerminal;
        #pragma warning disable 696
        /// <summary>
        /// The empty string is the value that means no export; all these shared instances are
        /// created once per type and never change.
        /// </summary>
        private static readonly DCPowerPulseCompleteEventOutputTerminal _doNotExport = new DCPowerPulseCompleteEventOutputTerminal(String.Empty);
        private static readonly DCPowerPulseCompleteEventOutputTerminal _pxiTriggerLine0 = new DCPowerPulseCompleteEventOutputTerminal("PXI_Trig0");
        private static readonly DCPowerPulseCompleteEventOutputTerminal _pxiTriggerLine1 = new DCPowerPulseCompleteEventOutputTerminal("PXI_Trig1");
        private static readonly DCPowerPulseCompleteEventOutputTerminal _pxiTriggerLine2 = new DCPowerPulseCompleteEventOutputTerminal("PXI_Trig2");
        private static readonly DCPowerPulseCompleteEventOutputTerminal _pxiTriggerLine3 = new DCPowerPulseCompleteEventOutputTerminal("PXI_Trig3");
        private static readonly DCPowerPulseCompleteEventOutputTerminal _pxiTriggerLine4 = new DCPowerPulseCompleteEventOutputTerminal("PXI_Trig4");
        private static readonly DCPowerPulseCompleteEventOutputTerminal _pxiTriggerLine5 = new DCPowerPulseCompleteEventOutputTerminal("PXI_Trig5");
        private static readonly DCPowerPulseCompleteEventOutputTerminal _pxiTriggerLine6 = new DCPowerPulseCompleteEventOutputTerminal("PXI_Trig6");
        private static readonly DCPowerPulseCompleteEventOutputTerminal _pxiTriggerLine7 = new DCPowerPulseCompleteEventOutputTerminal("PXI_Trig7");
        #pragma warning restore 696
        /// <summary>
        /// Private so that instances come only from the static members, FromString or the implicit
        /// string conversion.
        /// </summary>
        private DCPowerPulseCompleteEventOutputTerminal(string outputTerminal)
        {
            _outputTerminal = outputTerminal;
        }
        internal string OutputTerminal { get { return _outputTerminal; } }
        /// <summary>
        /// Does not export a signal.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal DoNotExport { get { return _doNotExport; } }
       /// <summary>
        /// Specifies PXI trigger line 0.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal PxiTriggerLine0
        {
            get { return _pxiTriggerLine0; }
        }

        /// <summary>
        /// Specifies PXI trigger line 1.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal PxiTriggerLine1
        {
            get { return _pxiTriggerLine1; }
        }

        /// <summary>
        /// Specifies PXI trigger line 2.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal PxiTriggerLine2
        {
            get { return _pxiTriggerLine2; }
        }

        /// <summary>
        /// Specifies PXI trigger line 3.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal PxiTriggerLine3
        {
            get { return _pxiTriggerLine3; }
        }

        /// <summary>
        /// Specifies PXI trigger line 4.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal PxiTriggerLine4
        {
            get { return _pxiTriggerLine4; }
        }

        /// <summary>
        /// Specifies PXI trigger line 5.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal PxiTriggerLine5
        {
            get { return _pxiTriggerLine5; }
        }

        /// <summary>
        /// Specifies PXI trigger line 6.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal PxiTriggerLine6
        {
            get { return _pxiTriggerLine6; }
        }

        /// <summary>
        /// Specifies PXI trigger line 7.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal PxiTriggerLine7
        {
            get { return _pxiTriggerLine7; }
        }

        /// <summary>
        /// Accepts any string, including one outside the predefined lines; nothing here checks the
        /// name, and a null argument produces an instance whose comparisons, hash and string
        /// conversion can throw.
        /// </summary>
        public static DCPowerPulseCompleteEventOutputTerminal FromString(string outputTerminal)
        {
            // Always allocates a new instance, so two results of FromString are equal by value but
            // never the same reference.
            return new DCPowerPulseCompleteEventOutputTerminal(outputTerminal);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.Equals(Object)"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // We can't define the virtual Equals in terms of the static operator ==,
            // since the static operator == calls code that calls Equals.
            // This would result in infinite recursion.

            var other = obj as DCPowerPulseCompleteEventOutputTerminal;

            // The cast to the class type makes this call the overloaded != rather than a reference
            // comparison; that operator's ReferenceEquals checks return false for a null other
            // without touching its field.
            return other != ((DCPowerPulseCompleteEventOutputTerminal)null)
                && other == this;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        public bool Equals(DCPowerPulseCompleteEventOutputTerminal outputTerminal)
        {
            // The cast routes this through the overloaded ==, so a null argument returns false
            // instead of throwing on its field.
            if (outputTerminal == ((DCPowerPulseCompleteEventOutputTerminal)null))
            {
               return false;
            }
            else
            {
                // Reads the argument's field, so a non-null instance built by FromString(null)
                // would throw here rather than return false.
                return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Operator ==
        /// </summary>
        public static bool operator ==(DCPowerPulseCompleteEventOutputTerminal outputTerminal1, DCPowerPulseCompleteEventOutputTerminal outputTerminal2)
        {
            // Same instance, or both null, counts as equal before any field is read, so comparing
            // two null references never dereferences either one.
            if (Object.ReferenceEquals(outputTerminal1, outputTerminal2))
            {
                return true;
            }
            else if (Object.ReferenceEquals(outputTerminal1, null) || Object.ReferenceEquals(outputTerminal2, null))
            {
                return false;
            }
            else
            {
                // Terminal names compare without regard to case, so "pxi_trig0" from FromString
                // equals PxiTriggerLine0.
                return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Operator !=
        /// </summary>
        public static bool operator !=(DCPowerPulseCompleteEventOutputTerminal outputTerminal1, DCPowerPulseCompleteEventOutputTerminal outputTerminal2)
        {
            return !(outputTerminal1 == outputTerminal2);
        }

        /// <summary>
        /// Converts a <see cref="DCPowerPulseCompleteEventOutputTerminal"/> to a <see cref="System.String"/>.
        /// </summary>
        public static implicit operator String(DCPowerPulseCompleteEventOutputTerminal outputTerminal)
        {
            // A null operand throws here, because the field is read without a null check.
            return outputTerminal._outputTerminal;
        }

        /// <summary>
        /// Converts a <see cref="System.String"/> to a <see cref="DCPowerPulseCompleteEventOutputTerminal"/>.
        /// </summary>
        public static implicit operator DCPowerPulseCompleteEventOutputTerminal(string outputTerminal)
        {
            // Lets callers assign a plain terminal name string wherever this type is expected.
            return FromString(outputTerminal);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.GetHashCode()"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // The hash ignores case like equality does, so "PXI_Trig0" and "pxi_trig0" compare
            // equal and hash the same in a dictionary or set.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_outputTerminal);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.ToString()"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _outputTerminal;
        }
   }

    /// <summary>
    /// Represents the pulse shape.
    /// </summary>
    public sealed class DCPowerPulseCompleteEventPulse : DCPowerSubObject
    {
        /// <summary>
        /// Uses the base constructor that takes only the session, unlike the ready-for-pulse pulse
        /// object, which passes an explicit empty channel string.
        /// </summary>
        internal DCPowerPulseCompleteEventPulse(ZalvaRen session) : base(session)
        {
        }

        /// <summary>
        /// Specifies the polarity of the digital edge that is generated when the pulse is complete. This value is ignored when exporting complete pulse events.
        /// </summary>
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                // Every property access takes the session lock so the read or write does not
                // interleave with other calls on the same session.
                using (Session.Utility.Lock())
                {
                    // Read with an empty channel string, so this is a session-wide setting rather
                    // than a per-channel one.
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(DCPowerPropertyId.PulseCompleteEventPulsePolarity, String.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.PulseCompleteEventPulsePolarity, (Int32)value);
                }
            }
        }

        /// <summary>
        /// <para>
        /// Gets and sets the duration of the pulse that is generated when the pulse is complete.
        /// </para>
        /// <para>
        /// This value is ignored when exporting complete pulse events.
        /// </para>
        /// </summary>
        public NationalInstruments.PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver stores the width as seconds in a double; it is wrapped back into
                    // a PrecisionTimeSpan here.
                    return new NationalInstruments.PrecisionTimeSpan((Session.Properties.GetDouble(DCPowerPropertyId.PulseCompleteEventPulseWidth, String.Empty)));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Only TotalSeconds is sent, so any precision beyond a double in seconds is
                    // lost; 2.5 ms is sent as 0.0025.
                    Session.Properties.SetDouble(DCPowerPropertyId.PulseCompleteEventPulseWidth, value.TotalSeconds);
                }
            }
        }
    }

    /// <summary>
    /// Provides the NI-DCPower properties and methods to control the pulse trigger.
    /// </summary>
    public sealed class DCPowerPulseTrigger : DCPowerSubObject
    {
        private DCPowerDigitalEdgePulseTrigger _digitalEdge;

        internal DCPowerPulseTrigger(ZalvaRen session) : base(session)
        {
            // Created once with the session and returned by DigitalEdge, so every caller shares
            // the same instance.
            _digitalEdge = new DCPowerDigitalEdgePulseTrigger(session);
        }

        /// <summary>
        /// Specifies the type of pulse trigger.
        /// </summary>
        public DCPowerPulseTriggerType Type
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerPulseTriggerType)Session.Properties.GetEnum(DCPowerPropertyId.PulseTriggerType, String.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.PulseTriggerType, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Specifies the terminal on the device from which the pulse trigger is exported.
        /// </summary>
        public DCPowerPulseTriggerExportedOutputTerminal ExportedOutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Each read builds a fresh instance from the driver's string, so compare the
                    // result with == or Equals, never by reference.
                    return DCPowerPulseTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.ExportedPulseTriggerOutputTerminal, String.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Checked inside the lock before value.ToString() runs, so a null value fails
                    // here instead of with a null reference error.
                    DCPowerParameterCheck.ValidateNotNull(value, "ExportedOutputTerminal");
                    // ToString returns the stored terminal name, so DoNotExport sends an empty
                    // string.
                    Session.Properties.SetString(DCPowerPropertyId.ExportedPulseTriggerOutputTerminal, value.ToString());
                }
            }
        }

        /// <summary>
        /// Accesses NI-DCPower advanced digital edge methods and properties.
        /// </summary>
        public DCPowerDigitalEdgePulseTrigger DigitalEdge
        {
            get { return _digitalEdge; }
        }

        /// <summary>
        /// Configures the pulse trigger mechanism you specify with the ZalvaRen.Triggers.PulseTrigger.Type property to have no effect. In other words No Pulse trigger.
        /// </summary>
        public void Disable()
        {
            using (Session.Utility.Lock())
            {
                // Takes the same session lock as the property accessors so the trigger change does
                // not race other calls on the session.
                Session.Impl.DisablePulseTrigger();
            }
        }

        /// <summary>
        /// Sends a request to NI-DCPower to generate a software edge pulse trigger. A software pulse trigger occurs only if the pulse trigger mechanism you specify with the ZalvaRen.Triggers.PulseTrigger.Type property is Software Edge Pulse.
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // Has an effect only when Type is set to software edge, as the summary above says.
                Session.Impl.SendSoftwareEdgeTrigger(NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerTriggerTypes.Pulse);
            }
        }

        /// <summary>
        /// Configures the pulse trigger to be an edge trigger with no specified source. You can use this function, or ZalvaRen.Triggers.PulseTrigger.Type.set, to configure the source to be software edge.
        /// </summary>
        public void ConfigureSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ConfigureSoftwareEdgePulseTrigger();
            }
        }
    }

    /// <summary>
    /// Provides the NI-DCPower properties and methods that pertain to the exporting of a digital edge signal from the 
    /// Pulse Trigger input of a session.
    /// </summary>
    public sealed class DCPowerPulseTriggerExportedOutputTerminal
    {
        /// <summary>
        /// Holds the terminal name passed to the driver; an empty string means the pulse trigger is
        /// not exported.
        /// </summary>
        private string _outputTerminal;
        #pragma warning disable 696
        /// <summary>
        /// Same pattern as the pulse-complete terminal type: immutable shared instances, with the
        /// empty string meaning no export.
        /// </summary>
        private static readonly DCPowerPulseTriggerExportedOutputTerminal _doNotExport = new DCPowerPulseTriggerExportedOutputTerminal(String.Empty);
        private static readonly DCPowerPulseTriggerExportedOutputTerminal _pxiTriggerLine0 = new DCPowerPulseTriggerExportedOutputTerminal("PXI_Trig0");
        private static readonly DCPowerPulseTriggerExportedOutputTerminal _pxiTriggerLine1 = new DCPowerPulseTriggerExportedOutputTerminal("PXI_Trig1");
        private static readonly DCPowerPulseTriggerExportedOutputTerminal _pxiTriggerLine2 = new DCPowerPulseTriggerExportedOutputTerminal("PXI_Trig2");
        private static readonly DCPowerPulseTriggerExportedOutputTerminal _pxiTriggerLine3 = new DCPowerPulseTriggerExportedOutputTerminal("PXI_Trig3");
        private static readonly DCPowerPulseTriggerExportedOutputTerminal _pxiTriggerLine4 = new DCPowerPulseTriggerExportedOutputTerminal("PXI_Trig4");
        private static readonly DCPowerPulseTriggerExportedOutputTerminal _pxiTriggerLine5 = new DCPowerPulseTriggerExportedOutputTerminal("PXI_Trig5");
        private static readonly DCPowerPulseTriggerExportedOutputTerminal _pxiTriggerLine6 = new DCPowerPulseTriggerExportedOutputTerminal("PXI_Trig6");
        private static readonly DCPowerPulseTriggerExportedOutputTerminal _pxiTriggerLine7 = new DCPowerPulseTriggerExportedOutputTerminal("PXI_Trig7");
        #pragma warning restore 696
        private DCPowerPulseTriggerExportedOutputTerminal(string outputTerminal)
        {
            _outputTerminal = outputTerminal;
        }
        internal string OutputTerminal { get { return _outputTerminal; } }
        /// <summary>
        /// Does not export a signal.
        /// </summary>
        public static DCPowerPulseTriggerExportedOutputTerminal DoNotExport { get { return _doNotExport; } }
       /// <summary>
        /// Specifies PXI trigger line 0.
        /// </summary>
        public static DCPowerPulseTriggerExportedOutputTerminal PxiTriggerLine0
        {
            get { return _pxiTriggerLine0; }
        }

        /// <summary>
        /// Specifies PXI trigger line 1.
        /// </summary>
        public static DCPowerPulseTriggerExportedOutputTerminal PxiTriggerLine1
        {
            get { return _pxiTriggerLine1; }
        }

        /// <summary>
        /// Specifies PXI trigger line 2.
        /// </summary>
        public static DCPowerPulseTriggerExportedOutputTerminal PxiTriggerLine2
        {
            get { return _pxiTriggerLine2; }
        }

        /// <summary>
        /// Specifies PXI trigger line 3.
        /// </summary>
        public static DCPowerPulseTriggerExportedOutputTerminal PxiTriggerLine3
        {
            get { return _pxiTriggerLine3; }
        }

        /// <summary>
        /// Specifies PXI trigger line 4.
        /// </summary>
        public static DCPowerPulseTriggerExportedOutputTerminal PxiTriggerLine4
        {
            get { return _pxiTriggerLine4; }
        }

        /// <summary>
        /// Specifies PXI trigger line 5.
        /// </summary>
        public static DCPowerPulseTriggerExportedOutputTerminal PxiTriggerLine5
        {
            get { return _pxiTriggerLine5; }
        }

        /// <summary>
        /// Specifies PXI trigger line 6.
        /// </summary>
        public static DCPowerPulseTriggerExportedOutputTerminal PxiTriggerLine6
        {
            get { return _pxiTriggerLine6; }
        }

        /// <summary>
        /// Specifies PXI trigger line 7.
        /// </summary>
        public static DCPowerPulseTriggerExportedOutputTerminal PxiTriggerLine7
        {
            get { return _pxiTriggerLine7; }
        }

        public static DCPowerPulseTriggerExportedOutputTerminal FromString(string outputTerminal)
        {
            return new DCPowerPulseTriggerExportedOutputTerminal(outputTerminal);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.Equals(Object)"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // We can't define the virtual Equals in terms of the static operator ==,
            // since the static operator == calls code that calls Equals.
            // This would result in infinite recursion.

            var other = obj as DCPowerPulseTriggerExportedOutputTerminal;

            // The cast makes this call the overloaded != so a null or wrong-typed argument gives
            // false without recursion.
            return other != ((DCPowerPulseTriggerExportedOutputTerminal)null)
                && other == this;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        public bool Equals(DCPowerPulseTriggerExportedOutputTerminal outputTerminal)
        {
            if (outputTerminal == ((DCPowerPulseTriggerExportedOutputTerminal)null))
            {
               return false;
            }
            else
            {
                return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Operator ==
        /// </summary>
        public static bool operator ==(DCPowerPulseTriggerExportedOutputTerminal outputTerminal1, DCPowerPulseTriggerExportedOutputTerminal outputTerminal2)
        {
            // Handles the same instance and both-null cases first, so the string comparison below
            // never sees a null operand.
            if (Object.ReferenceEquals(outputTerminal1, outputTerminal2))
            {
                return true;
            }
            else if (Object.ReferenceEquals(outputTerminal1, null) || Object.ReferenceEquals(outputTerminal2, null))
            {
                return false;
            }
            else
            {
                // Comparison ignores case; it must stay consistent with Equals above so both paths
                // agree.
                return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Operator !=
        /// </summary>
        public static bool operator !=(DCPowerPulseTriggerExportedOutputTerminal outputTerminal1, DCPowerPulseTriggerExportedOutputTerminal outputTerminal2)
        {
            return !(outputTerminal1 == outputTerminal2);
        }

        /// <summary>
        /// Converts a <see cref="DCPowerPulseTriggerExportedOutputTerminal"/> to a <see cref="System.String"/>.
        /// </summary>
        public static implicit operator String(DCPowerPulseTriggerExportedOutputTerminal outputTerminal)
        {
            // Throws on a null operand because the field is read directly.
            return outputTerminal._outputTerminal;
        }

        /// <summary>
        /// Converts a <see cref="System.String"/> to a <see cref="DCPowerPulseTriggerExportedOutputTerminal"/>.
        /// </summary>
        public static implicit operator DCPowerPulseTriggerExportedOutputTerminal(string outputTerminal)
        {
            return FromString(outputTerminal);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.GetHashCode()"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_outputTerminal);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.ToString()"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _outputTerminal;
        }
   }

    /// <summary>
    /// Provides the NI-DCPower properties and methods to control the Ready for Pulse Trigger event.
    /// </summary>
    public sealed class DCPowerReadyForPulseTriggerEvent : DCPowerSubObject
    {
        private DCPowerReadyForPulseTriggerEventPulse _pulse;

        internal DCPowerReadyForPulseTriggerEvent(ZalvaRen session) : base(session)
        {
            // Built from Session, which base(session) has already set, so the pulse object shares
            // this event's session.
            _pulse = new DCPowerReadyForPulseTriggerEventPulse(Session);
        }

        /// <summary>
        /// Specifies the terminal on the device from which the ready for pulse trigger event is exported.
        /// </summary>
        public DCPowerReadyForPulseTriggerEventOutputTerminal OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Unlike the trigger terminals, this reads per channel using ChannelString
                    // rather than an empty string.
                    return DCPowerReadyForPulseTriggerEventOutputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.ReadyForPulseTriggerEventOutputTerminal, ChannelString));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Validated before the implicit string conversion passes value to SetString,
                    // because that conversion would throw on null.
                    DCPowerParameterCheck.ValidateNotNull(value, "OutputTerminal");
                    // The value goes through the implicit conversion to string, which yields its
                    // stored terminal name.
                    Session.Properties.SetString(DCPowerPropertyId.ReadyForPulseTriggerEventOutputTerminal, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Provides access to the properties that configure the ready for pulse trigger event pulse.
        /// </summary>
        public DCPowerReadyForPulseTriggerEventPulse Pulse
        {
            get
            {
                return _pulse;
            }
        }

        /// <summary>
        /// <para>
        /// Waits until the device receives a ready for pulse trigger.
        /// </para>
        /// <para>
        /// Use this function for synchronization, to determine when the device is initialized and ready for the pulse trigger.
        /// </para>
        /// </summary>
        public void WaitForEvent(NationalInstruments.PrecisionTimeSpan timeout)
        {
            using (Session.Utility.Lock())
            {
                // Blocks while holding the session lock, so other calls on this session wait until
                // the event arrives or the timeout, given in seconds, runs out.
                Session.Impl.WaitForEvent(NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerTriggerTypes.ReadyForPulse, timeout.TotalSeconds);
            }
        }
    }

    /// <summary>
    /// Provides the NI-DCPower properties and methods that pertain to the exporting of a digital edge signal that indicates when the session is ready to receive a 
    /// pulse trigger.
    /// </summary>
    public sealed class DCPowerReadyForPulseTriggerEventOutputTerminal
    {
        /// <summary>
        /// Holds the terminal name for the ready-for-pulse event; an empty string means the event
        /// is not exported.
        /// </summary>
        private string _outputTerminal;
        #pragma warning disable 696
        private static readonly DCPowerReadyForPulseTriggerEventOutputTerminal _doNotExport = new DCPowerReadyForPulseTriggerEventOutputTerminal(String.Empty);
        private static readonly DCPowerReadyForPulseTriggerEventOutputTerminal _pxiTriggerLine0 = new DCPowerReadyForPulseTriggerEventOutputTerminal("PXI_Trig0");
        private static readonly DCPowerReadyForPulseTriggerEventOutputTerminal _pxiTriggerLine1 = new DCPowerReadyForPulseTriggerEventOutputTerminal("PXI_Trig1");
        private static readonly DCPowerReadyForPulseTriggerEventOutputTerminal _pxiTriggerLine2 = new DCPowerReadyForPulseTriggerEventOutputTerminal("PXI_Trig2");
        private static readonly DCPowerReadyForPulseTriggerEventOutputTerminal _pxiTriggerLine3 = new DCPowerReadyForPulseTriggerEventOutputTerminal("PXI_Trig3");
        private static readonly DCPowerReadyForPulseTriggerEventOutputTerminal _pxiTriggerLine4 = new DCPowerReadyForPulseTriggerEventOutputTerminal("PXI_Trig4");
        private static readonly DCPowerReadyForPulseTriggerEventOutputTerminal _pxiTriggerLine5 = new DCPowerReadyForPulseTriggerEventOutputTerminal("PXI_Trig5");
        private static readonly DCPowerReadyForPulseTriggerEventOutputTerminal _pxiTriggerLine6 = new DCPowerReadyForPulseTriggerEventOutputTerminal("PXI_Trig6");
        private static readonly DCPowerReadyForPulseTriggerEventOutputTerminal _pxiTriggerLine7 = new DCPowerReadyForPulseTriggerEventOutputTerminal("PXI_Trig7");
        #pragma warning restore 696
        private DCPowerReadyForPulseTriggerEventOutputTerminal(string outputTerminal)
        {
            _outputTerminal = outputTerminal;
        }
        internal string OutputTerminal { get { return _outputTerminal; } }
        /// <summary>
        /// Does not export a signal.
        /// </summary>
        public static DCPowerReadyForPulseTriggerEventOutputTerminal DoNotExport { get { return _doNotExport; } }
       /// <summary>
        /// Specifies PXI trigger line 0.
        /// </summary>
        public static DCPowerReadyForPulseTriggerEventOutputTerminal PxiTriggerLine0
        {
            get { return _pxiTriggerLine0; }
        }

        /// <summary>
        /// Specifies PXI trigger line 1.
        /// </summary>
        public static DCPowerReadyForPulseTriggerEventOutputTerminal PxiTriggerLine1
        {
            get { return _pxiTriggerLine1; }
        }

        /// <summary>
        /// Specifies PXI trigger line 2.
        /// </summary>
        public static DCPowerReadyForPulseTriggerEventOutputTerminal PxiTriggerLine2
        {
            get { return _pxiTriggerLine2; }
        }

        /// <summary>
        /// Specifies PXI trigger line 3.
        /// </summary>
        public static DCPowerReadyForPulseTriggerEventOutputTerminal PxiTriggerLine3
        {
            get { return _pxiTriggerLine3; }
        }

        /// <summary>
        /// Specifies PXI trigger line 4.
        /// </summary>
        public static DCPowerReadyForPulseTriggerEventOutputTerminal PxiTriggerLine4
        {
            get { return _pxiTriggerLine4; }
        }

        /// <summary>
        /// Specifies PXI trigger line 5.
        /// </summary>
        public static DCPowerReadyForPulseTriggerEventOutputTerminal PxiTriggerLine5
        {
            get { return _pxiTriggerLine5; }
        }

        /// <summary>
        /// Specifies PXI trigger line 6.
        /// </summary>
        public static DCPowerReadyForPulseTriggerEventOutputTerminal PxiTriggerLine6
        {
            get { return _pxiTriggerLine6; }
        }

        /// <summary>
        /// Specifies PXI trigger line 7.
        /// </summary>
        public static DCPowerReadyForPulseTriggerEventOutputTerminal PxiTriggerLine7
        {
            get { return _pxiTriggerLine7; }
        }

        public static DCPowerReadyForPulseTriggerEventOutputTerminal FromString(string outputTerminal)
        {
            return new DCPowerReadyForPulseTriggerEventOutputTerminal(outputTerminal);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.Equals(Object)"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // We can't define the virtual Equals in terms of the static operator ==,
            // since the static operator == calls code that calls Equals.
            // This would result in infinite recursion.

            var other = obj as DCPowerReadyForPulseTriggerEventOutputTerminal;

            // Uses the overloaded != through the cast so a null argument is handled without
            // recursion into Equals.
            return other != ((DCPowerReadyForPulseTriggerEventOutputTerminal)null)
                && other == this;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        public bool Equals(DCPowerReadyForPulseTriggerEventOutputTerminal outputTerminal)
        {
            if (outputTerminal == ((DCPowerReadyForPulseTriggerEventOutputTerminal)null))
            {
               return false;
            }
            else
            {
                return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Operator ==
        /// </summary>
        public static bool operator ==(DCPowerReadyForPulseTriggerEventOutputTerminal outputTerminal1, DCPowerReadyForPulseTriggerEventOutputTerminal outputTerminal2)
        {
            // Reference and null checks come first so that the field is never read on a null
            // operand.
            if (Object.ReferenceEquals(outputTerminal1, outputTerminal2))
            {
                return true;
            }
            else if (Object.ReferenceEquals(outputTerminal1, null) || Object.ReferenceEquals(outputTerminal2, null))
            {
                return false;
            }
            else
            {
                // Equality ignores case, so names returned by the driver in a different case still
                // match the predefined lines.
                return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Operator !=
        /// </summary>
        public static bool operator !=(DCPowerReadyForPulseTriggerEventOutputTerminal outputTerminal1, DCPowerReadyForPulseTriggerEventOutputTerminal outputTerminal2)
        {
            return !(outputTerminal1 == outputTerminal2);
        }

        /// <summary>
        /// Converts a <see cref="DCPowerReadyForPulseTriggerEventOutputTerminal"/> to a <see cref="System.String"/>.
        /// </summary>
        public static implicit operator String(DCPowerReadyForPulseTriggerEventOutputTerminal outputTerminal)
        {
            return outputTerminal._outputTerminal;
        }

        /// <summary>
        /// Converts a <see cref="System.String"/> to a <see cref="DCPowerReadyForPulseTriggerEventOutputTerminal"/>.
        /// </summary>
        public static implicit operator DCPowerReadyForPulseTriggerEventOutputTerminal(string outputTerminal)
        {
            return FromString(outputTerminal);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.GetHashCode()"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_outputTerminal);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.ToString()"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _outputTerminal;
        }
   }

    /// <summary>
    /// Represents the configuration of the Ready for Pulse Trigger event pulse.
    /// </summary>
    public sealed class DCPowerReadyForPulseTriggerEventPulse : DCPowerSubObject
    {
        /// <summary>
        /// Passes an explicit empty channel string, making this pulse configuration apply to the
        /// whole session.
        /// </summary>
        internal DCPowerReadyForPulseTriggerEventPulse(ZalvaRen session) : base(session, String.Empty)
        {
        }

        /// <summary>
        /// Specifies the polarity of the Ready for Pulse Trigger event pulse.
        /// </summary>
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(DCPowerPropertyId.ReadyForPulseTriggerEventPulsePolarity, String.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.ReadyForPulseTriggerEventPulsePolarity, (Int32)value);
                }
            }
        }

        /// <summary>
        /// <para>
        /// Specifies the duration of the ready for pulse trigger event pulse.
        /// </para>
        /// <para>
        /// This value is ignored when exporting events.
        /// </para>
        /// </summary>
        public NationalInstruments.PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Width is kept in the driver as seconds in a double and converted back to a
                    // PrecisionTimeSpan on read.
                    return new NationalInstruments.PrecisionTimeSpan((Session.Properties.GetDouble(DCPowerPropertyId.ReadyForPulseTriggerEventPulseWidth, String.Empty)));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Only TotalSeconds is sent; for example 10 microseconds is written as 1e-5.
                    Session.Properties.SetDouble(DCPowerPropertyId.ReadyForPulseTriggerEventPulseWidth, value.TotalSeconds);
                }
            }
        }
    }

    /// <summary>
    /// Provides the NI-DCPower properties and methods that pertain to self-calibration.
    /// </summary>
    public sealed class DCPowerSelfCalibration : DCPowerSubObject
    {
        internal DCPowerSelfCalibration(ZalvaRen session) : base(session)
        {
        }

        /// <summary>
        /// Specifies whether calibration constants are committed or temporarily stored in volatile memory.
        /// </summary>
        public DCPowerSelfCalibrationPersistence SelfCalibrationPersistence
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // A session-wide setting, read with an empty channel string.
                    return (DCPowerSelfCalibrationPersistence)Session.Properties.GetEnum(DCPowerPropertyId.SelfCalibrationPersistence, String.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.SelfCalibrationPersistence, (Int32)value);
                }
            }
        }
        /// <summary>
        /// <para>
        /// Performs full self-calibration of the instrument. Self-calibration can take up to 2 minutes to
        /// complete.
        /// </para>
        /// <para>
        /// Refer to the device documentation for information about notification when calibration has been
        /// completed.
        /// </para>
        /// <para>
        /// The following calibration values are committed to memory if the self-calibration completes
        /// successfully.
        /// </para>
        /// </summary>
        public void SelfCalibrate(string channelString)
        {
            using (Session.Utility.Lock())
            {
                // The channel string is passed on unchanged; what null or empty selects is up to
                // the Impl call. The lock is held for the whole calibration, which the summary
                // says can take up to two minutes.
                Session.Impl.SelfCalibrate(channelString);
            }
        }

        /// <summary>
        /// Returns the date and time of the last completed self-calibration operation.
        /// </summary>
        public DateTime GetSelfCalibrationLastDateAndTime()
        {
            using (Session.Utility.Lock())
            {
                // Holds the session lock while querying the device, so the result is not read in
                // the middle of another operation.
                return   Session.Impl.GetSelfCalLastDateAndTime();
            }
        }

        /// <summary>
        /// Returns the temperature of the device, in degrees Celsius, at which the last completed self-calibration occurred.
        /// </summary>
        public Double GetSelfCalibrationLastTemperature()
        {
            using (Session.Utility.Lock())
            {
                // Temperature is in degrees Celsius, as the summary states.
                return  Session.Impl.GetSelfCalLastTemp();
            }
        }
    }

    /// <summary>
    /// Defines a struct to hold self-test information. This can be inspected by the user during runtime. The error results are described further in the instrument user manual
    /// </summary>
    public struct DCPowerSelfTestResult
    {
        /// <summary>
        /// Zero means the self-test passed; any other value is an instrument-specific failure code.
        /// </summary>
        private Int32 _code;
        private String _message;

        /// <summary>
        /// Internal so results come only from the driver's self-test call.
        /// </summary>
        internal DCPowerSelfTestResult(Int32 code, String message)
        {
            _code = code;
            _message = message;
        }

        /// <summary>
        /// Self-test error code. Returns zero if the self-test passes, or an instrument-specific non-zero value if the self-test fails.
        /// </summary>
        public Int32 Code
        {
            get
            {
                return _code;
            }
        }

        /// <summary>
        /// Self-test result breakdown. This value will be "PASSED" if the self-test passes, and "FAILED" if the self-test fails. Anything displayed after the prefix for either instance is considered breakdown failure results.
        /// </summary>
        public String Message
        {
            get
            {
                return _message;
            }
        }

        /// <summary>
        /// Overridden. See <see cref="Object.Equals(Object)"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // Also rejects null and boxed values of other types before the unboxing cast below.
            if (!(obj is DCPowerSelfTestResult))
            {
                return false;
            }

            return (DCPowerSelfTestResult)(obj) == this;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        public bool Equals(DCPowerSelfTestResult result)
        {
            return result == this;
        }

        /// <summary>
        /// Operator ==
        /// </summary>
        public static bool operator ==(DCPowerSelfTestResult result1, DCPowerSelfTestResult result2)
        {
            // Both the code and the message must match; the message comparison is ordinal and
            // case-sensitive, and two null messages compare equal.
            return (result1.Code == result2.Code)
                && (result1.Message == result2.Message);
        }

        /// <summary>
        /// Operator !=
        /// </summary>
        public static bool operator !=(DCPowerSelfTestResult result1, DCPowerSelfTestResult result2)
        {
            return !(result1 == result2);
        }

        /// <summary>
        /// Overridden. See <see cref="Object.GetHashCode()"/>.
        /// </summary>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Throws on a default struct, whose Message is null, even though == treats two such
            // values as equal.
            return Code.GetHashCode() ^ Message.GetHashCode();
        }
    }

    /// <summary>
    /// Provides the NI-DCPower properties and methods to control the Sequence Advance Trigger.
    /// </summary>
    public sealed class DCPowerSequenceAdvanceTrigger : DCPowerSubObject
    {
        private DCPowerDigitalEdgeSequenceAdvanceTrigger _digitalEdge;

        internal DCPowerSequenceAdvanceTrigger(ZalvaRen session) : base(session)
        {
            // Created once and shared by every caller of DigitalEdge, like the pulse trigger's
            // edge object.
            _digitalEdge = new DCPowerDigitalEdgeSequenceAdvanceTrigger(session);
        }

        /// <summary>
        /// Specifies the type of Sequence Advance trigger.
        /// </summary>
        public DCPowerSequenceAdvanceTriggerType Type
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerSequenceAdvanceTriggerType)Session.Properties.GetEnum(DCPowerPropertyId.SequenceAdvanceTriggerType, String.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.SequenceAdvanceTriggerType, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Specifies the terminal on the device from which the sequence advance trigger is exported.
        /// </summary>
        public DCPowerSequenceAdvanceTriggerExportedOutputTerminal ExportedOutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Returns a new instance on each read; compare by value, not by reference.
                    return DCPowerSequenceAdvanceTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.ExportedSequenceAdvanceTriggerOutputTerminal, String.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Rejects null before value.ToString() is called on it.
                    DCPowerParameterCheck.ValidateNotNull(value, "ExportedOutputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.ExportedSequenceAdvanceTriggerOutputTerminal, value.ToString());
                }
            }
        }

        /// <summary>
        /// Accesses NI-DCPower advanced digital edge methods and properties.
        /// </summary>
        public DCPowerDigitalEdgeSequenceAdvanceTrigger DigitalEdge
        {
            get { return _digitalEdge; }
        }

        /// <summary>
        /// Sends a request to NI-DCPower to generate a software edge Sequence Advance Trigger. A software Sequence Advance Trigger occurs only if the Sequence Advance Trigger mechanism
        /// you specify with the ZalvaRen.Triggers.SequenceAdvanceTrigger.Type property is Software Edge.
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // Fires only when Type is set to software edge, as the summary states.
                Session.Impl.SendSoftwareEdgeTrigger(NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerTriggerTypes.SequenceAdvance);
            }
        }

        /// <summary>
        /// Configures the Sequence Advance trigger to have no effect. You can use ZalvaRen.Triggers.SequenceAdvanceTrigger.Type.set to configure
        /// the source to be No Trigger.
        /// </summary>
        public void Disable()
        {
            using (Session.Utility.Lock())
            {
                // Runs under the session lock like the property accessors, so it does not
                // interleave with them.
                Session.Impl.DisableSequenceAdvanceTrigger();
            }
        }

        /// <summary>
        /// Configures the Sequence Advance trigger to have an edge trigger with no specified source. You can use this function, or
        /// ZalvaRen.Triggers.SequenceAdvanceTrigger.Type.set, to configure the source to be software edge.
        /// </summary>
        public void ConfigureSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ConfigureSoftwareEdgeSequenceAdvanceTrigger();
            }
        }
    }
}
