namespace NationalInstruments.ModularInstruments.TelveRex
{
    using System.Security;


    /// <summary>
    /// Represents Driver Identity properties.
    /// </summary>
    public sealed class ScopeDriverIdentity : ScopeSubObject, Ivi.Driver.IIviDriverIdentity
    {
        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ScopeDriverIdentity"/> class.
        /// </summary>
        /// <param name="session">Specifies the parent <see cref="TelveRex"/> object.</param>
        internal ScopeDriverIdentity(TelveRex session)
            : base(session)
        {
        }

        #endregion Constructors

        #region Public Properties
        
        /// <summary>
        /// Gets the firmware revision information for the instrument.  
        /// </summary>
        public string InstrumentFirmwareRevision { [SecuritySafeCritical] get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.InstrumentFirmwareRevision); } } }
        
        /// <summary>
        /// Gets the name of the manufacturer that makes the instrument.  
        /// </summary>        
        public string InstrumentManufacturer { [SecuritySafeCritical] get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.InstrumentManufacturer); } } }
        
        /// <summary>
        /// Gets the device model of the instrument.  
        /// </summary>
        public string InstrumentModel { [SecuritySafeCritical] get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.InstrumentModel); } } }
        
        /// <summary>
        /// Gets the driver revision.  
        /// </summary>
        public string Revision { [SecuritySafeCritical] get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.SpecificDriverRevision); } } }

        /// <summary>
        /// Gets the device's serial number.  
        /// </summary>
        public string SerialNumber { get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.SerialNumber); } } }

        /// <summary>
        /// Gets the major version of the class specification. This corresponds to the specification to which the class hierarchy was built and tested.
        /// </summary>
        public int SpecificationMajorVersion { [SecuritySafeCritical] get { return 4; } }
        
        /// <summary>
        /// Gets the minor version of the class specification. This corresponds to the specification to which the class hierarchy was built and tested.
        /// </summary>
        public int SpecificationMinorVersion { [SecuritySafeCritical] get { return 1; } }
        
        /// <summary>
        /// Gets the instrument driver's vendor.  
        /// </summary>
        public string Vendor { [SecuritySafeCritical] get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.SpecificDriverVendor); } } }
        
        /// <summary>
        /// Gets the brief description of the specific driver.  
        /// </summary>
        public string Description { [SecuritySafeCritical] get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.SpecificDriverDescription); } } }
        
        /// <summary>
        /// Gets the class-compliant identifier for the class driver.  
        /// </summary>
        public string Identifier { [SecuritySafeCritical] get { return "TelveRex"; } }
        
        #endregion

        #region Public Methods
        
        /// <summary>
        /// Gets the group capabilities.  
        /// </summary>
        /// <returns>An array of strings containing the groups that this driver supports.</returns>
        [SecuritySafeCritical]
        public string[] GetGroupCapabilities()
        {
            // Group capabilities are queried from the session on every call, under the session
            // lock. SpecificationMajorVersion, SpecificationMinorVersion and Identifier instead
            // return the constants 4, 1 and "TelveRex" without touching the session or the lock.
            using (this.Session.Utility.Lock())
            {
                // The array comes straight from the property layer. Nothing in this class keeps a
                // copy, so each call repeats the query.
                return Session.Properties.GetStringArray(Internal.ScopePropertyId.GroupCapabilities);
            }
        }

        /// <summary>
        /// Gets the supported instrument models. This method accepts input models supported and reports what specific instrument models are supported.
        /// An instrument model lists the electrical and mechanical properties of an instrument. Instruments with the same mechanical and electrical capabilities may have different model numbers due to material approvals, etc.
        /// This method allows the users to find which part numbers share a common instrument model. This can be useful for host applications that need to replace one instrument model with another.
        /// </summary>
        /// <returns>An array of strings containing the models that this driver supports.</returns>
        [SecuritySafeCritical]
        public string[] GetSupportedInstrumentModels()
        {
            // This follows the same pattern as GetGroupCapabilities: the lock keeps this query
            // from interleaving with session calls made on other threads.
            using (this.Session.Utility.Lock())
            {
                // The returned array is the one the property layer produced, handed back without
                // filtering or sorting.
                return Session.Properties.GetStringArray(Internal.ScopePropertyId.SupportedInstrumentModels);
            }            
        }
        
        #endregion            
    }
}
