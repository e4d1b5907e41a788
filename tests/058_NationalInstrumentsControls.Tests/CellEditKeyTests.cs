/*
 * Checks the Key extension methods that classify a keystroke for a grid cell's in-place edit. Each
 * is called with or without a ModifierKeys argument, because the same key can flip meaning under a
 * modifier.
 */
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// The keys of a data grid cell's in-place edit: those that open the editor, those that close it, and those that move
    /// between cells.
    /// </summary>
    public class CellEditKeyTests
    {
        [Fact]
        public void TypingOpensTheEditorWhileShortcutsNavigationAndEscapeDoNot()
        {
            Assert.True(Key.A.IsEditKey());
            Assert.True(Key.D5.IsEditKey(ModifierKeys.Shift));
            Assert.True(Key.F2.IsEditKey());
            // Ctrl does not block every key: Ctrl+Space opens the editor, while Ctrl+C and
            // Ctrl+Enter do not.
            Assert.True(Key.Space.IsEditKey(ModifierKeys.Control));

            Assert.False(Key.C.IsEditKey(ModifierKeys.Control));
            Assert.False(Key.Enter.IsEditKey(ModifierKeys.Control));
            Assert.False(Key.F3.IsEditKey());
            Assert.False(Key.Escape.IsEditKey());
            Assert.False(Key.Tab.IsEditKey());
            Assert.False(Key.Enter.IsEditKey());
            Assert.False(Key.Down.IsEditKey());
            // A lone modifier key is not typing. Neither is Key.System, which WPF reports for Alt
            // combinations.
            Assert.False(Key.LeftShift.IsEditKey(ModifierKeys.Shift));
            Assert.False(Key.System.IsEditKey(ModifierKeys.Alt));
        }

        [Fact]
        public void TabAndReturnCommitAnEditEscapeCancelsItAndAltTurnsThemOff()
        {
            Assert.True(Key.Tab.IsEditCommitKey());
            Assert.True(Key.Return.IsEditCommitKey(ModifierKeys.Shift));
            Assert.True(Key.Escape.IsEditCancellationKey());
            // Holding Alt turns off both cancellation by Escape and completion by Tab.
            Assert.False(Key.Escape.IsEditCancellationKey(ModifierKeys.Alt));
            Assert.False(Key.Tab.IsEditCompletionKey(ModifierKeys.Alt));

            Assert.True(Key.Tab.IsTabNavigationKey(ModifierKeys.Shift));
            // Shift+Tab counts as tab navigation, but Ctrl+Tab does not. Ctrl+Tab is the
            // control-tab navigation key instead.
            Assert.False(Key.Tab.IsTabNavigationKey(ModifierKeys.Control));
            Assert.True(Key.Tab.IsControlTabNavigationKey(ModifierKeys.Control));
            Assert.True(Key.Home.IsNavigationKey());
            Assert.False(Key.Left.IsNavigationKey(ModifierKeys.Alt));
        }
    }
}
