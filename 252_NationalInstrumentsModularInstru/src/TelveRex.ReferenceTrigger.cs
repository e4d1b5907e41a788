using System;

using NationalInstruments; // for PrecisionTimeSpan
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents an object containing properties, methods, and events to configure the Reference trigger.
    /// </summary>
    /// <remarks>
    /// <para>
    ///   The digitizer generates a Reference trigger when TriggerModel is ReferenceTrigger. 
    /// Once the device receives the TriggerModel, it ignores all other triggers until
    /// it detects the trigger on which it is focused, which is the first occurrence of the Reference trigger event.
    /// As soon as the TriggerModel is received, the device starts acquiring samples. If the hysteresis level required by the Reference trigger is met, the digitizer begins to monitor the Reference trigger event.
    /// When it detects the Reference trigger event, the digitizer acquires the post-Reference trigger samples and the Reference trigger holdoff samples, and then completes the acquisition.
    /// </para>
    /// </remarks>
    /// <example>
    /// <include file='TelveRexExamples.xml' path='TelveRexExamples/Example[@name="ConfigureRefTrigWindow"]/*' />
    /// </example>
    public sealed class ScopeReferenceTrigger : ScopeSubObject
    {
        /// <summary>
        /// Created once in the constructor; Window always returns this same instance.
        /// </summary>
        private ScopeWindowReferenceTrigger _scopeWindowReferenceTrigger;
        internal ScopeReferenceTrigger(TelveRex session)
            : base(session)
        {
            _scopeWindowReferenceTrigger = new ScopeWindowReferenceTrigger(session);
        }

        /// <summary>
        /// Gets an object that allows you to configure the window Reference trigger properties.
        /// </summary>
        /// <include file='TelveRexDocumentation.xml' path='TelveRexDocs/Members[@name="Window"]/Remarks/*' />
        /// <example>
        /// <include file='TelveRexExamples.xml' path='TelveRexExamples/Example[@name="ConfigureRefTrigWindow"]/*' />
        /// </example>
        public ScopeWindowReferenceTrigger Window
        {
            get
            {
                // The field is returned directly rather than through Session, so the dispose check
                // is made explicitly.
                Session.ThrowIfDisposed();
                return _scopeWindowReferenceTrigger;
            }
        }

        /// <summary>
        /// Gets or sets the reference trigger delay in seconds.
        /// </summary>
        /// <remarks>
        /// The maximum value is the largest value that a double-precision, floating-point number can represent, and the minimum value is 0. The device returns an error if the value you specify
        /// is outside of the range of the device.
        /// </remarks>
        public PrecisionTimeSpan Delay
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Stored on the device as double seconds, as with the acquisition time
                    // properties.
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.TriggerDelayTime));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Not range-checked here; the device rejects a negative delay or one it cannot
                    // reach.
                    Session.Properties.SetDouble(ScopePropertyId.TriggerDelayTime, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Reference position.
        /// </summary>
        /// <remarks>
        /// The Reference position sets the percentage of the record that is pretrigger. The minimum value is 0, and the maximum value is 100. If you cannot generate a Reference trigger to 
        /// terminate a record, the device returns an error message. 
        /// </remarks>
        public double ReferencePosition
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This is a percentage from 0 to 100, not a fraction: 50 puts half of the
                    // record before the trigger.
                    return Session.Properties.GetDouble(ScopePropertyId.HorzRecordRefPosition);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Passed through without clamping, so the device reports a value outside 0 to
                    // 100.
                    Session.Properties.SetDouble(ScopePropertyId.HorzRecordRefPosition, value);
                }
            }
        }

        /// <summary>
        /// <para>
        ///   Gets or sets the duration you require no Reference trigger to be present prior to recognizing a Reference trigger. A
        /// value of 0 seconds indicates that you do not require any quiet time between the end of holdoff and detection
        /// of the Reference trigger.
        /// </para>
        /// <para>
        ///   The valid values for this property are non-negative floating point numbers.
        /// </para>
        /// </summary>
        /// <remarks>
        /// <para>
        /// Quiet time is the amount of time the device requires a waveform to be in the quiet range set by the <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeWindowReferenceTrigger.QuietZoneMin" /> and
        /// <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeWindowReferenceTrigger.QuietZoneMax" /> properties. The end of the quiet time is the beginning of the search for a reference trigger event. Use this property to perform a measurement search within some waveform
        /// signal that is missing the reference trigger event. You can disable the use of quiet time by setting this property to 0 seconds.
        /// </para>
        /// <para>
        /// This property is available only if the <see cref="ScopeTrigger.Type" /> is <see cref="ScopeTriggerType.Edge" />, <see cref="ScopeTriggerType.Hysteresis" />, or <see cref="ScopeTriggerType.Window" />, and the
        /// reference trigger type is ReferenceTrigger, ArmReferenceTrigger, or AdvanceTrigger. This property is unavailable if the reference trigger type is <see cref="ScopeReferenceTriggerType.Digital" />.
        /// </para>
        /// </remarks>
        public PrecisionTimeSpan QuietTimeMin
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // A value of zero seconds turns quiet time off, as the summary states.
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.RefTriggerMinimumQuietTime));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Only TotalSeconds is sent; a negative span is not rejected here.
                    Session.Properties.SetDouble(ScopePropertyId.RefTriggerMinimumQuietTime, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger detector the device uses to check for Reference, Arm Reference, and Advance trigger events.
        /// </summary>
        public ScopeReferenceTriggerDetectorLocation DetectorLocation
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeReferenceTriggerDetectorLocation)Session.Properties.GetEnum(ScopePropertyId.RefTriggerDetectorLocation);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Only the int value of ScopeReferenceTriggerDetectorLocation is sent, so its
                    // numeric values have to match the device's values.
                    Session.Properties.SetEnum(ScopePropertyId.RefTriggerDetectorLocation, (int)value);
                }
            }
        }

        /// <summary>
        /// Forces a software trigger on the device, if you configured your trigger type property to software.
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // Code 2 selects the Reference trigger in the shared SendSoftwareEdgeTrigger call.
                Session.Impl.SendSoftwareEdgeTrigger(2);
            }
        }

        /// <summary>
        /// Gets or sets the hysteresis that defines the range the device must pass through before recognizing the next reference trigger. 
        /// This property is measured in volts on the channel that is configured for the Reference trigger source.
        /// </summary>
        public double Hysteresis
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.TriggerHysteresis);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Measured in volts on the source channel; not validated here.
                    Session.Properties.SetDouble(ScopePropertyId.TriggerHysteresis, value);
                }
            }
        }
    }
}
