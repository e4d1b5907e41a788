using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Describes a set of properties to display in <see cref="PropertyGrid"/>.
    /// </summary>
    public class PropertyFilter : IPropertyFilter
    {
        /// <summary>
        /// Controls what properties to show via predicates.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public Collection<IPropertyFilterPredicate> Predicates
        {
            get { return _predicates; }
            // Predicates must not be null when Match runs.
            set { _predicates = value; }
        }

        /// <inheritdoc/>
        public bool Match(PropertyEntry target)
        {
            // Every predicate must agree. Evaluation stops at the first failure, and an empty
            // collection matches every entry.
            foreach (IPropertyFilterPredicate pred in Predicates)
            {
                if (!pred.MatchesPredicate(target))
                {
                    return false;
                }
            }

            return true;
        }

        private Collection<IPropertyFilterPredicate> _predicates = new Collection<IPropertyFilterPredicate>();
    }
}
