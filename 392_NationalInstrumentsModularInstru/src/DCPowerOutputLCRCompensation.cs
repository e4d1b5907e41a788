using System;
using System.ComponentModel;
using NationalInstruments;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Configures the LCR meter compensation of the specified channels.
    /// </summary>
    public sealed class DCPowerOutputLCRCompensation : DCPowerSubObject
    {
        /// <summary>
        /// Constructed only inside the assembly, so every instance is bound to one session and one
        /// channel string that all later calls use unchanged.
        /// </summary>
        internal DCPowerOutputLCRCompensation(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
        }

        #region Methods

        /// <summary>
        /// <para>Performs short compensation at the supplied source delay and frequencies.</para><para>You
        /// should have an electrical short (&lt; 100 mΩ) in parallel with the high and low
        /// source terminals before calling this method. The instrument also should have warmed
        /// up for 20 minutes and stabilized at a temperature of ±2 °C from compensation
        /// temperature within 2 hours prior to calling this method for best accuracy. Before
        /// calling this method, configure all cabling, fixturing, and channel properties,
        /// except output enabled, exactly the same as you would for a subsequent call to the
        /// DCPowerOutputLCRCompensation.LoadCompensationEnabled and perform open compensation
        /// at each frequency in frequencies. This method is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        ///  <include file="../../Api/Generated/APIDoc.xml" path="docs/member[@name='DCPowerOutputLCRCompensation.PerformShortCompensation_double[]']/*" />
        /// <param name="frequencies">
        /// <para>Specifies the frequencies, in hertz (Hz), at which to perform the short compensation.</para><para>Values</para><para>range 20 Hz to 20 kHz for PXIe-432x</para><para>range 20 Hz to 200 kHz for
        /// PXI/PXIe-4330, PXI/PXIe-4331, PXI/PXIe-4332, and PXI/PXIe-4333</para>
        /// </param>
        public void PerformShortCompensation(double[] frequencies)
        {
            // The session lock is held for the whole native call so another thread cannot change
            // channel properties while the compensation is being acquired; the frequencies array
            // is passed through without a null or range check here.
            using (Session.Utility.Lock())
                Session.Impl.PerformLCRShortCompensation(ChannelString, frequencies);
        }

        /// <summary>
        /// <para>Performs open compensation at the supplied source delay and frequencies.</para><para>You
        /// should have no load (&gt; 100 kΩ) connected to the high and low source terminals
        /// before calling this method. The instrument also should have warmed up for 20 minutes
        /// and stabilized at a temperature of ±2 °C from compensation temperature within 2
        /// hours prior to calling this method for best accuracy. Before calling this method,
        /// configure all cabling, fixturing, and channel properties, except output enabled,
        /// exactly the same as you would for a subsequent call to the
        /// DCPowerOutputLCRCompensation.LoadCompensationEnabled. This method is available only
        /// on PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        ///  <include file="../../Api/Generated/APIDoc.xml" path="docs/member[@name='DCPowerOutputLCRCompensation.PerformOpenCompensation_double[]']/*" />
        /// <param name="frequencies">
        /// <para>Specifies the frequencies, in hertz (Hz), at which to perform the open compensation.</para><para>Values</para><para>range 20 Hz to 20 kHz for PXIe-432x</para><para>range 20 Hz to 200 kHz for
        /// PXI/PXIe-4330, PXI/PXIe-4331, PXI/PXIe-4332, and PXI/PXIe-4333</para>
        /// </param>
        public void PerformOpenCompensation(double[] frequencies)
        {
            // Open compensation runs under the same session lock as every other member, so calls
            // from several threads on one session are serialized rather than interleaved.
            using (Session.Utility.Lock())
                Session.Impl.PerformLCROpenCompensation(ChannelString, frequencies);
        }

        /// <summary>
        /// <para>Performs load compensation at the supplied impedance spots.</para><para>Ensure your
        /// fixture or test setup is connected to the high and low source terminals (for
        /// example, a DUT). The instrument also should have warmed up for 20 minutes and
        /// stabilized at a temperature of ±2 °C from compensation temperature within 2 hours
        /// prior to calling this method for best accuracy. Before calling this method, ensure
        /// the appropriate open and short compensations have been performed. Also configure all
        /// cabling, fixturing, and channel properties, except output enabled, exactly the same
        /// as you would for a subsequent call to the DCPowerOutputLCRCompensation.Enabled
        /// method during operation. This method is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        ///  <include file="../../Api/Generated/APIDoc.xml" path="docs/member[@name='DCPowerOutputLCRCompensation.PerformLoadCompensation_DCPowerLCRLoadCompensationSpot[]']/*" />
        /// <param name="spots">
        /// <para>Specifies the impedance spots at which to perform the load compensation.</para><para>Values</para><para>maximum count 2</para>
        /// </param>
        public void PerformLoadCompensation(DCPowerLCRLoadCompensationSpot[] spots)
        {
            // The spots array is forwarded as given; the count limit of two and any null check are
            // left to the session implementation.
            using (Session.Utility.Lock())
                Session.Impl.PerformLCRLoadCompensation(ChannelString, spots);
        }

        /// <summary>
        /// <para>Configures the instrument with externally determined compensation data.</para><para>Do
        /// not add or modify any bytes in the array. This method is available only on
        /// PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        ///  <include file="../../Api/Generated/APIDoc.xml" path="docs/member[@name='DCPowerOutputLCRCompensation.ConfigureCompensation_byte[]']/*" />
        /// <param name="compensationData">
        /// <para>Specifies the compensation data.</para>
        /// </param>
        public void ConfigureCompensation(byte[] compensationData)
        {
            // The null check runs before the lock is taken, so a null array throws without ever
            // blocking on or touching the session.
            NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerParameterCheck.ValidateNotNull<byte[]>(compensationData, "compensationData");
            // The byte array is handed to the session unchanged, which is why callers must pass
            // back exactly what GetCompensationData returned.
            using (Session.Utility.Lock())
                Session.Impl.ConfigureLCRCompensation(ChannelString, compensationData);
        }

        /// <summary>
        /// <para>Performs custom cable short compensation at the currently configured source delay
        /// and frequencies.</para><para>You should have an electrical short (&lt; 100 mΩ) in
        /// parallel with the high and low source terminals before calling this method. The
        /// instrument also should have warmed up for 20 minutes and stabilized at a temperature
        /// of ±2 °C from compensation temperature within 2 hours prior to calling this method
        /// for best accuracy. Call the PerformShortCompensation and PerformOpenCompensation
        /// methods prior to calling this method. This method is available only on PXIe-432x/4330
        /// and PXIe-4331/4332/433x.</para>
        /// </summary>
        public void PerformShortCustomCableCompensation()
        {
            // Takes no frequencies because it uses the source delay and frequencies already
            // configured on the channel, so those must be set before this call.
            using (Session.Utility.Lock())
                Session.Impl.PerformLCRShortCustomCableCompensation(ChannelString);
        }

        /// <summary>
        /// <para>Performs custom cable open compensation at the supplied source delay and
        /// frequencies.</para><para>You should have no load (&gt; 100 kΩ) connected to the high
        /// and low source terminals before calling this method. The instrument also should have
        /// warmed up for 20 minutes and stabilized at a temperature of ±2 °C from compensation
        /// temperature within 2 hours prior to calling this method for best accuracy. Call the
        /// PerformShortCompensation and PerformOpenCompensation methods prior to calling this
        /// method. This method is available only on PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        public void PerformOpenCustomCableCompensation()
        {
            // Like the short variant, this relies on settings already on the channel and passes
            // only the channel string.
            using (Session.Utility.Lock())
                Session.Impl.PerformLCROpenCustomCableCompensation(ChannelString);
        }

        /// <summary>
        /// <para>Returns compensation data that you can save and use later to configure the load
        /// channel with the same compensation data. The stored compensation data includes all
        /// of the compensation types that are valid for the instrument as indicated in
        /// DCPowerOutputLCRCompensation.ActualdCompensationTypes.</para><para>Do not add or
        /// modify any bytes in the array. This method is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        ///  <include file="../../Api/Generated/APIDoc.xml" path="docs/member[@name='DCPowerOutputLCRCompensation.GetCompensationData_byte[]']/*" />
        /// <returns><para>Returns compensation data that you can save and use later to configure the
        /// load channel with the same compensation data.</para></returns>
        public byte[] GetCompensationData()
        {
            // The returned array is the round-trip input for ConfigureCompensation; holding the
            // lock across the call keeps the snapshot consistent for this channel.
            using (Session.Utility.Lock())
                return Session.Impl.GetLCRCompensationData(ChannelString);
        }

        /// <summary>
        /// <para>Returns the date and time of the last performed compensation, based on the
        /// instrument clock. This time is in Universal Time Coordinated (UTC).</para><para>The
        /// time is returned for the compensation type that you specify in this method. This
        /// method is available only on PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        ///  <include file="../../Api/Generated/APIDoc.xml" path="docs/member[@name='DCPowerOutputLCRCompensation.GetCompensationLastDateAndTime_DCPowerLCRCompensationType']/*" />
        /// <returns><para>Returns the date and time of the last performed compensation in UTZ.</para></returns>
        /// <param name="compensationType">
        /// <para>Specifies the compensation type to get.</para>
        /// </param>
        public DateTime GetCompensationLastDateAndTime(DCPowerLCRCompensationType compensationType)
        {
            // The enum is cast to its integer value for the session call, so the enum's numeric
            // values must stay in step with what the implementation expects.
            using (Session.Utility.Lock())
                return Session.Impl.GetLCRCompensationLastDateAndTime(ChannelString, (int)compensationType);
        }

        /// <summary>
        /// <para>Returns compensation data that you can save and use later to configure the cable
        /// with the same compensation data. The stored compensation data includes custom cable
        /// short and open compensation types.</para><para>This method is available only on
        /// PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        ///  <include file="../../Api/Generated/APIDoc.xml" path="docs/member[@name='DCPowerOutputLCRCompensation.GetCustomCableCompensationData_byte[]']/*" />
        /// <returns>
        /// <para>Returns the custom cable compensation data that you can save and use later to
        /// configure the same load channel with the same compensation data.</para>
        /// </returns>
        [System.Obsolete("Use the NationalInstruments.ModularInstruments.ZalvaRen.DCPowerOutputLCRCompensation.ConfigureCompensation method instead (e.g., session.Outputs[\"0\"].Compensation.GetCompensationData()).")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public byte[] GetCustomCableCompensationData()
        {
            // Kept only for compatibility; it is hidden from the editor and property browsers, and
            // new code should use GetCompensationData.
            using (Session.Utility.Lock())
                return Session.Impl.GetLCRCustomCableCompensationData(ChannelString);
        }

        /// <summary>
        /// <para>Configures the instrument with custom cable compensation data determined
        /// externally.</para><para>Do not add or modify any bytes in the array. If the custom
        /// cable compensation data is configured, you can set
        /// the DCPowerOutputLCRCompensation.ShortCustomCableCompensationEnabled property to
        /// True.</para><para>This method is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        ///  <include file="../../Api/Generated/APIDoc.xml" path="docs/member[@name='DCPowerOutputLCRCompensation.ConfigureCustomCableCompensation_byte[]']/*" />
        /// <param name="customCableCompensationData">
        /// <para>Specifies the custom cable compensation data.</para>
        /// </param>
        [System.Obsolete("Use the NationalInstruments.ModularInstruments.ZalvaRen.DCPowerOutputLCRCompensation.ConfigureCompensation method instead (e.g., session.Outputs[\"0\"].Compensation.ConfigureCompensation(compensationData)).")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ConfigureCustomCableCompensation(byte[] customCableCompensationData)
        {
            // The null check comes before the lock, matching ConfigureCompensation, so a null
            // argument fails fast.
            NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerParameterCheck.ValidateNotNull<byte[]>(customCableCompensationData, "customCableCompensationData");
            // Hidden and obsolete like its getter; ConfigureCompensation with the full data
            // replaces it.
            using (Session.Utility.Lock())
                Session.Impl.ConfigureLCRCustomCableCompensation(ChannelString, customCableCompensationData);
        }
        #endregion

        #region Properties

        /// <summary>
        /// <para>Specifies whether to perform measurement correction through open compensation. This
        /// property is available only on PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>True enables open compensation</para><para>False disables open compensation.
        /// When open compensation is disabled, properties are returned as NaN and datasheet
        /// specifications do not apply for admittance properties.</para><para>Default value is
        /// False</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/OpenCompensationEnabled_LCR.htm")]
        public bool OpenCompensationEnabled
        {
            // Every compensation property reads and writes straight through to the driver per
            // channel; nothing is cached in this object, so each access is a locked driver call.
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetBoolean(Internal.DCPowerPropertyId.LcrOpenCompensationEnabled, ChannelString);
            }
            // The write reaches every channel named in the channel string at once.
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetBoolean(Internal.DCPowerPropertyId.LcrOpenCompensationEnabled, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies whether to perform measurement correction through short compensation. This
        /// property is available only on PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>True enables short compensation</para><para>False disables short compensation.
        /// When short compensation is disabled, datasheet specifications do not apply for
        /// impedance properties.</para><para>Default value for PXIe-432x and PXIe-4330/4331 is
        /// True</para><para>Default value for PXIe-4332/433x is False</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ShortCompensationEnabled_LCR.htm")]
        public bool ShortCompensationEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetBoolean(Internal.DCPowerPropertyId.LcrShortCompensationEnabled, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetBoolean(Internal.DCPowerPropertyId.LcrShortCompensationEnabled, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies whether to enable load compensation. This property is available only on
        /// PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>True enables load compensation</para><para>False disables load compensation.
        /// When load compensation is disabled, datasheet specifications do not apply for
        /// admittance properties.</para><para>Default value for PXIe-432x is True</para><para>Default
        /// value for PXIe-4330/4331 is False</para><para>Default value for PXIe-4332/433x is
        /// True</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/LoadCompensationEnabled_LCR.htm")]
        public bool LoadCompensationEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetBoolean(Internal.DCPowerPropertyId.LcrLoadCompensationEnabled, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetBoolean(Internal.DCPowerPropertyId.LcrLoadCompensationEnabled, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies the location of the open short load compensation data. This property is
        /// available only on PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>INTERNAL stores compensation data on NI-DCPower instrument.</para><para>File
        /// stores compensation data with the application.</para><para>Default value is
        /// INTERNAL</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/OpenShortLoadCompensationDataSource.htm")]
        public DCPowerLCROpenShortLoadCompensationDataSource OpenShortLoadCompensationDataSource
        {
            // The driver stores this as an integer, so the enum is cast on both read and write and
            // an unknown stored value comes back as an unnamed enum value.
            get
            {
                using (Session.Utility.Lock())
                    return (DCPowerLCROpenShortLoadCompensationDataSource)Session.Properties.GetEnum(Internal.DCPowerPropertyId.LcrOpenShortLoadCompensationDataSource, ChannelString);
            }
            set
            {
                // The enum value is sent as an Int32; renumbering the enum would change what the
                // driver receives.
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.LcrOpenShortLoadCompensationDataSource, ChannelString, (Int32)value);
            }
        }

        /// <summary>
        /// <para>Specifies the screen admittance, in siemens (S), below which the output resistance
        /// open compensation results are rejected. This property is available only on
        /// PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>Units are S.</para><para>Values</para><para>range -1 S to 1 S</para><para>Default
        /// value is 0 S for PXIe-432x and PXIe-4330/4331, -1 S for PXIe-4332/4333</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/OpenConductance_(screen_admittance).htm")]
        public double OpenConductance
        {
            // Values outside the documented range of -1 S to 1 S are not checked here and are left
            // to the driver to reject.
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.LcrOpenConductance, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.LcrOpenConductance, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies the screen susceptance, in siemens (S), above which the open compensation
        /// results are rejected. This property is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>Units are S.</para><para>Values</para><para>range has no limit on PXIe-432x and
        /// PXIe-4330</para><para>range -1 S to 1 S on PXIe-4331/4332/433x</para><para>Default value
        /// is 2 nS for PXIe-432x and PXIe-4330/4331, 1 S for PXIe-4332/4333</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/OpenSusceptance_(Screen_Admittance).htm")]
        public double OpenSusceptance
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.LcrOpenSusceptance, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.LcrOpenSusceptance, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies the screen resistance, in ohms (Ω), above which the open compensation
        /// results are rejected. This property is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>Units are Ω.</para><para>Values</para><para>range has no upper limit on PXIe-432x
        /// and PXIe-4330</para><para>range 10 mΩ to 100 MΩ on PXIe-4331/4332/4333</para><para>Default
        /// value is 2 mΩ</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ShortResistance_(screen_resistance).htm")]
        public double ShortResistance
        {
            // The range is not enforced in this class; any double, including NaN, is forwarded to
            // the driver.
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.LcrShortResistance, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.LcrShortResistance, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies the screen reactance, in ohms (Ω), above which the short compensation
        /// results are rejected. This property is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>Units are Ω.</para><para>Values</para><para>range 0 Ω to 3141593 Ω on PXIe-432x
        /// and PXIe-4330</para><para>range 10 mΩ to 100 MΩ on PXIe-4331/4332/433x</para><para>Default
        /// value is 200 uΩ for PXIe-432x and PXIe-4330/4331, 1 MΩ for PXIe-4332/4333</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ShortReactance_(screen_reactance).htm")]
        public double ShortReactance
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.LcrShortReactance, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.LcrShortReactance, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies the resistance value of the standard device you measure when you perform
        /// load compensation. This property is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>Units are Ω.</para><para>Values</para><para>range 0 Ω to 3141593 Ω.</para><para>Default
        /// value is 0 Ω</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/MeasuredLoadResistance.htm")]
        public double MeasuredLoadResistance
        {
            // The measured and actual load resistance and reactance pairs describe the same
            // standard device, so set them together before calling PerformLoadCompensation.
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.LcrMeasuredLoadResistance, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.LcrMeasuredLoadResistance, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies the reactance value of the standard device you measure when you perform
        /// load compensation. This property is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>Units are Ω.</para><para>Values</para><para>range -3141593 Ω to 3141593 Ω. A
        /// positive reactance value indicates an inductor. A negative value indicates a
        /// capacitor.</para><para>Default value is 0 Ω</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/MeasuredLoadReactance.htm")]
        public double MeasuredLoadReactance
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.LcrMeasuredLoadReactance, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.LcrMeasuredLoadReactance, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies the resistance value of the standard device, in ohms (Ω), that you expect
        /// when you perform load compensation. This property is available only on PXIe-432x/4330
        /// and PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>Units are Ω.</para><para>Values</para><para>range 0 Ω to 3141593 Ω</para><para>Default
        /// value is 0 Ω</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ActualLoadResistance.htm")]
        public double ActualLoadResistance
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.LcrActualLoadResistance, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.LcrActualLoadResistance, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies the reactance value of the standard device, in ohms (Ω), that you expect
        /// when you perform load compensation. This property is available only on
        /// PXIe-432x/4330 and PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>Units are Ω.</para><para>Values</para><para>range -3141593 Ω to 3141593 Ω. A
        /// positive reactance value indicates an inductor. A negative value indicates a
        /// capacitor.</para><para>Default value is 0 Ω</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ActualLoadReactance.htm")]
        public double ActualLoadReactance
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.LcrActualLoadReactance, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.LcrActualLoadReactance, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies whether to perform measurement correction through custom cable short
        /// compensation. This property is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>True enables short compensation</para><para>False disables short compensation.
        /// When short custom cable short compensation is disabled, datasheet specifications do
        /// not apply for impedance properties.</para><para>Default value is False</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ShortCustomCableCompensationEnabled_LCR.htm")]
        public bool ShortCustomCableCompensationEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetBoolean(Internal.DCPowerPropertyId.LcrShortCustomCableCompensationEnabled, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetBoolean(Internal.DCPowerPropertyId.LcrShortCustomCableCompensationEnabled, ChannelString, value);
            }
        }

        /// <summary>
        /// <para>Specifies the delay, in seconds (s), between the source event and the acquisition
        /// trigger. This property is available only on PXIe-432x/4330 and
        /// PXIe-4331/4332/433x.</para>
        /// </summary>
        /// <value><para>Units are s.</para><para>Values</para><para>minimum 0 on PXIe-432x and
        /// PXIe-4330</para><para>minimum 0.5 μs for PXIe-4331</para><para>minimum 0.4 μs for
        /// PXIe-4332/433x</para><para>maximum 0.500001 on PXIe-432x and PXIe-4330</para><para>maximum
        /// 0.000034 on PXIe-4331/4332/33x</para><para>Default value is 0 on PXIe-432x and
        /// PXIe-4330, 7.65 μs on PXIe-4331/4332/433x</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/AcElectricalCableLengthDelay.htm")]
        public double AcElectricalCableLengthDelay
        {
            // The value is in plain seconds as a double, unlike the event delays, which use
            // PrecisionTimeSpan.
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(Internal.DCPowerPropertyId.LcrAcElectricalCableLengthDelay, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.LcrAcElectricalCableLengthDelay, ChannelString, value);
            }
        }

        #endregion
    }
}
