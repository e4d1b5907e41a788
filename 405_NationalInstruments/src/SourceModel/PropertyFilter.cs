using System.Collections.ObjectModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Composite object to be used when multiple <see cref="IPropertyFilterPredicate"/>
    /// objects are applied together to filter targets.
    /// </summary>
    public class PropertyFilter : IPropertyFilter
    {
        private Collection<IPropertyFilterPredicate> _predicates = new Collection<IPropertyFilterPredicate>();

        /// <summary>
        /// The collection of <see cref="IPropertyFilterPredicate"/> that this filter
        /// should be composed of.
        /// </summary>
        public Collection<IPropertyFilterPredicate> Predicates
        {
            get { return _predicates; }
            set { _predicates = value; }
        }

        /// <summary>
        /// Method used to perform the filtering/matching.
        /// </summary>
        /// <param name="target">The target to filter.</param>
        /// <returns>True if the target matched the filter(s), and False otherwise.</returns>
        public bool Match(PropertyEntry target)
        {
            // All predicates must match; an empty list matches everything.
            foreach (var predicate in Predicates)
            {
                if (!predicate.MatchesPredicate(target))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
