using System.Collections.Generic;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides the help identifiers of property nodes for a type.
    /// </summary>
    public interface IPropertyNodeHelpIdServiceForType
    {
        /// <summary>
        /// Returns help identifiers that match the context help service entries.
        /// </summary>
        string GetPropertyFilterHelpId(string filterIdentifier);

        string GetPropertyFilterSubItemHelpId(string filterIdentifier, string subItem);

        string GetPropertyFilterSubItemKindHelpId(string filterIdentifier, string subItemKindIdentifier);

        /// <summary>
        /// fieldPath lists field names from the outermost level inward.
        /// </summary>
        string GetFieldHelpId(IEnumerable<string> fieldPath);
    }
}
