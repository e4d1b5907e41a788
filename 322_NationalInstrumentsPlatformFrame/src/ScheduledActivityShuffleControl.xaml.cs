/*
 * Mirrors the static ScheduledActivity shuffling flag in a checkbox: the constructor shows the
 * flag's current value, and the checked handler writes the box's state back to the flag.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    public partial class ScheduledActivityShuffleControl
    {
        public ScheduledActivityShuffleControl()
        {
            InitializeComponent();
            // This runs after InitializeComponent, which creates the EnableShuffle checkbox.
            EnableShuffle.IsChecked = Core.Diagnostics.TaskShuffler.ScheduledUIActivityShufflerOptions.IsShufflingEnabled;
        }

        private void OnEnableShuffleChecked(object sender, RoutedEventArgs e)
        {
            Core.Diagnostics.TaskShuffler.ScheduledUIActivityShufflerOptions.IsShufflingEnabled =
                ((CheckBox)sender).IsChecked.Value;
        }
    }
}
