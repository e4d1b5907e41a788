/*
 * Supplies the clock type's localized display name and 16-pixel icon, with the icon stretched to
 * fit its space.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class ClockSystemDocumentCommandDisplayInfo : ISystemDocumentCommandDisplayInfo
    {
        public string DisplayName => LocalizedStrings.ClockTypeDisplayName;

        /// <summary>
        /// A new Uri is built on each read.
        /// </summary>
        public Uri IconUri =>
            ResourceHelpers.MakeResourceUri(typeof(ClockSystemDocumentCommandDisplayInfo),
            @"SystemDiagram/Design/Images/Sct/ClockSctIcon_16x16.xml");

        public bool StretchIconToFit => true;
    }
}
