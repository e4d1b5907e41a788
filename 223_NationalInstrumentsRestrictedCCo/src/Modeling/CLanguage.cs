/*
 * Registers the C language for C code nodes through composition. It supplies the language
 * identifier, the display name, a "//" line commenter and the highlighting styles. Styles are read
 * from one collection built from the lexer provider of the first composition host.
 * GetHighlightingStyles registers the styles whose language identifier matches C, and
 * DeclareHighlightingStyles registers all the others, so the two calls divide the collection
 * between them.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    [ExportLanguage(typeof(CCodeNode))]
    [PartMetadata("RootContainer", "")]
    [Export]
    public class CLanguage : TextCodeLanguage
    {
        /// <summary>
        /// Composition host manager. GetAllStyles uses it on every call to find the lexer provider.
        /// </summary>
        private readonly ICompositionHostManager _hostManager;

        public const string CLanguageIdentifier = "NationalInstruments.C.Implementation";

        [ImportingConstructor]
        public CLanguage(ICompositionHostManager hostManager)
        {
            _hostManager = hostManager;
        }

        /// <summary>
        /// Gets the language identifier
        /// </summary>
        public override string LanguageIdentifier
        {
            get { return CLanguageIdentifier; }
        }

        /// <inheritdoc />
        public override string LanguageName
        {
            get { return CNodeStrings.CLanguageName; }
        }

        /// <inheritdoc />
        public override ICommenter Commenter
        {
            get { return _commenter; }
        }

        /// <summary>
        /// One commenter, shared by all instances, that uses "//" line comments.
        /// </summary>
        private static readonly ICommenter _commenter = new LineCommenter("//");

        /// <inheritdoc />
        public override void GetHighlightingStyles(IStyleRegistry registry)
        {
            var styles = from style in GetAllStyles() where style.LanguageIdentifier.Equals(LanguageIdentifier) select style;
            foreach (var style in styles)
                registry.Register(style);
        }

        /// <inheritdoc />
        public override void DeclareHighlightingStyles(IStyleRegistry registry)
        {
            
            // Registers the styles that belong to other identifiers, which is the complement of
            // GetHighlightingStyles.
            var styles = from style in GetAllStyles() where !(style.LanguageIdentifier.Equals(LanguageIdentifier)) select style;
            foreach (var style in styles)
                registry.Register(style);
        }

        private IEnumerable<TextHighlightingStyle> GetAllStyles()
        {
            // Asks the first host for the shared lexer provider and takes the HighlightingStyles
            // collection built from it. Each call repeats this lookup.
            return NationalInstruments.Restricted.CCode.Text.HighlightingStyles.GetInstance(_hostManager.GetFirstHost(null).GetSharedExportedValue<NationalInstruments.Restricted.CCode.Text.Lexing.IStateLexerProvider>()).Collection;
        }
    }
}
