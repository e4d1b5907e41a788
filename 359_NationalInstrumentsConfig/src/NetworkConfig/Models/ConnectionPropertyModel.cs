/*
 * Shows a network adapter's WLAN connection status as a read-only property whose raw numeric state
 * becomes display text. The getter reads the base value and remaps state 1 to 101 when the
 * connected adapter is in TCP/IP access point mode. It then looks up the matching choice option
 * and fills any {0} placeholder with the connected network's SSID. ChoiceOptions must be assigned
 * before a non-null value is read. UpdateConnectedSsid raises a change notification so listeners
 * read the text again.
 */
using System;

using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Config.Constants;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Config.NetworkConfig.Models
{
    public class ConnectionPropertyModel : Data.SystemApi.SingleValuePropertyModel, IHaveChoiceOptions
    {
        #region Fields
        private NetworkAdapterSource _owner;
        private ChoiceOptionList _choiceOptions;
        #endregion

        #region Constructors
        public ConnectionPropertyModel(SystemApi.SysPropertyBag bag, NetworkAdapterSource owner)
            : base(bag, (NationalInstruments.SystemApi.AttributeTagID)NetworkAttribute.WlanConnectionStatus)
        {
            _owner = owner;
        }
        #endregion
        
        #region Overrides Of SingleValuePropertyModel

        /// <summary>
        /// Override to handle the active operating mode
        /// </summary>
        /// <value>The value.</value>
        public override object Value
        {
            get
            {
                object retVal = base.Value;
                if (retVal != null)
                {
                    // Unboxing straight to uint means any other boxed type throws
                    // InvalidCastException.
                    uint stateId = (uint)retVal;
                    // special case for access point mode
                    if (stateId == 1u &&
                        _owner.WlanNetworks.ConnectedNetworkAdapterMode == AdapterMode.TcpIpAccessPoint)
                    {
                        // For example, raw 1 looks up option 101 in access point mode but option 1
                        // in any other mode.
                        stateId = 101;
                    }
                    ChoiceOption selectedChoice = ChoiceOptions.FindOptionForValue(stateId);
                    if (selectedChoice != null)
                    {
                        if (selectedChoice.Text.Contains("{0}"))
                        {
                            // The SSID is read on every get, so the text always reflects the
                            // current network.
                            return string.Format(selectedChoice.Text, _owner.WlanNetworks.ConnectedNetwork.SSID);
                        }
                        else
                        {
                            return selectedChoice.Text;
                        }
                    }
                }
                // With no matching option, or a null value, the raw value is returned, so callers
                // may get a number rather than a string.
                return retVal;
            }
            set
            {
                throw new InvalidOperationException("The connection status cannot be set by the user.");
            }
        }
        #endregion
        #region Overrides Of IHaveChoiceOptions
        
        /// <summary>
        /// Get/Set the choice options that this present.
        /// </summary>
        public ChoiceOptionList ChoiceOptions
        {
            get { return _choiceOptions; }
            set { _choiceOptions = value; }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Updates the appearance of the connected ssid. This only needs to be called
        /// when the ssid changes, not when the ConnectionStatus changes.
        /// </summary>
        internal void UpdateConnectedSsid()
        {
            // No stored state changes here; listeners simply re-run the getter and re-format with
            // the new SSID.
            OnPropertyChanged("Value");
        }
        #endregion
    }
}
