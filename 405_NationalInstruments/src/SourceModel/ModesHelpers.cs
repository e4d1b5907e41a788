using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helpers of the modes palettes (the palettes that list a node's modes).
    /// </summary>
    public static class ModesHelpers
    {
        /// <summary>Gets the unique identifier of the palette item of an item named by a qualified name: the name's
        /// serialized form, the same in every session.</summary>
        /// <param name="name">The name.</param>
        /// <returns>The identifier.</returns>
        public static string GetUniqueIdFromQualifiedName(QualifiedName name)
        {
            return name.ToSerializedString();
        }

        /// <summary>Gets the unique identifier of the modes palette item that an envoy's item would be: the name its
        /// scope finds it by (<see cref="Envoy.MakeRelativeDependencyName"/>), as <see cref="GetUniqueIdFromQualifiedName"/>
        /// writes it.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The identifier.</returns>
        public static string GetUniqueIdForModePaletteItem(this Envoy envoy)
        {
            return GetUniqueIdFromQualifiedName(envoy.MakeRelativeDependencyName());
        }

        /// <summary>The keyword of the palette loaders and palette files that give a palette's modes.</summary>
        public const string ModesKeyword = "Modes";

        /// <summary>Gets the modes palette of a palette identifier: the palette made of the loaders (and modes palette
        /// files) that bind to the <see cref="ModesKeyword"/> keyword.</summary>
        /// <param name="host">The composition host.</param>
        /// <param name="paletteIdentifier">The identifier of the palette whose modes are asked for.</param>
        /// <param name="envoyForPalette">The envoy of the document, or null.</param>
        /// <returns>The modes palette.</returns>
        public static Palette GetModePalette(ICompositionHost host, string paletteIdentifier, Envoy envoyForPalette)
        {
            return host.GetSharedExportedValue<PaletteController>().GetPalette(envoyForPalette, paletteIdentifier, new[] { new BindingKeyword(ModesKeyword) });
        }
    }
}
