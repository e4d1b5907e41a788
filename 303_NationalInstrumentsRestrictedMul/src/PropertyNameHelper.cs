using System;
using System.Linq.Expressions;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
    /// <summary>
    /// Reads a property's name from an expression that reads it (the configuration page names its changes so).
    /// </summary>
    public static class PropertyNameHelper
    {
        /// <summary>
        /// The name of the property the expression reads, e.g. "MemorySize" for () => MemorySize.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression.Body is MemberExpression member)
            {
                return member.Member.Name;
            }

            throw new ArgumentException("The expression must read a property.", nameof(propertyExpression));
        }
    }
}
