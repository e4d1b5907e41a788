/*
 * Describes a palette entry for a component connected to a top-level system. It adds a flag for
 * whether the component is the system controller, and the list of IP addresses the component is
 * reachable at. The addresses are checked by Verifier and then taken as a fixed snapshot.
 */
using NationalInstruments.MetaDiagram.Design;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace NationalInstruments.SystemDiagram.Design
{
  internal sealed class PaletteConnectedComponent : PaletteBaseComponent
  {
    public PaletteConnectedComponent(
      string uniqueId,
      string modelName,
      string hardwareAlias,
      string paletteMergeScript,
      string paletteIconPath,
      string helpId,
      bool isSystemController,
      IEnumerable<IPAddress> addresses)
      : base(uniqueId, modelName, hardwareAlias, paletteMergeScript, paletteIconPath, helpId)
    {
      Verifier.VerifyArgumentIsNotNullOrContainsNull(addresses, nameof(addresses));
      IsSystemController = isSystemController;
      // ToList enumerates the caller's sequence once, here, so later changes to that sequence do
      // not show in IpAddresses.
      IpAddresses = addresses.ToList().AsReadOnly();
    }

    public bool IsSystemController { get; private set; }
    public IEnumerable<IPAddress> IpAddresses { get; private set; }
  }
}
