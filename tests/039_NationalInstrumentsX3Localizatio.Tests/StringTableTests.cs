/*
 * Finds every resource table in the localizer's assembly by reflection and checks that each public
 * static string property reads as non-empty under the collection's culture. It then formats each
 * string listed in Formats with numbered placeholder arguments and checks that every argument
 * appears in the result. The test joins the "X3Localizer" collection so the culture has been set
 * before the tables are read.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace NationalInstruments.X3.Localization.Tests
{
    [Collection("X3Localizer")]
    public class StringTableTests
    {
        /// <summary>
        /// The strings that callers hand to string.Format, with the number of arguments those callers pass.
        /// </summary>
        private static readonly Tuple<Type, string, int>[] Formats =
        {
            Tuple.Create(typeof(MessagesWarningsErrors), "StringValidationAppName", 1),
            Tuple.Create(typeof(MessagesWarningsErrors), "StringValidationProgramName", 1),
            Tuple.Create(typeof(MessagesWarningsErrors), "StringValidationExperimentName", 1),
            Tuple.Create(typeof(MessagesWarningsErrors), "CultureNotSupportedByOperatingSystemFallbackFound", 2),
            Tuple.Create(typeof(MessagesWarningsErrors), "CultureNotSupportedByOperatingSystemFallbackNotFound", 1),
            Tuple.Create(typeof(MessagesWarningsErrors), "LanguageNotInstalledFallbackFound", 2),
            Tuple.Create(typeof(MessagesWarningsErrors), "LanguageNotInstalledFallbackNotFound", 1),
            Tuple.Create(typeof(MessagesWarningsErrors), "NoLanguagesInstalled", 0),
            Tuple.Create(typeof(MessagesWarningsErrors), "DeployFileError", 1),
            Tuple.Create(typeof(MessagesWarningsErrors), "IncorrectProjectLocationToCreateLinks", 1),
            Tuple.Create(typeof(ImageEditor), "StringValidationFileName", 1),
        };

        [Fact]
        public void EveryTableHoldsEveryStringItsClassReadsAndFormatsTakeTheirCallersArguments()
        {
            // A type counts as a table when it has a public static property named ResourceManager
            // of exactly that type.
            var tables = typeof(X3Localizer).Assembly.GetTypes()
                .Where(type => type.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.Static)?.PropertyType == typeof(ResourceManager))
                .ToList();
            // The count pins the set of tables, so adding or removing one must change this number.
            Assert.Equal(19, tables.Count);
            // Collects "Table.Property" names so a failure lists every empty string at once.
            var missing = tables
                .SelectMany(table => table.GetProperties(BindingFlags.Public | BindingFlags.Static)
                    .Where(property => property.PropertyType == typeof(string))
                    .Where(property => string.IsNullOrEmpty((string)property.GetValue(null)))
                    .Select(property => table.Name + "." + property.Name))
                .ToList();
            Assert.Empty(missing);

            foreach (var format in Formats)
            {
                // For a count of 2 this gives "<argument 0>" and "<argument 1>". A format that
                // lacks {1} leaves the second argument out and fails the assertion. A format that
                // refers to {2} makes string.Format throw FormatException.
                var arguments = Enumerable.Range(0, format.Item3).Select(i => "<argument " + i + ">").ToArray();
                var text = string.Format((string)format.Item1.GetProperty(format.Item2).GetValue(null), arguments);
                Assert.All(arguments, argument => Assert.Contains(argument, text));
            }
        }
    }
}
