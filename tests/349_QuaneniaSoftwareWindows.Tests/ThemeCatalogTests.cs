using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Xunit;

// Mono's WindowsBase registers dependency properties in a dictionary without a lock: test classes that register
// them at once (TintGroup's, the converters' controls) can corrupt it, so this assembly's tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaneniaSoftware.Windows.Themes.Tests
{
    /// <summary>
    /// Theme catalogs list the resource dictionaries to load for each theme; a tinted catalog offers another catalog's
    /// dictionaries for the requested themes, tinted by groups, and optionally under a custom theme's name.
    /// </summary>
    public class ThemeCatalogTests
    {
        private static readonly Color Orange = Color.FromArgb(0xFF, 0xFF, 0x80, 0x00);

        private static string FileOf(ThemedResourceDictionaryReference reference)
        {
            return reference.LocationUri.OriginalString.Split('/').Last();
        }

        [Fact]
        public void ACatalogTintedWithAColorOffersEveryDictionaryOfItsSourceWithTheDefaultGroupsInThatColor()
        {
            var shared = new SharedThemeCatalog();
            var catalog = new TintedThemeCatalog(shared, Orange);

            var references = catalog.DictionaryReferences.Cast<TintedResourceDictionaryReference>().ToList();

            Assert.Equal(shared.DictionaryReferences.Select(FileOf), references.Select(FileOf));
            Assert.Equal(shared.DictionaryReferences.Select(r => r.Themes.Single()), references.Select(r => r.Themes.Single()));
            foreach (var reference in references)
            {
                Assert.Same(TintGroup.NoTint, reference.TintGroups[0]);
                Assert.Equal(TintGroupSets.Default, reference.TintGroups.Skip(1).Select(g => g.Name));
                Assert.All(reference.TintGroups.Skip(1), g => Assert.Equal(Orange, g.TintColor));
            }
            Assert.Throws<InvalidOperationException>(() => TintGroup.NoTint.TintColor = Orange);
            Assert.Throws<InvalidOperationException>(() => TintGroup.NoTint.Name = "Other");
        }

        [Fact]
        public void ThemeNamesMatchIgnoringCaseAndExclusiveDictionariesLoadForEveryOtherTheme()
        {
            var catalog = new TintedThemeCatalog(new TestCatalog());

            catalog.Themes.Add("CLASSIC");
            Assert.Equal(new[] { "Classic.xaml", "All.xaml" }, catalog.DictionaryReferences.Select(FileOf));

            catalog.Themes[0] = "MetroDark";
            Assert.Equal(new[] { "NotClassic.xaml", "All.xaml" }, catalog.DictionaryReferences.Select(FileOf));

            catalog.Themes.Clear();
            Assert.Equal(new[] { "Classic.xaml", "NotClassic.xaml", "All.xaml" }, catalog.DictionaryReferences.Select(FileOf));
        }

        [Fact]
        public void ACustomThemeTintsTheRegisteredSystemCatalogsForItsThemeOrElseTheSystemTheme()
        {
            ThemeManager.RegisterThemeCatalog(new SharedThemeCatalog());
            ThemeManager.RegisterThemeCatalog(new TestCatalog());

            var custom = new TintedThemeCatalog("Sunset", "classic").DictionaryReferences.ToList();
            Assert.Equal(new[] { "Classic.xaml" }, custom.Select(FileOf));
            Assert.Equal(new[] { "Sunset" }, custom[0].Themes);
            Assert.False(custom[0].AreThemesExclusive);

            ThemeManager.SystemTheme = ThemeName.MetroDark.ToString();
            var catalog = new TintedThemeCatalog("Sunset");
            Assert.Equal(new[] { "MetroDark.xaml" }, catalog.DictionaryReferences.Select(FileOf));
            Assert.Empty(catalog.Themes);
            Assert.Throws<NotSupportedException>(() => catalog.Themes.Add("Classic"));
        }

        /// <summary>
        /// A catalog of the program's own (not a system catalog): one dictionary for a theme, one for every other theme,
        /// and one for all themes.
        /// </summary>
        private sealed class TestCatalog : ThemeCatalogBase
        {
            public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences
            {
                get
                {
                    return new[]
                    {
                        new ThemedResourceDictionaryReference { LocationUri = new Uri("Test/Classic.xaml", UriKind.Relative), Themes = new[] { "Classic" } },
                        new ThemedResourceDictionaryReference { LocationUri = new Uri("Test/NotClassic.xaml", UriKind.Relative), Themes = new[] { "Classic" }, AreThemesExclusive = true },
                        new ThemedResourceDictionaryReference { LocationUri = new Uri("Test/All.xaml", UriKind.Relative) },
                    };
                }
            }
        }
    }
}
