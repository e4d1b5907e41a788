/*
 * Supplies the localized display name and the 16x16 icon resource for the port I/O system document
 * command, with the icon stretched to fit its slot.
 */
using System;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
  internal sealed class PortIoSystemDocumentCommandDisplayInfo : ISystemDocumentCommandDisplayInfo
  {
    public string DisplayName => LocalizedStrings.PortTypeDisplayName;
    public Uri IconUri => ResourceHelpers.MakeResourceUri(typeof(PortIoSystemDocumentCommandDisplayInfo), "SystemDiagram/Design/Images/Sct/PortIoSctIcon_16x16.xml");
    public bool StretchIconToFit => true;
  }
}
