/*
 * Gives every plain-text token the same highlighting style. One shared instance is created on
 * first request and copies the default text style and the style list from
 * DefaultTextStyleProvider. StyleToken checks the token id and then returns that default style.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class PlaintextStyler : NationalInstruments.TextCode.Text.ITextCodeTokenStyler, NationalInstruments.TextCode.SourceModel.INamedLanguageService
    {
        /// <summary>
        /// Created on the first GetInstance call and returned unchanged on every later call.
        /// </summary>
        static PlaintextStyler _plaintextStyler;
        public static PlaintextStyler GetInstance()
        {
            if (_plaintextStyler == null)
            {
                _plaintextStyler = new PlaintextStyler();
            }

            return _plaintextStyler;
        }

        private PlaintextStyler()
        {
            DefaultStyle = NationalInstruments.TextCode.Text.DefaultTextStyleProvider.Instance.DefaultTextStyle;
            // The Collection field initializer runs before this constructor body, so the list
            // already exists when the styles are added.
            Collection.AddRange(NationalInstruments.TextCode.Text.DefaultTextStyleProvider.Instance.Styles);
        }

        public System.Collections.ObjectModel.Collection<NationalInstruments.TextCode.Text.TextHighlightingStyle> Collection = new System.Collections.ObjectModel.Collection<NationalInstruments.TextCode.Text.TextHighlightingStyle>();
        public string LanguageIdentifier
        {
            get { return "NationalInstruments.PlainText"; }
        }

        public NationalInstruments.TextCode.Text.TextHighlightingStyle DefaultStyle { get; private set; }

        public NationalInstruments.TextCode.Text.TextHighlightingStyle StyleToken(NationalInstruments.TextCode.Text.ITextCodeToken token)
        {
            // Accepted ids are the two from PlaintextTokenIdProvider plus -1; the style returned
            // never depends on the id.
            NationalInstruments.Core.Log.Assert(1795948878u, token.Id == PlaintextTokenIdProvider.IdentifierTokenId
                || token.Id == PlaintextTokenIdProvider.WhiteSpaceTokenId
                || token.Id == -1, 
                "PlaintextStyler assertion failure");

            return DefaultStyle;
        }
    }
}
