namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Parent replacement policy service
    /// </summary>
    public class ParentReplacementPolicyService : IParentReplacementPolicyService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParentReplacementPolicyService"/> class.
        /// </summary>
        /// <param name="policy">The policy to use.</param>
        public ParentReplacementPolicyService(ParentReplacementAdoptionPolicy policy)
        {
            // Set only here; the private setter keeps the policy fixed for the lifetime of the
            // service.
            AdoptionPolicy = policy;
        }

        /// <summary>
        /// Gets the adoption policy.
        /// </summary>
        public ParentReplacementAdoptionPolicy AdoptionPolicy { get; private set; }
    }
}
