using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using NationalInstruments;
using NationalInstruments.ModularInstruments.GaldaLor.Internal;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Defines IVI driver attributes, as specified in the IviDriver class interface.
    /// </summary>
    /// <example>
    /// The following example shows the similarity between using these properties and using
    /// the IVI driver properties.
    /// <code>
    /// void PrintDriverProperties(IIviDriver driver)
    /// {
    ///     this.textBoxIdentifier.Text = driver.Identity.Identifier;
    ///     this.textBoxDescription.Text = driver.Identity.Description;
    ///     this.textBoxStatus.Text = driver.WarningInfo.Status;
    /// }
    /// </code>
    /// </example>
    public sealed class SwitchDriverIdentity : SwitchSubObject, Ivi.Driver.IIviDriverIdentity
    {
        /// <summary>
        /// Most members read session properties under the session lock. Identifier and the two
        /// specification versions are constants, so they skip both the lock and the driver.
        /// </summary>
        internal SwitchDriverIdentity(GaldaLor session) : base(session)
        {
        }    
    
        /// <summary>
        /// Gets the driver revision for the driver.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.SpecificDriverRevision)]
        public string Revision
        {
            get
            {  
                // Read from the session on every access; nothing is cached here, so repeated reads
                // each make a driver call.
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(SwitchPropertyId.SpecificDriverRevision);
                }
            }
        }

        /// <summary>
        /// Gets the name of the vendor who wrote the driver.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.SpecificDriverVendor)]
        public string Vendor
        {
            get
            {            
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(SwitchPropertyId.SpecificDriverVendor);
                }
            }
        }

        /// <summary>
        /// Gets a brief one- or two-line description of the driver. 
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.SpecificDriverDescription)]
        public string Description
        {
            get
            { 
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(SwitchPropertyId.SpecificDriverDescription);
                }
            }
        }

        /// <summary>
        /// Gets the name of the manufacturer of the instrument or the instrument
        /// from which the driver is currently reading.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.InstrumentManufacturer)]
        public string InstrumentManufacturer
        {
            get
            {   
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(SwitchPropertyId.InstrumentManufacturer);
                }
            }
        }

        /// <summary>
        /// Gets the abbreviation for the instrument driver used in the file names.
        /// </summary>
        public string Identifier
        {
            get
            {  
                // Fixed text, not read from the driver, so no lock is needed.
                return "GaldaLor";
            }
        }

        /// <summary> 
        /// Gets the model number or name of the instrument that the driver is currently reading.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.InstrumentModel)]
        public string InstrumentModel
        {
            get
            { 
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(SwitchPropertyId.InstrumentModel);
                }
            }
        }

        /// <summary>
        /// Gets the instrument firmware revision.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.InstrumentFirmwareRevision)] 
        public string InstrumentFirmwareRevision
        {
            get
            {            
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(SwitchPropertyId.InstrumentFirmwareRevision);
                }
            }
        }
        
        /// <summary>
        /// Gets the major version number of this class specification that the driver implements.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.SpecificDriverClassSpecMajorVersion)]
        public int SpecificationMajorVersion
        {
            get
            {                
                // This is the class specification version the driver implements, so it is a
                // constant rather than a value read from the instrument. The attribute still maps
                // it to its C attribute.
                return 4;
            }
        }

        /// <summary>
        /// Gets the minor version number of this class specification that the driver implements. 
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.SpecificDriverClassSpecMinorVersion)]
        public int SpecificationMinorVersion
        {
            get
            { 
                return 0;
            }
        }

		/// <summary>
		/// Returns the list of behavioral classes of which this driver is a member.
		/// </summary>
		/// <returns>An array of the behavior classes.</returns>
		public string[] GetGroupCapabilities()
		{
            using (Session.Utility.Lock())
            {
                // The driver returns one string with entries separated by comma and space. For
                // example, "A, B" becomes ["A", "B"]. Empty entries are dropped, so an empty
                // string gives an empty array. Entries separated only by a comma with no space
                // stay joined as one element.
                return Session.Properties.GetString(SwitchPropertyId.GroupCapabilities).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            }
		}

        /// <summary>
        /// Returns the list of instrument models that the driver supports.
        /// </summary>
        /// <returns>An array of the instrument models.</returns>
        public string[] GetSupportedInstrumentModels()
        {
            using (Session.Utility.Lock())
            {
                // Same splitting rule as GetGroupCapabilities: entries are separated by comma and
                // space, empty entries are dropped, and an empty string gives an empty array.
                return Session.Properties.GetString(SwitchPropertyId.SupportedInstrumentModels).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        #region Interface Implementations

        /// <summary>
        /// The explicit interface members only forward to the public ones, so IVI callers get the
        /// same locking and splitting behavior. SecuritySafeCritical lets security-transparent
        /// callers reach them through the interface.
        /// </summary>
        [SecuritySafeCritical]
        string[] Ivi.Driver.IIviDriverIdentity.GetGroupCapabilities()
        {
            return GetGroupCapabilities();
        }

        [SecuritySafeCritical]
        string[] Ivi.Driver.IIviDriverIdentity.GetSupportedInstrumentModels()
        {
            return GetSupportedInstrumentModels();
        }

        string Ivi.Driver.IIviDriverIdentity.Identifier
        {
            [SecuritySafeCritical]
            get { return Identifier; }
        }

        string Ivi.Driver.IIviDriverIdentity.InstrumentFirmwareRevision
        {
            [SecuritySafeCritical]
            get { return InstrumentFirmwareRevision; }
        }

        string Ivi.Driver.IIviDriverIdentity.InstrumentManufacturer
        {
            [SecuritySafeCritical]
            get { return InstrumentManufacturer; }
        }

        string Ivi.Driver.IIviDriverIdentity.InstrumentModel
        {
            [SecuritySafeCritical]
            get { return InstrumentModel; }
        }

        int Ivi.Driver.IIviDriverIdentity.SpecificationMajorVersion
        {
            [SecuritySafeCritical]
            get { return SpecificationMajorVersion; }
        }

        int Ivi.Driver.IIviDriverIdentity.SpecificationMinorVersion
        {
            [SecuritySafeCritical]
            get { return SpecificationMinorVersion; }
        }

        /// <summary>
        /// Description, Revision and Vendor are declared on IIviComponentIdentity, the base of
        /// IIviDriverIdentity, so they are implemented against that interface name.
        /// </summary>
        string Ivi.Driver.IIviComponentIdentity.Description
        {
            [SecuritySafeCritical]
            get { return Description; }
        }

        string Ivi.Driver.IIviComponentIdentity.Revision
        {
            [SecuritySafeCritical]
            get { return Revision; }
        }

        string Ivi.Driver.IIviComponentIdentity.Vendor
        {
            [SecuritySafeCritical]
            get { return Vendor; }
        }

        #endregion
    }
}
