using System;
using System.Collections.Generic;
using System.Net;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    /// @brief Structure representing a result of the OnServiceConnectCallback
    ///
    /// This structure defines one of two states: if the requestor is accepted, a function pointer is provided to
    /// allow the inprocess service to receive incoming requests directly rather than via callback, otherwise a
    /// status code is returned to indicate the cause of the connection request failure.
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification="type is not intended to be comparable")]
    public struct OnServiceConnectResult
    {
        /// <summary>
        /// An accepted result always carries StatusChain(0); a refusal carries the caller's status
        /// with null callbacks.
        /// </summary>
        private readonly StatusChain _result;
        private readonly OnReceiveCallback _recvCallback;
        private readonly OnStatusChangeCallback _statusCallback;
        /// <summary>
        /// Stays 0 for a refused connection, because only the accepting constructor sets it.
        /// </summary>
        private readonly byte _supportedProtocolVersion;
        /// @brief constructor to allow inprocess connection to be accepted
        public OnServiceConnectResult(OnReceiveCallback receiveCallback, OnStatusChangeCallback statusCallback, byte supportedProtocolVersion)
        {
            // A zero status marks this as an accepted connection.
            _result = new StatusChain(0);
            _recvCallback = receiveCallback;
            _statusCallback = statusCallback;
            _supportedProtocolVersion = supportedProtocolVersion;
        }
        /// @brief constructor to refuse connection from outside process
        public OnServiceConnectResult(StatusChain result)
        {
            _result = result;
            _recvCallback = null;
            _statusCallback = null;
            // The callbacks are null and the version is 0, so a consumer must check Result before
            // using them.
            _supportedProtocolVersion = 0;
        }

        /// @brief constructor to refuse connection from outside process
        public OnServiceConnectResult(int result)
            : this(new StatusChain(result))
        {
        }

        /// @brief serviceConnectCallback return data of this structure indicating status
        public StatusChain Result
        {
            get { return _result; }
        }

        /// @brief serviceConnectCallback return data of this structure with inbound message callback
        public OnReceiveCallback ReceiveCallback
        {
            get { return _recvCallback; }
        }

        /// @brief serviceConnectCallback return data of this structure with inbound status callback
        public OnStatusChangeCallback StatusCallback
        {
            get { return _statusCallback; }
        }

        /// @brief serviceConnectCallback return data of this structure with supported protocol version
        public byte SupportedProtocolVersion
        {
            get { return _supportedProtocolVersion; }
        }
    }

    /// \brief Structure for referencing published service data
    ///
    /// This structure contains information required to connect to the service instance.
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "This type is not intended to be comparable")]
    public struct ServiceData
    {
        /// \brief Name of the service
        public string ServiceName { get; set; }
        /// \brief Type of the service
        public string ServiceType { get; set; }
        /// \brief Protocol used in the service
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification="Works as intended")]
        public System.Collections.Generic.IList<ProtocolType> Protocols { get; set; }
        /// \brief Port the service is published on
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification="Works as intended")]
        public System.Collections.Generic.IList<Int32> Ports { get; set; }
        /// \brief Vendor that provides the service
        public string Vendor { get; set; }
        /// \brief Version of the service provider
        public string Version { get; set; }
        /// \brief Blob data that protocols can add to existing discovery efforts
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification="Works as intended")]
        public System.Collections.ObjectModel.ReadOnlyCollection<byte> Extra { get; set; }
        /// <summary>
        /// Extract the display name and service type from the FullServiceName,
        /// and assign it to ServiceName and ServiceType
        /// </summary>
        /// <param name="fullServiceName"></param>
        internal void AssignNameAndTypeFromFullServiceName(string fullServiceName)
        {
            String displayName;
            String type;

            // The display name and type both come from the full name, so ServiceName and
            // ServiceType are replaced together.
            Internal.AdsMap.SplitFullServiceName(fullServiceName, out displayName, out type);
            ServiceName = displayName;
            ServiceType = type;
        }
    }

    /// \brief Structure for describing a service based on name, type, and machine.
    public class ServiceInfo
    {
        /// <summary>
        /// Stays 0 until SetIPAndPort is called.
        /// </summary>
        int _port;
        string _machine = string.Empty;
        string _serviceName = string.Empty;
        string _serviceType = string.Empty;
        /// <summary>
        /// IPAddress.None means "no address yet"; Connect rejects it and GetIPAndPort returns false
        /// for it.
        /// </summary>
        IPAddress _address = IPAddress.None;

        public ServiceInfo()
        {
        }

        public ServiceInfo(string machine, string serviceName, string serviceType)
        {
            Modify(machine, serviceName, serviceType);
        }

        public ServiceInfo(string machine, string serviceName, string serviceType, IPAddress address, int port)
        {
            Modify(machine, serviceName, serviceType);
            SetIPAndPort(address, port);
        }

        public ServiceInfo(ServiceInfo that)
        {
            // The fields are copied only when the source has a machine, because Modify rejects
            // empty values; an empty source leaves the string.Empty defaults.
            if (false == string.IsNullOrEmpty(that._machine)) Modify(that._machine, that._serviceName, that._serviceType);
            // The address and port are copied only when both are set, so a source with port 0
            // leaves this copy at IPAddress.None.
            if ((IPAddress.None != that._address) && (0 != that._port)) SetIPAndPort(that._address, that._port);
        }

        public void Modify(string machine, string serviceName, string serviceType)
        {
            // Modify validates its arguments, but the property setters below do not, so they can
            // still set null or empty values.
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(machine, "machine");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceName, "serviceName");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(serviceType, "serviceType");
            _machine = machine;
            _serviceName = serviceName;
            _serviceType = serviceType;
        }

        public string Machine
        {
            get { return _machine; }
            set { _machine = value; }
        }

        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        public string ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; }
        }

        public string FullServiceName
        {
            get
            {
                // An empty name gives an empty full name and not a half-built one.
                return string.IsNullOrEmpty(_serviceName)
                    ? string.Empty
                    : NetworkCommunication.LogosXT.Internal.AdsMap.BuildFullServiceName(_serviceName, _serviceType);
            }
        }

        public IPAddress Address
        {
            get { return _address; }
        }

        public int Port
        {
            get { return _port; }
        }

        public void SetIPAndPort(IPAddress address, int port)
        {
            _address = address;
            _port = port;
        }

        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "out params necessary for desired interface")]
        public bool GetIPAndPort(out IPAddress address, out int port)
        {
            // A copy of the bytes is returned so the caller cannot change this object's address.
            address = new IPAddress(_address.GetAddressBytes());
            port = _port;
            // The out values are filled even when this returns false; in that case they hold
            // IPAddress.None and the stored port.
            return (IPAddress.None != _address);
        }

        public bool Matches(ServiceInfo that)
        {
            // The address and port are not compared, so records for the same name on different
            // endpoints match.
            return (_machine == that._machine)
                && (_serviceName == that._serviceName)
                && (_serviceType == that._serviceType)
                ;
        }
    }
}
