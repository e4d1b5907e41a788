/*
 * Pairs a filter name and display label with a SystemDocumentSctFilterDescription and a flat-mode
 * flag. The static lookups search a data source's FilterOptions by exact, case-sensitive ordinal
 * match on either name. FilterText is the only member that can change after construction.
 */
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    public class SystemDocumentSctFilterOption
    {
        public SystemDocumentSctFilterOption(
            string name,
            string displayName,
            SystemDocumentSctFilterDescription filterDescription,
            bool isFlatMode)
        {
            // Only the description is required. A null name or display name is stored as is, and a
            // lookup with null then matches it.
            Verifier.VerifyArgumentIsNotNull(filterDescription, "filterDescription");
            Name = name;
            DisplayName = displayName;
            FilterDescription = filterDescription;
            IsFlatMode = isFlatMode;
        }

        public string Name { get; }

        public string DisplayName { get; }

        public SystemDocumentSctFilterDescription FilterDescription { get; }

        public bool IsFlatMode { get; }

        public string FilterText { get; set; }

        public static SystemDocumentSctFilterOption GetFilterOptionByName(SystemDocumentSctDataSource dataSource, string name)
        {
            // Returns the first match, so an option that repeats an earlier name is never found
            // here. Returns null when nothing matches.
            return dataSource.FilterOptions.FirstOrDefault(f => string.CompareOrdinal(f.Name, name) == 0);
        }

        public static SystemDocumentSctFilterOption GetFilterOptionByDisplayName(
            SystemDocumentSctDataSource dataSource,
            string name)
        {
            return dataSource.FilterOptions.FirstOrDefault(f => string.CompareOrdinal(f.DisplayName, name) == 0);
        }
    }
}
