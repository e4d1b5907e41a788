/*
 * Diagram content service for switch block cards that binds to no keywords, hides the icon and
 * product family, and draws each card as a 24-unit-high row indented two levels with an
 * indentation glyph.
 */
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Linq;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    internal class SwitchBlockCardContentService : SystemHardwareModuleDesignContentService
    {
        public SwitchBlockCardContentService() : base()
        {
            BindsToKeywords = Enumerable.Empty<BindingKeyword>();
        }

        public override float IconSize => 0;

        public override SMThickness IconMargin => new SMThickness(0);

        public override float ItemHeight => 24;

        public override float LeftOffset => 27;

        public override bool ShowProductFamily => false;

        public override int IndentationLevel => 2;

        public override bool ShowIndentationGlyph => true;
    }
}
