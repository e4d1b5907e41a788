/*
 * Declares the XAML-named elements of the auto layout preferences page as internal fields of the
 * partial AutoLayoutOptionsControl, which its code-behind reads from and fills in.
 */
using System.Windows.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    public partial class AutoLayoutOptionsControl : UserControl
    {
        internal StackPanel _diagramCleanupPanel;
        internal StackPanel _interactiveAutoLayoutOptions;
        internal CheckBox _autoAlignConstantsEnabled;
        /// <summary>
        /// Enabled only while _autoAlignConstantsEnabled is checked.
        /// </summary>
        internal StackPanel _autoAlignOptions;
        internal CheckBox _autoMoveConnectedNodes;
        internal Controls.Shell.DialogNumericTextBoxSingle _constantAlignAllowedX;
        internal Controls.Shell.DialogNumericTextBoxSingle _constantAlignAllowedY;
        /// <summary>
        /// Its value is committed as the minimal-nudge free radius, the same setting that
        /// _freeRadiusMinimalNudge displays.
        /// </summary>
        internal Controls.Shell.DialogNumericTextBoxSingle _minimumDistanceBetweenNodes;
        internal CheckBox _autoPlaceNodesToAvoidOverlapsEnabled;
        /// <summary>
        /// The selected readable name decides which layouter panel is shown and which options a
        /// reset affects.
        /// </summary>
        internal Controls.Shell.ShellComboBox _autoLayouterToUse;
        internal StackPanel _forceDirectedPanel;
        internal StackPanel _fdOptionsPanel;
        internal Controls.Shell.DialogNumericTextBoxSingle _freeRadiusFD;
        /// <summary>
        /// An integer box, unlike the other numeric boxes.
        /// </summary>
        internal Controls.Shell.DialogNumericTextBoxInt32 _iterationsCountFD;
        internal Controls.Shell.DialogNumericTextBoxSingle _maxDisplacementFD;
        internal Controls.Shell.DialogNumericTextBoxSingle _magnitudeOfDisplacementFD;
        internal StackPanel _minimalNudgePanel;
        internal StackPanel _minimalNudgeOptionsPanel;
        internal Controls.Shell.DialogNumericTextBoxSingle _freeRadiusMinimalNudge;
    }
}
