using System;
using System.Collections.Generic;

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
        /// Records a change of a list an element keeps without saving it, before the list changes; undo and redo change
        /// the list back and forth.
        /// </summary>
        /// <typeparam name="T">The type of the list's items.</typeparam>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="element">The element that keeps the list.</param>
        /// <param name="propertyName">The name of the list.</param>
        /// <param name="getList">Gets the list of the element.</param>
        /// <param name="change">How the list changes.</param>
        /// <param name="oldItem">The item removed.</param>
        /// <param name="newItem">The item added or inserted.</param>
        /// <param name="index">The index of the change.</param>
        /// <param name="hints">What kind of change it is.</param>
        public static void EnlistListItem<T>(this ITransactionRecruiter recruiter, Element element, string propertyName, Func<Element, IList<T>> getList, ListChangeType change, T oldItem, T newItem, int index, TransactionHints hints = TransactionHints.Semantic)
        {
            recruiter.EnlistTransactionItem(new ListTransactionItem<T>(element, propertyName, getList, change, oldItem, newItem, index, hints));
        }

        /// <summary>
        /// Records a change of a list of values an element keeps (351's disable structure's conditions, 309's array
        /// constants): the same record as <see cref="EnlistListItem{T}"/>.
        /// </summary>
        /// <typeparam name="T">The type of the list's items.</typeparam>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="element">The element that keeps the list.</param>
        /// <param name="propertyName">The name of the list.</param>
        /// <param name="getList">Gets the list of the element.</param>
        /// <param name="change">How the list changes.</param>
        /// <param name="oldItem">The item removed.</param>
        /// <param name="newItem">The item added or inserted.</param>
        /// <param name="index">The index of the change.</param>
        /// <param name="hints">What kind of change it is.</param>
        public static void EnlistValueListItem<T>(this ITransactionRecruiter recruiter, Element element, string propertyName, Func<Element, IList<T>> getList, ListChangeType change, T oldItem, T newItem, int index, TransactionHints hints = TransactionHints.Semantic)
        {
            recruiter.EnlistListItem(element, propertyName, getList, change, oldItem, newItem, index, hints);
        }

        /// <summary>
        /// Records the change of one item of a fixed-size list of values an element keeps (309's array constants' data,
        /// an <see cref="Array"/>), after the item was set: undo and redo set the item at the index back and forth.
        /// </summary>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="element">The element that keeps the list.</param>
        /// <param name="propertyName">The name of the list.</param>
        /// <param name="getList">Gets the list of the element.</param>
        /// <param name="change">How the list changes (an item set or replaced).</param>
        /// <param name="oldItem">The item before.</param>
        /// <param name="newItem">The item after.</param>
        /// <param name="index">The index of the item.</param>
        /// <param name="hints">What kind of change it is.</param>
        public static void EnlistValueListItem(this ITransactionRecruiter recruiter, Element element, string propertyName, Func<Element, System.Collections.IList> getList, ListChangeType change, object oldItem, object newItem, int index, TransactionHints hints = TransactionHints.Semantic)
        {
            recruiter.EnlistPropertyItem(element, propertyName, oldItem, newItem, (value, reason) =>
            {
                var list = getList(element);
                if (list != null && index >= 0 && index < list.Count)
                {
                    list[index] = value;
                }
            }, hints);
        }

        /// <summary>
        /// Records the change of a value an editor keeps for a model (not of the model itself, and not saved): undo and
        /// redo set the value back and forth through the setter (by default with no hints, so the model's analysis doesn't run for it).
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="propertyName">The name of the value.</param>
        /// <param name="oldValue">The value before.</param>
        /// <param name="newValue">The value after.</param>
        /// <param name="setter">Sets the value.</param>
        /// <param name="hints">What kind of change it is (none by default).</param>
        public static void EnlistNonPersistedEditorChange<T>(this ITransactionRecruiter recruiter, string propertyName, T oldValue, T newValue, PropertySetter<T> setter, TransactionHints hints = TransactionHints.None)
        {
            recruiter.EnlistPropertyItem(null, propertyName, oldValue, newValue, setter, hints);
        }

        /// <summary>
        /// Records in the open transaction a change an editor makes that is not saved and has nothing to restore on undo
        /// or redo (a change that only tells the transaction's observers, such as a docked constant's terminal change).
        /// </summary>
        /// <typeparam name="T">The type of the values.</typeparam>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="propertyName">The name of what changed.</param>
        /// <param name="oldValue">The value before.</param>
        /// <param name="newValue">The value after.</param>
        public static void EnlistNonPersistedEditorChange<T>(this ITransactionRecruiter recruiter, string propertyName, T oldValue, T newValue)
        {
            recruiter.EnlistNonPersistedEditorChange(propertyName, oldValue, newValue, (value, reason) => { });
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

        /// <summary>
        /// Records the change of an element's property named by an expression (o => o.Property), in the element's own
        /// transaction recruiter (351's attached events).
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="element">The element.</param>
        /// <param name="property">Names the property.</param>
        /// <param name="oldValue">The value before.</param>
        /// <param name="newValue">The value after.</param>
        /// <param name="setter">Sets the value on undo and redo.</param>
        /// <param name="hints">What kind of change it is.</param>
        public static void EnlistPropertyItem<TElement, T>(this TElement element, System.Linq.Expressions.Expression<Func<TElement, T>> property, T oldValue, T newValue, PropertySetter<T> setter, TransactionHints hints = TransactionHints.Semantic)
            where TElement : Element
        {
            var member = property.Body as System.Linq.Expressions.MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression names no property.", nameof(property));
            }
            element.TransactionRecruiter.EnlistPropertyItem(element, member.Member.Name, oldValue, newValue, setter, hints);
        }

        /// <summary>
        /// Records the change of a property of <paramref name="owner"/> in the given recruiter (351's event registration
        /// terminals name their recruiter and themselves).
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="element">The element that records the change.</param>
        /// <param name="recruiter">The recruiter.</param>
        /// <param name="owner">The element whose property changed.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="oldValue">The value before.</param>
        /// <param name="newValue">The value after.</param>
        /// <param name="setter">Sets the value on undo and redo.</param>
        /// <param name="hints">What kind of change it is.</param>
        public static void EnlistPropertyItem<T>(this Element element, ITransactionRecruiter recruiter, Element owner, string propertyName, T oldValue, T newValue, PropertySetter<T> setter, TransactionHints hints = TransactionHints.Semantic)
        {
            (recruiter ?? element.TransactionRecruiter).EnlistPropertyItem(owner ?? element, propertyName, oldValue, newValue, setter, hints);
        }
    }
}
