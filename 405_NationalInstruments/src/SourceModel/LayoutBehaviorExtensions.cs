using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Finds the layout that lays out an element: the <see cref="ILayoutBehavior"/> of its nearest owner that has one.
    /// </summary>
    public static class LayoutBehaviorExtensions
    {
        /// <summary>
        /// Gets the layout behavior that lays out the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The layout behavior of its nearest owner that has one; null where none has.</returns>
        public static ILayoutBehavior GetLayoutBehavior(this Element element)
        {
            for (var owner = element?.Owner; owner != null; owner = owner.Owner)
            {
                var layoutBehavior = owner.QueryService<ILayoutBehavior>().FirstOrDefault();
                if (layoutBehavior != null)
                {
                    return layoutBehavior;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets whether the element is laid out by the flexible layout, which places it from its size and order, so its
        /// own position is not used.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>True where the layout behavior that lays it out is a <see cref="FlexibleLayoutBehavior"/>.</returns>
        public static bool IsUsingFlexibleLayoutBehavior(this Element element)
        {
            return element.GetLayoutBehavior() is FlexibleLayoutBehavior;
        }
    }

    /// <summary>
    /// Compares layout behaviors as the same layout: the same instance, or two of the same type (layouts keep no state
    /// of their own, so containers may hand out a new one on each query).
    /// </summary>
    public sealed class LayoutBehaviorEqualityComparer : IEqualityComparer<ILayoutBehavior>
    {
        /// <inheritdoc />
        public bool Equals(ILayoutBehavior x, ILayoutBehavior y)
        {
            return ReferenceEquals(x, y) || (x != null && y != null && x.GetType() == y.GetType());
        }

        /// <inheritdoc />
        public int GetHashCode(ILayoutBehavior obj)
        {
            return obj?.GetType().GetHashCode() ?? 0;
        }
    }
}
