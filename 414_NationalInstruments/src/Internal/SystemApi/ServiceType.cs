namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// An enum to describe the various types of services
    /// </summary>
    public enum ServiceType : uint
    {
        /// <summary>
        /// Local mDNS service advertised by a host. 
        /// Uses the _nitcp._tcp DNS-SD service type. 
        /// The port number represents a TCP port
        /// </summary>
        mDnsNiTcp = 0,

        /// <summary>
        /// Local mDNS service advertised by an embedded host. 
        /// Uses the _ni_rt._tcp DNS-SD service type 
        /// The port number represents a TCP port
        /// </summary>
        mDnsNiRealtime = 1,

        /// <summary>
        /// Local mDNS service advertised by an instance of SystemApi running on a host. 
        /// Uses the _ni_sysapi._tcp DNS-SD service type 
        /// The port number represents a TCP port.
        /// </summary>
        mDnsNorvoLin = 2,

        /// <summary>
        /// Local mDNS  service advertised by a host or device with a web administration enabled. 
        /// Uses the _http._tcp DNS-SD service type. 
        /// The port number represents a TCP port
        /// NOTE: This type must be resolved as this type is shared with the LxiAgent Webservice type.
        /// </summary>
        mDnsNiHttp = 3,

        /// <summary>
        /// A local service running on a host or embedded system
        /// </summary>
        LocalSystem = 4,

        /// <summary>
        /// A local network interface that represents a physical or virtual adapter on a device or host
        /// </summary>
        LocalNetInterface = 5,

        /// <summary>
        /// A local timekeeper (a mechanism to measure and schedule time) of a local operating system resident on a device or host
        /// </summary>
        LocalTimeKeeper = 6,

        /// <summary>
        /// A local timesource (a function that gets a date and time) of a local operating system resident on a device or host
        /// </summary>
        LocalTimeSource = 7,

        /// <summary>
        /// A local LXI service exported by an LXI instrument. The 
        /// port number represents a TCP port. 
        /// Based on LAN eXtensions for Industrial Instrumentation Standards.
        /// Uses the _lxi._tcp DNS-SD service type.
        /// </summary>
        mDnsLxi = 8,

        /// <summary>
        /// A local fpga service is an fgpa resource local to a device
        /// </summary>
        LocalFpga = 9

    }
}
