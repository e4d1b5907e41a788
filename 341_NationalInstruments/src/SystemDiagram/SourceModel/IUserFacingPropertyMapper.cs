using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Maps the property names users see (view names) to the system model's and the system diagram's properties
    /// (written new: UserFacingPropertyMapper implements it; the property mapper services hand it out and the cards and
    /// palette read properties through it).
    /// </summary>
    public interface IUserFacingPropertyMapper
    {
        /// <summary>Gets the mapped view names.</summary>
        IEnumerable<string> ViewNames { get; }

        /// <summary>Maps a view name to a system model property.</summary>
        void SetMapping(string viewName, IUserFacingProperty<ISystemModelContent> systemProperty);

        /// <summary>Maps a view name to a system diagram property.</summary>
        void SetMapping(string viewName, IUserFacingProperty<ISystemDocumentContent> systemDiagramProperty);

        /// <summary>Removes a view name's mappings.</summary>
        void RemoveMapping(string viewName);

        /// <summary>Gets the system model property mapped to the view name, or null.</summary>
        IUserFacingProperty<ISystemModelContent> GetSystemModelProperty(string viewName);

        /// <summary>Gets the view names mapped to the named symbol.</summary>
        IEnumerable<string> GetViewNamesForSymbol(string symbolName);

        IEnumerable<string> GetViewNamesForSymbol(DynamicPropertySymbol symbol);
    }
}
