using System;
using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Represents a series of methods and properties that configure the reference clock
    /// for the specified NI-FGEN session.
    /// </summary>
    public sealed class FgenReferenceClock : FgenSubObject
    {
        /// <summary>
        /// The reference clock attributes are session-wide, so every call passes an empty channel
        /// name.
        /// </summary>
        internal FgenReferenceClock(DrateMex session)
            : base(session)
        {
        }
        
        ///<summary>
        /// Gets and sets the source for the 10 MHz reference clock. Refer to device-specific help for valid values.
        ///</summary>
        ///<value>
        /// Supported values are PXI_CLK10 and onboard. Refer to device-specific help for additional information.
        ///</value>
        ///<remarks>
        /// NI 5441 supports only "PXI_CLK10" as source for the Master FGEN.
        ///</remarks>
        public string Source
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The source is returned as the driver's string.
                    return Session.Impl.GetAttributeString(string.Empty, FgenPropertyId.ReferenceClockSource);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The string is passed unchecked. Setting Source and Frequency separately is
                    // two locked calls; Configure sets both in one.
                    Session.Impl.SetAttributeString(string.Empty, FgenPropertyId.ReferenceClockSource, value);
                }
            }
        }
        
        ///<summary>
        /// Gets and sets the frequency of the reference clock. Refer to device-specific help for valid values.
        ///</summary>
        ///<value>
        /// Supported values are 10 MHz, 20 MHz, and 100 MHz.
        /// The units for this attribute is Hertz (Hz)
        ///</value>
        public double Frequency
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Frequency is in Hz, for example 10e6 for a 10 MHz clock.
                    return Session.Impl.GetAttributeDouble(string.Empty, FgenPropertyId.RefClockFrequency);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is written unchanged, with no check against the supported 10, 20
                    // or 100 MHz here.
                    Session.Impl.SetAttributeDouble(string.Empty, FgenPropertyId.RefClockFrequency, value);
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the terminal where the reference clock is exported. Refer to device-specific help for valid values.
        /// </summary>
        /// <remarks>
        /// IQ devices support only source CLKIN. The CLK OUT connector may only be driven
        /// as an input on an IQ device.
        /// For devices with RTSI, valid values are "None", "RTSI3", "RefOut", "PXI_CLK10".
        /// For devices with PXI, valid values are "None", "PXI_CLK10", "RefOut", "PXI_STAR", "PXI_TRIG0", "PXI_TRIG1", "PXI_TRIG2", "PXI_TRIG3",
        /// "PXI_TRIG4", "PXI_TRIG5", "PXI_TRIG6", "PXI_TRIG7".
        /// </remarks>
        public string OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This reads the export terminal, which is a separate attribute from Source.
                    return Session.Impl.GetAttributeString(string.Empty, FgenPropertyId.ExportedReferenceClockOutputTerminal);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The terminal string is passed unchecked.
                    Session.Impl.SetAttributeString(string.Empty, FgenPropertyId.ExportedReferenceClockOutputTerminal, value);
                }
            }
        }
        
        ///<Summary>Gets and sets the terminal where the 10 MHz reference clock used to drive the onboard
        /// reference PLL is exported. "None" indicates that it is not exported.</Summary>
        ///<remarks>
        ///     This value may only be set if the device has a digital connector (.e.g.
        ///     NI 5402, NI 5404, NI 5406, NI 5421, NI 5441, NI 5451. NI 5431) and the reference clock
        ///     settings have not been modified in the current session. By setting this value,
        ///     the user overrides the settings used for the device's data connector; this may result
        ///     in CLK IN being driven off of the 10 MHz reference clock.
        ///</remarks>
        /// <Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        public string OnboardOutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This attribute is separate from OutputTerminal.
                    return Session.Impl.GetAttributeString(string.Empty, FgenPropertyId.ExportedOnboardReferenceClockOutputTerminal);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Per the remarks, this may only be set before the reference clock settings
                    // are changed in the session. Nothing here enforces that order.
                    Session.Impl.SetAttributeString(string.Empty, FgenPropertyId.ExportedOnboardReferenceClockOutputTerminal, value);
                }
            }
        }
        
        /// <summary>
        /// Configures the reference clock source and frequency.
        /// </summary>
        /// <remarks>
        /// You use this method to configure the source and frequency for the function generator reference clock. Additionally you can use these settings to configure a VCXO.
        /// </remarks>
        /// <param name="source">
        /// Specifies the source for the 10 MHz reference clock.<br />Defined Values: "None", "PXI_CLK10"<br />Default value: "None"<br />
        /// </param>
        /// <param name="frequency">
        /// Specifies the frequency of the reference clock.<br />Defined Values: 10 MHz, 20 MHz, and 100 MHz<br />Default value: 10e6<br />
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        public void Configure(string source, double frequency)
        {
            // Setting source and frequency in one call under one lock avoids an intermediate state
            // where the new source runs with the old frequency.
            using (Session.Utility.Lock())
            {
                // Neither argument is checked here. Any null handling is left to the driver.
                Session.Impl.ConfigureReferenceClock(source, frequency);
            }
        }
    }
}
