/*
 * Checks the generated resource classes by reflection and by a few known texts. The first test
 * loads each named class from the assembly that holds PublicResources, reads every static string
 * property of it, and collects each one that comes back null. The second compares three properties
 * with their expected English text.
 */
using System.Linq;
using System.Reflection;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// The string tables that the generated resource classes of NationalInstruments.Core.Resources read.
    /// </summary>
    public class ResourceTablesTests
    {
        [Fact]
        public void EveryResourceClassFindsEachOfItsStrings()
        {
            var names = new[] { "LocalizedStrings", "CommonDialogStrings", "DebugSupport", "LocalizerExtension", "LanguageInvariantResources", "LocalizedResources" };
            // The true argument makes GetType throw when a name is not found, so a misspelt or
            // removed class fails the test instead of being skipped.
            var resourceClasses = names.Select(name => typeof(PublicResources).Assembly.GetType("NationalInstruments.Core.Resources." + name, true)).ToList();

            var missing = from type in resourceClasses
                          from property in type.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                          where property.PropertyType == typeof(string) && property.GetValue(null) == null
                          select type.Name + "." + property.Name;
            Assert.Empty(missing);
        }

        [Fact]
        public void CallersGetTheTexts()
        {
            Assert.Equal("CSV File (*.csv)|*.csv", CsvConstants.FileNameFilterDescription);
            Assert.Equal("OK", PublicResources.DialogOK);
            Assert.Equal("NationalInstruments", PublicResources.NationalInstruments);
        }
    }
}
