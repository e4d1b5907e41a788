using System;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Allows related measurement complete event pulse operations. 
    /// </summary>
    public sealed class DCPowerMeasureCompleteEventPulse : DCPowerSubObject
    {
        /// <summary>
        /// The pulse settings live on the session; this object only forwards reads and writes to
        /// it.
        /// </summary>
        internal DCPowerMeasureCompleteEventPulse(ZalvaRen session)
            : base(session)
        {
        }

        /// <summary>
        /// Specifies the polarity of the Measure Complete event pulse. 
        /// </summary>
        /// <value>The default value is DCPowerPulsePolarity.ActiveHigh.</value>
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The empty channel string reads the session-level value rather than that of
                    // one channel.
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(DCPowerPropertyId.MeasureCompleteEventPulsePolarity, String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.MeasureCompleteEventPulsePolarity, (int)value);
                }
            }
        }

        /// <summary>
        /// Specifies the width of the measurement complete event pulse. 
        /// </summary>
        /// <value>The default value is zero seconds. Maximum value: 1.6e-05. Minimum value: 0.0.</value>
        public PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver stores the width as a double in seconds; it is wrapped here so
                    // callers work with a time span.
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(DCPowerPropertyId.MeasureCompleteEventPulseWidth, String.Empty));
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Only the seconds value reaches the driver, so any precision below a double
                    // is lost; the driver checks the documented range of 0 to 1.6e-05.
                    Session.Properties.SetDouble(DCPowerPropertyId.MeasureCompleteEventPulseWidth, value.TotalSeconds);
                }
            }
        }
    }
}
