namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What a rule is told when a transaction's rules begin (<see cref="ModelBatchRule.InitializeForTransaction"/>).
    /// </summary>
    public interface IRuleInitializeContext
    {
        /// <summary>Gets the transaction manager of the transaction.</summary>
        ITransactionManager TransactionManager { get; }

        /// <summary>Gets the transaction whose rules begin.</summary>
        ITransactionInfo Transaction { get; }

        /// <summary>
        /// Gets the element the transaction's edit is rooted at (the root of the document it changes), or null when no
        /// root is set.
        /// </summary>
        Element RootEditElement { get; }
    }

    /// <summary>
    /// Checks of a transaction's root edit element, by which rules run only in the documents they are written for.
    /// </summary>
    public static class RootEditElementTagHelpers
    {
        /// <summary>
        /// Gets whether the transaction's root edit element is unset or of the given type.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="context">The rule's context.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsRootElementUnsetOrMatches<T>(this IRuleInitializeContext context)
        {
            return context.RootEditElement == null || context.RootEditElement is T;
        }

        /// <summary>
        /// Gets whether the transaction's root edit element is set and of the given type.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="context">The rule's context.</param>
        /// <returns>Whether it is.</returns>
        public static bool DoesRootElementMatch<T>(this IRuleInitializeContext context)
        {
            return context.RootEditElement is T;
        }

        /// <summary>
        /// Gets whether the root edit element of the transaction a rule runs in is set and of the given type.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="context">The rule's context.</param>
        /// <returns>Whether it is.</returns>
        public static bool DoesRootElementMatch<T>(this IRuleExecuteContext context)
        {
            return context.RootEditElement is T;
        }

        /// <summary>
        /// Gets whether the root edit element of the transaction a rule runs in is unset or of the given type (351's
        /// front panel rule).
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="context">The rule's context.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsRootElementUnsetOrMatches<T>(this IRuleExecuteContext context)
        {
            return context.RootEditElement == null || context.RootEditElement is T;
        }
    }
}
