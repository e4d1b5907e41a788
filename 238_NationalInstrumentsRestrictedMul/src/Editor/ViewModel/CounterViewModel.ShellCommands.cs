using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Shell;
// ReSharper disable InconsistentNaming

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// View model for the Counters.
    /// </summary>
    public partial class CounterViewModel 
    {
        #region Show Reset Terminal

        // <summary>
        // Gets a value indicating whether to show the reset terminal.
        // </summary>
        public static readonly ICommandEx ShowResetTerminalCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => OnShowResetTerminal(parameter, selection),
            (parameter, selection, host, site) => CanShowResetTerminal(parameter, selection))
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ShowResetTerminal"),
            LabelTitle = LocalizedStrings.CounterViewModel_ShowResetTerminal_Label,
            UIType = "checkBox"
        };
        #endregion

        #region Up - Down

        // <summary>
        // Gets a value indicating whether the counter counts up.
        // </summary>
        public static readonly ICommandEx ChangeDirectionToUpCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => OnChangeToUp(parameter, selection),
            (parameter, selection, host, site) => CanChangeToUp(parameter, selection))
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ChangeToUp"),
            LabelTitle = LocalizedStrings.CounterViewModel_ChangeToUp_Label,
            UIType = "toggle"
        };

        // <summary>
        // Gets a value indicating whether the counter counts down.
        // </summary>
        public static readonly ICommandEx ChangeDirectionToDownCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => OnChangeToDown(parameter, selection),
            (parameter, selection, host, site) => CanChangeToDown(parameter, selection))
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ChangeToDown"),
            LabelTitle = LocalizedStrings.CounterViewModel_ChangeToDown_Label,
            UIType = "toggle"
        };
        #endregion

        #region Word length
        // <summary>
        // Gets or sets the word length under 65 for the Counter.
        // </summary>
        public static readonly ICommandEx WordLengthCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => OnChangeWordLength(parameter, selection, site),
            (parameter, selection, host, site) => CanChangeWordLength(parameter, selection))
        {
            LabelTitle = LocalizedStrings.CounterViewModel_WordLength_Label,
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "WordLength")
        };
        #endregion

        #region Free-running - limited
        // <summary>
        // Gets a value indicating whether the counter is free-running.
        // </summary>
        public static readonly ICommandEx ChangeToFreeRunningCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => OnChangeToFreeRunning(parameter, selection),
            (parameter, selection, host, site) => CanChangeToFreeRunning(parameter, selection))
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ChangeToFreeRunning"),
            LabelTitle = LocalizedStrings.CounterViewModel_ChangeToFreeRunning_Label,
            UIType = "toggle"
        };

        // <summary>
        // Gets a value indicating whether the counter is limited.
        // </summary>
        public static readonly ICommandEx ChangeToLimitedCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => OnChangeToLimited(parameter, selection),
            (parameter, selection, host, site) => CanChangeToLimited(parameter, selection))
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ChangeToLimited"),
            LabelTitle = LocalizedStrings.CounterViewModel_ChangeToLimited_Label,
            UIType = "toggle"
        };
        #endregion

        #region Initial Value
        // <summary>
        // Gets the start count of the Counter (preload).
        // </summary>
        public static readonly ICommandEx InitialValueCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => OnChangeInitialValue(parameter, selection, site),
            (parameter, selection, host, site) => CanChangeInitialValue(parameter, selection))
        {
            LabelTitle = LocalizedStrings.CounterViewModel_InitialValue_Label,
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "InitialValue")
        };
        #endregion

        #region Limit Value
        // <summary>
        // Gets the stop count of the Counter.
        // </summary>
        public static readonly ICommandEx LimitValueCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => OnChangeLimitValue(parameter, selection, site),
            (parameter, selection, host, site) => CanChangeLimitValue(parameter, selection))
        {
            LabelTitle = LocalizedStrings.CounterViewModel_LimitValue_Label,
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "LimitValue")
        };
        #endregion

        #region Step Size
        // <summary>
        // Gets or sets the step size for the count of the Counter.
        // </summary>
        public static readonly ICommandEx StepSizeCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => OnChangeStepSize(parameter, selection),
            (parameter, selection, host, site) => CanChangeStepSize(parameter, selection))
        {
            LabelTitle = LocalizedStrings.CounterViewModel_StepSize_Label,
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "StepSize")
        };
        #endregion
    }
}
