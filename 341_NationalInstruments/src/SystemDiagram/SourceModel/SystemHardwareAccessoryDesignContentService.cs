/*
 * Supplies fixed display and layout settings for accessory content on the system diagram by
 * overriding values from SystemHardwareContentService. Accessories cannot be renamed, and they
 * show both alias and model name. Font, icon and row sizes, margins and left offset are constants,
 * and bottom spacing is zero. The constructor sets which definition type the service binds to.
 */
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Specifies content service for Accessory
    /// </summary>
    public class SystemHardwareAccessoryDesignContentService : SystemHardwareContentService
    {
        /// <summary>
        /// Initializes a new instance of the SystemHardwareAccessoryDesignContentService class.
        /// </summary>
        public SystemHardwareAccessoryDesignContentService()
        {
            // The live subclass reassigns this array in its own constructor, which runs after this
            // one, so its keyword replaces the system diagram keyword for live instances.
            BindsToKeywords = new BindingKeyword[]
            {
                new BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition") // system diagram type
            };
        }

        /// <inheritdoc />
        public override bool Renamable => false;

        /// <inheritdoc />
        public override bool ShowAlias => true;

        /// <inheritdoc />
        public override float AliasFontSize => 12;

        /// <inheritdoc />
        public override float SublabelFontSize => 10;

        /// <inheritdoc />
        public override float IconSize => 16;

        /// <inheritdoc />
        public override float ItemHeight => 25;

        /// <inheritdoc />
        public override float BottomSpacing => 0;

        /// <inheritdoc />
        public override bool ShowModelName => true;

        /// <inheritdoc />
        public override SMThickness IconMargin => new SMThickness(3, 3, 0, 0);

        /// <inheritdoc />
        public override SMThickness IntelliglyphMargin => new SMThickness(140, 7, 14, 0);

        /// <inheritdoc />
        public override float LeftOffset => 135;
    }
}
