using NationalInstruments.Internal.MAX.ObjectModel;
using System.Collections.Generic;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// View model for IP address point data.
    /// </summary>
    /// <remarks>
    /// <para>PropertyModel is (amongst other things) bidirectional - it contains the set
    /// and get callbacks used by the controls to interact with the system API.</para>
    /// </remarks>
    public class IPAddressPropertyModel : SimplePropertyModel
    {
        private ICollection<IPAddressWithType> _ipAddresses;

        public IPAddressPropertyModel(ICollection<IPAddressWithType> ipAddresses)
        {
            _ipAddresses = ipAddresses;
        }

        public override bool IsPresent
        {
            // A null or empty address list reports the property as absent, so it is not shown.
            get { return this._ipAddresses != null && this._ipAddresses.Count > 0; }
        }

        public ICollection<IPAddressWithType> IPAddresses
        {
            get { return _ipAddresses; }
        }
    }
}
