/*
 * Defines the palette category that groups a shared library's content on a system diagram palette.
 * It is built from a display name, unique id, palette identifier, weight and the content whose
 * envoy it is tied to.
 */
using NationalInstruments.ExternalCode.Common;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Represents a shared library palette category.
    /// That contains all dfir function prototypes
    /// </summary>
    internal class SharedLibrarySystemDiagramPaletteCategory : ExternalLibraryPaletteCategory
    {
        /// <summary>
        /// Passes an empty string as the base class's second argument and resolves the content to
        /// its associated envoy before the base constructor runs.
        /// </summary>
        public SharedLibrarySystemDiagramPaletteCategory(string name, string uniqueId, string paletteIdentifier, double weight, ISystemModelContent content)
           : base(name, string.Empty, uniqueId, paletteIdentifier, weight, content.GetAssociatedEnvoy())
        {
        }
    }
}
