using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The flexible layout system: the children of a panel flow in rows and columns of layout containers, so their
    /// positions follow from their order and are not set one by one (the layout offers none of the absolute layout's
    /// alignment, distribution, movement or z-order behaviors).
    /// </summary>
    public class FlexibleLayoutBehavior : ILayoutBehavior
    {
        /// <summary>Gets the behavior (it keeps no state).</summary>
        public static FlexibleLayoutBehavior Instance { get; } = new FlexibleLayoutBehavior();

        /// <inheritdoc />
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            var self = this as T;
            return self != null ? new QueryResult<T>(self) : new QueryResult<T>(Enumerable.Empty<object>());
        }
    }
}
