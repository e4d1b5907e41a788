namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the service an owner offers (through QueryService) to take part when one of
    // its components is replaced by a merge script (Content.Replace); 309's cluster constant records where the
    // replaced field stood so its cluster type keeps the field's place and name.

    /// <summary>
    /// Takes part in the replacement of one of the owner's components.
    /// </summary>
    public interface IParticipateInReplacement
    {
        /// <summary>
        /// Called when a component of the owner is replaced.
        /// </summary>
        /// <param name="oldElement">The component replaced.</param>
        /// <param name="newElement">The element put in its place.</param>
        void Replace(Element oldElement, Element newElement);
    }
}
