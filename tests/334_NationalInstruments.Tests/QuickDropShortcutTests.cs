/*
 * Checks the quick-drop shortcut store through its exported provider and through its model.
 * Shortcuts added by a provider are read back by a separate model from the user preferences, so
 * each test must clear that preference. The second test round-trips shortcuts through a file and
 * checks that malformed files raise FormatException.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// The quick-drop shortcuts that other parts set through the exported shortcut provider: kept in the user's
    /// preferences, one element of a palette for each shortcut.
    /// </summary>
    public sealed class QuickDropShortcutTests : IDisposable
    {
        /// <summary>
        /// xUnit disposes the class after each test, so clearing the stored shortcuts here keeps
        /// one test's preferences out of the next.
        /// </summary>
        public void Dispose()
        {
            PreferencesHelper.ClearPreference(typeof(QuickDropModel), "Shortcuts");
        }

        private static IQuickDropShortcutProvider CreateProvider()
        {
            // Each call builds its own composition host, so two calls give providers from separate
            // hosts.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(QuickDropShortcutProvider), typeof(QuickDropModel)));
            return host.GetSharedExportedValue<IQuickDropShortcutProvider>();
        }

        [Fact]
        public void AShortcutIsKeptInThePreferencesForOneElementOfAPaletteUntilItIsRemoved()
        {
            var provider = CreateProvider();
            // The same shortcut may name elements in two palettes, and one element may take two
            // shortcuts; each of these adds returns true.
            Assert.True(provider.AddQuickDropShortcut("Diagram", "wl", "WhileLoop"));
            Assert.True(provider.AddQuickDropShortcut("Diagram", "loop", "WhileLoop"));
            Assert.True(provider.AddQuickDropShortcut("Panel", "wl", "Waveform"));

            // A palette's shortcut, in any case, places one element; another session reads the shortcuts back.
            Assert.False(provider.AddQuickDropShortcut("Diagram", "WL", "ForLoop"));
            var model = new QuickDropModel();
            model.ReadShortcutsFromPreference();
            Assert.Equal("WhileLoop", model.GetPaletteItemIdAssociatedWithShortcut("Diagram", "wl"));
            // An element's shortcuts come back in the order they were added.
            Assert.Equal(new[] { "wl", "loop" }, model.ShortcutsForAllPalettes["Diagram"]["WhileLoop"].ToArray());
            Assert.Equal("Waveform", model.GetPaletteItemIdAssociatedWithShortcut("Panel", "wl"));

            // Removed, the shortcut is free for another element; an element without it has nothing to remove.
            Assert.False(provider.RemoveQuickDropShortcut("Diagram", "wl", "ForLoop"));
            // A provider from a fresh host removes the shortcut the first provider added, so the
            // removal goes through the stored preferences.
            Assert.True(CreateProvider().RemoveQuickDropShortcut("Diagram", "wl", "WhileLoop"));
            Assert.True(provider.AddQuickDropShortcut("Diagram", "wl", "ForLoop"));
            // The same model instance reads again and picks up the change.
            model.ReadShortcutsFromPreference();
            Assert.Equal("ForLoop", model.GetPaletteItemIdAssociatedWithShortcut("Diagram", "wl"));
        }

        [Fact]
        public void TheShortcutsExportedToAFileAreImportedBackAndAFileOfSomethingElseIsRefused()
        {
            var model = new QuickDropModel();
            model.AddShortcut("Diagram", "wl", "WhileLoop");
            model.AddShortcut("Diagram", "loop", "WhileLoop");
            model.AddShortcut("Panel", "gr", "Graph");
            var file = System.IO.Path.GetTempFileName();
            try
            {
                // The count is of shortcuts, not elements: two for WhileLoop plus one for Graph
                // gives 3.
                Assert.Equal(3, model.SaveShortcutsToFile(file));
                // Sorted so that the comparison does not depend on the order in which the file
                // lists its entries.
                var imported = model.ParseShortcutsFromFile(file).Select(shortcut => shortcut.PaletteId + "/" + shortcut.Shortcut + "/" + shortcut.PaletteElementId).OrderBy(text => text);
                Assert.Equal(new[] { "Diagram/loop/WhileLoop", "Diagram/wl/WhileLoop", "Panel/gr/Graph" }, imported.ToArray());

                // The defaults hold no shortcuts.
                model.ResetToDefaults();
                Assert.Empty(model.ShortcutsForAllPalettes);

                System.IO.File.WriteAllText(file, "<Other />");
                // ToList makes the parse run inside the lambda, so the exception is raised there
                // even if parsing is deferred.
                Assert.Throws<FormatException>(() => model.ParseShortcutsFromFile(file).ToList());
                // This file has the right root, but its Shortcut element lacks the shortcut text.
                System.IO.File.WriteAllText(file, "<QuickDropShortcuts><Shortcut Palette=\"Diagram\" Element=\"WhileLoop\" /></QuickDropShortcuts>");
                Assert.Throws<FormatException>(() => model.ParseShortcutsFromFile(file).ToList());
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }
}
