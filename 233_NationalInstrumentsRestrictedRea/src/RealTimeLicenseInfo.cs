using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.Compiler;

namespace NationalInstruments.Restricted.RealTime
{
    /// <summary>
    /// Real-time license info
    /// </summary>
    public static class RealTimeLicenseInfo
    {
        /// <summary>
        /// The id of the license that allows developers to create Real-Time applications for supported controllers.
        /// <note type="warning">This API is for internal use only.</note>
        /// </summary>
        public const string RealTimeBaseLicenseId = "{F06F66D6-9CE5-4AA8-A4F4-EC2048A60F62}";
    }
}
