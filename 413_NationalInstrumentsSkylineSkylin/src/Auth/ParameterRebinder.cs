using System.Collections.Generic;
using System.Linq.Expressions;

namespace NationalInstruments.Skyline.SkylineUtilities.Auth
{
    /// <summary>
    /// An expression tree helper that takes an expression and replaces one subexpression.
    /// </summary>
    public class ParameterRebinder : ExpressionVisitor
    {
        private readonly Dictionary<ParameterExpression, ParameterExpression> map;

        /// <summary>
        /// Initializes the parmameter rebinder.
        /// </summary>
        /// <param name="map"></param>
        public ParameterRebinder(Dictionary<ParameterExpression, ParameterExpression> map)
        {
            // A null map is treated as empty, so visiting returns the tree unchanged.
            this.map = map ?? new Dictionary<ParameterExpression, ParameterExpression>();
        }

        /// <summary>
        /// Replaces a ParameterExpression in the original Expression with a new ParameterExpression. 
        /// </summary>
        /// <param name="map"></param>
        /// <param name="exp"></param>
        /// <returns></returns>
        public static Expression ReplaceParameters(Dictionary<ParameterExpression, ParameterExpression> map, Expression exp)
        {
            // Each call uses a fresh visitor, so maps from separate calls never mix.
            return new ParameterRebinder(map).Visit(exp);
        }

        /// <summary>
        /// Visits a node that's a ParameterExpression.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        protected override Expression VisitParameter(ParameterExpression node)
        {
            // Keys match by instance, not by name. Parameters that are not in the map are left as
            // they are.
            if (map.TryGetValue(node, out var replacement))
            {
                node = replacement;
            }

            return base.VisitParameter(node);
        }
    }
}
