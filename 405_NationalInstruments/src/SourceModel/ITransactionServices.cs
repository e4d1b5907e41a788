namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The transaction manager of a model and the recruiter that records its changes.
    /// </summary>
    public interface ITransactionServices
    {
        /// <summary>Gets the transaction manager.</summary>
        ITransactionManager TransactionManager { get; }

        /// <summary>Gets the recruiter.</summary>
        ITransactionRecruiter TransactionRecruiter { get; }
    }

    /// <summary>
    /// Finds the transaction services of an element tree.
    /// </summary>
    public static class TransactionServicesExtensions
    {
        /// <summary>
        /// Gets the transaction services of a tree: its services themselves, or its file's.
        /// </summary>
        /// <param name="services">The services of the tree.</param>
        /// <returns>The transaction services, or null.</returns>
        public static ITransactionServices GetTransactionServices(this IElementServices services)
        {
            var found = services as ITransactionServices ?? services?.File as ITransactionServices;
            if (found == null && services?.ReferencingEnvoy != null && !ReferenceEquals(services.ReferencingEnvoy.ElementServices, services))
            {
                found = services.ReferencingEnvoy.ElementServices.GetTransactionServices();
            }
            return found;
        }
    }
}
