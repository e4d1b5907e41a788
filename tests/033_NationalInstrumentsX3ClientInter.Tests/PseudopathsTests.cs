/*
 * Checks how Pseudopaths expands its path markers against an install root and an edition, and how
 * MapLanguage maps language codes to folder names. Root is a name under the temp path, and the
 * tests only compare strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace NationalInstruments.X3.ClientInterfaces.Tests
{
    public class PseudopathsTests
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "ev3install");

        [Theory]
        [InlineData(true, "Education")]
        [InlineData(false, "Retail")]
        public void InstallPseudopathResolvesUnderRootForTheEdition(bool education, string edition)
        {
            // With education true the edition folder is "Education", otherwise "Retail".
            Assert.Equal(Path.Combine(Root, "Resources", "ContentPacks", edition),
                Pseudopaths.AbsolutizePathCore(Pseudopaths.ProjectsDirectory, Root, education));
            Assert.Equal(Path.Combine(Root, "Resources", "Blocks", "LEGO", "images"),
                Pseudopaths.AbsolutizePathCore(Pseudopaths.BuiltinBlockImagesDirectory, Root, education));
        }

        [Fact]
        public void PathWithoutRootMarkerGetsOnlyTheEdition()
        {
            var cache = Path.Combine(Path.GetTempPath(), "config");
            // The edition marker is replaced even in a path outside the root, and the rest of the
            // name, ".en-US.xml", is kept.
            Assert.Equal(Path.Combine(cache, "Education") + ".en-US.xml",
                Pseudopaths.AbsolutizePathCore(Path.Combine(cache, Pseudopaths.EducationRetailFolderName) + ".en-US.xml", Root, true));

            // Without an edition (the launcher files are read before it is known) the root is still resolved.
            Assert.Equal(Path.Combine(Root, "Resources", "Engine", "education.rsc"),
                Pseudopaths.AbsolutizePathCore(Pseudopaths.EducationFilePath, Root));
        }

        [Fact]
        public void LanguagesMapToTheirFolderAndOthersAreRefused()
        {
            // Keys are case-sensitive: "en-GB" maps, but "en-gb" throws KeyNotFoundException.
            Assert.Equal("es-ar", Pseudopaths.MapLanguage("es"));
            Assert.Equal("en-gb", Pseudopaths.MapLanguage("en-GB"));
            Assert.Throws<KeyNotFoundException>(() => Pseudopaths.MapLanguage("en-gb"));
            Assert.Throws<ArgumentNullException>(() => Pseudopaths.MapLanguage(null));
            Assert.Throws<NullReferenceException>(() => Pseudopaths.AbsolutizePathCore(null, Root, true));
        }
    }
}
