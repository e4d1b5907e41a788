using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Tagging.Implementation;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Text
{
    /// <summary>
    /// Text code tagger for object tokens.
    /// </summary>
    internal class TextCodeTokenTagger : TokenTagger
    {
        private readonly ITextCodeTokenStyler _tokenClassifier;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeTokenTagger"/> class.
        /// </summary>
        /// <param name="document">A parent code document.</param>
        public TextCodeTokenTagger(ICodeDocument document)
            : base(document)
        {
            var serviceProvider = document.Language.GetService<ILanguageServiceProvider>();
            // The styler is optional; when the language has none, every token is classified as an
            // identifier.
            _tokenClassifier = serviceProvider.GetLanguageService<ITextCodeTokenStyler>();
        }

        /// <summary>
        /// Classifies a token.
        /// </summary>
        /// <param name="token">Token to classify.</param>
        /// <returns>Classification type.</returns>
        public override IClassificationType ClassifyToken(IToken token)
        {
            // Requires every token to come from TextCodeLexer; any other token type throws
            // InvalidCastException here.
            var textCodeToken = (TextCodeToken)token;
            
            return _tokenClassifier != null 
                       ? _tokenClassifier.StyleToken(textCodeToken).Classification 
                       : ClassificationTypes.Identifier;
        }
    }
}
