using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Encapsulates the information known about a wifi access point
    /// </summary>
    public class AccessPoint
    {
        /// <summary>
        /// The readable and connectable name of the access point.
        /// </summary>
        public string SSID { get; set; }

        /// <summary>
        /// Set to true if there is already a profile setup with the access point.
        /// </summary>
        public bool Connected { get; set; }

        /// <summary>
        /// Set to true if the access point requires a password to gain access.
        /// </summary>
        public bool Encrypted { get; set; }
    }

    /// <summary>
    /// WifiSearchForAccessPoints request class
    /// </summary>
    public class WifiSearchForAccessPointsRequest : BrickServerRequest
    {
    }

    /// <summary>
    /// WifiSearchForAccessPoints response class.
    /// </summary>
    public class WifiSearchForAccessPointsResponse : BrickServerResponse
    {
        /// <summary>
        /// Gets or sets access points.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "It's Fine")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "It's Fine")]
        public List<AccessPoint> AccessPoints { get; set; }
    }
}
