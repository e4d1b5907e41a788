using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    public abstract partial class Content
    {
        /// <summary>
        /// Sets the identifier of the content without recording it in the transaction (a caller that replaces a content
        /// and hands its identifier on records the change itself); a rooted content is registered under the new one.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        public void SetIdentifier(ContentId identifier)
        {
            if (_identifier != identifier)
            {
                var dictionary = Rooted ? TransactionRecruiter.IdentifierDictionary : null;
                dictionary?.Unregister(this);
                _identifier = identifier;
                dictionary?.Register(this);
            }
        }

        /// <summary>Creates the identifier the compiler's messages name the content by (its <see cref="Identifier"/> as the
        /// source model id).</summary>
        /// <returns>The identifier.</returns>
        public ModelReferenceIdentifier CreateModelReferenceIdentifier()
        {
            return new ModelReferenceIdentifier(Identifier);
        }
    }
}
