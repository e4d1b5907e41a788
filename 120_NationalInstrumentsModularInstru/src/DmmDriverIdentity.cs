namespace NationalInstruments.ModularInstruments.SelbeDor
{
    using System;
    using Ivi.Driver;
    using NationalInstruments.ModularInstruments.SelbeDor.Internal;

    /// <summary>
    /// Represents the object that provides access to the ComponentIdentity interface of this class library's API.
    /// </summary>
    /// <seealso cref="Ivi.Driver.IIviDriverIdentity"/>
    public sealed class DmmDriverIdentity : DmmSubObject, IIviDriverIdentity, IIviComponentIdentity
    {
        /// <summary>
        /// Identifier always returns this fixed value, with no session lookup and no lock.
        /// </summary>
        private const string ComponentIdentifier = "SelbeDor";

        #region Constructors

        internal DmmDriverIdentity(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        /// <summary>
        /// The base class keeps the channel name as the scope for every property read; the
        /// one-argument constructor passes an empty string.
        /// </summary>
        internal DmmDriverIdentity(SelbeDor session, string channelName)
            : base(session, channelName)
        {
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets a string containing firmware revision information for the instrument.
        /// </summary>
        /// <remarks>
        /// Examine the returned string to find the firmware revision of the digital multimeter session you have selected.
        /// </remarks>
        public string InstrumentFirmwareRevision
        {
            get
            {
                // Each identity read holds the session driver lock only for the duration of that
                // one property read.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.InstrumentFirmwareRevision);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets a string containing the manufacturer of the instrument.
        /// </summary>
        /// <remarks>
        /// Examine the returned string to find the instrument manufacturer.
        /// </remarks>
        public string InstrumentManufacturer
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.InstrumentManufacturer);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets a string containing the model number of the instrument.
        /// </summary>
        /// <remarks>
        /// Examine the returned string to find the full identifier of the instrument model.
        /// For instance, the PXI-4071 and the PCI-4071 are both NI 4071 instruments.
        /// </remarks>
        public string InstrumentModel
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.InstrumentModel);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets a string that is the unique designator for a class-compliant instrument driver.
        /// </summary>
        public string Identifier
        {
            get
            {
                return ComponentIdentifier;
            }
        }

        /// <summary>
        /// Gets the instrument serial number.
        /// </summary>
        /// <remarks>
        /// Examine the returned string to find the serial number of the device you have selected.
        /// </remarks>
        public string SerialNumber
        {
            get
            {
                // The interface lock is released by Dispose at the end of the using block,
                // including when the read throws.
                using ((this.Session.DriverUtility as IIviDriverUtility).Lock())
                {
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.SerialNumber);
                }
            }
        }

        /// <summary>
        /// Gets the major version number of the class specification with which the class-compliant driver complies.
        /// </summary>
        public int SpecificationMajorVersion
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<int>(this.ChannelName, DmmPropertyId.SpecificDriverClassSpecMajorVersion);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the minor version number of the class specification with which the class-compliant driver complies.
        /// </summary>
        public int SpecificationMinorVersion
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<int>(this.ChannelName, DmmPropertyId.SpecificDriverClassSpecMinorVersion);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets a string that contains a brief description of the specific driver.
        /// </summary>
        public string Description
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.SpecificDriverDescription);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the string that contains additional version information about this component.
        /// </summary>
        public string Revision
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.SpecificDriverRevision);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the string that contains the name of the vendor that supplies the specific driver.
        /// </summary>
        public string Vendor
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.SpecificDriverVendor);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        #region our original API

        /// <summary>
        /// Gets the prefix for SELBEDOR.
        /// </summary>
        public string SpecificDriverPrefix
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.SpecificDriverPrefix);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the major version number of the SELBEDOR session.
        /// </summary>
        public int SpecificDriverMajorVersion
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    // This is the driver's own version, read from the session. It is separate from
                    // SpecificationMajorVersion, which reports the class specification version.
                    return this.Session.Properties.Get<int>(this.ChannelName, DmmPropertyId.SpecificDriverMajorVersion);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the minor version number of the SELBEDOR session.
        /// </summary>
        public int SpecificDriverMinorVersion
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<int>(this.ChannelName, DmmPropertyId.SpecificDriverMinorVersion);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }
        #endregion
        #endregion
        #region Explicit Properties

        string IIviDriverIdentity.InstrumentManufacturer
        {
            // The explicit members forward to the public properties, so interface callers also
            // read under the driver lock.
            get { return this.InstrumentManufacturer; }
        }

        string IIviDriverIdentity.InstrumentModel
        {
            get { return this.InstrumentModel; }
        }

        string IIviDriverIdentity.InstrumentFirmwareRevision
        {
            get { return this.InstrumentFirmwareRevision; }
        }

        string IIviDriverIdentity.Identifier
        {
            get { return this.Identifier; }
        }

        int IIviDriverIdentity.SpecificationMajorVersion
        {
            get { return this.SpecificationMajorVersion; }
        }

        int IIviDriverIdentity.SpecificationMinorVersion
        {
            get { return this.SpecificationMinorVersion; }
        }

        string IIviComponentIdentity.Description
        {
            get { return this.Description; }
        }

        string IIviComponentIdentity.Revision
        {
            get { return this.Revision; }
        }

        string IIviComponentIdentity.Vendor
        {
            get { return this.Vendor; }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Forwards to the public method, so interface callers get the same splitting and locking.
        /// </summary>
        string[] IIviDriverIdentity.GetSupportedInstrumentModels()
        {
            return this.GetSupportedInstrumentModels();
        }

        string[] IIviDriverIdentity.GetGroupCapabilities()
        {
            return this.GetGroupCapabilities();
        }

        /// <summary>
        /// Returns a comma-delimited list of the group capabilities that this specific driver supports.
        /// </summary>
        /// <returns>An array of the group capabilities supported by the specific driver.</returns>
        /// <seealso cref="Ivi.Driver.IIviDriverIdentity.GetGroupCapabilities()"/>
        public string[] GetGroupCapabilities()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                string capabilities = this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.GroupCapabilities);
                // Splitting on a bare comma keeps spaces and empty entries. "A, B" gives "A" and "
                // B", and an empty string gives one empty element. GetSupportedInstrumentModels
                // splits differently.
                return capabilities.Split(',');
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Returns a list of instruments that the SELBEDOR instrument driver architecture supports.
        /// </summary>
        /// <returns>An array of instrument model strings.</returns>
        /// <seealso cref="Ivi.Driver.IIviDriverIdentity.GetSupportedInstrumentModels()"/>
        public string[] GetSupportedInstrumentModels()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                // Splits on exactly ", " and drops empty entries. "A, B,C" gives "A" and "B,C",
                // and an empty string gives an empty array.
                return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.SupportedInstrumentModels).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
        #endregion
    }
}
