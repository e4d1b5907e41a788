namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A token is created by a plugin as means of accessing an attribute. Tokens are used by plugins in determining what values
    /// to access from the attribute.
    /// </summary>
    /// <typeparam name="T">The type parameter passed to the attribute token.</typeparam>
    public sealed class AttributeToken<T> : BaseAttributeTokenCore
        where T : new()
    {
        private AttributeListPair<T> _data;

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeToken{T}"/> class.
        /// </summary>
        /// <param name="vi">The owner VI.</param>
        /// <param name="name">The name of the attribute token as supplied by the creating plugin.</param>
        internal AttributeToken(VirtualInstrument vi, string name)
            : base(vi, name)
        {
            // Each token owns its own storage, so two tokens on the same VI never see each other's
            // values.
            _data = new AttributeListPair<T>();
        }

        /// <summary>
        /// Gets the data associated with this attribute token.
        /// </summary>
        internal AttributeListPair<T> Data
        {
            get
            {
                return _data;
            }
        }
    }
}
