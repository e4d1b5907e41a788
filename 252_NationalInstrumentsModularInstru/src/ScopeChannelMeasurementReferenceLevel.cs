using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>Represents the measurement reference level settings of a channel.</summary>
    public sealed class ScopeChannelMeasurementReferenceLevel : ScopeSubObject
    {
        internal ScopeChannelMeasurementReferenceLevel(TelveRex session, string channelstring)
            : base(session, channelstring)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Specifies the high reference value for automated measurements.
        /// This trigger level is not coerced due to changes in vertical range.
        /// To determine the NI-SCOPE recommended range for the high reference
        /// level given the units which have been selected and the vertical
        /// range, get the IVI attribute value ranges and look at the RECOMMENDED
        /// MINIMUM and RECOMMENDED MAXIMUM fields which are appropriate for the
        /// unit type which has been selected.
        /// <para>Defined Values</para>
        /// </summary>
        public double High
        {
            get
            {
                // Per the summary, this level is not coerced when the vertical range changes, so a
                // value set earlier may fall outside the recommended range later.
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasChanHighRefLevel, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasChanHighRefLevel, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Specifies the low reference value for automated measurements.
        /// This trigger level is not coerced due to changes in vertical range.
        /// To determine the NI-SCOPE recommended range for the low reference
        /// level given the units which have been selected and the vertical
        /// range, get the IVI attribute value ranges and look at the RECOMMENDED
        /// MINIMUM and RECOMMENDED MAXIMUM fields which are appropriate for the
        /// unit type which has been selected.
        /// <para>Defined Values</para>
        /// </summary>
        public double Low
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasChanLowRefLevel, this.ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasChanLowRefLevel, this.ChannelString, value);
            }
        }

        /// <summary>
        /// Specifies the mid reference value for automated measurements. This trigger level is not coerced due to changes in vertical range. To determine the NI-SCOPE recommended range for the mid reference level given the units which have been selected and the vertical range, get the IVI attribute value ranges and look at the RECOMMENDED MINIMUM and RECOMMENDED MAXIMUM fields which are appropriate for the unit type which has been selected.
        /// <para>Defined Values</para>
        /// </summary>
        public double Mid
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasChanMidRefLevel, this.ChannelString);
            }
            set
            {
                // Interpretation of High, Low and Mid depends on Units and PercentageMethod, so
                // those should be set consistently with these levels.
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasChanMidRefLevel, this.ChannelString, value);
            }
        }

        /// <summary>
        /// In
        /// Specifies the units in which you define your high, low, and mid reference levels. You can select PERCENTAGE = 100, FALL TIME = 200, RISE TIME = 201, or VOLTS = 300. If you select PERCENTAGE = 100, set the telveRex_MeasPercentageMethod to either VAL_VERTICAL_SCALE_BASED or VAL_WAVEFORM_BASED. VAL_VERTICAL_SCALE_BED is based on the vertical range configuration. VAL_WAVEFORM_BASED is based on waveform high and low. If you select FALL TIME = 200 or RISE TIME = 201, set the telveRex_MeasPercentageMethod to VAL_VERTICAL_SCALE_BASED. If you select VAL_VOLTS = 300, set telveRex_MeasPercentageMethod to either VAL_VERTICAL_SCALE_BASED or VAL_WAVEFORM_BASED. When you select VAL_VOLTS = 300 and VAL_VERTICAL_SCALE_BASED, telveRex_niMeasPointsDone interprets the telveRex_MeasChanMidRefLevel, telveRex_MeasChanHighRefLevel, and telveRex_niMeasFallTimeHighRef fields as absolute voltages in units of volts. When you select VAL_VOLTS and VAL_WAVEFORM_BASED, telveRex_niMeasPointsDone calculates absolute high and low voltages for the waveform and uses these values to interpret the telveRex_MeasChanMidRefLevel, telveRex_MeasChanHighRefLevel, and telveRex_niMeasFallTimeHighRef fields as relative voltages on the waveform. 0.0 is defined as VAL_LOW_REF + (1.0- telveRex_niMeasFallTimeHighRef)(telveRex_MeasChanHighRefLevel - telveRex_MeasChanLowRefLevel).
        /// <para>Defined Values</para>
        /// VAL_VOLTS
        /// <para>VAL_WAVEFORM_BASED</para>
        /// VAL_VERTICAL_SCALE_BASED
        /// </summary>
        public ScopeMeasurementReferenceLevelUnits Units
        {
            get
            {
                using (Session.Utility.Lock())
                    return (ScopeMeasurementReferenceLevelUnits)Session.Properties.GetEnum(ScopePropertyId.MeasRefLevelUnits, this.ChannelString);
            }
            set
            {
                // The summary gives the codes as PERCENTAGE = 100, FALL TIME = 200, RISE TIME =
                // 201 and VOLTS = 300; the cast sends the enum's integer, so the enum must carry
                // these codes.
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(ScopePropertyId.MeasRefLevelUnits, this.ChannelString, (int)value);
            }
        }

        /// <summary>
        /// In
        /// Specifies how telveRex_niMeasPointsDone computes the 100% and 0% values when computing high and low referenced measurements in units of volts. When using other units, telveRex_niMeasPointsDone ignores this field. Select a constant from the table below to indicate your choice. VAL_VERTICAL_SCALE_BASED specifies that telveRex_niMeasPointsDone should calculate percentage measurements using midway between the current vertical range high and low levels. telveRex_niMeasPointsDone then uses the telveRex_MeasChanMidRefLevel, telveRex_MeasChanLowRefLevel and telveRex_MeasChanHighRefLevel fields to further specify how to compute the 100, mid, and 0 percent reference points. VAL_WAVEFORM_BASED specifies that telveRex_niMeasPointsDone should calculate percentage measurements using the waveform high and low levels. telveRex_niMeasPointsDone applies the telveRex_MeasChanMidRefLevel, telveRex_MeasChanLowRefLevel, and telveRex_MeasChanHighRefLevel fields are relative to these computed high and low levels.
        /// <para>Defined Values</para>
        /// VAL_VERTICAL_SCALE_BASED
        /// <para>VAL_WAVEFORM_BASED</para>
        /// </summary>
        public ScopeMeasurementPercentageMethod PercentageMethod
        {
            get
            {
                using (Session.Utility.Lock())
                    return (ScopeMeasurementPercentageMethod)Session.Properties.GetEnum(ScopePropertyId.MeasPercentageMethod, this.ChannelString);
            }
            set
            {
                // Per the summary, this is used only when Units is volts and is ignored for other
                // units.
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(ScopePropertyId.MeasPercentageMethod, this.ChannelString, (int)value);
            }
        }
    }
}
