using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (declared in no part; its name is the model definition type of palette files, ".gpal", that the
    /// caches and the component model name): the document of a palette file, whose definition is a
    /// <see cref="PaletteDefinition"/>. It offers one editor, a <see cref="PaletteDocumentEditControl"/> of its definition's items.
    /// </summary>
    public class PaletteDocument : DefinitionDocument
    {
        /// <summary>The model definition type of palette files.</summary>
        public static readonly BindingKeyword ModelDefinitionType = new BindingKeyword("NationalInstruments.SourceModel.PaletteDocument");

        /// <summary>Gets the palette definition of the document.</summary>
        public new PaletteDefinition Definition => (PaletteDefinition)base.Definition;

        /// <summary>
        /// Gets the document's editor: the items of its palette definition (<see cref="PaletteDocumentEditControl"/>).
        /// </summary>
        /// <returns>The editor.</returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            yield return new DocumentEditControlInfo<PaletteDocumentEditControl>(PaletteDocumentEditControl.EditorUniqueId, this, Envoy?.ReferenceDefinition, DocumentTypeName, null, null, null);
        }
    }
}
