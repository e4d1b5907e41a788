using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Model;

// Written new: the X3 program's document, which the tree names (077's DocumentTypeStrings.X3VIDocument, the model
// definition type the project's programs bind to; 271's X3DiagramCanvas casts to it) and doesn't hold. The X3 VI
// editor's core (its diagram control) is not in the tree either, so the document offers no edit control: it opens in
// the shell's studio window as an empty editor.
namespace NationalInstruments.X3.X3VI.Design
{
    /// <summary>
    /// The document of an X3 program (a VI of the X3 project).
    /// </summary>
    [Export(typeof(X3VIDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class X3VIDocument : SourceFileDocument
    {
        /// <summary>
        /// The name of a new program.
        /// </summary>
        public const string DefaultDocumentName = "Program.ev3p";

        /// <summary>
        /// Gets the program's editor: none, the X3 VI diagram control is not in the tree.
        /// </summary>
        public override IDocumentEditControlInfo CreatePrimaryEditControl()
        {
            return null;
        }

        /// <summary>
        /// Gets the program's editors: none (see <see cref="CreatePrimaryEditControl"/>).
        /// </summary>
        public override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            return Enumerable.Empty<IDocumentEditControlInfo>();
        }
    }

    /// <summary>
    /// Binds the X3 programs (model definition type X3VIDocument) to <see cref="X3VIDocument"/>.
    /// </summary>
    [Export(typeof(IDocumentType))]
    [Name("X3 Program")]
    [DefaultDocumentName(X3VIDocument.DefaultDocumentName)]
    [ModelDefinitionType(DocumentTypeStrings.X3VIDocument)]
    public class X3VIDocumentType : DocumentType<X3VIDocument>
    {
    }
}
