namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper to mark whether a given VI will need to be recompiled on project load or not.
    /// This doesn't mean it will be recompiled on project load immediately,
    /// but is a mark so that it is known later that it should be recompiled.
    /// </summary>
    public static class MarkWillRecompileOnProjectLoadHelper
    {
        /// <summary>
        /// Mark a BaseNode that the compiler expects it will need recompiling on project load.
        /// </summary>
        public static void MarkWillRecompileOnProjectLoad(this DfirRoot dfirRoot)
        {
            // The mark is the mere presence of the named attribute token; the bool value it
            // carries is never set or read here.
            dfirRoot.GetOrCreateNamedAttributeToken<bool>(_willRecompileOnProjectLoadDescriptor);
        }

        /// <summary>
        /// Checks if a BaseNode has already been marked as 'mark as needing recompile on project load'
        /// </summary>
        public static bool IsMarkedWillRecompileOnProjectLoad(this DfirRoot dfirRoot)
        {
            // Only the token's existence is checked, so calling the mark method more than once has
            // the same effect as calling it once.
            return dfirRoot.HasNamedBaseAttributeToken(_willRecompileOnProjectLoadDescriptor);
        }

        #region Private Members

        /// <summary>
        /// This descriptor name must stay the same for the mark and the check to find the same
        /// token.
        /// </summary>
        private static readonly AttributeDescriptor _willRecompileOnProjectLoadDescriptor =
            new AttributeDescriptor("NationalInstruments.Dfir.WillRecompileOnProjectLoadAttribute", true);

        #endregion
    }
}
