/*
 * Describes one software report row, one per installed package, as a CsvHelper record whose Name
 * attributes give the column headers.
 */
using CsvHelper.Configuration.Attributes;

#nullable enable

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Reports
{
    public class SoftwareReportEntry
    {
        [Name("Minion ID")]
        public string? MinionId { get; set; }

        [Name("Host Name")]
        public string? HostName { get; set; }

        [Name("Version")]
        public string? Version { get; set; }

        [Name("Package Name")]
        public string? PackageName { get; set; }

        [Name("Name")]
        public string? Name { get; set; }

        [Name("Maintainer")]
        public string? Maintainer { get; set; }

        [Name("Internal Version")]
        public string? InternalVersion { get; set; }

        /// <summary>
        /// Written and read as Yes or No rather than CsvHelper's default boolean text. StoreProduct
        /// and UserVisible have no such attributes, so they keep the default.
        /// </summary>
        [Name("Internal Package")]
        [BooleanTrueValues("Yes")]
        [BooleanFalseValues("No")]
        public bool InternalPackage { get; set; }

        [Name("Description")]
        public string? Description { get; set; }

        [Name("Category")]
        public string? Category { get; set; }

        /// <summary>
        /// This header has no space, unlike most columns here.
        /// </summary>
        [Name("StoreProduct")]
        public bool StoreProduct { get; set; }

        [Name("UserVisible")]
        public bool UserVisible { get; set; }
    }
}
