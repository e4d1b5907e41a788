/*
 * Builds a modal dialog that asks the user to pick a Slow or Fast sample rate, with the given
 * fallback level checked at the start. The constructor stores the timing owner, the fallback level
 * and the affected modules, then fills each radio button's label from the timing owner. It also
 * writes messages naming the affected chassis devices and showing the Medium-level timing.
 * SelectedRate reads and writes the choice through a level-to-button map that is built on first
 * use. The OK command only closes the window, and the Closed handler then raises
 * DialogControlClosed and collapses the window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.View
{
    /// <summary>
    /// Display modal dialog to make a sample rate decision.
    /// </summary>
    public partial class RateChangeDialog
    {
        private Dictionary<SampleRateLevel, System.Windows.Controls.RadioButton> _buttonDictionary;
        private readonly ITimingOwner _timingOwner;
        private readonly SampleRateLevel _fallbackLevel;
        private readonly IList<DAQmxModuleModel> _affectedModules;

        internal RateChangeDialog(ITimingOwner timingOwner, SampleRateLevel fallbackLevel,
            IList<DAQmxModuleModel> affectedModules)
        {
            // InitializeComponent has to run first, because InitializeControls and
            // ButtonDictionary read the Slow, Fast, Message1, Message2, ShowAffected and Modules
            // controls it creates.
            InitializeComponent();
            _timingOwner = timingOwner;
            _fallbackLevel = fallbackLevel;
            _affectedModules = affectedModules;
            ResizeMode = System.Windows.ResizeMode.NoResize;
            ShowCloseButton = false;
            base.Title = LocalizedStrings.RateChangeRequiredTitle;
            OkButtonCommand = new ShellRelayCommand(OkHandler);
            Closed += ConfigurationWindowClosed;
            // This runs last because it reads the three fields assigned above.
            InitializeControls();
        }

        private Dictionary<SampleRateLevel, System.Windows.Controls.RadioButton> ButtonDictionary
        {
            get
            {
                // The map is built on first use rather than in a field initializer, because Slow
                // and Fast are still null until InitializeComponent has run. It holds only two
                // levels, so Medium has no button.
                return _buttonDictionary ?? (_buttonDictionary =
                    new Dictionary<SampleRateLevel, System.Windows.Controls.RadioButton>
                    {{SampleRateLevel.Slow, Slow}, {SampleRateLevel.Fast, Fast}});
            }
        }

        internal SampleRateLevel SelectedRate
        {
            // Returns the level of the first checked button. If neither button is checked,
            // FirstOrDefault gives a default pair, so the result is default(SampleRateLevel).
            get { return ButtonDictionary.FirstOrDefault(kvp => kvp.Value.IsChecked.Value).Key; }
            // Checks only the button whose level equals the value and unchecks the other. A level
            // with no button, such as Medium, leaves both unchecked.
            set { foreach (var kvp in ButtonDictionary) kvp.Value.IsChecked = kvp.Key == value; }
        }

        public ICommandEx OkButtonCommand { get; }

        public event EventHandler<EventArgs> DialogControlClosed;

        private void InitializeControls()
        {
            SelectedRate = _fallbackLevel;
            foreach (var kvp in ButtonDictionary)
                ((System.Windows.Controls.TextBlock)(kvp.Value.Content)).Text =
                    _timingOwner.GetTimingForLevel(kvp.Key).ForDisplay;
            // Distinct removes repeated chassis names, so three modules in two chassis A and B
            // give "A, B".
            string affectedModules = string.Join(", ", _affectedModules.Select(
                module => module.DAQmxChassisModelProxy.DeviceName).Distinct());
            Message1.Text = LocalizedStrings.RateChangeRequiredMessage1;
            Message2.Text = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.RateChangeRequiredMessage2,
                affectedModules, _timingOwner.GetTimingForLevel(SampleRateLevel.Medium).ForDisplay);
            List<string> affectedModulesList = _affectedModules
                .Select(module => module.DisplayNameWithChassis).ToList();
            // This count is the number of modules, not of distinct chassis, so the three-module
            // example shows 3.
            ShowAffected.Header = string.Format(CultureInfo.InvariantCulture,
                LocalizedStrings.RateChangeRequiredAffectedModules,
                affectedModulesList.Count);
            Modules.Text = string.Join(Environment.NewLine, affectedModulesList);
        }

        private void OkHandler(ICommandParameter parameter,
            NationalInstruments.Composition.ICompositionHost host,
            NationalInstruments.Shell.DocumentEditSite site)
        {
            Close();
        }

        private void ConfigurationWindowClosed(object sender, EventArgs e)
        {
            // Just in case this wasn't already wired up.
            DialogControlClosed?.Invoke(sender, e);

            Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
