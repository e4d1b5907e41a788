using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A user-facing property whose value is chosen from a list of items.
    /// </summary>
    /// <typeparam name="T">The type of content the property is read from.</typeparam>
    public interface IUserFacingListProperty<T> : IUserFacingProperty<T>
    {
        /// <summary>
        /// Gets the items the value can be chosen from for the content.
        /// </summary>
        IEnumerable<object> GetListItems(T content);
    }
}
