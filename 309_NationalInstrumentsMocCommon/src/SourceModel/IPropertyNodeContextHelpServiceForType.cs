/*
 * Gives context help text for the property nodes of one type, at several levels: the type, a
 * property filter, a filter's sub-item or sub-item kind, and a field.
 */
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides the context help of property nodes for a type.
    /// </summary>
    public interface IPropertyNodeContextHelpServiceForType
    {
        string GetContextHelp(ValriTor type);

        string GetPropertyFilterContextHelp(string filterIdentifier);

        string GetPropertyFilterSubItemContextHelp(string filterIdentifier, string subItemIdentifier);

        string GetPropertyFilterSubItemKindContextHelp(string filterIdentifier, string subItemKindIdentifier);

        /// <summary>
        /// fieldPath is a sequence of names, not a single name.
        /// </summary>
        string GetFieldContextHelp(IEnumerable<string> fieldPath);
    }
}
