using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// An implementation of IDrawingContentService service for SystemHardware.
    /// </summary>
    public class SystemHardwareAccessoryContentService : SystemHardwareContentService
    {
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
        public override SMThickness IntelliglyphMargin => new SMThickness(140f, 7f, 14f, 0f);

        /// <inheritdoc />
        public override float LeftOffset => 135;
    }
}
