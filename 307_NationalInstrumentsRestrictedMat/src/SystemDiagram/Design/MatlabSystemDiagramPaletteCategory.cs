using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Restricted.Matlab.SystemModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.SystemDiagram.Design
{
    /// <summary>
    /// Represents a palette category which is commited to a Matlab moc file.
    /// </summary>
    internal class MatlabSystemDiagramPaletteCategory
        : ExternalLibraryPaletteCategory
    {
        /// <summary>
        /// This fixed id is shared by every instance, whatever name or uniqueId was passed in.
        /// </summary>
        private const string PaletteCategoryIdName = "NI.LabVIEW.Matlab:PaletteCategory.MatlabDefinition";
        /// <summary>
        /// Initializes a new instance of the <see cref="MatlabSystemDiagramPaletteCategory"/> class.
        /// </summary>
        /// <param name="name">The name of the category.</param>
        /// <param name="uniqueId">The unique id of the category.</param>
        /// <param name="paletteIdentifier">The description.</param>
        /// <param name="weight">The weight.</param>
        /// <param name="content">The content.</param>
        public MatlabSystemDiagramPaletteCategory(string name, string uniqueId, string paletteIdentifier, double weight, ISystemModelContent content)
            : base(name, string.Empty, uniqueId, paletteIdentifier, weight, EnvoyManagementUtilities.GetAssociatedEnvoy(content))
        {
            // Assigned after the base constructor runs, so it replaces any ElementId the base set.
            // The description passed to the base is always empty.
            ElementId = PaletteCategoryIdName;
        }
    }
}
