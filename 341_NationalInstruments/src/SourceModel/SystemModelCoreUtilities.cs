namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Container class for SystemModel helpers.
    /// </summary>
    public static class SystemModelCoreUtilities
    {
        /// <summary>
        /// Returns the <see cref="ISystemFacade"/> in the ownership chain of the element if the owner chain is attached
        /// to the document.
        /// </summary>
        internal static T FindSystemModelFacade<T>(this Element element) where T : class, ISystemFacade
        {
            if (element == null)
            {
                return default(T);
            }
            ISystemModelFacadeProvider<T> provider = null;
            using (element.AcquireModelReadLock())
            {
                // The lookup runs under the model read lock so that the owner chain cannot change
                // while it is being walked. Detached elements have no facade.
                provider = !element.IsDetachedOrDetaching() ? element.GetFirstSelfAndAncestorOfType<ISystemModelFacadeProvider<T>>() : null;
            }
            if (provider == null)
            {
                return default(T);
            }
            return provider.SystemModelFacade;
        }
    }
}
