using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (declared in no part; its name is the model definition type of palette files, ".gpal", that the
    /// caches and the component model name): the document of a palette file, whose definition is a
    /// <see cref="PaletteDefinition"/>. It offers no editor of its own: the tree holds none for palette files.
    /// </summary>
    public class PaletteDocument : DefinitionDocument
    {
        /// <summary>The model definition type of palette files.</summary>
        public static readonly BindingKeyword ModelDefinitionType = new BindingKeyword("NationalInstruments.SourceModel.PaletteDocument");

        /// <summary>Gets the palette definition of the document.</summary>
        public new PaletteDefinition Definition => (PaletteDefinition)base.Definition;

        /// <summary>
        /// Gets no editor: the tree holds no editor of palette files.
        /// </summary>
        /// <returns>An empty list.</returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            return Enumerable.Empty<IDocumentEditControlInfo>();
        }
    }
}
