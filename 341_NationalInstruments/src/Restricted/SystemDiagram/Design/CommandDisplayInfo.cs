/*
 * Supplies the display name and the 16x16 icon URI for two system document commands, one for clock
 * and one for port I/O, through ISystemDocumentCommandDisplayInfo. Neither class holds state: each
 * property returns a localized string or a resource URI built from a path and the class's own
 * type.
 */
using System;

using R = NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class ClockSystemDocumentCommandDisplayInfo : ISystemDocumentCommandDisplayInfo
    {
        public string DisplayName
        {
            get
            {
                return R.LocalizedStrings.ClockTypeDisplayName;
            }
        }

        public Uri IconUri
        {
            get
            {
                // The image path is relative and passed with this class's type, so renaming or
                // moving the image file means changing this string.
                return ResourceHelpers.MakeResourceUri(typeof(ClockSystemDocumentCommandDisplayInfo), "SystemDiagram/Design/Images/Sct/ClockSctIcon_16x16.xml");
            }
        }
    }

    internal class PortIoSystemDocumentCommandDisplayInfo : ISystemDocumentCommandDisplayInfo
    {
        public string DisplayName
        {
            get
            {
                return R.LocalizedStrings.PortTypeDisplayName;
            }
        }

        public Uri IconUri
        {
            get
            {
                return ResourceHelpers.MakeResourceUri(typeof(PortIoSystemDocumentCommandDisplayInfo), "SystemDiagram/Design/Images/Sct/PortIoSctIcon_16x16.xml");
            }
        }
    }
}
