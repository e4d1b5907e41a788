using System;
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
        public void Dispose()
        {
            PreferencesHelper.ClearPreference(typeof(QuickDropModel), "Shortcuts");
        }

        private static IQuickDropShortcutProvider CreateProvider()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(QuickDropShortcutProvider), typeof(QuickDropModel)));
            return host.GetSharedExportedValue<IQuickDropShortcutProvider>();
        }

        [Fact]
        public void AShortcutIsKeptInThePreferencesForOneElementOfAPaletteUntilItIsRemoved()
        {
            var provider = CreateProvider();
            Assert.True(provider.AddQuickDropShortcut("Diagram", "wl", "WhileLoop"));
            Assert.True(provider.AddQuickDropShortcut("Diagram", "loop", "WhileLoop"));
            Assert.True(provider.AddQuickDropShortcut("Panel", "wl", "Waveform"));

            // A palette's shortcut, in any case, places one element; another session reads the shortcuts back.
            Assert.False(provider.AddQuickDropShortcut("Diagram", "WL", "ForLoop"));
            var model = new QuickDropModel();
            model.ReadShortcutsFromPreference();
            Assert.Equal("WhileLoop", model.GetPaletteItemIdAssociatedWithShortcut("Diagram", "wl"));
            Assert.Equal(new[] { "wl", "loop" }, model.ShortcutsForAllPalettes["Diagram"]["WhileLoop"].ToArray());
            Assert.Equal("Waveform", model.GetPaletteItemIdAssociatedWithShortcut("Panel", "wl"));

            // Removed, the shortcut is free for another element; an element without it has nothing to remove.
            Assert.False(provider.RemoveQuickDropShortcut("Diagram", "wl", "ForLoop"));
            Assert.True(CreateProvider().RemoveQuickDropShortcut("Diagram", "wl", "WhileLoop"));
            Assert.True(provider.AddQuickDropShortcut("Diagram", "wl", "ForLoop"));
            model.ReadShortcutsFromPreference();
            Assert.Equal("ForLoop", model.GetPaletteItemIdAssociatedWithShortcut("Diagram", "wl"));
        }
    }
}
