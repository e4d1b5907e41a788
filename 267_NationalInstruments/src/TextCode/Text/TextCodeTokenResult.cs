namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Provides a representation of a token from a lexical analysis of source text using <see cref="ITextCodeLexer"/>.
	/// </summary>
	public class TextCodeTokenResult : ITextCodeLexingResult
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TextCodeTokenResult"/> class.
		/// </summary>
		/// <param name="tokenId">The id of the current token.</param>
		/// <param name="nextLexicalState">A <see langword="ITextCodeLexicalState"/> value that represents the next lexical state.</param>
		/// <param name="tokenLexicalState">A <see langword="ITextCodeLexicalState"/> value that represents the token's lexical state.</param>
		public TextCodeTokenResult(int tokenId, ITextCodeLexicalState tokenLexicalState, ITextCodeLexicalState nextLexicalState)
		{
			// When the two-argument overload is used, NextLexicalState is null; callers must
			// handle that case.
			TokenId = tokenId;
			NextLexicalState = nextLexicalState;
			TokenLexicalState = tokenLexicalState;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeTokenResult"/> class.
        /// </summary>
        /// <param name="tokenId">The id of the current token.</param>
        /// <param name="tokenLexicalState">A <see langword="ITextCodeLexicalState"/> value that represents the token's lexical state.</param>
        public TextCodeTokenResult(int tokenId, ITextCodeLexicalState tokenLexicalState)
			:this(tokenId, tokenLexicalState, null)
		{
        }

        /// <summary>
        /// Gets if the id of the token.
        /// </summary>
        public int TokenId { get; private set; }

        /// <summary>
        /// Gets the lexical state of the token.
        /// </summary>
        public ITextCodeLexicalState TokenLexicalState { get; private set; }

        /// <summary>
        /// Gets next lexical state after the token.
        /// </summary>
        public ITextCodeLexicalState NextLexicalState { get; private set; }
	}
}
