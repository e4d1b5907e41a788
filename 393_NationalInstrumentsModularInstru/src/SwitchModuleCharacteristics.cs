using System.Security.Permissions;
using System.Text;

using NationalInstruments.ModularInstruments.GaldaLor.Internal;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Contains device characteristics which are same for all devices across whole device family supported by Switch Driver
    /// </summary>
    public sealed class SwitchModuleCharacteristics : SwitchSubObject
    {
        #region Constructors

        /// <summary>
        /// This object takes no channel name, so every property here is read from the whole session
        /// rather than from one channel.
        /// </summary>
        internal SwitchModuleCharacteristics(GaldaLor session)
            : base(session)
        {
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Specifies whether to power down latching relays after debounce.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.PowerDownLatchingRelaysAfterDebounce)]
        public bool PowerDownLatchingRelaysAfterDebounce
        {
            get
            {
                using (Session.Utility.Lock())
                {
                   // The value is session-wide and not scoped to any channel.
                   return Session.Properties.GetBool(SwitchPropertyId.PowerDownLatchingRelaysAfterDebounce);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBool(SwitchPropertyId.PowerDownLatchingRelaysAfterDebounce, value);
                }
            }
        }

        /// <summary>
        /// Returns the serial number for the switch module.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.SerialNumber)]
        public string SerialNumber
        {
            get
            {                
                // Unlike the other members here, this read does not take the session lock, so it
                // is not serialized with other threads' calls.
                return Session.Properties.GetString(SwitchPropertyId.SerialNumber);
            }
        }

        /// <summary>
        /// Indicates the number of relays in the switch module.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.NumberOfRelays)]
        public int NumberOfRelays
        {
            get
            {
				using (Session.Utility.Lock())
                {
                   // This value comes from the driver each time it is read and is never cached
                   // here.
                   return Session.Properties.GetInt(SwitchPropertyId.NumberOfRelays);
                }
            }
        }

        /// <summary>
        /// Returns the number of columns in the switch fabric.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.NumOfColumns)]
        public int NumberOfColumns
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The column count is queried fresh from the driver on every read and is not
                    // stored here.
                    return Session.Properties.GetInt(SwitchPropertyId.NumOfColumns);
                }
            }
        }

        /// <summary>
        /// Returns the number of rows in the switch fabric.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.NumOfRows)]
        public int NumberOfRows
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The row count is queried fresh from the driver on every read and is not
                    // stored here.
                    return Session.Properties.GetInt(SwitchPropertyId.NumOfRows);
                }
            }
        }

        /// <summary>
        /// Returns the last temperature of the instrument read by the driver. The value is recorded for the following conditions:  \t * The device driver initializes the instrument  * The driver runs the self-calibration routine  * The call to the ConfigureTemperatureCalculationMode function enables or disables temperature-dependent error correction for the instrument, depending on the mode you specify  * The call to the self-test function is successful  * The call to the ReadCurrentTemperature function is successful  
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.Temperature)]
        public double Temperature
        {
            get
            {                
                using (Session.Utility.Lock())
                {
                   // This returns the stored last reading and does not trigger a new measurement,
                   // so it stays stale until one of the listed operations runs again.
                   return Session.Properties.GetDouble(SwitchPropertyId.Temperature);
                }
            }
        }

        #endregion
    }
}
