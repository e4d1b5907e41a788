using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides a way to create a UDR property node filter from a UDR property node's identifier.
    /// </summary>
    public interface IUdrPropertyNodeFilterFactory
    {
        /// <summary>
        /// Creates a property node filter identified by the specified identifier.
        /// </summary>
        /// <param name="identifier">The identifier which may be returned from <see cref="IUdrPropertyNodeHandler"/>.</param>
        /// <returns>The property node filter identified by the specified identifier.</returns>
        IPropertyNodeFilter CreateFilter(string identifier);
    }
}
