/*
 * Declares the two token ids the plain-text lexer emits, 1 for words and delimiters and 2 for
 * whitespace runs, and maps them to descriptions and lookup keys; MaxId and MinId bound exactly
 * those two ids.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class PlaintextTokenIdProvider : NationalInstruments.TextCode.Text.TextCodeTokenIdProviderBase
    {
        public const int IdentifierTokenId = 1;
        public const int WhiteSpaceTokenId = 2;

        public override string LanguageIdentifier
        {
            get { return "NationalInstruments.PlainText"; }
        }

        public override int MaxId
        {
            get { return WhiteSpaceTokenId; }
        }

        public override int MinId
        {
            // MinId is the identifier id, so a range check over these bounds covers both ids;
            // ContainsId accepts both ids.
            get { return IdentifierTokenId; }
        }

        public override bool ContainsId(int id)
        {
            return (id == WhiteSpaceTokenId) || (id == IdentifierTokenId);
        }

        public override string GetDescription(int id)
        {
            return string.Empty;
        }

        /// <summary>
        /// Each known id gets a fixed key string; any other id, including -1, yields an empty
        /// string, as GetDescription does for every id.
        /// </summary>
        public override string GetKey(int id)
        {
            if (id == WhiteSpaceTokenId) return "PlainTextLanguage.WhitespaceToken";
            if (id == IdentifierTokenId) return "PlainTextLanguage.IdentifierToken";
            return string.Empty;
        }
    }
}
