/*
 * TestNote declares a string property symbol that carries a searchable symbol service named "Test
 * notes", and its Content property finds that service among those the factory gathers. Each test
 * composes TestNote with the plug-in's internal find settings part and takes the shared
 * IFindSettings. The tests cover exact match, filtering by the content's enabled flag, begin and
 * end of an update with and without cancel, and an override found by reflection that sends
 * settings to a PaneSettings object until it is disposed. The symbol service is static and shared
 * across hosts, so NewSettings and the tests switch it back on, and each test starts unfiltered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette;
using NationalInstruments.Search;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>A model type whose text symbol is searchable content, the way the model types mark theirs.</summary>
    [ExposePropertySymbolServiceFactories(typeof(TestNote), typeof(SearchableSymbolService))]
    public class TestNote
    {
        /// <summary>
        /// The name by which IsContentFiltered and Content's lookup identify this service.
        /// </summary>
        public const string ContentName = "Test notes";

        /// <summary>
        /// The exported service is what makes this symbol searchable content under ContentName; the
        /// symbol's default value is the empty string.
        /// </summary>
        public static readonly PropertySymbol TextSymbol =
            new PropertySymbol(XName.Get("TestNoteText"), string.Empty, typeof(string), typeof(TestNote), PropertySymbolAttributes.None)
                .WithExportedService(new SearchableSymbolService(ContentName));

        /// <summary>
        /// Single throws if no service or more than one carries this name, so a duplicate
        /// ContentName would fail every test that uses Content.
        /// </summary>
        public static ISearchableSymbolContent Content => PropertySymbolServiceFactory<SearchableSymbolService, SearchableSymbolService>
            .GetServices(null).Single(service => service.ContentName == ContentName);
    }

    /// <summary>
    /// The find settings the find panes and the search pane take from the composition (IFindSettings): exact match, the
    /// searchable contents that are switched off, changes that a cancel takes back, and the override a find pane sets.
    /// </summary>
    public class FindSettingsTests
    {
        private static IFindSettings NewSettings()
        {
            // The plug-in assembly's FindSettings part (internal; its other parts include WPF converters that Mono's
            // WPF stand-ins do not describe).
            var findSettingsPart = typeof(FrequentSearchManager).Assembly.GetType("NationalInstruments.Restricted.Search.Plugins.UI.FindReplace.FindSettings", true);
            // A fresh host gives a fresh shared settings object, but the symbol's service is
            // static, which is why it is re-enabled below.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TestNote), findSettingsPart));
            var settings = host.GetSharedExportedValue<IFindSettings>();
            // Undoes any earlier test that left the content switched off.
            TestNote.Content.IsSymbolSearchEnabled = true;
            return settings;
        }

        [Fact]
        public void OnlyAKnownContentThatIsSwitchedOffIsFiltered()
        {
            var settings = NewSettings();
            // An enabled known content and an unknown name are both unfiltered.
            Assert.False(settings.IsContentFiltered(TestNote.ContentName));
            Assert.False(settings.IsContentFiltered("No such content"));

            TestNote.Content.IsSymbolSearchEnabled = false;
            // Switching the content off filters it, but the unknown name still isn't filtered:
            // only a known content can be.
            Assert.True(settings.IsContentFiltered(TestNote.ContentName));
            Assert.False(settings.IsContentFiltered("No such content"));
            // Re-enabled so later tests in the process start from the enabled state.
            TestNote.Content.IsSymbolSearchEnabled = true;
        }

        [Fact]
        public void ACancelledUpdateRestoresTheSettingsAndAnEndedOneKeepsThem()
        {
            var settings = NewSettings();
            var changes = new List<string>();
            settings.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);

            // Between BeginUpdate and a cancelling EndUpdate, both the exact-match flag and the
            // content's enabled flag are taken back.
            settings.BeginUpdate();
            settings.ExactMatch = true;
            TestNote.Content.IsSymbolSearchEnabled = false;
            settings.EndUpdate(cancel: true);
            Assert.False(settings.ExactMatch);
            Assert.True(TestNote.Content.IsSymbolSearchEnabled);
            // ExactMatch is reported twice, once for the change to true and once for the cancel
            // setting it back to false; the content flag raises no change on the settings.
            Assert.Equal(new[] { nameof(IFindSettings.ExactMatch), nameof(IFindSettings.ExactMatch) }, changes);

            settings.BeginUpdate();
            settings.ExactMatch = true;
            TestNote.Content.IsSymbolSearchEnabled = false;
            // Ending without cancel keeps both changes, so the content is now filtered.
            settings.EndUpdate(cancel: false);
            Assert.True(settings.ExactMatch);
            Assert.True(settings.IsContentFiltered(TestNote.ContentName));
            TestNote.Content.IsSymbolSearchEnabled = true;

            // Setting the value it already has tells no one.
            changes.Clear();
            // ExactMatch is already true after the kept update, so no event is raised.
            settings.ExactMatch = true;
            Assert.Empty(changes);
        }

        [Fact]
        public void AnOverrideTakesTheSettingsUntilItIsDisposed()
        {
            var settings = NewSettings();
            var paneSettings = new PaneSettings();
            // OverrideFindSettings isn't part of IFindSettings, so it is found on the concrete
            // type and invoked by reflection; it returns the IDisposable that ends the override.
            var method = settings.GetType().GetMethod("OverrideFindSettings");

            using ((IDisposable)method.Invoke(settings, new object[] { paneSettings }))
            {
                // While the override holds, ExactMatch writes reach the pane's settings, and
                // IsContentFiltered returns the pane's answer, true for any name.
                settings.ExactMatch = true;
                Assert.True(paneSettings.ExactMatch);
                Assert.True(settings.ExactMatch);
                Assert.True(settings.IsContentFiltered("anything"));

                settings.BeginUpdate();
                settings.EndUpdate(true);
                // BeginUpdate and EndUpdate are passed on to the pane in order, with the cancel
                // flag.
                Assert.Equal(new[] { "begin", "end:True" }, paneSettings.Calls);
            }

            // After disposal the shared settings answer again: ExactMatch is still false because
            // the write went to the pane, and nothing is filtered.
            Assert.False(settings.ExactMatch);
            Assert.False(settings.IsContentFiltered("anything"));
        }

        /// <summary>The settings a find pane puts over the shared ones.</summary>
        private sealed class PaneSettings : IFindSettings
        {
            private bool _exactMatch;

            /// <summary>
            /// Records the forwarded update calls in the order they arrive.
            /// </summary>
            public List<string> Calls { get; } = new List<string>();

            public event PropertyChangedEventHandler PropertyChanged;

            public bool ExactMatch
            {
                get { return _exactMatch; }
                set
                {
                    _exactMatch = value;
                    // Raises PropertyChanged on every set, even when the value is unchanged.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ExactMatch)));
                }
            }

            public void BeginUpdate() => Calls.Add("begin");

            public void EndUpdate(bool cancel) => Calls.Add("end:" + cancel);

            /// <summary>
            /// Filters every name, so a true answer shows that the override is answering.
            /// </summary>
            public bool IsContentFiltered(string name) => true;
        }
    }
}
