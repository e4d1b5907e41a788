/*
 * Static readonly fields hold the command objects, choice parameters, format identifiers and
 * default time formatters that the graph scale handlers share. Each field can be assigned only
 * during type initialization, so its value is then fixed for the process and shared by every
 * graph, axis and document. If that initialization throws, every later use of the class fails with
 * a TypeInitializationException. Public commands can be placed into panes, as
 * AddAxisDisplayTypeContent does with SetDisplayFormatCommand, while the private parameters and
 * identifiers stay inside the class.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// The fields of the graph scale commands: the static constructor (GraphScaleCommands.Constructor.cs) builds each
    /// command, choice parameter and formatter once; the scale, axis and color scale view models read them.
    /// </summary>
    public static partial class GraphScaleCommands
    {
        private static readonly string _uniqueIdPrefix;
        public static readonly ICommandEx SetAxisLabelCommand;
        /// <summary>
        /// The choice behind SetAxisMappingCommandInstance: SetAxisMapping acts only when the
        /// chosen value is a RangeScaleKind, and CanSetAxisMapping sets it to null when the
        /// selected Cartesian axes disagree or none is selected.
        /// </summary>
        private static readonly ChoiceCommandParameter AxisMappingCommandParameter;
        public static readonly ICommandEx SetAxisMappingCommandInstance;
        /// <summary>
        /// Checkable: CanInvertScale enables it only when every selected Cartesian axis reports
        /// CanInvert, and InvertScale skips any axis that does not.
        /// </summary>
        public static readonly ICommandEx InvertScaleCommand;
        public static readonly ICommandEx CartesianAxisRangeMinimumCommand;
        public static readonly ICommandEx CartesianAxisRangeMaximumCommand;
        public static readonly ICommandEx PolarAxisRadiusCommand;
        private static readonly ChoiceCommandParameterChoice[] AdjusterFitChoices;
        private static readonly ChoiceCommandParameterChoice GrowOnlyAutoScaleCommandParameterChoice;
        private static readonly ChoiceCommandParameterChoice NoneAutoScaleCommandParameterChoice;
        public static readonly ICommandEx SetAxisAutoScaleCommand;
        public static readonly NationalInstruments.PanelCommon.Design.EditTimeValueFormatterCommand EditTimeValueFormatCommand;
        /// <summary>
        /// This is the only argument in which CreateFormatter's automatic formatter differs from
        /// its decimal one, since both use the same prefix and numeric format and decimal passes
        /// string.Empty here.
        /// </summary>
        public static readonly string AutomaticShortFormat;
        private static readonly string RelativeSecondsFormatIdentifier;
        private static readonly string SIFormatIdentifier;
        private static readonly string AbsoluteTimeFormatIdentifier;
        private static readonly string RelativeTimeFormatIdentifier;
        /// <summary>
        /// CreateFormatter returns this very instance for AbsoluteTime, so every axis switched to
        /// absolute time starts from one shared object and loses whatever numeric format it had.
        /// </summary>
        public static readonly SMTimeValueFormatter DefaultAbsoluteTimeFormatter;
        /// <summary>
        /// Returned the same way for RelativeTime; the axis's previous numeric format is likewise
        /// not carried over.
        /// </summary>
        public static readonly SMTimeValueFormatter DefaultRelativeTimeFormatter;
        private static readonly ChoiceCommandParameter ScaleLabelsCommandParameter;
        public static readonly ICommandEx ScaleLabelsCommandInstance;
        private static readonly ChoiceCommandParameter ScaleTickMarksCommandParameter;
        public static readonly ICommandEx ScaleTickMarksCommandInstance;
        /// <summary>
        /// CanSetDisplayDigits shows it only while the selection is non-empty and every element is
        /// an axis whose labels are not time formatted, so one non-axis element hides it.
        /// </summary>
        public static readonly ICommandEx SetDisplayDigitsCommand;
        /// <summary>
        /// Its chosen value is a DigitDisplayType, or null when the selected axes mix G and F
        /// formats; switching keeps each axis's own digit count.
        /// </summary>
        public static readonly ICommandEx SetAxisDigitTypeCommand;
        /// <summary>
        /// The value goes through Convert.ToInt32, so 3 on an axis formatted G6 gives G3; a null
        /// value leaves the axes unchanged.
        /// </summary>
        public static readonly ICommandEx SetAxisDigitCountCommand;
        private static readonly ChoiceCommandParameter SetPolarAxisFormatCommandParameter;
        private static readonly ChoiceCommandParameter SetAxisFormatCommandParameter;
        /// <summary>
        /// A choice of GraphDisplayFormat; the shown choice is null when the selected axes
        /// disagree, when an axis has no major divisions, or when its formatter matches no known
        /// kind.
        /// </summary>
        public static readonly ICommandEx SetDisplayFormatCommand;
        public static readonly ICommandEx SetPolarDisplayFormatCommand;
        /// <summary>
        /// A checkable counterpart of one display format choice: it is checked only while every
        /// selected axis already shows that format, and executing it takes the same path as
        /// SetDisplayFormatCommand.
        /// </summary>
        public static readonly ICommandEx SetDisplayTypeDecimalCommand;
        public static readonly ICommandEx SetDisplayTypeSINotationCommand;
        public static readonly ICommandEx SetDisplayTypeAbsoluteTimeCommand;
        public static readonly ICommandEx SetDisplayTypeRelativeTimeCommand;
        /// <summary>
        /// The horizontal and vertical location commands each apply only while every selected
        /// Cartesian axis has the matching orientation, so a selection that mixes orientations
        /// disables both.
        /// </summary>
        private static readonly ChoiceCommandParameter HorizontalAxisLocationCommandParameter;
        private static readonly ChoiceCommandParameter VerticalAxisLocationCommandParameter;
        public static readonly ICommandEx HorizontalAxisLocationCommand;
        public static readonly ICommandEx VerticalAxisLocationCommand;
        /// <summary>
        /// Because All is true on an empty list, its checked state is true with nothing selected,
        /// but CanSetAxisVisibility then returns false.
        /// </summary>
        public static readonly ICommandEx SetAxisVisibilityCommand;
        public static readonly ICommandEx SetGridVisibilityCommand;
        public static readonly ICommandEx SetAxisLabelVisibilityCommand;
        public static readonly ICommandEx ScaleLimitsGroupCommand;
        public static readonly ICommandEx AxisUpperLimitGroupCommand;
        public static readonly ICommandEx AxisLowerLimitGroupCommand;
        public static readonly ICommandEx SetAxisUpperLimitEnabledCommand;
        public static readonly ICommandEx SetAxisLowerLimitEnabledCommand;
        public static readonly ICommandEx SetAxisUpperLimitFillCommand;
        public static readonly ICommandEx SetAxisLowerLimitFillCommand;
        public static readonly ICommandEx SetAxisUpperLimitStrokeCommand;
        public static readonly ICommandEx SetAxisLowerLimitStrokeCommand;
        private static readonly ChoiceCommandParameter AxisLimitStrokeStyleCommandParameter;
        public static readonly ICommandEx SetAxisUpperLimitStrokeStyleCommand;
        public static readonly ICommandEx SetAxisLowerLimitStrokeStyleCommand;
        private static readonly ChoiceCommandParameter AxisLimitStrokeWidthCommandParameter;
        public static readonly ICommandEx SetAxisUpperLimitStrokeWidthCommand;
        public static readonly ICommandEx SetAxisLowerLimitStrokeWidthCommand;
        public static readonly ICommandEx SetAxisUpperLimitOpacityCommand;
        public static readonly ICommandEx SetAxisLowerLimitOpacityCommand;
        public static readonly ICommandEx SetAxisUpperLimitValueCommand;
        public static readonly ICommandEx SetAxisLowerLimitValueCommand;
        public static readonly ICommandEx ColorScalePropertyGridTabCommand;
        public static readonly ICommandEx ColorScaleGroupCommand;
        public static readonly ICommandEx ColorScaleMarkerThemeCoolCommand;
        public static readonly ICommandEx ColorScaleMarkerThemeWarmCommand;
        private static readonly System.Collections.Generic.Dictionary<ICommandEx, object> ColorScaleMarkerThemeCommandParameters;
        public static readonly ICommandEx ColorScaleAddMarkerCommand;
        public static readonly ICommandEx ColorScaleDeleteMarkerCommand;
        public static readonly ICommandEx ColorScaleLowColorCommand;
        public static readonly ICommandEx ColorScaleHighColorCommand;
        public static readonly ICommandEx ColorScaleFontSizeCommand;
        public static readonly ICommandEx ColorScaleFontFamilyCommand;
        public static readonly ICommandEx ColorScaleFontStyleCommand;
        public static readonly ICommandEx InvertPolarAngularScaleCommand;
        public static readonly ICommandEx SetPolarAngularAxisDivisionsCommand;
        public static readonly ICommandEx SetPolarAngularAxisDivisions4Command;
        public static readonly ICommandEx SetPolarAngularAxisDivisions8Command;
        public static readonly ICommandEx SetPolarAngularAxisDivisions12Command;
        public static readonly ICommandEx SetPolarAngularAxisFormatDegreesCommand;
        public static readonly ICommandEx SetPolarAngularAxisFormatRadiansCommand;
        public static readonly ICommandEx SetPolarAngularAxisFormatCommand;
        public static readonly ICommandEx ScaleColorCommand;
        public static readonly ICommandEx MinorGridLinesColorCommand;
        public static readonly ICommandEx MajorGridLinesColorCommand;
    }
}
