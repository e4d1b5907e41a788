/*
 * Configures how a switch block device row is drawn in the system diagram: no icon, no model name,
 * product family or slot number in row view, a fixed row height, a left offset, and one
 * indentation level without a glyph.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    using System.Linq;
    using NationalInstruments.Core;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// SystemHardwareModuleDesignContentService for switch module
    /// </summary>
    internal class SwitchBlockDeviceContentService : SystemHardwareModuleDesignContentService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchBlockDeviceContentService"/> class.
        /// </summary>
        public SwitchBlockDeviceContentService()
            : base()
        {
            // Replaces whatever keyword set the base constructor assigned with an empty sequence.
            BindsToKeywords = Enumerable.Empty<BindingKeyword>();
        }

        /// <inheritdoc/>
        public override bool ShowModelName => false;

        /// <inheritdoc/>
        public override float IconSize
        {
            // Zero size together with the zero IconMargin below leaves no room for an icon in the
            // row.
            get { return 0f; }
        }

        /// <inheritdoc/>
        public override SMThickness IconMargin
        {
            get { return new SMThickness(0); }
        }

        /// <inheritdoc/>
        public override float ItemHeight
        {
            get { return 24f; }
        }

        /// <inheritdoc/>
        public override float LeftOffset
        {
            get { return 16f; }
        }

        /// <inheritdoc/>
        public override bool ShowProductFamily => false;

        /// <inheritdoc/>
        public override bool HideSlotNumberInRowView => true;
        public override int IndentationLevel => 1;
        public override bool ShowIndentationGlyph =>
            false;
    }
}
