using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Maps user facing properties to properties on a SystemModelContent
    /// </summary>
    public interface IPropertyMapper<T>
    {
        /// <summary>
        /// Gets the enumeration of user facing properties in this interface.
        /// </summary>
        IEnumerable<string> ViewNames { get; }

        /// <summary>
        /// Sets the mapping that should be used to handle user facing properties coming from a content view model
        /// </summary>
        /// <param name="viewName">The name of the property, for example "LabelProperty" or "FriendlyImageProperty". Note that these names are case sensitive!</param>
        /// <param name="userFacingProperty">The user facing property to associate with the given viewName.</param>
        void SetMapping(string viewName, IUserFacingProperty<T> userFacingProperty);

        /// <summary>
        /// Removes a mapping from a user facing property name to a user facing symbol. If this mapping includes a user facing symbol
        /// that symbol will also be *removed* from the document. Note that removing a symbol, while it will remove it from the Symbols collection,
        /// any further manipulations to that symbol will remain in the symbol. TLDR, you should likely only remove symbols in a
        /// SystemModelVisualizationDataCallback object or on a newly created symbol.
        /// </summary>
        /// <param name="viewName">The user facing property name, e.g. "LabelProperty" or "FriendlyImageProperty". Note that these names are case sensitive!</param>
        void RemoveMapping(string viewName);

        /// <summary>
        /// Gets the user facing property for the given view name string (e.g. "Label" maps to "LabelMap", etc.)
        /// </summary>
        IUserFacingProperty<T> GetPropertyFromViewName(string viewName);

        /// <summary>
        /// Returns the view names associated with the given symbol.
        /// </summary>
        IEnumerable<string> GetViewNamesForSymbol(DynamicPropertySymbol symbol);

        /// <summary>
        /// Returns the view names associated with the given symbol.
        /// </summary>
        IEnumerable<string> GetViewNamesForSymbol(string symbolName);
    }
}
