/*
 * A MATLAB palette category for system diagram content, built from the envoy associated with the
 * system model content. Initialize loads that envoy and fills the palette.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.Matlab.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.SystemDiagram.Design
{
    internal class MatlabSystemDiagramPaletteCategory : MatlabPaletteCategory, ISystemDocumentPaletteElement, IModelObserver
    {
        public MatlabSystemDiagramPaletteCategory(string name, string uniqueId, string paletteIdentifier,
            double weight, ISystemModelContent content)
            : base(name, string.Empty, uniqueId, paletteIdentifier, weight,
                EnvoyManagementUtilities.GetAssociatedEnvoy(content))
        {
        }

        /// <summary>
        /// The palette is populated here rather than in the constructor.
        /// </summary>
        public void Initialize()
        {
            LoadEnvoyAndPopulatePalette();
        }
    }
}
