using QuaneniaSoftware.Text.Lexing;

namespace NationalInstruments.Restricted.TextCode.Text
{
    /// <summary>
    /// A text code-specific token ID provider
    /// </summary>
    internal sealed class TextCodeTokenIdProvider : ITokenIdProvider
    {
        /// <summary>
        /// Every member delegates straight to this provider.
        /// </summary>
        private readonly NationalInstruments.TextCode.Text.ITextCodeTokenIdProvider _provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeTokenIdProvider"/> class.
        /// </summary>
        /// <param name="provider">The <see cref="NationalInstruments.TextCode.Text.ITextCodeTokenIdProvider"/> to delegate to.</param>
        public TextCodeTokenIdProvider(NationalInstruments.TextCode.Text.ITextCodeTokenIdProvider provider)
        {
            // The provider must be non-null because no member checks it. TextCodeLexer only builds
            // this wrapper after a null check.
            _provider = provider;
        }

        /// <summary>
        /// Returns whether the identifier is contained in the provider scope.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns><c>True</c> if the identifier is contained in the provider scope.</returns>
        public bool ContainsId(int id)
        {
            return _provider.ContainsId(id);
        }

        /// <summary>
        /// Gets the description associated with an identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>The description associated with the identifier.</returns>
        public string GetDescription(int id)
        {
            return _provider.GetDescription(id);
        }

        /// <summary>
        /// Gets the key that can be used to uniquely identify an identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>The key.</returns>
        public string GetKey(int id)
        {
            return _provider.GetKey(id);
        }

        /// <summary>
        /// Gets the maximum identifier in the provider scope.  This is an inclusive value.
        /// </summary>
        /// <value>The maximum identifier value.</value>
        public int MaxId
        {
            get { return _provider.MaxId; }
        }

        /// <summary>
        /// Gets the minimum identifier in the provider scope.  This is an inclusive value.
        /// </summary>
        /// <value>The minimum identifier value.</value>
        public int MinId
        {
            get { return _provider.MinId; }
        }
    }
}
