namespace NationalInstruments.Restricted.MetaDiagram.Compiler
{
    /// <summary>
    /// Interface for filtering Items is relevant to some aspect of the code.
    /// </summary>
    internal interface IRelevanceFilter<T>
    {
        /// <summary>
        /// Called to identify if this item is relevant to the codebuilding task.
        /// </summary>
        /// <param name="value">The item in question.</param>
        /// <returns>true if it is relevant and thus should not be removed.</returns>
        bool IsRelevant(T value);
    }
}
