/*
 * Two exported design collection providers, one with ProvidedControlDesigns metadata and one
 * without, go into a host whose ControlDesignManager finds designs by name; each TestControlDesign
 * records its provider, so a test sees which one answered. A theme set is filled in transactions
 * and undone. A temporary folder with a ThemeColors.xml file feeds
 * DictionaryControlDesignProvider's colour table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A control design of the tests, known by its name and the provider that gave it.</summary>
    public sealed class TestControlDesign : IControlDesignProvider
    {
        public TestControlDesign(string name, string provider)
        {
            Name = name;
            Provider = provider;
        }

        public string Name { get; }

        public string Provider { get; }

        /// <summary>
        /// These lookups return null; the tests read only Name and Provider.
        /// </summary>
        public IControlColorTable ThemeColors => null;

        public ControlDesign GetControlDesignFor(XName elementName, string specialization) => null;

        public string GetControlDesignXmlFor(XName elementName, string specialization) => null;

        public NineGrid GetControlDesignGalleryIcon() => null;
    }

    /// <summary>A provider that declares the one design it provides, and knows another it doesn't declare.</summary>
    [Export(typeof(IControlDesignCollectionProvider))]
    [ExportMetadata("ProvidedControlDesigns", new[] { "Fuse" })]
    public sealed class DeclaringDesignProvider : IControlDesignCollectionProvider
    {
        public IEnumerable<string> ControlDesignNames => new[] { "Fuse", "Shared" };

        // Gives a design, tagged "declaring", for any name in its list; the manager decides
        // whether it is asked.
        public IControlDesignProvider GetControlDesign(string controlDesignName) =>
            ControlDesignNames.Contains(controlDesignName) ? new TestControlDesign(controlDesignName, "declaring") : null;
    }

    /// <summary>A provider that declares nothing: it is asked for every design.</summary>
    [Export(typeof(IControlDesignCollectionProvider))]
    public sealed class UndeclaredDesignProvider : IControlDesignCollectionProvider
    {
        public IEnumerable<string> ControlDesignNames => new[] { "Silver", "Shared" };

        /// <summary>
        /// Gives Silver and Shared, tagged "undeclared".
        /// </summary>
        public IControlDesignProvider GetControlDesign(string controlDesignName) =>
            ControlDesignNames.Contains(controlDesignName) ? new TestControlDesign(controlDesignName, "undeclared") : null;
    }

    // The control designs (themes) a panel finds by name through the exported design providers, and a theme set's
    // values and brushes.
    public class ControlDesignTests
    {
        private static ControlDesignManager CreateManager()
        {
            // The catalog holds the manager and both providers, and nothing else.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(ControlDesignManager), typeof(DeclaringDesignProvider), typeof(UndeclaredDesignProvider)));
            return ControlDesignManager.GetManager(host);
        }

        [Fact]
        public void ADesignComesFromAProviderThatDeclaresItOrFromOneThatDeclaresNothing()
        {
            var manager = CreateManager();

            // Names from both providers are merged with Shared once, and sorted before the
            // compare, so only the set is checked.
            Assert.Equal(new[] { "Fuse", "Shared", "Silver" }, manager.GetAllControlDesignNames().OrderBy(name => name));
            Assert.Equal("declaring", ((TestControlDesign)manager.GetControlDesign("Fuse")).Provider);
            Assert.Equal("undeclared", ((TestControlDesign)manager.GetControlDesign("Silver")).Provider);
            // The declaring provider knows "Shared" but doesn't declare it, so it isn't asked for it.
            Assert.Equal("undeclared", ((TestControlDesign)manager.GetControlDesign("Shared")).Provider);
            // No provider knows Copper, so the manager returns null.
            Assert.Null(manager.GetControlDesign("Copper"));
        }

        [Fact]
        public void AThemeSetKeepsItsValuesAndBrushesApartAmongItsComponentsAndUndoTakesThemOut()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            // Created outside any transaction; all four are added in one below.
            var themeSet = ThemeSet.Create(ElementCreateInfo.ForNew);
            var accent = ThemeValue.Create(ElementCreateInfo.ForNew);
            var border = ThemeValue.Create(ElementCreateInfo.ForNew);
            var brush = ThemeBrush.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Theme", TransactionPurpose.User, () =>
            {
                definition.AddComponent(themeSet);
                // Added value, brush, value: the values keep their order among themselves, while
                // Components lists both values before the brush.
                themeSet.ThemeValues.Add(accent);
                themeSet.ThemeBrushes.Add(brush);
                themeSet.ThemeValues.Add(border);
                accent.Key = "Accent";
                border.Key = "Border";
            });

            Assert.Equal(new[] { accent, border }, themeSet.ThemeValues);
            Assert.Equal(new[] { brush }, themeSet.ThemeBrushes);
            Assert.Equal(new Element[] { accent, border, brush }, themeSet.Components);
            Assert.Same(themeSet, accent.Owner);

            file.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => themeSet.ThemeValues.Remove(accent));
            Assert.Equal(new[] { border }, themeSet.ThemeValues);

            file.TransactionManager.Undo();
            // The first undo restores accent; the second undoes the whole Theme transaction,
            // leaving no components.
            file.TransactionManager.Undo();
            Assert.Empty(themeSet.Components);
        }

        [Fact]
        public async Task AThemeFoldersColourTableGivesItsThemesTheFirstBeingTheDefaultAndAFolderWithoutColoursHasNone()
        {
            // A unique temporary folder per run, plus an empty subfolder with no colour file.
            var folder = Path.Combine(Path.GetTempPath(), "ThemeColors" + Guid.NewGuid().ToString("N"));
            var withoutColors = Path.Combine(folder, "NoColors");
            Directory.CreateDirectory(withoutColors);
            try
            {
                // The table lists Light then Dark, each with one solid brush.
                File.WriteAllText(Path.Combine(folder, "ThemeColors.xml"),
                    "<ColorTableDictionary><ColorThemes>" +
                    "<ColorTableList ThemeName=\"Light\"><Colors><Color Key=\"brush01\" Type=\"Solid\" Color=\"#FFF0F0F0\" /></Colors></ColorTableList>" +
                    "<ColorTableList ThemeName=\"Dark\"><Colors><Color Key=\"brush01\" Type=\"Solid\" Color=\"#FF202020\" /></Colors></ColorTableList>" +
                    "</ColorThemes></ColorTableDictionary>");
                var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));
                // The table is read from the first folder argument: the NoColors case below passes
                // the same second folder yet gets null.
                var colors = new DictionaryControlDesignProvider(host, folder, "Slate", folder).ThemeColors;

                Assert.Equal("Slate", colors.DisplayName);
                // Theme names keep the file's order.
                Assert.Equal(new[] { "Light", "Dark" }, await colors.GetThemeNamesAsync(host));
                Assert.Equal("Dark", await colors.GetDisplayNameForThemeAsync(host, "Dark"));
                // Light, the first theme in the file, is the default set.
                Assert.True(colors.IsDefaultThemeSet(host, "Light"));
                Assert.False(colors.IsDefaultThemeSet(host, "Dark"));
                Assert.Null(new DictionaryControlDesignProvider(host, withoutColors, "NoColors", folder).ThemeColors);
            }
            finally
            {
                // Deleted recursively in finally, so the folder goes even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
