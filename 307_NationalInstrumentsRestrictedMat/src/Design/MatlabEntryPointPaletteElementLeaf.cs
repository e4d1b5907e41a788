/*
 * Palette entry type for MATLAB entry points; it adds no behaviour of its own and relies entirely
 * on the external-library entry point leaf.
 */
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    public class MatlabEntryPointPaletteElementLeaf : ExternalLibraryEntryPointPaletteElementLeaf
    {
        /// <summary>
        /// All three arguments are passed unchanged to the base constructor.
        /// </summary>
        public MatlabEntryPointPaletteElementLeaf(string uniqueId, Envoy envoy, string paletteIdentifier) : base(uniqueId, envoy, paletteIdentifier)
        {
        }
    }
}
