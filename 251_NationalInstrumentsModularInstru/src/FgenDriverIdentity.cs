using System;

using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>A facade component around a set of properties, events, and child components that represent the IVI-C Driver Identity Class identity driver capability.</summary>
    /// <remarks>Use the methods and properties on this object to configure the IVI-C Driver Identity Class of driver capability attributes of the IVI driver and the specific driver.</remarks>
    public sealed class FgenDriverIdentity : FgenSubObject, Ivi.Driver.IIviDriverIdentity, Ivi.Driver.IIviComponentIdentity
    {
        /// <summary>
        /// Satisfies IIviDriverIdentity and IIviComponentIdentity through the public members below;
        /// every member is read-only.
        /// </summary>
        internal FgenDriverIdentity(DrateMex session)
            : base(session)
        {
        }

        #region Driver Identity Attributes

        /// <summary>Gets the Bus Type of the current hardware.</summary>
        /// <value>Returns the Bus Type of the current hardware.</value>
        public BusType BusType
        {
            get
            {
                // The driver integer is cast to BusType without validation; an undefined value
                // comes back as an unnamed member.
                using (Session.Utility.Lock())
                    return (BusType)Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.BusType);
            }
        }

        /// <summary>Gets the channel count.</summary>
        /// <remarks>This property returns the number of channels that the specific driver supports.</remarks>
        public int ChannelCount
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.ChannelCount);
            }
        }

        /// <summary>Gets the specific driver description.</summary>
        /// <remarks>This property returns a <see cref="String" /> identifying the specific driver description.</remarks>
        public string Description
        {
            get
            {
                // Description, Revision and Vendor describe the specific driver, not the device;
                // the device-side values are InstrumentManufacturer, InstrumentModel and
                // InstrumentFirmwareRevision.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.SpecificDriverDescription);
            }
        }

        /// <summary>Gets the driver class identifier.</summary>
        public string Identifier
        {
            get
            {
                // Identifier is a constant and needs no driver call or lock, but it still fails on
                // a disposed session.
                Session.ThrowIfDisposed();
                return "DrateMex";
            }
        }

        /// <summary>Gets the firmware revision (returns "A" if firmware not supported).</summary>
        /// <value>Returns the firmware revision (returns "A" if firmware not supported).</value>
        public string InstrumentFirmwareRevision
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.InstrumentFirmwareRevision);
            }
        }

        /// <summary>Gets the instrument manufacturer.</summary>
        /// <value>Returns the instrument manufacturer.</value>
        public string InstrumentManufacturer
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.InstrumentManufacturer);
            }
        }

        /// <summary>Gets the instrument model.</summary>
        /// <value>Returns the instrument model.</value>
        public string InstrumentModel
        {
            get
            {
                // The model of the attached device; GetSupportedInstrumentModels lists the models
                // the driver can work with.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.InstrumentModel);
            }
        }

        /// <summary>Gets the amount of memory (in bytes) supported by the external memory buffer.</summary>
        /// <value>Returns the amount of memory (in bytes) supported by the external memory buffer.</value>
        public int MemorySize
        {
            get
            {
                // A byte count returned as a 32-bit int.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.MemorySize);
            }
        }

        /// <summary>Gets the module revision.</summary>
        /// <value>Returns the module revision.</value>
        public string ModuleRevision
        {
            get
            {
                // A separate attribute from InstrumentFirmwareRevision.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.ModuleRevision);
            }
        }

        /// <summary>Gets the specific driver revision.</summary>
        /// <remarks>This property returns a <see cref="String" /> identifying the specific driver revision.</remarks>
        public string Revision
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.SpecificDriverRevision);
            }
        }

        /// <summary>Gets the serial number.</summary>
        /// <value>Returns the serial number.</value>
        public string SerialNumber
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.SerialNumber);
            }
        }

        /// <summary>Gets the major version number of the class specification that the specific driver implements.</summary>
        /// <remarks>This property returns an <see cref="Int32" /> identifying the major version of the IVI specification with which the driver complies.</remarks>
        public int SpecificationMajorVersion
        {
            get
            {
                // Major and minor versions are two separate locked reads; combining them costs two
                // driver queries.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.SpecificDriverClassSpecMajorVersion);
            }
        }

        /// <summary>Gets the minor version number of the class specification that the specific driver implements.</summary>
        /// <remarks>This property returns an <see cref="Int32" /> identifying the minor version of the IVI specification with which the driver complies.</remarks>
        public int SpecificationMinorVersion
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.SpecificDriverClassSpecMinorVersion);
            }
        }

        /// <summary>Gets the specific driver vendor.</summary>
        /// <remarks>This property returns a <see cref="String" /> identifying the specific driver vendor.</remarks>
        public string Vendor
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.SpecificDriverVendor);
            }
        }

        /// <summary>Queries for the groups of driver capabilities that the specific driver supports.</summary>
        /// <returns>Returns an array of strings containing the group capability names.</returns>
        public string[] GetGroupCapabilities()
        {
            // Queried from the driver on every call; nothing is cached in this class.
            using (Session.Utility.Lock())
                return Session.Impl.GetGroupCapabilities();
        }

        /// <summary>Gets an array of strings containing the instrument models that the specific driver supports.</summary>
        /// <returns>Returns a value that contains the supported instrument models</returns>
        public string[] GetSupportedInstrumentModels()
        {
            // Also queried on every call, not cached here.
            using (Session.Utility.Lock())
                return Session.Impl.GetSupportedInstrumentModels();
        }

        #endregion
    }
}
