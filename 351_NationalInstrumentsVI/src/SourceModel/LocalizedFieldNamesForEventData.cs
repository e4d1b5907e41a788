/*
 * Holds a field's name and its localized name, with nested child entries so that nested fields
 * form a tree.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    internal class LocalizedFieldNamesForEventData
    {
        public string FieldName { get; set; }
        public string LocalizedFieldName { get; set; }
        /// <summary>
        /// Defaults to the shared empty list, so entries built with the two-argument constructor
        /// report no children rather than null.
        /// </summary>
        public IReadOnlyList<LocalizedFieldNamesForEventData> ChildFields { get; set; } = _emptyReadOnlyList;

        public LocalizedFieldNamesForEventData(string fieldName, string localizedName, IReadOnlyList<LocalizedFieldNamesForEventData> childFields)
        {
            FieldName = fieldName;
            LocalizedFieldName = localizedName;
            ChildFields = childFields;
        }

        public LocalizedFieldNamesForEventData(string fieldName, string localizedName)
        {
            FieldName = fieldName;
            LocalizedFieldName = localizedName;
        }
        /// <summary>
        /// A static field is set before any instance exists, so the ChildFields default can use it
        /// even though it is declared later.
        /// </summary>
        static IReadOnlyList<LocalizedFieldNamesForEventData> _emptyReadOnlyList = Enumerable.Empty<LocalizedFieldNamesForEventData>().ToList().AsReadOnly();
    }
}
