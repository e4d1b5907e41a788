/*
 * Tests X3Localizer string lookups by table name and key, and the retail or education choice made
 * by ProvideValue. A collection fixture sets the culture to en-US before any class in the
 * "X3Localizer" collection runs. Because xUnit runs the classes of one collection one after
 * another, the static EducationVersion and HasDatalogging flags that Provide changes are never
 * seen by a test running at the same time. Any table or key that does not resolve gives the
 * "##MISSING##" marker instead of throwing.
 */
using System.Globalization;
using NationalInstruments.X3.Localization;
using Xunit;

namespace NationalInstruments.X3.Localization.Tests
{
    /// <summary>
    /// Sets X3Localizer.Culture once for the lookups (it may be set only once per process).
    /// </summary>
    public sealed class LocalizerCultureFixture
    {
        /// <summary>
        /// xUnit makes one instance of this fixture for the whole collection, so the culture is
        /// assigned once, before the first test of either class.
        /// </summary>
        public LocalizerCultureFixture()
        {
            X3Localizer.Culture = new CultureInfo("en-US");
        }
    }

    /// <summary>
    /// The name must match each [Collection("X3Localizer")] string exactly, or that class would run
    /// outside the fixture and in parallel with the others.
    /// </summary>
    [CollectionDefinition("X3Localizer")]
    public class X3LocalizerCollection : ICollectionFixture<LocalizerCultureFixture>
    {
    }

    [Collection("X3Localizer")]
    public class StringLookupTests
    {
        /// <summary>
        /// The text GetString returns when the table, the key or both cannot be found.
        /// </summary>
        private const string Missing = "##MISSING##";

        [Fact]
        public void GetStringReadsTheNamedTable()
        {
            Assert.Equal("Open or close the program list.", X3Localizer.GetString("Toolbar", "TooltipProgramList"));
            Assert.Equal("Don't Save", X3Localizer.GetString("SoundEditor", "ButtonSaveWarnDontSave"));
        }

        [Fact]
        public void UnresolvedLookupsGiveTheMissingMarker()
        {
            Assert.Equal(Missing, X3Localizer.GetString("Toolbar", "NoSuchKey"));
            Assert.Equal(Missing, X3Localizer.GetString("NoSuchTable", "TooltipProgramList"));
            // A blank key also resolves to the marker rather than to some entry of the table.
            Assert.Equal(Missing, X3Localizer.GetString("Toolbar", "  "));
        }
    }

    [Collection("X3Localizer")]
    public class EducationKeyTests
    {
        /// <summary>
        /// Sets both static flags, builds a localizer for the "Toolbar" table and calls
        /// ProvideValue with no service provider. The finally block resets both flags to false even
        /// when ProvideValue throws, so the next test starts from retail without datalogging.
        /// </summary>
        private static object Provide(string key, bool hasRetailAndEdu, bool education, bool datalogging)
        {
            X3Localizer.EducationVersion = education;
            X3Localizer.HasDatalogging = datalogging;
            try
            {
                return new X3Localizer { Resource = "Toolbar", Key = key, HasRetailAndEdu = hasRetailAndEdu }.ProvideValue(null);
            }
            finally
            {
                X3Localizer.EducationVersion = false;
                X3Localizer.HasDatalogging = false;
            }
        }

        [Fact]
        public void EduKeyIsReadOnlyForEducationVersionOfARetailAndEduString()
        {
            const string retail = "Perform data analysis on a selected experiment.";
            // The Edu key is tried only when hasRetailAndEdu and education are both true, so
            // either one alone keeps the retail text.
            Assert.Equal(retail, Provide("TooltipAnalysis", hasRetailAndEdu: true, education: false, datalogging: true));
            Assert.Equal(retail, Provide("TooltipAnalysis", hasRetailAndEdu: false, education: true, datalogging: true));
            // The education version asks for "TooltipAnalysisEdu", which the table lacks.
            Assert.Equal("##MISSING##", Provide("TooltipAnalysis", hasRetailAndEdu: true, education: true, datalogging: false));
        }

        [Fact]
        public void ProgramListTooltipTakesItsEduFormOnlyWithDatalogging()
        {
            Assert.Equal("Open or close the program list.",
                Provide("TooltipProgramList", hasRetailAndEdu: true, education: true, datalogging: false));
            Assert.Equal("Open or close the program list with field labels.",
                Provide("TooltipProgramList", hasRetailAndEdu: true, education: true, datalogging: true));
        }
    }
}
