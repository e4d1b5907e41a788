/*
 * Two static classes add one-call helpers to ITransactionRecruiter. Each helper builds a
 * transaction item from a target element, the property or dictionary being changed, and the old
 * and new values, copies the caller's hints onto it, and passes it to RecordTransaction. Every
 * helper runs these three steps in that order. The dictionary helpers are overloads on IDictionary
 * and IDictionary<TKey,TValue>, so the static type of the dictionary argument decides which item
 * type is recorded.
 */
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Extension methods for the ITransactionRecruiter interface specific to GeneratedRepresentations
    /// </summary>
    public static class PropertyExpressionTransactionRecruiterExtensions
    {
        /// <summary>Enlists a PropertyExpressionSetTransactionItem.</summary>
        public static void EnlistPropertyExpressionSetItem(this ITransactionRecruiter recruiter, XamlElement targetElement, PropertyIdentifier property, PropertyExpression oldExpression, PropertyExpression newExpression, TransactionHints hints)
        {
            PropertyExpressionSetTransactionItem item = new PropertyExpressionSetTransactionItem(targetElement, property, oldExpression, newExpression);
            // Hints are set before the item is handed to the recruiter, so the recorded item
            // already carries them.
            item.Hints = hints;
            recruiter.RecordTransaction(item);
        }

        /// <summary>Enlists a PropertyExpressionReplaceValueTransactionItem.</summary>
        public static void EnlistPropertyExpressionReplaceValueItem(this ITransactionRecruiter recruiter, XamlElement targetElement, PropertyIdentifier property, object oldValue, object newValue, TransactionHints hints)
        {
            PropertyExpressionReplaceValueTransactionItem item = new PropertyExpressionReplaceValueTransactionItem(targetElement, property, oldValue, newValue);
            item.Hints = hints;
            recruiter.RecordTransaction(item);
        }
    }

    /// <summary>
    /// Extensions methods for the ITransactionRecruiter interface used when recording changes to dictionaries
    /// </summary>
    public static class DictionaryTransactionRecruiterExtensions
    {
        /// <summary>Enlists a DictionaryTransactionItem.</summary>
        public static void EnlistDictionaryItem(this ITransactionRecruiter recruiter, Element targetElement, IDictionary transactedDictionary, DictionaryChangeTypes changeType, object oldValue, object newValue, object key, TransactionHints hints)
        {
            // The constructor takes the values in the order old value, new value, key, change
            // type, which differs from this method's parameter order; keep the two matched when
            // editing either one.
            var item = new DictionaryTransactionItem(targetElement, transactedDictionary, oldValue, newValue, key, changeType);
            item.Hints = hints;
            recruiter.RecordTransaction(item);
        }

        /// <summary>Enlists a GenericDictionaryTransactionItem.</summary>
        public static void EnlistDictionaryItem<TKey, TValue>(this ITransactionRecruiter recruiter, Element targetElement, IDictionary<TKey, TValue> transactedDictionary, DictionaryChangeTypes changeType, TValue oldValue, TValue newValue, TKey key, TransactionHints hints)
        {
            // This is the same mapping as the non-generic overload, but the old value, new value
            // and key stay typed as TValue and TKey instead of object.
            var item = new GenericDictionaryTransactionItem<TKey, TValue>(targetElement, transactedDictionary, oldValue, newValue, key, changeType);
            item.Hints = hints;
            recruiter.RecordTransaction(item);
        }
    }
}
