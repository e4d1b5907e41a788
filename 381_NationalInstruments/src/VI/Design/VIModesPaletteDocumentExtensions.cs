using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Editors.DomainProvider.Palette;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Common extensions for the VI Modes Palette.
    /// </summary>
    public static class VIModesPaletteDocumentExtensions
    {
        /// <summary>
        /// Determines whether the modes document is allowed to open.
        /// </summary>
        public static bool AllowModesDocument(this ICompositionHost host)
        {
            // Opening a modes document depends only on an activated early-access license, and no
            // other condition is checked here.
            return LicenseCheckerHelpers.IsEarlyAccessLicenseActivated(host);
        }
    }
}
