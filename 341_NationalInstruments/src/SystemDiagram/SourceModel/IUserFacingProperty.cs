using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A property users see on a content of type <typeparamref name="T"/>, read, written, sorted and filtered through
    /// its functions (written new: UserFacingProperty and UserFacingConstantProperty implement it; the property mapper
    /// maps view names to it).
    /// </summary>
    public interface IUserFacingProperty<T> : IUserFacingPropertyInfo
    {
        bool TryGetValue(T content, out object value);

        object GetValue(T content);

        void SetValue(T content, object value);

        object GetSortableValue(T content);

        bool ShouldFilter(T content);

        bool MatchesSymbol(DynamicPropertySymbol symbol);

        bool MatchesSymbol(string symbolName);
    }

    /// <summary>
    /// What a user-facing property tells of itself whatever the content it is read on (written new: the user-facing
    /// property mapper hands it out by view name).
    /// </summary>
    public interface IUserFacingPropertyInfo
    {
        string PropertyName { get; }

        string Label { get; }

        bool CanEdit { get; }
    }
}
