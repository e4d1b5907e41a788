/*
 * Palette entry for one connected device, adding a system-controller flag and the device's network
 * addresses to the base data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class PaletteConnectedComponent : PaletteBaseComponent
    {
        public PaletteConnectedComponent(
            string uniqueId,
            string modelName,
            string hardwareAlias,
            string paletteMergeScript,
            string paletteIconPath,
            string helpId,
            bool isSystemController,
            IEnumerable<IPAddress> addresses) : base(uniqueId, modelName, hardwareAlias, paletteMergeScript, paletteIconPath, helpId)
        {
            Verifier.VerifyArgumentIsNotNullOrContainsNull(addresses, nameof(addresses));
            IsSystemController = isSystemController;
            // After the check for a null sequence or null elements, the addresses are copied into
            // a read-only list, so later changes to the source sequence do not show here.
            IpAddresses = addresses.ToList().AsReadOnly();
        }

        public bool IsSystemController { get; private set; }

        public IEnumerable<IPAddress> IpAddresses { get; private set; }
    }
}
