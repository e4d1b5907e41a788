/*
 * Describes one hardware report row as a CsvHelper record, where each Name attribute sets the CSV
 * column header for its property. The headers and their order match SystemReportHelper.Headers, so
 * a column added or renamed here needs the same change there.
 */
using System;
using CsvHelper.Configuration.Attributes;
#nullable enable

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Reports
{
    public class HardwareReportEntry
    {
        [Name("Minion ID")]
        public string? MinionId { get; set; }

        [Name("Host Name")]
        public string? HostName { get; set; }

        [Name("Alias")]
        public string? Alias { get; set; }

        [Name("Workspace")]
        public string? Workspace { get; set; }

        [Name("Operating System")]
        public string? OperatingSystem { get; set; }

        [Name("Vendor")]
        public string? Vendor { get; set; }

        [Name("Model Name")]
        public string? ModelName { get; set; }

        [Name("Serial Number")]
        public string? SerialNumber { get; set; }

        [Name("Connection Status")]
        public string? ConnectionStatus { get; set; }

        [Name("Locked State")]
        public string? LockedState { get; set; }

        [Name("Secure State")]
        public string? SecureState { get; set; }

        [Name("System Start Time")]
        public string? SystemStartTime { get; set; }

        [Name("IP Address")]
        public string? IPAddress { get; set; }

        [Name("FQDN")]
        public string? FQDN { get; set; }

        [Name("Comments")]
        public string? Comments { get; set; }

        /// <summary>
        /// The converter fills this column with the keywords joined by commas and no spaces, e.g.
        /// keywords a and b give "a,b".
        /// </summary>
        [Name("Keywords")]
        public string? Keywords { get; set; }
    }
}
