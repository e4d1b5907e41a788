/*
 * Supplies type assets for cables by passing its own type, a base resource name, two colors and a
 * name to TypeAssetProvider.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class CableTypeAssetProvider : TypeAssetProvider
    {
        public CableTypeAssetProvider(string baseResourceName, PlatformColor baseColor, PlatformColor secondaryColor,
            string name)
            : base(typeof(CableTypeAssetProvider), baseResourceName, baseColor, secondaryColor, name)
        {
        }
    }
}
