using System;
using System.Linq.Expressions;

namespace NationalInstruments.Restricted.Comparison.ViewModel.Preferences
{
    /// <summary>
    /// Reads a property's name from an expression that reads the property (for property change notifications).
    /// </summary>
    public static class PropertyNameHelper
    {
        /// <summary>
        /// The name of the property the expression reads, e.g. "ShowFunctional" for () => ShowFunctional.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            var body = propertyExpression.Body;
            // A value-type property read through an object-typed expression is wrapped in a conversion.
            if (body is UnaryExpression unary && body.NodeType == ExpressionType.Convert)
            {
                body = unary.Operand;
            }

            if (body is MemberExpression member)
            {
                return member.Member.Name;
            }

            throw new ArgumentException("The expression must read a property.", nameof(propertyExpression));
        }
    }
}
