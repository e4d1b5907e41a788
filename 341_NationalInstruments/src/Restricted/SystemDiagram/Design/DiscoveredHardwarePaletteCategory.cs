using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Represents a palette category in the System Diagram palette.
    /// </summary>
    internal sealed class DiscoveredHardwarePaletteCategory : PaletteElementCategory
    {
        /// <summary>
        /// Sub-category for one system controller. The elementId is used as the context help id and
        /// is stored unchanged.
        /// </summary>
        public DiscoveredHardwarePaletteCategory(string name, string image, string uniqueId, string elementId, double weight) : base(name, image, uniqueId, weight)
        {
            BackgroundImagePath = CategoryBackgroundImagePath;
            ElementId = elementId;
        }

        /// <summary>
        /// Gets or sets the display text of the category.
        /// </summary>
        public override string Display
        {
            get
            {
                // Falls back to the "alias not found" text when no display name was set, so the
                // category is never shown without a name.
                return base.Display ?? SystemDesigner.Resources.LocalizedStrings.SystemDiagramPalette_DeviceAliasNotFound;
            }
            set
            {
                base.Display = value;
            }
        }

        /// <value>
        /// Gets a value indicating whether the <see cref="PaletteElementCategory"/> should keep its checked state during multi-selection.
        /// </value>
        public override bool ParticipatesInMultiSelection => false;

        /// <summary>
        /// Also used by the root category when the new palette feature toggle is off.
        /// </summary>
        public const string CategoryBackgroundImagePath = "/NationalInstruments.MocCommon;component/Resources/Palette/Backgrounds/PaletteCategory_40x40.xml";
    }
}
