using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling {
    /// <summary>
    ///A set of extensions for enumerating over TransactionItems relevent to a particular user scenario
    /// </summary>
    public static class TransactionItemEnumerableExtensions {
        
        /// <summary>
        /// Returns an enumerable of all bounds changes for a particular item in a list of TransactionItems
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Themethodisparameterizedonthereturntype")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public static IEnumerable<BoundsChange<T>> BoundsChanges<T>(this IEnumerable<TransactionItem> transactionItems) where T : class
        {
            // OldValue and NewValue are cast straight to Rect, so a "Bounds" property item holding
            // any other value type throws InvalidCastException when enumerated; the query is
            // deferred, so that happens at enumeration, not here.
            return (from t in transactionItems.OfType<PropertyTransactionItem>()
                    where t.TargetElement is T && t.PropertyName == "Bounds"
                    select new BoundsChange<T>(t.TargetElement as T, (Rect)t.OldValue, (Rect)t.NewValue, t));
        }

        /// <summary>
        /// Returns an enumerable of bounds changes of type Rect that directly change property values
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Thederivedismoreexpressiveforwhatisneeded")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "The method is parameterized on the return type")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification="TODO")]
        public static IEnumerable<PropertyChange<T, TValue>> PropertyChanges<T, TValue>(this IEnumerable<TransactionItem> transactionItems, Expression<Func<T, TValue>> action) where T : Element
        {
            // Only a direct member access such as x => x.Size is accepted; a method call or a
            // conversion-wrapped body throws, because only the member name is matched against
            // PropertyName.
            if (action.Body.NodeType != ExpressionType.MemberAccess)
            {
                throw new ArgumentException("Lambda must be a property invoke", "action");
            }

            var member = (MemberExpression)action.Body;  
            
            // Matching is by member name only, not declaring type, so a same-named property on
            // another T-derived type also matches; the old and new values are cast to TValue, so
            // an incompatible stored value throws on enumeration.
            return (from t in transactionItems.OfType<PropertyTransactionItem>()
                    where t.TargetElement is T && (t.PropertyType.IsAssignableFrom(typeof(TValue)) || t.PropertyType.IsSubclassOf(typeof(TValue))) && t.PropertyName == member.Member.Name
                    select new PropertyChange<T, TValue>(t.TargetElement as T, (TValue)t.OldValue, (TValue)t.NewValue));
        }

        /// <summary>
        /// Returns a set of ParentChildChange items that inform how a transaction has changed the elements in model space
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Themethodisparameterizedonthereturntype")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public static IEnumerable<ParentChildChange<TChild, TParent>> ParentChanges<TChild, TParent>(this IEnumerable<TransactionItem> transactionItems)
            where TChild : Element
            where TParent : Element
        {
            // A null old or new parent passes the filter, so inserts with no old parent and
            // removes with no new parent are kept, with null in place of that parent.
            return (from t in transactionItems.OfType<ParentChildTransactionItem>()
                    where t.TargetElement is TChild 
                          && (t.OldParent == null || t.OldParent is TParent) 
                          && (t.NewParent == null|| t.NewParent is TParent)
                    
                    select new ParentChildChange<TChild, TParent>(t.TargetElement as TChild, t.OldParent as TParent, t.NewParent as TParent));
        }

        ///<summary>
        /// Returns a list of TChild elements that were children of TParent type parents and have been removed
        ///</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "The method is parameterized on the return type")]
        public static IEnumerable<TChild> ChildRemoveChanges<TChild, TParent>(this IEnumerable<TransactionItem> transactionItems)
            where TChild : Element
            where TParent : Element
        {
            // Items with a null OldParent never match, because "is" is false for null.
            return (from t in transactionItems.OfType<ParentChildTransactionItem>()
                    where t.TargetElement is TChild
                          && t.ChangeType == ParentChildChangeType.Remove
                          && t.OldParent is TParent
                    select t.TargetElement as TChild);
        }
        
        ///<summary>
        /// Returns a list of TChild elements that were children of TParent type parents and have been inserted
        ///</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "The method is parameterized on the return type")]
        public static IEnumerable<TChild> ChildInsertChanges<TChild, TParent>(this IEnumerable<TransactionItem> transactionItems)
            where TChild : Element
            where TParent : Element
        {
            return (from t in transactionItems.OfType<ParentChildTransactionItem>()
                    where t.TargetElement is TChild
                          && t.ChangeType == ParentChildChangeType.Insert
                          && t.NewParent is TParent
                    select t.TargetElement as TChild);
        }
        
        /// <summary>
        /// Returns a set of ParentChildChange items that inform how a transaction has moved the elements in model space
        /// 
        /// * Note, this will create a move change if the child has both a remove and an insert (and never changes the NewParent
        /// and the old parent to be the same
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Themethodisparameterizedonthereturntype")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification="TODO")]
        public static IEnumerable<ParentChildChange<TChild, TParent>> ChildMoveChanges<TChild, TParent>(this IEnumerable<TransactionItem> transactionItems)
            where TChild : Element
            where TParent : Element
        {
            // Grouping depends on the source order, since First() and Last() in each group are
            // read as the remove and the later insert.
            var allChanges = transactionItems.ParentChanges<TChild, TParent>();

            //Group by child for diffs that are a result of moving children
            var grouped = allChanges.GroupBy(c => c.Child);

            //Any child with exactly two changes with the first being a remove and the second an insert are actually move changes    
            var replace = from g in grouped
                          where g.Count() == 2 &&
                                g.First().ChangeType == ParentChildChangeType.Remove && g.First().OldParent != null &&
                                g.Last().ChangeType == ParentChildChangeType.Insert && g.Last().NewParent != null &&
                                g.First().OldParent != g.Last().NewParent
                          select new ParentChildChange<TChild, TParent>(g.Key, g.First().OldParent, g.Last().NewParent);


            
            //Any child with exactly one child which is a move change but with the same old and new parents is actually no change
            var filter = from g in grouped
                         where g.Count() == 1 && g.Single().ChangeType == ParentChildChangeType.Move
                               && (g.Single().NewParent != g.Single().OldParent) //net move
                         select g.Single();
                         

            // Net moves come first, then remove-plus-insert pairs; a child with any other pattern
            // of changes, such as three items or an insert before a remove, is dropped entirely.
            return filter.Concat(replace);
        }

        /// <summary>
        /// Returns the first insert item following a remove item that puts a child back into the removed
        /// child's old parent at its old index, or null if there is none
        /// </summary>
        public static ParentChildTransactionItem FindInsertMatch(this IEnumerable<TransactionItem> items, ParentChildTransactionItem removeItem)
        {
            // Any other change type returns null without searching.
            if (removeItem.ChangeType == ParentChildChangeType.Remove)
            {
                // The search starts at removeItem itself, found by reference; if it is not in the
                // sequence, nothing follows it and the result is null. Parents are compared by
                // reference.
                return items.SkipWhile(item => item != removeItem)
                            .OfType<ParentChildTransactionItem>()
                            .FirstOrDefault(insertItem => insertItem.ChangeType == ParentChildChangeType.Insert
                                                          && insertItem.NewParent == removeItem.OldParent
                                                          && insertItem.NewChildIndex == removeItem.OldChildIndex);
            }

            return null;
        }
    }
}
