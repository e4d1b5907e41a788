/*
 * Checks that converting a minion entry into a hardware report row keeps the entry's own field in
 * a column when a custom property has the same name, while other properties still come through as
 * columns.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Core.Reports;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
using Xunit;

namespace NationalInstruments.Skyline.Salt.Tests
{
    /// <summary>
    /// The rows of the systems' reports, built from the minion entries the service keeps.
    /// </summary>
    public class SystemReportTests
    {
        [Fact]
        public void AHardwareReportRowKeepsItsColumnsWhereASystemHasAPropertyOfAColumnsName()
        {
            // The properties hold a competing "Alias" of "rack 3" beside a plain "Owner", so one
            // property clashes with an entry field and one does not.
            var system = new MinionEntry
            {
                Id = SaltWorld.System,
                Alias = "bench",
                Properties = new MinionProperties { Data = new Dictionary<string, string> { ["Alias"] = "rack 3", ["Owner"] = "lab" } },
            };

            var row = SystemReportHelper.ConvertMinionEntryToHardwareReportEntry(system);

            // The clashing property loses: the column holds the entry's Alias "bench", not "rack
            // 3".
            Assert.Equal("bench", row["Alias"]);
            // A property with no clash is expected under its own name with its value unchanged.
            Assert.Equal("lab", row["Owner"]);
        }
    }
}
