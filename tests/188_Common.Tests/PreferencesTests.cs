/*
 * Checks that a display preference reads as on when nothing is stored, and changes only once the
 * options object from GetDisplay is persisted; the constructor and Dispose both clear the stored
 * preferences, so each test starts and ends from defaults.
 */
using System;
using Microsoft.Win32;
using NationalInstruments.VSDesigner.Config2.MStudio.Registry;
using Xunit;

namespace NationalInstruments.DotNET.Common.Tests
{
    public class PreferencesTests : IDisposable
    {
        public PreferencesTests()
        {
            Forget();
        }

        public void Dispose()
        {
            Forget();
        }

        // The user's preferences go back to their defaults.
        private static void Forget()
        {
            // Passing false makes the delete do nothing, rather than throw, when no preferences
            // have been saved.
            Registry.CurrentUser.DeleteSubKeyTree(Paths.PrefsPathKey, false);
        }

        [Fact]
        public void APreferenceIsOnUntilTheUserTurnsItOffInTheOptions()
        {
            Assert.True(Preferences.ShowCodeGenerationTipDialog);

            Preferences.Display options = Preferences.GetDisplay();
            options.ShowCodeGenerationTipDialog = false;
            Assert.True(Preferences.ShowCodeGenerationTipDialog);
            options.Persist();

            Assert.False(Preferences.ShowCodeGenerationTipDialog);
            Assert.False(Preferences.GetDisplay().ShowCodeGenerationTipDialog);
        }
    }
}
