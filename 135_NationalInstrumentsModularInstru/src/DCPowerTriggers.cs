using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security;

using NationalInstruments.ModularInstruments;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class represents the Source Complete Event functionality for the device.
    /// </summary>
    public sealed class DCPowerSourceCompleteEvent : DCPowerSubObject
    {
        DCPowerSourceCompleteEventPulse _pulse;

        internal DCPowerSourceCompleteEvent(ZalvaRen session)
            : base(session)
        {
            // One pulse object is created per event object and handed out by Pulse every time, so
            // settings made through it go straight to the same session.
            _pulse = new DCPowerSourceCompleteEventPulse(session);
        }

        /// <summary>Specifies which terminal to export the Source Complete Event to.</summary>
        public DCPowerSourceCompleteEventOutputTerminal OutputTerminal
        {
            get
            {
                // Each access takes the session lock so that the driver call does not overlap
                // other calls on the same session.
                using (Session.Utility.Lock())
                {
                    // The getter returns a new terminal object built from the driver's string; it
                    // is equal to a static terminal such as PxiTriggerLine0 only by value, not by
                    // reference.
                    return DCPowerSourceCompleteEventOutputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.SourceCompleteEventOutputTerminal, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The check runs inside the lock and before the write, so a null value never
                    // reaches the driver and the stored setting stays unchanged.
                    DCPowerParameterCheck.ValidateNotNull(value, "OutputTerminal");
                    // The internal name is written as it is; DoNotExport writes the empty string.
                    Session.Properties.SetString(DCPowerPropertyId.SourceCompleteEventOutputTerminal, value.OutputTerminal);
                }
            }
        }

        /// <summary>Specifies the polarity and width of the Source Complete Event pulse.</summary>
        public DCPowerSourceCompleteEventPulse Pulse
        {
            get
            {
                return _pulse;
            }
        }

        /// <summary>Waits until the device has generated the Source Complete event or the timeout has elapsed.</summary>
        /// <param name="timeout">The maximum time to wait.</param>
        public void WaitForEvent(PrecisionTimeSpan timeout)
        {
            using (Session.Utility.Lock())
            {
                // The lock is held for the whole wait, so other calls on this session that take
                // the same lock block until the event arrives or the timeout ends.
                Session.Impl.WaitForEvent((int)DCPowerEventId.SourceComplete, timeout.TotalSeconds);
            }
        }
    }

    /// <summary>
    /// This class represents the Sequence Iteration Complete Event functionality for the device.
    /// </summary>
    public sealed class DCPowerSequenceIterationCompleteEvent : DCPowerSubObject
    {
        DCPowerSequenceIterationCompleteEventPulse _pulse;

        internal DCPowerSequenceIterationCompleteEvent(ZalvaRen session)
            : base(session)
        {
            // The pulse object is created once and shared for the life of this object.
            _pulse = new DCPowerSequenceIterationCompleteEventPulse(session);
        }

        /// <summary>Specifies which terminal to export the Sequence Iteration Complete Event to.</summary>
        public DCPowerSequenceIterationCompleteEventOutputTerminal OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // A new terminal object is built from the driver's string on every read;
                    // compare it with == or Equals.
                    return DCPowerSequenceIterationCompleteEventOutputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.SequenceIterationCompleteEventOutputTerminal, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // A null value is rejected before anything is written to the driver.
                    DCPowerParameterCheck.ValidateNotNull(value, "OutputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.SequenceIterationCompleteEventOutputTerminal, value.OutputTerminal);
                }
            }
        }

        /// <summary>Specifies the polarity and width of the Sequence Iteration Complete Event pulse.</summary>
        public DCPowerSequenceIterationCompleteEventPulse Pulse
        {
            get
            {
                return _pulse;
            }
        }

        /// <summary>Waits until the device has generated the Sequence Iteration Complete event or the timeout has elapsed.</summary>
        /// <param name="timeout">The maximum time to wait.</param>
        public void WaitForEvent(PrecisionTimeSpan timeout)
        {
            using (Session.Utility.Lock())
            {
                // The session lock stays held while waiting, which blocks other locked calls on
                // this session for up to the timeout.
                Session.Impl.WaitForEvent((int)DCPowerEventId.SequenceIterationComplete, timeout.TotalSeconds);
            }
        }
    }

    /// <summary>
    /// This class represents the Sequence Iteration Complete Event pulse functionality for the device.
    /// </summary>
    public sealed class DCPowerSequenceIterationCompleteEventPulse : DCPowerSubObject
    {
        internal DCPowerSequenceIterationCompleteEventPulse(ZalvaRen session)
            : base(session)
        {
        }

        /// <summary>Specifies the polarity of the Sequence Iteration Complete Event pulse.</summary>
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver's integer is cast without a range check, so a value with no named
                    // member of the enum is passed through as it is.
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(DCPowerPropertyId.SequenceIterationCompleteEventPulsePolarity, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.SequenceIterationCompleteEventPulsePolarity, (int)value);
                }
            }
        }

        /// <summary>Specifies the width of the Sequence Iteration Complete Event pulse.</summary>
        public PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver reports the width in seconds as a double, and the result is
                    // wrapped in a PrecisionTimeSpan.
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(DCPowerPropertyId.SequenceIterationCompleteEventPulseWidth, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The width is sent in seconds; for example, a span of 250 microseconds is
                    // written as 0.00025.
                    Session.Properties.SetDouble(DCPowerPropertyId.SequenceIterationCompleteEventPulseWidth, value.TotalSeconds);
                }
            }
        }
    }

    /// <summary>
    /// This class represents the Sequence Engine Done Event functionality for the device.
    /// </summary>
    public sealed class DCPowerSequenceEngineDoneEvent : DCPowerSubObject
    {
        DCPowerSequenceEngineDoneEventPulse _pulse;

        internal DCPowerSequenceEngineDoneEvent(ZalvaRen session)
            : base(session)
        {
            _pulse = new DCPowerSequenceEngineDoneEventPulse(session);
        }

        /// <summary>Specifies which terminal to export the Sequence Engine Done Event to.</summary>
        public DCPowerSequenceEngineDoneEventOutputTerminal OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The returned terminal is newly built from the driver's string and matches
                    // the static terminals only by value.
                    return DCPowerSequenceEngineDoneEventOutputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.SequenceEngineDoneEventOutputTerminal, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Null is rejected before the driver call, so the previous terminal setting is
                    // kept.
                    DCPowerParameterCheck.ValidateNotNull(value, "OutputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.SequenceEngineDoneEventOutputTerminal, value.OutputTerminal);
                }
            }
        }

        /// <summary>Specifies the polarity and width of the Sequence Engine Done Event pulse.</summary>
        public DCPowerSequenceEngineDoneEventPulse Pulse
        {
            get
            {
                return _pulse;
            }
        }

        /// <summary>Waits until the device has generated the Sequence Engine Done event or the timeout has elapsed.</summary>
        /// <param name="timeout">The maximum time to wait.</param>
        public void WaitForEvent(PrecisionTimeSpan timeout)
        {
            using (Session.Utility.Lock())
            {
                // The lock is held during the whole wait, so other locked calls on this session
                // wait as well.
                Session.Impl.WaitForEvent((int)DCPowerEventId.SequenceEngineDone, timeout.TotalSeconds);
            }
        }
    }

    /// <summary>
    /// This class represents the Sequence Engine Done Event pulse functionality for the device.
    /// </summary>
    public sealed class DCPowerSequenceEngineDoneEventPulse : DCPowerSubObject
    {
        internal DCPowerSequenceEngineDoneEventPulse(ZalvaRen session)
            : base(session)
        {
        }

        /// <summary>Specifies the polarity of the Sequence Engine Done Event pulse.</summary>
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The integer is cast straight to the enum without checking whether it is a
                    // defined value.
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(DCPowerPropertyId.SequenceEngineDoneEventPulsePolarity, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.SequenceEngineDoneEventPulsePolarity, (int)value);
                }
            }
        }

        /// <summary>Specifies the width of the Sequence Engine Done Event pulse.</summary>
        public PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The width is read in seconds.
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(DCPowerPropertyId.SequenceEngineDoneEventPulseWidth, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The width is written as total seconds; a span of 1 millisecond becomes
                    // 0.001.
                    Session.Properties.SetDouble(DCPowerPropertyId.SequenceEngineDoneEventPulseWidth, value.TotalSeconds);
                }
            }
        }
    }


    /// <summary>Specifies the terminal to which to export the Sequence Advance Trigger.</summary>
    public sealed class DCPowerSequenceAdvanceTriggerExportedOutputTerminal
    {
        /// <summary>
        /// The empty name stands for not exporting; it is the value sent to the driver when
        /// DoNotExport is chosen.
        /// </summary>
        static readonly DCPowerSequenceAdvanceTriggerExportedOutputTerminal _doNotExport = new DCPowerSequenceAdvanceTriggerExportedOutputTerminal(string.Empty);
        /// <summary>
        /// These names are passed to the driver as they are, so the text of each one must match the
        /// terminal name the driver accepts.
        /// </summary>
        static readonly DCPowerSequenceAdvanceTriggerExportedOutputTerminal _pxiTriggerLine0 = new DCPowerSequenceAdvanceTriggerExportedOutputTerminal("PXI_Trig0");
        static readonly DCPowerSequenceAdvanceTriggerExportedOutputTerminal _pxiTriggerLine1 = new DCPowerSequenceAdvanceTriggerExportedOutputTerminal("PXI_Trig1");
        static readonly DCPowerSequenceAdvanceTriggerExportedOutputTerminal _pxiTriggerLine2 = new DCPowerSequenceAdvanceTriggerExportedOutputTerminal("PXI_Trig2");
        static readonly DCPowerSequenceAdvanceTriggerExportedOutputTerminal _pxiTriggerLine3 = new DCPowerSequenceAdvanceTriggerExportedOutputTerminal("PXI_Trig3");
        static readonly DCPowerSequenceAdvanceTriggerExportedOutputTerminal _pxiTriggerLine4 = new DCPowerSequenceAdvanceTriggerExportedOutputTerminal("PXI_Trig4");
        static readonly DCPowerSequenceAdvanceTriggerExportedOutputTerminal _pxiTriggerLine5 = new DCPowerSequenceAdvanceTriggerExportedOutputTerminal("PXI_Trig5");
        static readonly DCPowerSequenceAdvanceTriggerExportedOutputTerminal _pxiTriggerLine6 = new DCPowerSequenceAdvanceTriggerExportedOutputTerminal("PXI_Trig6");
        static readonly DCPowerSequenceAdvanceTriggerExportedOutputTerminal _pxiTriggerLine7 = new DCPowerSequenceAdvanceTriggerExportedOutputTerminal("PXI_Trig7");

        private string _outputTerminal;
        private DCPowerSequenceAdvanceTriggerExportedOutputTerminal(string outputTerminal)
        {
            _outputTerminal = outputTerminal;
        }

        /// <summary>Do not export the Sequence Advance Trigger.</summary>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal DoNotExport
        {
            get
            {
                return DCPowerSequenceAdvanceTriggerExportedOutputTerminal._doNotExport;
            }
        }

        /// <summary>Export the Sequence Advance Trigger to PXI_Trig0.</summary>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal PxiTriggerLine0
        {
            get
            {
                return DCPowerSequenceAdvanceTriggerExportedOutputTerminal._pxiTriggerLine0;
            }
        }

        /// <summary>Export the Sequence Advance Trigger to PXI_Trig1.</summary>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal PxiTriggerLine1
        {
            get
            {
                return DCPowerSequenceAdvanceTriggerExportedOutputTerminal._pxiTriggerLine1;
            }
        }

        /// <summary>Export the Sequence Advance Trigger to PXI_Trig2.</summary>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal PxiTriggerLine2
        {
            get
            {
                return DCPowerSequenceAdvanceTriggerExportedOutputTerminal._pxiTriggerLine2;
            }
        }

        /// <summary>Export the Sequence Advance Trigger to PXI_Trig3.</summary>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal PxiTriggerLine3
        {
            get
            {
                return DCPowerSequenceAdvanceTriggerExportedOutputTerminal._pxiTriggerLine3;
            }
        }

        /// <summary>Export the Sequence Advance Trigger to PXI_Trig4.</summary>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal PxiTriggerLine4
        {
            get
            {
                return DCPowerSequenceAdvanceTriggerExportedOutputTerminal._pxiTriggerLine4;
            }
        }

        /// <summary>Export the Sequence Advance Trigger to PXI_Trig5.</summary>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal PxiTriggerLine5
        {
            get
            {
                return DCPowerSequenceAdvanceTriggerExportedOutputTerminal._pxiTriggerLine5;
            }
        }

        /// <summary>Export the Sequence Advance Trigger to PXI_Trig6.</summary>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal PxiTriggerLine6
        {
            get
            {
                return DCPowerSequenceAdvanceTriggerExportedOutputTerminal._pxiTriggerLine6;
            }
        }

        /// <summary>Export the Sequence Advance Trigger to PXI_Trig7.</summary>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal PxiTriggerLine7
        {
            get
            {
                return DCPowerSequenceAdvanceTriggerExportedOutputTerminal._pxiTriggerLine7;
            }
        }

        internal string OutputTerminal
        {
            get
            {
                    return _outputTerminal;
            }
        }

        /// <summary>Converts the specified string to a DCPowerSequenceAdvanceTriggerExportedOutputTerminal. This API exists for 
        /// COM interop but is not meant for direct use. COM clients should use the OutputTerminal setter.</summary>
        /// <returns>DCPowerSequenceAdvanceTriggerExportedOutputTerminal</returns>
        /// <param name="outputTerminal">The outputTerminal to convert.</param>
        public static DCPowerSequenceAdvanceTriggerExportedOutputTerminal FromString(string outputTerminal)
        {
            // A new instance is created on every call, even for names that match a static
            // terminal, so callers must compare with == or Equals and never by reference.
            return new DCPowerSequenceAdvanceTriggerExportedOutputTerminal(outputTerminal);
        }

        /// True if this exported sequence advance trigger output terminal represents the same output terminal as the specified object or string; otherwise, false.
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            DCPowerSequenceAdvanceTriggerExportedOutputTerminal terminalAsExportedSequenceAdvanceTrigger = obj as DCPowerSequenceAdvanceTriggerExportedOutputTerminal;
            // The cast with "as" returns null for any other type, including a plain string, so
            // this overload is true only for another terminal of this exact class; the comparison
            // then uses the overloaded == operator, which compares the terminal names ignoring
            // case.
            return terminalAsExportedSequenceAdvanceTrigger != null && terminalAsExportedSequenceAdvanceTrigger == this;
        }

        /// True if this exported sequence advance trigger output terminal represents the same output terminal as the specified object; otherwise, false.
        public bool Equals(DCPowerSequenceAdvanceTriggerExportedOutputTerminal outputTerminal)
        {
            // This uses the overloaded == operator, whose reference check returns false here when
            // outputTerminal is null and this instance is not.
            if (outputTerminal == null)
                return false;
            // Same case-insensitive ordinal rule as the == operator, so both ways of comparing
            // always agree.
            return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// True if outputTerminal1 and outputTerminal2 represent the same output terminal; otherwise, false.
        public static bool operator ==(DCPowerSequenceAdvanceTriggerExportedOutputTerminal outputTerminal1, DCPowerSequenceAdvanceTriggerExportedOutputTerminal outputTerminal2)
        {
            // Reference equality comes first, so two nulls compare equal and the static instances
            // match themselves without comparing strings.
            if (object.ReferenceEquals(outputTerminal1, outputTerminal2))
                return true;
            // Exactly one side is null here, because the case of both being null has already
            // returned true above.
            if (outputTerminal1 is null || outputTerminal2 is null)
                return false;
            // The names are compared ordinally ignoring case, so "pxi_trig0" from FromString
            // equals PxiTriggerLine0 even though they are different instances.
            return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// True if outputTerminal1 and outputTerminal2 represent different output terminals; otherwise, false.
        public static bool operator !=(DCPowerSequenceAdvanceTriggerExportedOutputTerminal outputTerminal1, DCPowerSequenceAdvanceTriggerExportedOutputTerminal outputTerminal2)
        {
            // Defined through == so that the null handling and case rule stay the same in both
            // operators.
            return !(outputTerminal1 == outputTerminal2);
        }

        /// Converts the specified DCPowerSequenceAdvanceTriggerExportedOutputTerminal to a string value.
        public static implicit operator string(DCPowerSequenceAdvanceTriggerExportedOutputTerminal outputTerminal)
        {
            // The argument is dereferenced without a check, so a null terminal cannot be converted
            // to a string this way.
            return outputTerminal._outputTerminal;
        }

        /// Converts the specified string value to a DCPowerSequenceAdvanceTriggerExportedOutputTerminal.
        public static implicit operator DCPowerSequenceAdvanceTriggerExportedOutputTerminal(string outputTerminal)
        {
            // Any string is accepted and wrapped, including names that match none of the static
            // terminals; whether the name is valid is decided only when the driver receives it.
            return FromString(outputTerminal);
        }

        /// Gets the hash code for this exported sequence advance trigger output terminal.
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // The hash is taken from the same name that equality compares.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(this._outputTerminal);
        }

        /// Returns a string representation of this exported sequence advance trigger output terminal.
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _outputTerminal;
        }
    }



    /// <summary>Specifies the terminal to which to export the Sequence Engine Done Event.</summary>
    public sealed class DCPowerSequenceEngineDoneEventOutputTerminal
    {
        /// <summary>
        /// The empty name is what the driver receives when the event is not exported.
        /// </summary>
        static readonly DCPowerSequenceEngineDoneEventOutputTerminal _doNotExport = new DCPowerSequenceEngineDoneEventOutputTerminal(string.Empty);
        static readonly DCPowerSequenceEngineDoneEventOutputTerminal _pxiTriggerLine0 = new DCPowerSequenceEngineDoneEventOutputTerminal("PXI_Trig0");
        static readonly DCPowerSequenceEngineDoneEventOutputTerminal _pxiTriggerLine1 = new DCPowerSequenceEngineDoneEventOutputTerminal("PXI_Trig1");
        static readonly DCPowerSequenceEngineDoneEventOutputTerminal _pxiTriggerLine2 = new DCPowerSequenceEngineDoneEventOutputTerminal("PXI_Trig2");
        static readonly DCPowerSequenceEngineDoneEventOutputTerminal _pxiTriggerLine3 = new DCPowerSequenceEngineDoneEventOutputTerminal("PXI_Trig3");
        static readonly DCPowerSequenceEngineDoneEventOutputTerminal _pxiTriggerLine4 = new DCPowerSequenceEngineDoneEventOutputTerminal("PXI_Trig4");
        static readonly DCPowerSequenceEngineDoneEventOutputTerminal _pxiTriggerLine5 = new DCPowerSequenceEngineDoneEventOutputTerminal("PXI_Trig5");
        static readonly DCPowerSequenceEngineDoneEventOutputTerminal _pxiTriggerLine6 = new DCPowerSequenceEngineDoneEventOutputTerminal("PXI_Trig6");
        static readonly DCPowerSequenceEngineDoneEventOutputTerminal _pxiTriggerLine7 = new DCPowerSequenceEngineDoneEventOutputTerminal("PXI_Trig7");

        private string _outputTerminal;
        private DCPowerSequenceEngineDoneEventOutputTerminal(string outputTerminal)
        {
            _outputTerminal = outputTerminal;
        }

        /// <summary>Do not export the Sequence Engine Done Event.</summary>
        public static DCPowerSequenceEngineDoneEventOutputTerminal DoNotExport
        {
            get
            {
                return DCPowerSequenceEngineDoneEventOutputTerminal._doNotExport;
            }
        }

        /// <summary>Export the Sequence Engine Done Event to PXI_Trig0.</summary>
        public static DCPowerSequenceEngineDoneEventOutputTerminal PxiTriggerLine0
        {
            get
            {
                return DCPowerSequenceEngineDoneEventOutputTerminal._pxiTriggerLine0;
            }
        }

        /// <summary>Export the Sequence Engine Done Event to PXI_Trig1.</summary>
        public static DCPowerSequenceEngineDoneEventOutputTerminal PxiTriggerLine1
        {
            get
            {
                return DCPowerSequenceEngineDoneEventOutputTerminal._pxiTriggerLine1;
            }
        }

        /// <summary>Export the Sequence Engine Done Event to PXI_Trig2.</summary>
        public static DCPowerSequenceEngineDoneEventOutputTerminal PxiTriggerLine2
        {
            get
            {
                return DCPowerSequenceEngineDoneEventOutputTerminal._pxiTriggerLine2;
            }
        }

        /// <summary>Export the Sequence Engine Done Event to PXI_Trig3.</summary>
        public static DCPowerSequenceEngineDoneEventOutputTerminal PxiTriggerLine3
        {
            get
            {
                return DCPowerSequenceEngineDoneEventOutputTerminal._pxiTriggerLine3;
            }
        }

        /// <summary>Export the Sequence Engine Done Event to PXI_Trig4.</summary>
        public static DCPowerSequenceEngineDoneEventOutputTerminal PxiTriggerLine4
        {
            get
            {
                return DCPowerSequenceEngineDoneEventOutputTerminal._pxiTriggerLine4;
            }
        }

        /// <summary>Export the Sequence Engine Done Event to PXI_Trig5.</summary>
        public static DCPowerSequenceEngineDoneEventOutputTerminal PxiTriggerLine5
        {
            get
            {
                return DCPowerSequenceEngineDoneEventOutputTerminal._pxiTriggerLine5;
            }
        }

        /// <summary>Export the Sequence Engine Done Event to PXI_Trig6.</summary>
        public static DCPowerSequenceEngineDoneEventOutputTerminal PxiTriggerLine6
        {
            get
            {
                return DCPowerSequenceEngineDoneEventOutputTerminal._pxiTriggerLine6;
            }
        }

        /// <summary>Export the Sequence Engine Done Event to PXI_Trig7.</summary>
        public static DCPowerSequenceEngineDoneEventOutputTerminal PxiTriggerLine7
        {
            get
            {
                return DCPowerSequenceEngineDoneEventOutputTerminal._pxiTriggerLine7;
            }
        }

        internal string OutputTerminal
        {
            get
            {
                    return _outputTerminal;
            }
        }

        /// <summary>Converts the specified string to a DCPowerSequenceEngineDoneEventOutputTerminal. This API exists for 
        /// COM interop but is not meant for direct use. COM clients should use the OutputTerminal setter.</summary>
        /// <returns>DCPowerSequenceEngineDoneEventOutputTerminal</returns>
        /// <param name="outputTerminal">The outputTerminal to convert.</param>
        public static DCPowerSequenceEngineDoneEventOutputTerminal FromString(string outputTerminal)
        {
            // A new instance is built on every call, so identity with the static terminals is
            // never preserved; compare by value.
            return new DCPowerSequenceEngineDoneEventOutputTerminal(outputTerminal);
        }

        /// True if this sequence engine done event output terminal represents the same output terminal as the specified object or string; otherwise, false.
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The cast with "as" returns null for a string or any other type, so only another
            // terminal of this class can be equal; == then compares the names ignoring case.
            DCPowerSequenceEngineDoneEventOutputTerminal terminalAsSequenceEngineDone = obj as DCPowerSequenceEngineDoneEventOutputTerminal;
            return terminalAsSequenceEngineDone != null && terminalAsSequenceEngineDone == this;
        }

        /// True if this sequence engine done event output terminal represents the same output terminal as the specified object; otherwise, false.
        public bool Equals(DCPowerSequenceEngineDoneEventOutputTerminal outputTerminal)
        {
            if (outputTerminal == null)
                return false;
            return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// True if outputTerminal1 and outputTerminal2 represent the same output terminal; otherwise, false.
        public static bool operator ==(DCPowerSequenceEngineDoneEventOutputTerminal outputTerminal1, DCPowerSequenceEngineDoneEventOutputTerminal outputTerminal2)
        {
            // Two nulls, or the same instance, are equal without comparing strings.
            if (object.ReferenceEquals(outputTerminal1, outputTerminal2))
                return true;
            if (outputTerminal1 is null || outputTerminal2 is null)
                return false;
            // Names are compared ordinally ignoring case, so a terminal read back from the driver
            // matches a static terminal of the same name in any letter case.
            return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// True if outputTerminal1 and outputTerminal2 represent different output terminals; otherwise, false.
        public static bool operator !=(DCPowerSequenceEngineDoneEventOutputTerminal outputTerminal1, DCPowerSequenceEngineDoneEventOutputTerminal outputTerminal2)
        {
            return !(outputTerminal1 == outputTerminal2);
        }

        /// Converts the specified DCPowerSequenceEngineDoneEventOutputTerminal to a string value.
        public static implicit operator string(DCPowerSequenceEngineDoneEventOutputTerminal outputTerminal)
        {
            return outputTerminal._outputTerminal;
        }

        /// Converts the specified string value to a DCPowerSequenceEngineDoneEventOutputTerminal.
        public static implicit operator DCPowerSequenceEngineDoneEventOutputTerminal(string outputTerminal)
        {
            return FromString(outputTerminal);
        }

        /// Gets the hash code for this sequence engine done event output terminal.
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(this._outputTerminal);
        }

        /// Returns a string representation of this sequence engine done event output terminal.
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _outputTerminal;
        }
    }


    /// <summary>Specifies the terminal to which to export the Sequence Iteration Complete Event.</summary>
    public sealed class DCPowerSequenceIterationCompleteEventOutputTerminal
    {
        /// <summary>
        /// The empty name means the event is not exported; it is written to the driver as it is.
        /// </summary>
        static readonly DCPowerSequenceIterationCompleteEventOutputTerminal _doNotExport = new DCPowerSequenceIterationCompleteEventOutputTerminal(string.Empty);
        static readonly DCPowerSequenceIterationCompleteEventOutputTerminal _pxiTriggerLine0 = new DCPowerSequenceIterationCompleteEventOutputTerminal("PXI_Trig0");
        static readonly DCPowerSequenceIterationCompleteEventOutputTerminal _pxiTriggerLine1 = new DCPowerSequenceIterationCompleteEventOutputTerminal("PXI_Trig1");
        static readonly DCPowerSequenceIterationCompleteEventOutputTerminal _pxiTriggerLine2 = new DCPowerSequenceIterationCompleteEventOutputTerminal("PXI_Trig2");
        static readonly DCPowerSequenceIterationCompleteEventOutputTerminal _pxiTriggerLine3 = new DCPowerSequenceIterationCompleteEventOutputTerminal("PXI_Trig3");
        static readonly DCPowerSequenceIterationCompleteEventOutputTerminal _pxiTriggerLine4 = new DCPowerSequenceIterationCompleteEventOutputTerminal("PXI_Trig4");
        static readonly DCPowerSequenceIterationCompleteEventOutputTerminal _pxiTriggerLine5 = new DCPowerSequenceIterationCompleteEventOutputTerminal("PXI_Trig5");
        static readonly DCPowerSequenceIterationCompleteEventOutputTerminal _pxiTriggerLine6 = new DCPowerSequenceIterationCompleteEventOutputTerminal("PXI_Trig6");
        static readonly DCPowerSequenceIterationCompleteEventOutputTerminal _pxiTriggerLine7 = new DCPowerSequenceIterationCompleteEventOutputTerminal("PXI_Trig7");

        private string _outputTerminal;
        private DCPowerSequenceIterationCompleteEventOutputTerminal(string outputTerminal)
        {
            _outputTerminal = outputTerminal;
        }

        /// <summary>Do not export the Sequence Iteration Complete Event.</summary>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal DoNotExport
        {
            get
            {
                return DCPowerSequenceIterationCompleteEventOutputTerminal._doNotExport;
            }
        }

        /// <summary>Export the Sequence Iteration Complete Event to PXI_Trig0.</summary>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal PxiTriggerLine0
        {
            get
            {
                return DCPowerSequenceIterationCompleteEventOutputTerminal._pxiTriggerLine0;
            }
        }

        /// <summary>Export the Sequence Iteration Complete Event to PXI_Trig1.</summary>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal PxiTriggerLine1
        {
            get
            {
                return DCPowerSequenceIterationCompleteEventOutputTerminal._pxiTriggerLine1;
            }
        }

        /// <summary>Export the Sequence Iteration Complete Event to PXI_Trig2.</summary>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal PxiTriggerLine2
        {
            get
            {
                return DCPowerSequenceIterationCompleteEventOutputTerminal._pxiTriggerLine2;
            }
        }

        /// <summary>Export the Sequence Iteration Complete Event to PXI_Trig3.</summary>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal PxiTriggerLine3
        {
            get
            {
                return DCPowerSequenceIterationCompleteEventOutputTerminal._pxiTriggerLine3;
            }
        }

        /// <summary>Export the Sequence Iteration Complete Event to PXI_Trig4.</summary>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal PxiTriggerLine4
        {
            get
            {
                return DCPowerSequenceIterationCompleteEventOutputTerminal._pxiTriggerLine4;
            }
        }

        /// <summary>Export the Sequence Iteration Complete Event to PXI_Trig5.</summary>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal PxiTriggerLine5
        {
            get
            {
                return DCPowerSequenceIterationCompleteEventOutputTerminal._pxiTriggerLine5;
            }
        }

        /// <summary>Export the Sequence Iteration Complete Event to PXI_Trig6.</summary>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal PxiTriggerLine6
        {
            get
            {
                return DCPowerSequenceIterationCompleteEventOutputTerminal._pxiTriggerLine6;
            }
        }

        /// <summary>Export the Sequence Iteration Complete Event to PXI_Trig7.</summary>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal PxiTriggerLine7
        {
            get
            {
                return DCPowerSequenceIterationCompleteEventOutputTerminal._pxiTriggerLine7;
            }
        }

        internal string OutputTerminal
        {
            get
            {
                    return _outputTerminal;
            }
        }

        /// <summary>Converts the specified string to a DCPowerSequenceIterationCompleteEventOutputTerminal. This API exists for 
        /// COM interop but is not meant for direct use. COM clients should use the OutputTerminal setter.</summary>
        /// <returns>DCPowerSequenceIterationCompleteEventOutputTerminal</returns>
        /// <param name="outputTerminal">The outputTerminal to convert.</param>
        public static DCPowerSequenceIterationCompleteEventOutputTerminal FromString(string outputTerminal)
        {
            // A new instance is returned every time, so value comparison, not reference
            // comparison, is required.
            return new DCPowerSequenceIterationCompleteEventOutputTerminal(outputTerminal);
        }

        /// True if this sequence iteration complete event output terminal represents the same output terminal as the specified object or string; otherwise, false.
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The cast with "as" returns null for a string or any other type, so this is true only
            // for another terminal of this class; == then compares the names ignoring case.
            DCPowerSequenceIterationCompleteEventOutputTerminal terminalAsSequenceIterationComplete = obj as DCPowerSequenceIterationCompleteEventOutputTerminal;
            return terminalAsSequenceIterationComplete != null && terminalAsSequenceIterationComplete == this;
        }

        /// True if this sequence iteration complete event output terminal represents the same output terminal as the specified object; otherwise, false.
        public bool Equals(DCPowerSequenceIterationCompleteEventOutputTerminal outputTerminal)
        {
            if (outputTerminal == null)
                return false;
            return outputTerminal._outputTerminal.Equals(_outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// True if outputTerminal1 and outputTerminal2 represent the same output terminal; otherwise, false.
        public static bool operator ==(DCPowerSequenceIterationCompleteEventOutputTerminal outputTerminal1, DCPowerSequenceIterationCompleteEventOutputTerminal outputTerminal2)
        {
            // Both null, or the same instance, count as equal before any string is touched.
            if (object.ReferenceEquals(outputTerminal1, outputTerminal2))
                return true;
            if (outputTerminal1 is null || outputTerminal2 is null)
                return false;
            // The comparison is ordinal and ignores case, so a value read back from the driver
            // equals the static terminal whatever its letter case.
            return outputTerminal1._outputTerminal.Equals(outputTerminal2._outputTerminal, StringComparison.OrdinalIgnoreCase);
        }

        /// True if outputTerminal1 and outputTerminal2 represent different output terminals; otherwise, false.
        public static bool operator !=(DCPowerSequenceIterationCompleteEventOutputTerminal outputTerminal1, DCPowerSequenceIterationCompleteEventOutputTerminal outputTerminal2)
        {
            return !(outputTerminal1 == outputTerminal2);
        }

        /// Converts the specified DCPowerSequenceIterationCompleteEventOutputTerminal to a string value.
        public static implicit operator string(DCPowerSequenceIterationCompleteEventOutputTerminal outputTerminal)
        {
            return outputTerminal._outputTerminal;
        }

        /// Converts the specified string value to a DCPowerSequenceIterationCompleteEventOutputTerminal.
        public static implicit operator DCPowerSequenceIterationCompleteEventOutputTerminal(string outputTerminal)
        {
            return FromString(outputTerminal);
        }

        /// Gets the hash code for this sequence iteration complete event output terminal.
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(this._outputTerminal);
        }

        /// Returns a string representation of this sequence iteration complete event output terminal.
        [SecuritySafeCritical]
        public override string ToString()
        {
            return _outputTerminal;
        }
    }


    /// <summary>Represents the source settings of the device.</summary>
    public sealed class DCPowerSource : DCPowerSubObject
    {
        internal DCPowerSource(ZalvaRen session)
            : base(session)
        {
        }

        /// <summary>Specifies whether you want the output to function as a voltage source or as a current source.</summary>
        public DCPowerSourceMode Mode
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver's integer is cast to the enum without a range check.
                    return (DCPowerSourceMode)Session.Properties.GetEnum(DCPowerPropertyId.SourceMode, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The enum value is sent as its underlying integer, so its numbering must
                    // match the driver's values.
                    Session.Properties.SetEnum(DCPowerPropertyId.SourceMode, (int)value);
                }
            }
        }

        /// <summary>This property is now named <I>NationalInstruments.ModularInstruments.ZalvaRen.DCPowerOutputSource.ComplianceLimitSymmetry</I> and can be found on the <I>Source</I> class. This reference is retained for compatibility with earlier versions.</summary>
        [Obsolete("Use the NationalInstruments.ModularInstruments.ZalvaRen.DCPowerOutputSource.ComplianceLimitSymmetry property instead (e.g., session.Outputs[\"0\"].Source.ComplianceLimitSymmetry).", true)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [Browsable(false)]
        public DCPowerComplianceLimitSymmetry ComplianceLimitSymmetry
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerComplianceLimitSymmetry)Session.Properties.GetEnum(DCPowerPropertyId.ComplianceLimitSymmetry, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.ComplianceLimitSymmetry, (int)value);
                }
            }
        }

        /// <summary>Specifies the number of times the sequence engine cycles through the sequence once it is initiated.</summary>
        public int SequenceLoopCount
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The count is read from the driver as a 32-bit integer; whether it applies
                    // depends on IsSequenceLoopCountFinite, which is a separate setting.
                    return Session.Properties.GetInt32(DCPowerPropertyId.SequenceLoopCount, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value goes to the driver without a local range check, so negative or
                    // zero counts are rejected or accepted only by the driver.
                    Session.Properties.SetInt32(DCPowerPropertyId.SequenceLoopCount, value);
                }
            }
        }

        /// <summary>Specifies whether the sequence loop count is finite.</summary>
        public bool IsSequenceLoopCountFinite
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This flag and SequenceLoopCount are stored separately; setting one does not
                    // change the other.
                    return Session.Properties.GetBoolean(DCPowerPropertyId.SequenceLoopCountIsFinite, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(DCPowerPropertyId.SequenceLoopCountIsFinite, value);
                }
            }
        }

        /// <summary>Specifies whether overranging is enabled.</summary>
        public bool OverrangingEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The value is read from the driver each time and is not cached here.
                    return Session.Properties.GetBoolean(DCPowerPropertyId.OverrangingEnabled, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(DCPowerPropertyId.OverrangingEnabled, value);
                }
            }
        }
    }
}
