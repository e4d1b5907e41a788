// Written new (the data store library the salt service names, not in the tree): a rewrite of query expressions that
// the MongoDB driver can translate.
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace NationalInstruments.Skyline.DataStore.Expressions
{
    /// <summary>
    /// Rewrites a test of a dictionary's keys, <c>dictionary.Keys.Contains(key)</c>, as <c>dictionary.ContainsKey(key)</c>,
    /// which the driver translates into a test of the stored field.
    /// </summary>
    public class DictionaryKeysContainsExpressionReplacer<TKey, TValue> : ExpressionVisitor
    {
        public Expression Modify(Expression expression) => Visit(expression);

        protected override Expression VisitMethodCall(MethodCallExpression node)
        {
            var isStatic = node.Object == null;
            var keys = node.Method.Name == nameof(Enumerable.Contains) && node.Arguments.Count == (isStatic ? 2 : 1)
                ? (isStatic ? node.Arguments[0] : node.Object) as MemberExpression
                : null;
            if (keys != null && keys.Member.Name == nameof(IDictionary<TKey, TValue>.Keys) && keys.Expression != null
                && typeof(IDictionary<TKey, TValue>).IsAssignableFrom(keys.Expression.Type))
            {
                var dictionary = Visit(keys.Expression);
                var containsKey = dictionary.Type.GetMethod(nameof(IDictionary<TKey, TValue>.ContainsKey), new[] { typeof(TKey) })
                    ?? typeof(IDictionary<TKey, TValue>).GetMethod(nameof(IDictionary<TKey, TValue>.ContainsKey));
                return Expression.Call(dictionary, containsKey, Visit(node.Arguments[isStatic ? 1 : 0]));
            }

            return base.VisitMethodCall(node);
        }
    }
}
