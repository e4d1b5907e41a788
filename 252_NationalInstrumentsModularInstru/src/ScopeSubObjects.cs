using System.Text;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>Contains methods to perform device calibration.</summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Code Generated")]
    public sealed class ScopeCalibrationUtility : ScopeSubObject
    {
        internal ScopeCalibrationUtility(TelveRex session)
            : base(session)
        {
        }
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Code Generated")]
    [SuppressMessage("Microsoft.Usage", "CR004", Justification = "Code Generated")]
    [SuppressMessage("Microsoft.Design", "CR009", Justification = "Code Generated")]
    [SuppressMessage("Microsoft.Performance", "CA1809", Justification = "Code Generated")]


        /// <summary>
        /// Gets the approximate current operating temperature of the device, in degrees
        /// Celsius. Use this value for Self-Calibration.
        /// </summary>
        public double DeviceTemperature
        {
            get 
            {            
                // Every read goes through the session lock so it cannot interleave with another
                // thread's property access on the same session; the lock is released when the
                // using block ends, even if the read throws.
                using(Session.Utility.Lock())
                { 
           
                    // No channel string is passed, so this reads a device-wide value rather than
                    // one channel's.
                    return Session.Properties.GetDouble(ScopePropertyId.DeviceTemperature);
                    
                }
            }
            
        }
    
    }



    /// <summary>Contains instrument specific channel capabilities.</summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Code Generated")]
    public sealed class ScopeChannelDdc : ScopeSubObject
    {
        /// <summary>
        /// The channel string passed here scopes every property access below to that channel, so
        /// one instance exists per channel.
        /// </summary>
        internal ScopeChannelDdc(TelveRex session, string channelstring)
            : base(session, channelstring)
        {
        }
        
    [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Code Generated")]
    [SuppressMessage("Microsoft.Usage", "CR004", Justification = "Code Generated")]
    [SuppressMessage("Microsoft.Design", "CR009", Justification = "Code Generated")]
    [SuppressMessage("Microsoft.Performance", "CA1809", Justification = "Code Generated")]

        /// <summary>
        /// Gets and sets a value that indicates whether the device utilizes the DDC to process the
        /// acquired waveforms. You can acquire narrowband IF signals directly without
        /// specifying a greater sample rate by enabling this property.
        /// </summary>
        public bool Enabled
        {
            get 
            {            
                using(Session.Utility.Lock())
                { 
           
                    // Each get and set acquires its own lock, so a read followed by a write from
                    // the caller is not atomic; another thread can change the value in between.
                    return Session.Properties.GetBoolean(ScopePropertyId.DdcEnabled, ChannelString);
                    
                }
            }
            set
            {            
                using(Session.Utility.Lock())
                { 
                    // Enabling the DDC lets narrowband IF signals be acquired without raising the
                    // sample rate, as the summary describes.
                    Session.Properties.SetBoolean(ScopePropertyId.DdcEnabled, ChannelString, value);
                }            
            }
        }

        /// <summary>
        /// Gets and sets the DDC center frequency in Hz.
        /// </summary>
        public double CenterFrequency
        {
            get 
            {            
                using(Session.Utility.Lock())
                { 
           
                    // The value is returned in Hz as the device reports it; no unit conversion is
                    // applied here.
                    return Session.Properties.GetDouble(ScopePropertyId.DdcCenterFrequency, ChannelString);
                    
                }
            }
            set
            {            
                using(Session.Utility.Lock())
                { 
                    // The value is passed through unchanged, so any range checking or coercion is
                    // left to the property layer.
                    Session.Properties.SetDouble(ScopePropertyId.DdcCenterFrequency, ChannelString, value);
                }            
            }
        }
        
        /// <summary>
        /// Gets and sets the source of the reference signal that configures the communications
        /// analyzer module to quadrature mode. The channel must be routed to the specified source.
        /// </summary>
        public string QSource
        {
            get 
            {            
                using(Session.Utility.Lock())
                { 
           
                    // The returned source names where the quadrature reference comes from; the
                    // channel must be routed to that source for it to take effect.
                    return Session.Properties.GetString(ScopePropertyId.DdcQSource, ChannelString);
                    
                }
            }
            set
            {            
                using(Session.Utility.Lock())
                { 
                    // The string is forwarded as given, with no check here for null, empty, or
                    // unrouted sources.
                    Session.Properties.SetString(ScopePropertyId.DdcQSource, ChannelString, value);
                }            
            }
        }

        /// <summary>
        /// Gets and sets a value that indicates whether the device performs complex frequency translation. 
        /// A device may perform frequency translation before configuring the frequency of the LO that down-converts the analog front end. When 
        /// you enable Frequency Translation, the device combines the input 
        /// and arbitrary reference signals in the instrument's FPGA rather 
        /// than the analog front end of the device. Unlike frequency 
        /// translation through the analog LO, your Phase settings are 
        /// preserved when you combine the input input and arbitrary 
        /// reference signals in the instrument's FPGA.     
        /// </summary>
        public bool FrequencyTranslationEnabled
        {
            get 
            {            
                using(Session.Utility.Lock())
                { 
           
                    // This flag governs the two phase properties below: while it is false the
                    // device ignores their values.
                    return Session.Properties.GetBoolean(ScopePropertyId.DdcFrequencyTranslationEnabled, ChannelString);
                    
                }
            }
            set
            {            
                using(Session.Utility.Lock())
                { 
                    // When enabled, input and reference are combined in the FPGA rather than the
                    // analog front end, which keeps the Phase settings in effect.
                    Session.Properties.SetBoolean(ScopePropertyId.DdcFrequencyTranslationEnabled, ChannelString, value);
                }            
            }
        }

        /// <summary>
        /// Gets and sets the DDC frequency translation phase in the I branch. This determines the offset 
        /// phase used for I and Q baseband frequency translation. If Frequency Translation Enabled is false, then 
        /// this value is ignored.
        /// </summary>
        public double FrequencyTranslationPhaseI
        {
            get 
            {            
                using(Session.Utility.Lock())
                { 
           
                    return Session.Properties.GetDouble(ScopePropertyId.DdcFrequencyTranslationPhaseI, ChannelString);
                    
                }
            }
            set
            {            
                using(Session.Utility.Lock())
                { 
                    // A value written while translation is disabled is still stored but has no
                    // effect until translation is enabled.
                    Session.Properties.SetDouble(ScopePropertyId.DdcFrequencyTranslationPhaseI, ChannelString, value);
                }            
            }
        }

        /// <summary>
        /// Gets and sets the DDC frequency translation phase in the Q branch. This determines the offset 
        /// phase used for I and Q baseband frequency translation. If Frequency Translation Enabled is false, then 
        /// this value is ignored.
        /// </summary>
        public double FrequencyTranslationPhaseQ
        {
            get 
            {            
                using(Session.Utility.Lock())
                { 
           
                    return Session.Properties.GetDouble(ScopePropertyId.DdcFrequencyTranslationPhaseQ, ChannelString);
                    
                }
            }
            set
            {            
                using(Session.Utility.Lock())
                { 
                    // A value written while translation is disabled is still stored but has no
                    // effect until translation is enabled.
                    Session.Properties.SetDouble(ScopePropertyId.DdcFrequencyTranslationPhaseQ, ChannelString, value);
                }            
            }
        }
    }
}
