namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Exteions to add enlisting of property transactions to <see cref="ITransactionRecruiter"/>.
    /// </summary>
    public static class PropertyTransactionRecruiterExtensions
    {
        /// <summary>
        /// Enlist the transaction in the current transaction.
        /// </summary>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="targetElement">The target item.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="oldValue">The value of the property before it changed.</param>
        /// <param name="newValue">The value of the property after it changed.</param>
        /// <param name="setter">The setter.</param>
        /// <param name="indicator">The transaction item hint.</param>
        /// <typeparam name="T">Type of property.</typeparam>
        public static void EnlistPropertyItem<T>(
                this ITransactionRecruiter recruiter,
                Element targetElement,
                string propertyName,
                T oldValue,
                T newValue,
                PropertySetter<T> setter,
                TransactionHints indicator = TransactionHints.None)
        {
            TypedPropertyTransactionItem<T> item = new TypedPropertyTransactionItem<T>(targetElement, propertyName, oldValue, newValue, setter);
            // The hints are set before recording so the recruiter sees them with the item.
            item.Hints = indicator;
            recruiter.RecordTransaction(item);
        }
    }
}
