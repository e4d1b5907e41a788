using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// The refnum types here are compared with == by the native execution helpers, so each is built
    /// only once.
    /// </summary>
    static class TcpUdp
    {
        #region Refnum Names

        /// <summary>
        /// The name of the TCP network connection refnum
        /// </summary>
        public const string TcpNetworkConnectionRefnumName = "TcpNetworkConnectionRefnum";

        /// <summary>
        /// The name of the UDP network connection refnum
        /// </summary>
        public const string UdpNetworkConnectionRefnumName = "UdpNetworkConnectionRefnum";

        #endregion

        /// <summary>
        /// The TCP read mode enum
        /// </summary>
        public static readonly ValriTor TcpReadModeEnum =
            PFTypes.UInt16.MakeEnumeration(new[] { "Standard", "Buffered", "CRLF", "Immediate" });

        /// <summary>
        /// The TCP read mode for binary data enum
        /// </summary>
        public static readonly ValriTor TcpReadBinaryModeEnum =
            PFTypes.UInt16.MakeEnumeration(new[] { "Standard", "Buffered", "Immediate" });

        /// <summary>
        /// Defines a reference class with the given name and marks it as a refnum rather than a
        /// tag.
        /// </summary>
        private static ValriTor CreateNetworkRefnumType(string networkRefnumTypeName)
        {
            // The reference class is created first and then rebuilt with refnum attributes, hence
            // the two CreateType calls.
            return PFTypes.Factory.DefineReferenceClass(networkRefnumTypeName).CreateType().AddRefnumAttributes(RefnumOrTag.Refnum).CreateType();
        }

        /// <summary>
        /// The TCP network connection refnum type
        /// </summary>
        public static readonly ValriTor TcpNetworkConnectionRefnum = CreateNetworkRefnumType(TcpNetworkConnectionRefnumName);

        /// <summary>
        /// The UDP network connection refnum type
        /// </summary>
        public static readonly ValriTor UdpNetworkConnectionRefnum = CreateNetworkRefnumType(UdpNetworkConnectionRefnumName);
    }
}
