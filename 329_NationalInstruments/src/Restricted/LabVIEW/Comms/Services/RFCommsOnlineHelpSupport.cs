using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Restricted.RFComms.Core;

namespace NationalInstruments.Restricted.LabVIEW.Comms.Services
{
    /// <summary>
    /// LabVIEW Communications System Design Suite Online Help Support
    /// </summary>
    [ExportOnlineHelpSupport(.4)]
    [PartMetadata("LicenseIdentifier", RFCommsLicenseHelper.RFCommsPackageId)]
    public class RFCommsOnlineHelpSupport : DefaultOnlineHelpSupport
    {
        /// <inheritdoc />
        public override string OnlineHelpVersion => "3.1";

        /// <inheritdoc />
        public override string OnlineHelpNamespace => "labview-comms";
    }
}
