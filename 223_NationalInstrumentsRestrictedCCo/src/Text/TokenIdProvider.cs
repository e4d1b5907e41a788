using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text
{
    /// <summary>
    /// Used by the string highlighter to highlight UD  strings.
    /// </summary>
    public class TokenIdProvider : TextCodeTokenIdProviderBase
    {
        /// <summary>
        /// Gets the identifier of the language.
        /// </summary>
        public override string LanguageIdentifier
        {
            get 
            { 
                // Same identifier as TextStyler and the highlighting styles.
                return "NationalInstruments.C.Implementation"; 
            }
        }

        /// <summary>
        /// Gets the maximum token identifier defined by the code lexer.
        /// </summary>
        public override int MaxId
        {
            get
            {
                // With MinId 0 and MaxId int.MaxValue, every non-negative token Id counts as
                // belonging to this language.
                return int.MaxValue;
            }
        }

        /// <summary>
        /// Gets the minimum token identifier defined by the code lexer.
        /// </summary>
        public override int MinId
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Determines whether the code lexer contains a token identifier.
        /// </summary>
        /// <param name="id">The identifier to check.</param>
        /// <returns>
        /// true if the language lexer contains the token identifier; otherwise, false.
        /// </returns>
        public override bool ContainsId(int id)
        {
            // Equivalent to id >= 0: -1 is rejected, while 0 and int.MaxValue are accepted.
            return id >= MinId && !(id > MaxId);
        }

        /// <summary>
        /// Gets the token's description.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>The token's description.</returns>
        public override string GetDescription(int id)
        {
            // Every Id gets an empty description and an empty localization key.
            return string.Empty;
        }

        /// <summary>
        /// Gets the localization key for a token.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// The localization key for a token.
        /// </returns>
        public override string GetKey(int id)
        {
            return string.Empty;
        }
    }
}
