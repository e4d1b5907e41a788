namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Marks that an object needs initialization after construction. Intended only for model internal usage.
    /// </summary>
    internal interface IInitialize
    {
        /// <summary>
        /// Gets called by the owning object.
        /// </summary>
        void Initialize();
    }
}
