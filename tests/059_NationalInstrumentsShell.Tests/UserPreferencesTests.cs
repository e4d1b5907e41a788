/*
 * Tests the options dialog's view model and the per-application language preference. The view
 * model turns the current page's restart kind into a text and raises change notifications for both
 * the kind and the text, but only when the value really changes. The language test sets a value,
 * reads it back, and clears it in a finally block so that the store is left as it was found. The
 * default read before and after is en-US.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell.Restricted;
using NationalInstruments.SourceModel.Shell;
using Xunit;

namespace NationalInstruments.Shell.Tests
{
    // The user's preferences: the options dialog's note on what needs a restart, and the application's language kept
    // in the preference store.
    public sealed class UserPreferencesTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "shellprefs" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public UserPreferencesTests()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void TheOptionsDialogNotesWhenThePagesChangesNeedARestart()
        {
            // (No application feature set here: its type names WPF's command types, which Mono lacks.)
            var model = new UserPreferencesDialogViewModel(_host);
            var changed = new List<string>();
            // Records every property change notification by name, so the counts below can be
            // checked.
            model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            Assert.Equal(string.Empty, model.CurrentPageRestartText);
            model.CurrentPageRestartInfo = ChangesRequireRestart.SomeRequireRestart;
            Assert.Contains("Some changes", model.CurrentPageRestartText);
            model.CurrentPageRestartInfo = ChangesRequireRestart.AllRequireRestart;
            Assert.Contains("All changes", model.CurrentPageRestartText);
            // The same value is set a second time; the counts below show that this raises nothing.
            model.CurrentPageRestartInfo = ChangesRequireRestart.AllRequireRestart;
            model.CurrentPageRestartInfo = ChangesRequireRestart.NoneRequireRestart;
            Assert.Equal(string.Empty, model.CurrentPageRestartText);

            // Each change (and only a change) tells both the kind and its text.
            Assert.Equal(6, changed.Count);
            // Three real changes (Some, All, None) make six notifications, and three of them name
            // the text. The repeated All adds nothing.
            Assert.Equal(3, changed.FindAll(name => name == "CurrentPageRestartText").Count);
        }

        /// <summary>
        /// An empty private type, passed as the application type to every preference call in the
        /// language test.
        /// </summary>
        private sealed class TestApplication
        {
        }

        [Fact]
        public void TheApplicationLanguageIsEnglishUntilOneIsChosen()
        {
            Assert.Equal("en-US", ShellApplication.GetApplicationLanguagePreference(typeof(TestApplication)));
            ShellApplication.SetApplicationLanguagePreference(typeof(TestApplication), "de-DE");
            try
            {
                Assert.Equal("de-DE", ShellApplication.GetApplicationLanguagePreference(typeof(TestApplication)));
            }
            finally
            {
                // Clearing in finally restores the default even if the assertion above fails. The
                // last assertion and any later run therefore see en-US.
                PreferencesHelper.ClearPreference(typeof(TestApplication), "ApplicationLanguage");
            }
            Assert.Equal("en-US", ShellApplication.GetApplicationLanguagePreference(typeof(TestApplication)));
        }
    }
}
