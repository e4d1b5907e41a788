namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Identifies types which can describe themselves to the grid as matching a given filter.
    /// </summary>
    public interface IPropertyFilterTarget
    {
        /// <summary>
        /// Returns true or false wether this <see cref="PropertyEntry"/> matches the filter predicate that has been applied, or set to applied automatically by it's property value.
        /// Once the filter has been applied, this <see cref="PropertyEntry"/> should include an instance of <see cref="PinnedPropertiesCatgeoryEditor"/> on <see cref="PinnedPropertiesCatgeoryEditors"/>.
        /// </summary>
        bool MatchesFilter { get; }

        /// <summary>
        /// Applies the <see cref="PropertyFilter"/> to this <see cref="PropertyEntry"/>. A <see cref="PropertyEntry"/> will be included if any and all Predicates of the filter that are not null agree.
        /// </summary>
        void ApplyFilter(IPropertyFilter filter);
    }
}
