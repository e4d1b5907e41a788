namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Base attribute token for supporting node, terminal, and data item attribute tokens.  A token is created by a plugin as a means of accessing an
    /// attribute.  Tokens are used by plugins in determining what values to access from the attribute.
    /// </summary>
    public abstract class BaseAttributeTokenCore
    {
        /// <summary>
        /// Initializes a new instance of the BaseAttributeTokenCore class.
        /// </summary>
        /// <param name="vi">The VI from which the token owner dictionary will be obtained.</param>
        /// <param name="name">The name of the attribute token. If null, the attribute token will not be registered in the attribute dictionary.</param>
        protected BaseAttributeTokenCore(VirtualInstrument vi, string name)
        {
            // Every token takes a fresh attribute index from the VI, whether or not it is named.
            this.Index = vi.GetNewAttribute();
            this.Name = name;
            this.OwnerDictionary = vi.AttributeDictionary;

            // Only named tokens are registered in the dictionary; an unnamed token still owns an
            // index but cannot be looked up by name.
            if (this.Name != null)
            {
                this.OwnerDictionary.RegisterToken(this);
            }
        }

        internal AttributeDictionary OwnerDictionary { get; private set; }

        /// <summary>
        /// Gets the index of the attribute token.
        /// </summary>
        public int Index { get; protected set; }

        /// <summary>
        /// Gets the name of the attribute token.
        /// </summary>
        public string Name { get; private set; }
    }
}
