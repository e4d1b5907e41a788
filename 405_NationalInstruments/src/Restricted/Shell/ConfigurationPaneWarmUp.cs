/*
 * Exported as an application warm-up part, this class hands out a single scheduled activity per
 * process, tracked by a static flag. That activity runs on the UI thread at high worker priority.
 * It builds an invisible, non-activating window holding one instance of each listed shell control,
 * shows it, forces a layout pass and closes it. This way those controls have been created and laid
 * out once before real use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Dialogs;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Shell
{
    [Export(typeof(NationalInstruments.Shell.IApplicationWarmUp))]
    [PartMetadata("ExportIdentifier", "{689E6E1E-2D60-4EE2-B8E6-195FB151F986}")]
    internal sealed class ConfigurationPaneWarmUp : NationalInstruments.Shell.IApplicationWarmUp
    {
        public const string ExportIdentifierKey = "{689E6E1E-2D60-4EE2-B8E6-195FB151F986}";
        /// <summary>
        /// The flag is static, so the one-activity rule holds across every instance of this part
        /// that composition creates.
        /// </summary>
        private static bool _executed = false;

        public ScheduledActivity CreateWarmUpActivity(ICompositionHost host)
        {
            if (!_executed)
            {
                _executed = true;
                // Later calls return no activity so the controls are not instantiated again.
                return new ConfigurationPaneWarmUpActivity();
            }
            // Callers get null on every call after the first and must handle it.
            return null;
        }

        private sealed class ConfigurationPaneWarmUpActivity : ScheduledActivity
        {
            public ConfigurationPaneWarmUpActivity() : base(ActivityResourceAffinities.UIThread, AsyncTaskPriority.WorkerHigh, CancellationToken.None,  "ConfigurationPaneWarmUpActivity")
            {
            }

            public override bool IsValid()
            {
                return true;
            }

            Window CreateWindow()
            {
                // AllowsTransparency needs WindowStyle.None by the time the window is shown, which
                // is set below. Zero opacity keeps the window unseen even after Show makes it
                // visible, and no activation or taskbar entry keeps it from taking focus.
                var ww = new Window();
                ww.AllowsTransparency = true;
                ww.Opacity = 0;
                ww.ShowActivated = false;
                ww.ShowInTaskbar = false;
                ww.Visibility = Visibility.Hidden;
                ww.WindowStyle = WindowStyle.None;
                return ww;
            }

            protected override bool OnDoWork()
            {
                Window ww = CreateWindow();
                Grid g = new Grid();
                ww.Content = g;
                g.Children.Add(new ShellButton());
                g.Children.Add(new ConfigurationPaneLabelContainer());
                // The HTML editor is only created when its feature toggle is on.
                if (PlatformFrameworkFeatureToggles.IsShellHtmlEditorWarmUpActivityEnabled)
                    g.Children.Add(new ShellHtmlEditor());
                g.Children.Add(new ShellCheckBox());
                g.Children.Add(new ShellTextBlock());
                g.Children.Add(new NISeparator());
                g.Children.Add(new ShellContentControl());
                g.Children.Add(new ShellComboBox());
                g.Children.Add(new ShellComboBoxItem());
                g.Children.Add(new ChoiceToggleButtonGroup());
                g.Children.Add(new ShellNumericTextBox());
                g.Children.Add(new ShellToggleButton());
                g.Children.Add(new QuickPickerGroup());
                g.Children.Add(new ShellExpander());
                // Show builds the native window, and UpdateLayout then synchronously measures and
                // arranges all children before Close discards everything.
                ww.Show();
                ww.UpdateLayout();
                ww.Close();
                return true;
            }
        }
    }
}
