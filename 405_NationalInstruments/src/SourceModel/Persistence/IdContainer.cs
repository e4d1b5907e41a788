using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Holds a parsed content identifier, so that a merge can give it a new value after it was read.
    /// </summary>
    public sealed class IdContainer
    {
        /// <summary>Creates an empty container (its identifier set once it is read).</summary>
        public IdContainer()
            : this(default(ContentId))
        {
        }

        /// <summary>
        /// Creates the container.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        public IdContainer(ContentId identifier)
        {
            Identifier = identifier;
        }

        /// <summary>Gets or sets the identifier.</summary>
        public ContentId Identifier { get; set; }

        /// <inheritdoc />
        public override string ToString() => Identifier.ToString();
    }
}
