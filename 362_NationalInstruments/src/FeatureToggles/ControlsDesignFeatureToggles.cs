using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Provides feature toggles that can be modified using regedit.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(GridLineColorCommands, CodeReadiness.Release)]
    [ExposeFeatureToggle(UserConfigurableThemeColors, CodeReadiness.Release)]
    [ExposeFeatureToggle(NumericPointerUserConfigurableThemeColors, CodeReadiness.Release)]
    [ExposeFeatureToggle(RadioButtonTextColor, CodeReadiness.Release)]
    [ExposeFeatureToggle(IndeterminateProgressBarCommand, CodeReadiness.Beta)]
    [ExposeFeatureToggle(TimeStampTextBoxForAxisMinMaxValue, CodeReadiness.Dev)]
    [ExposeFeatureToggle(SaveControlStyle, CodeReadiness.Preview)]
    [ExposeFeatureToggle(TabControlColorCommands, CodeReadiness.Release)]
    [ExposeFeatureToggle(NumericTables, CodeReadiness.Release)]
    public sealed class ControlsDesignFeatureToggles : FeatureTogglesProvider<ControlsDesignFeatureToggles>
    {
        /// <summary>
        /// Every toggle name shares this prefix, so each registered key reads as
        /// "Controls.LabVIEW.Design.FeatureToggle." followed by the feature name.
        /// </summary>
        private const string FeaturePrefix = "Controls.LabVIEW.Design.FeatureToggle.";

        /// <summary>
        /// Feature toggle name that adds gridline color commands to designer.
        /// </summary>
        public const string GridLineColorCommands = FeaturePrefix + "GridLineColorCommands";

        /// <summary>
        /// Feature toggle name that replaces the color commands with user configurable theme colors.
        /// </summary>
        public const string UserConfigurableThemeColors = FeaturePrefix + "UserConfigurableThemeColors";

        /// <summary>
        /// Feature toggle name that replaces the color commands of numeric pointer with user configurable theme colors.
        /// </summary>
        public const string NumericPointerUserConfigurableThemeColors = FeaturePrefix + "NumericPointerUserConfigurableThemeColors";

        /// <summary>
        /// Feature toggle name that determines is the text color and text color reset option available on radio button.
        /// </summary>
        public const string RadioButtonTextColor = FeaturePrefix + "RadioButtonTextColor";

        /// <summary>
        /// Feature toggle name that determines if the timestamp text box is available for axis min and max range values.
        /// </summary>
        public const string TimeStampTextBoxForAxisMinMaxValue = FeaturePrefix + "TimeStampTextBoxForAxisMinMaxValue";

        /// <summary>
        /// Feature toggle name that adds tab control and tab control items color cmmands to designer.
        /// </summary>
        public const string TabControlColorCommands = FeaturePrefix + "TabControlColorCommands";

        /// <summary>
        /// Feature toggle name that adds numeric tables and commands to designer.
        /// </summary>
        public const string NumericTables = FeaturePrefix + "NumericTables";

        /// <summary>
        /// Feature toggle name that toggles save control style functionality for all Controls.
        /// </summary>
        public const string SaveControlStyle = FeaturePrefix + "SaveControlStyle";

        /// <summary>
        /// Feature toggle name that toggles availablitiy of the Indeterminate Progress Bar command.
        /// </summary>
        public const string IndeterminateProgressBarCommand = FeaturePrefix + "IndeterminateProgressBarCommand";

        /// <summary>
        /// One cache per toggle. Each name passed here must match a name in an ExposeFeatureToggle
        /// attribute on the class, or the property will read a toggle that was never exposed.
        /// </summary>
        private static readonly FeatureToggleValueCache _gridLineColorCommands = CreateFeatureToggleValueCache(GridLineColorCommands);
        private static readonly FeatureToggleValueCache _userConfigurableThemeColors = CreateFeatureToggleValueCache(UserConfigurableThemeColors);
        private static readonly FeatureToggleValueCache _numericPointerUserConfigurableThemeColors = CreateFeatureToggleValueCache(NumericPointerUserConfigurableThemeColors);
        private static readonly FeatureToggleValueCache _radioButtonTextColor = CreateFeatureToggleValueCache(RadioButtonTextColor);
        /// <summary>
        /// This toggle is exposed at Dev readiness, below the Beta and Preview levels used by the
        /// others.
        /// </summary>
        private static readonly FeatureToggleValueCache _timeStampTextBoxForAxisMinMaxValue = CreateFeatureToggleValueCache(TimeStampTextBoxForAxisMinMaxValue);
        private static readonly FeatureToggleValueCache _tabControlColorCommands = CreateFeatureToggleValueCache(TabControlColorCommands);
        private static readonly FeatureToggleValueCache _numericTables = CreateFeatureToggleValueCache(NumericTables);
        private static readonly FeatureToggleValueCache _saveControlStyle = CreateFeatureToggleValueCache(SaveControlStyle);
        private static readonly FeatureToggleValueCache _indeterminateProgressBarCommand = CreateFeatureToggleValueCache(IndeterminateProgressBarCommand);

        /// <summary>
        /// Determines if gridline color commands are available to the designer.
        /// </summary>
        public static bool AreGridLineColorCommandsEnabled { get { return _gridLineColorCommands.IsEnabled; } }

        /// <summary>
        /// Determines if user configurable theme colors commands are available to the designer.
        /// </summary>
        public static bool AreUserConfigurableThemeColorsEnabled
        {
            get { return _userConfigurableThemeColors.IsEnabled; }
        }

        /// <summary>
        /// Determines if numeric pointer user configurable theme colors commands are available to the designer.
        /// </summary>
        public static bool AreNumericPointerUserConfigurableThemeColorsEnabled { get { return _numericPointerUserConfigurableThemeColors.IsEnabled; } }

        /// <summary>
        /// Determines if the text color and text color reset options are available on the radio button.
        /// </summary>
        public static bool IsRadioButtonTextColorEnabled { get { return _radioButtonTextColor.IsEnabled; } }

        /// <summary>
        /// Determines if timestamp text box is available for axis min and max range values.
        /// </summary>
        public static bool IsTimeStampTextBoxForAxisMinMaxValueEnabled { get { return _timeStampTextBoxForAxisMinMaxValue.IsEnabled; } }

        /// <summary>
        /// Determines if tab control and tab control items color commands are available to the designer.
        /// </summary>
        public static bool AreTabControlColorCommandsEnabled { get { return _tabControlColorCommands.IsEnabled; } }

        /// <summary>
        /// Determines if the numeric tables are available to the design palette.
        /// </summary>
        public static bool AreNumericTablesEnabled { get { return _numericTables.IsEnabled; } }

        /// <summary>
        /// Determines if saving control style is available in designer for all Controls.
        /// </summary>
        public static bool IsSaveControlStyleEnabled { get { return _saveControlStyle.IsEnabled; } }

        /// <summary>
        /// Determines the availability of the Indeterminate Progress Bar command in the designer.
        /// </summary>
        public static bool IsIndeterminateProgressBarCommandEnabled { get {return _indeterminateProgressBarCommand.IsEnabled;} }
    }
}
