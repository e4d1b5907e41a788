using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    // Written new (no file held it; the assembly's export cache names a palette loader of this identifier): the palette
    // of the current connector pane patterns that ConnectorPaneConverter reads when it is composed. Its "CurrentGen"
    // category holds one leaf a pattern, named as the converter looks them up (left x top x bottom x right terminals),
    // whose target is the merge script of a pane of that pattern.
    [ExportPaletteLoader(ConnectorPaneConverter.CurrentGenConnectorPanePatternsPaletteName)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ConnectorPanePatternsPaletteLoader : IPaletteLoader
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public bool IsStatic => true;

        public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(NationalInstruments.SourceModel.Palette palette, Envoy envoyForPalette)
        {
            var category = new PaletteElementCategory("CurrentGen", null, "CurrentGen", 0);
            var elements = new List<PaletteElement>();
            foreach (var sides in new[] { new[] { 4, 2 }, new[] { 5, 3 }, new[] { 6, 4 }, new[] { 8, 6 } })
            {
                var pane = ConnectorPane.Create(new ElementCreateInfo(Host));
                foreach (var side in new[] { TerminalSide.Left, TerminalSide.Top, TerminalSide.Bottom, TerminalSide.Right })
                {
                    for (int i = side == TerminalSide.Left || side == TerminalSide.Right ? sides[0] : sides[1]; i > 0; --i)
                    {
                        pane.AddTerminal(side);
                    }
                }
                var name = string.Join("x", sides[0], sides[1], sides[1], sides[0]);
                elements.Add(new PaletteElementLeaf(name, null, MergeScriptBuilder.Create(new[] { pane }, Host).ToString(), name));
            }
            category.AddElements(elements);
            return Task.FromResult<IEnumerable<PaletteElement>>(new[] { category });
        }
    }
}
