namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Ways of recording changes with an <see cref="ITransactionRecruiter"/>.
    /// </summary>
    public static class TransactionRecruiterExtensions
    {
        /// <summary>
        /// Records the change of a value an element keeps without saving it (a field that stands for a part of its
        /// model); undo and redo set the value back and forth through the setter.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">The name of the value.</param>
        /// <param name="oldValue">The value before.</param>
        /// <param name="newValue">The value after.</param>
        /// <param name="setter">Sets the value.</param>
        /// <param name="hints">What kind of change it is.</param>
        public static void EnlistNonPersistedElementChange<T>(this ITransactionRecruiter recruiter, Element element, string propertyName, T oldValue, T newValue, PropertySetter<T> setter, TransactionHints hints = TransactionHints.Semantic)
        {
            recruiter.EnlistPropertyItem(element, propertyName, oldValue, newValue, setter, hints);
        }

        /// <summary>
        /// Records in the open transaction a semantic change of an element that changes no saved value (such as
        /// information the element works out), so that the semantic analysis of its model runs when the transaction
        /// ends; undo and redo change nothing.
        /// </summary>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">The name of what changed.</param>
        public static void EnlistToTriggerSemanticAnalysis(this ITransactionRecruiter recruiter, Element element, string propertyName)
        {
            recruiter.EnlistPropertyItem(element, propertyName, false, true, (value, reason) => { }, TransactionHints.Semantic);
        }
    }
}
