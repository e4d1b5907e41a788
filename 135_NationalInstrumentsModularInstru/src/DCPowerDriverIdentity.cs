/*
 * Reports identity details of a session's driver and instrument, both through the class itself and
 * through the IVI identity interfaces. Firmware revision, manufacturer, model, driver revision,
 * vendor, description and the two capability lists are read from session properties under the
 * session lock on every access, so nothing is cached and each read reflects what the session
 * reports at that moment. Identifier and the two specification version numbers are constants that
 * never touch the session. The explicit interface members only forward to the public ones, so both
 * views return the same values.
 */
using Ivi.Driver;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <include file="DCPowerDocComments.xml" path="doc/class[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity']/*" />
    public sealed class DCPowerDriverIdentity : DCPowerSubObject, IIviDriverIdentity, IIviComponentIdentity
    {
        /// <summary>
        /// Passes the owning session to the base class; every getter below reads through that
        /// Session.
        /// </summary>
        internal DCPowerDriverIdentity(ZalvaRen session)
            : base(session)
        {
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.InstrumentFirmwareRevision']/*" />
        public string InstrumentFirmwareRevision
        {
            get
            {
                // The using block releases the lock even if the property read throws.
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(DCPowerPropertyId.InstrumentFirmwareRevision, string.Empty);
                }
            }
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.InstrumentManufacturer']/*" />
        public string InstrumentManufacturer
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(DCPowerPropertyId.InstrumentManufacturer, string.Empty);
                }
            }
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.InstrumentModel']/*" />
        public string InstrumentModel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(DCPowerPropertyId.InstrumentModel, string.Empty);
                }
            }
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.Revision']/*" />
        public string Revision
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Reads the driver's own revision, not the instrument firmware revision read
                    // above.
                    return Session.Properties.GetString(DCPowerPropertyId.SpecificDriverRevision, string.Empty);
                }
            }
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.SpecificationMajorVersion']/*" />
        public int SpecificationMajorVersion => 4;

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.SpecificationMinorVersion']/*" />
        public int SpecificationMinorVersion => 4;

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.Vendor']/*" />
        public string Vendor
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(DCPowerPropertyId.SpecificDriverVendor, string.Empty);
                }
            }
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.Description']/*" />
        public string Description
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(DCPowerPropertyId.SpecificDriverDescription, string.Empty);
                }
            }
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.Identifier']/*" />
        public string Identifier => "ZalvaRen";

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.GetGroupCapabilities']/*" />
        public string[] GetGroupCapabilities()
        {
            using (Session.Utility.Lock())
            {
                // Returns whatever string array the property layer produces for this id; unlike
                // the string getters, no second string argument is passed.
                return Session.Properties.GetStringArray(DCPowerPropertyId.GroupCapabilities);
            }
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverIdentity.GetSupportedInstrumentModels']/*" />
        public string[] GetSupportedInstrumentModels()
        {
            using (Session.Utility.Lock())
            {
                // The list is queried again on each call, so a caller that needs a stable list
                // should keep the returned array.
                return Session.Properties.GetStringArray(DCPowerPropertyId.SupportedInstrumentModels);
            }
        }

        /// <summary>
        /// The explicit IVI interface implementations start here; each one only forwards to the
        /// public member of the same name, so changing a public member also changes what IVI
        /// clients see.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        string[] IIviDriverIdentity.GetGroupCapabilities()
        {
            // The public method takes the lock itself, so the lock is not taken here as well.
            return GetGroupCapabilities();
        }

        [System.Security.SecuritySafeCritical]
        string[] IIviDriverIdentity.GetSupportedInstrumentModels()
        {
            return GetSupportedInstrumentModels();
        }

        /// <summary>
        /// Identifier is a constant, so this interface getter never locks or queries the session.
        /// </summary>
        string IIviDriverIdentity.Identifier
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return Identifier;
            }
        }

        /// <summary>
        /// These interface getters reach the session lock only indirectly, through the public
        /// properties they call.
        /// </summary>
        string IIviDriverIdentity.InstrumentFirmwareRevision
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return InstrumentFirmwareRevision;
            }
        }

        string IIviDriverIdentity.InstrumentManufacturer
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return InstrumentManufacturer;
            }
        }

        string IIviDriverIdentity.InstrumentModel
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return InstrumentModel;
            }
        }

        /// <summary>
        /// The version members return the fixed values 4 and 4 from the public properties, with no
        /// session access.
        /// </summary>
        int IIviDriverIdentity.SpecificationMajorVersion
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return SpecificationMajorVersion;
            }
        }

        int IIviDriverIdentity.SpecificationMinorVersion
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return SpecificationMinorVersion;
            }
        }

        /// <summary>
        /// Description, Revision and Vendor belong to IIviComponentIdentity rather than
        /// IIviDriverIdentity, but they forward in the same way.
        /// </summary>
        string IIviComponentIdentity.Description
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return Description;
            }
        }

        string IIviComponentIdentity.Revision
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return Revision;
            }
        }

        string IIviComponentIdentity.Vendor
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return Vendor;
            }
        }
    }
}
