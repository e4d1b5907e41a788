/*
 * Converts a classic standard Boolean front-panel object into one of four newer Boolean control
 * models: LED, switch, button or check box. CreateControlAsync chooses the model from the object's
 * style, and falls back to the base conversion when the style has no mapping.
 * ConfigureControlAsync then copies the text, mechanical action, switch size and foreground onto
 * the model. Wherever the old object used a setting the new model cannot show, such as a
 * non-default on or off color, text color, centre lock, multiple strings or an unsupported
 * mechanical action, it logs a message to the context's error log. When parsing finishes with no
 * style set, OnBinaryParsingFinished recovers a style by matching the button's cosmetic resource
 * IDs against a fixed table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.SourceModel;
using LVFontView = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View.CurrentGenFontView;
namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Bound to the StdBool class ID. Its parts are looked up through FindPart by part ID: the
    /// text, the button cosmetic and the glyph.
    /// </summary>
    [ClassID(ClassID.StdBool)]
    public class StdBool : DataDisplay
    {
        // Make sure to keep these in sync with the STD Checkbox defaults.
        private const float VerticalSwitchWidth = 34;
        private const float HorizontalSwitchHeight = 28;

        // Text
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "This matches our C++ part name")]
        public MultiLabel? Text { get => FindPart(PartID.BoolText) as MultiLabel; }

        // BooleanButton
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "This matches our C++ part name")]
        public BaseMultiCosmetic? BooleanButton { get => FindPart(PartID.BoolButt) as BaseMultiCosmetic; }

        // Glyph
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "This matches our C++ part name")]
        public BigMultiCosmetic? BooleanGlyph { get => FindPart(PartID.BoolGlyph) as BigMultiCosmetic; }

        /// <summary>
        /// Read from the MinButSize heap tag as a point value.
        /// </summary>
        [HeapTagName(HeapTagName.MinButSize)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Point)]
        public System.Drawing.Point MinimumButtonSize { get; set; }

        /// <summary>
        /// The three mechanical-action settings live in general object flag bits whose mask names
        /// do not match their meaning; GetMechanicalAction combines UntilRelease, OnRelease and
        /// Latch into a single action.
        /// </summary>
        public bool UntilRelease { get => GetFlag(BasicObjectFlag.GrpLockedMask); set => SetFlag(BasicObjectFlag.GrpLockedMask, value); }

        public bool OnRelease { get => GetFlag(BasicObjectFlag.GrpIndependentObjectsMask); set => SetFlag(BasicObjectFlag.GrpIndependentObjectsMask, value); }

        public bool Latch { get => GetFlag(BasicObjectFlag.GrpSelfDispMask); set => SetFlag(BasicObjectFlag.GrpSelfDispMask, value); }

        /// <summary>
        /// Takes the alignment from the text part's mode when a text part exists, otherwise from
        /// the base class.
        /// </summary>
        internal override SMTextAlignment TextAlignment
        {
            get
            {
                return this.Text != null ? this.Text.Text.Mode.GetTextAlignment() : base.TextAlignment;
            }
        }

        // See table 'stdbool_appearance' in 'code2/lv284/labview/ccode/main/runtime/vi/settings.cpp'
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            // The Requires checks state the preconditions; Assume then tells the static checker
            // that controlContext is non-null before it is dereferenced.
            Contract.Requires(context != null, $"{nameof(context)} is null!");
            Contract.Requires(controlContext != null, $"{nameof(controlContext)} is null!");
            Contract.Assume(controlContext != null);
            ValriTor boolType = controlContext.ControlDataType;
            // Returns null for styles with no newer model, which sends the conversion down the
            // base path below.
            BooleanControlModel? booleanControlModel = CreateBooleanModel(this, context, boolType);
            if (booleanControlModel != null)
            {
                // Repeats the null check for the static checker so the result can be wrapped
                // without a warning.
                Contract.Assume(booleanControlModel != null);
                return Task.FromResult(new ControlCreationResult(booleanControlModel));
            }
            // Fallback for unmapped styles, such as the flat buttons or the default case of
            // CreateBooleanModel.
            return base.CreateControlAsync(context, controlContext);
        }

        internal override void OnBinaryParsingFinished()
        {
            base.OnBinaryParsingFinished();
            // Without an annex there is nowhere to record a recovered style, so recovery is
            // skipped.
            if (Annex == null)
            {
                return;
            }
            VIObjectStyle existingStyle = this.Style;
            // Recovery runs only when no style was parsed, so a style already read from the binary
            // is never overwritten.
            if (existingStyle == VIObjectStyle.None && TryGetBooleanStyle(this, out existingStyle))
            {
                // Stores the matched style in the annex resource ID as a short.
                Annex!.ResourceID = (short)existingStyle;
            }
        }

        /// <summary>
        /// Keys are the resource IDs of the button cosmetic's table entries, in table order; every
        /// key has exactly four entries. The dictionary is built on first use, and the Lazy flag
        /// true makes that build thread-safe.
        /// </summary>
        private static readonly Lazy<Dictionary<int[], VIObjectStyle>> BooleanCosmeticResourceIdDictionary = new Lazy<Dictionary<int[], VIObjectStyle>>(() =>
        {
            // Needs the custom comparer because int arrays compare by reference by default, which
            // would make every lookup with a freshly built array fail.
            var dictionary = new Dictionary<int[], VIObjectStyle>(new ArrayEqualityComparer())
            {
                {new[] {-404, -404, -404, -404}, VIObjectStyle.RoundLED},
                {new[] {-441, -441, -441, -441}, VIObjectStyle.SquareLED},
                {new[] {-84, -85, -84, -85}, VIObjectStyle.RoundLight},
                {new[] {-407, -407, -407, -407}, VIObjectStyle.PushButton},
                {new[] {-435, -436, -435, -436}, VIObjectStyle.Rocker},
                {new[] {-545, -546, -545, -546}, VIObjectStyle.VerticalRocker},
                {new[] {-457, -456, -530, -530}, VIObjectStyle.HorizontalToggleSwitch1},
                {new[] {-416, -415, -530, -530}, VIObjectStyle.VerticalToggleSwitch},
                {new[] {-439, -439, -439, -439}, VIObjectStyle.SlideSwitch},
                {new[] {-552, -552, -552, -552}, VIObjectStyle.VerticalSlideSwitch},
                {new[] {-535, -536, -535, -536}, VIObjectStyle.OKButton}
            };
            return dictionary;
        }, true);

        /// <summary>
        /// Gives int arrays value equality so they can serve as dictionary keys.
        /// </summary>
        private class ArrayEqualityComparer : IEqualityComparer<int[]>
        {
            public bool Equals(int[]? x, int[]? y)
            {
                // Order matters here: two arrays are equal only with the same length and the same
                // elements in the same positions.
                return x.SequenceEqual(y);
            }

            /// <summary>
            /// XORs the element hashes, and an int hashes to its own value. The result ignores
            /// order, and equal values cancel in pairs: {-404,-404,-404,-404} hashes to 0, and
            /// {-457,-456,-530,-530} hashes to -457 ^ -456, which is 15.
            /// </summary>
            public int GetHashCode(int[]? obj)
            {
                int result = 0;
                foreach (var value in obj)
                {
                    result = result ^ value.GetHashCode();
                }
                return result;
            }
        }

        /// <summary>
        /// Returns false with style None when the button part is not a BigMultiCosmetic or when its
        /// resource-ID sequence is not in the table.
        /// </summary>
        private static bool TryGetBooleanStyle(StdBool stdBool, out VIObjectStyle style)
        {
            style = VIObjectStyle.None;
            BigMultiCosmetic? glyph = stdBool.BooleanButton as BigMultiCosmetic;
            if (glyph == null)
                return false;
            // One ID per table entry, in order. A table with other than four entries can never
            // match, since every key has four IDs.
            var resourceIds = glyph.Table.Select(x => x.Image.ResourceID).ToArray();
            // For example, a table whose four images all have ID -404 matches RoundLED, while
            // {-85,-84,-85,-84} does not match RoundLight, because order counts.
            return BooleanCosmeticResourceIdDictionary.Value.TryGetValue(resourceIds, out style);
        }

        /// <summary>
        /// Create different boolean control types based on the different style attributes.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Architecture Approved: Big switch statement. We still want to break it up for readability.")]
        private BooleanControlModel? CreateBooleanModel(StdBool stdBool, BasicObjectConversionContext context, ValriTor boolType)
        {
            Contract.Requires(boolType != null, $"{nameof(boolType)} is null!");
            BooleanControlModel? booleanControlModel = null;
            // Each style group maps to one model factory; a null result tells CreateControlAsync
            // to use the base conversion.
            switch (stdBool.Style)
            {
                case VIObjectStyle.FlatRoundButton:
                case VIObjectStyle.FlatSquareButton:
                case VIObjectStyle.PlatformFlatSquareButton:
                case VIObjectStyle.NumericControl1:
                case VIObjectStyle.NumericControl1Indicator:
                case VIObjectStyle.VerticalFillSlide:
                // The flat and numeric-looking styles are listed next to default so that they
                // return null explicitly, like any style not named below.
                default:
                    booleanControlModel = null;
                    break;
                // Light and LED styles become LED models, with the shape taken from the style
                // name's round or square prefix.
                case VIObjectStyle.RoundLight:
                case VIObjectStyle.RoundPushButton:
                case VIObjectStyle.LEDButton:
                case VIObjectStyle.RoundPushButton2:
                case VIObjectStyle.RoundLED:
                case VIObjectStyle.RoundLED1:
                    booleanControlModel = CreateBooleanLedModel(LEDShape.Round);
                    break;
                case VIObjectStyle.SquareLight:
                case VIObjectStyle.SquarePushButton:
                case VIObjectStyle.SquarePushButton2:
                case VIObjectStyle.SquareLED:
                case VIObjectStyle.SquareLED1:
                    booleanControlModel = CreateBooleanLedModel(LEDShape.Square);
                    break;
                // Push buttons, rockers and slide switches are all converted to horizontal
                // switches, not to buttons.
                case VIObjectStyle.HorizontalSwitch:
                case VIObjectStyle.HorizontalToggleSwitch:
                case VIObjectStyle.HorizontalSlideSwitch:
                case VIObjectStyle.PushButton:
                case VIObjectStyle.Rocker:
                case VIObjectStyle.SlideSwitch:
                case VIObjectStyle.HorizontalToggleSwitch1:
                    booleanControlModel = CreateBooleanSwitchModel(SMOrientation.Horizontal);
                    break;
                case VIObjectStyle.VerticalSwitch:
                case VIObjectStyle.VerticalToggleSwitch1:
                case VIObjectStyle.VerticalSlideSwitch1:
                case VIObjectStyle.VerticalToggleSwitch:
                case VIObjectStyle.VerticalRocker:
                case VIObjectStyle.VerticalSlideSwitch:
                    booleanControlModel = CreateBooleanSwitchModel(SMOrientation.Vertical);
                    break;
                // Text, stop, system, OK and cancel styles become plain button models.
                case VIObjectStyle.RoundButton:
                case VIObjectStyle.SquareButton:
                case VIObjectStyle.LabeledRoundButton:
                case VIObjectStyle.LabeledSquareButton:
                case VIObjectStyle.LabeledRectangularButton:
                case VIObjectStyle.LabeledOblongButton:
                case VIObjectStyle.RoundStopButton:
                case VIObjectStyle.RectangularStopButton:
                case VIObjectStyle.SystemButton:
                case VIObjectStyle.SystemCancelButton:
                case VIObjectStyle.SystemStopButton:
                case VIObjectStyle.TextButton:
                case VIObjectStyle.StopButton:
                case VIObjectStyle.OKButton:
                case VIObjectStyle.CancelButton:
                    booleanControlModel = CreateBooleanButtonModel();
                    break;
                // Radio-button and check-box styles all become check-box models here.
                case VIObjectStyle.RoundRadioButton:
                case VIObjectStyle.SquareRadioButton:
                case VIObjectStyle.CheckBox:
                case VIObjectStyle.SystemCheckBox:
                case VIObjectStyle.SystemRadioButton:
                case VIObjectStyle.DlgCheckBox:
                    booleanControlModel = CreateBooleanCheckBoxModel();
                    break;
            }
            return booleanControlModel;
        }

        [SuppressMessage("Design", "LVL014:Method has no description comment", Justification = "This will be covered when W-8707412 is completed.")]
        private BooleanControlModel CreateBooleanCheckBoxModel()
        {
            return LVCheckBoxModel.Create(ElementCreateInfo.ForNew);
        }

        [SuppressMessage("Design", "LVL014:Method has no description comment", Justification = "This will be covered when W-8707412 is completed.")]
        private BooleanControlModel CreateBooleanButtonModel()
        {
            return BooleanButtonModel.Create(ElementCreateInfo.ForNew);
        }

        [SuppressMessage("Design", "LVL014:Method has no description comment", Justification = "This will be covered when W-8707412 is completed.")]
        private BooleanControlModel CreateBooleanSwitchModel(SMOrientation orientation)
        {
            BooleanSwitchModel booleanSwitchModel = BooleanSwitchModel.Create(ElementCreateInfo.ForNew);
            // Every converted switch gets the convex shape; only the orientation varies.
            booleanSwitchModel.Shape = SwitchShape.Convex;
            booleanSwitchModel.Orientation = orientation;
            return booleanSwitchModel;
        }

        [SuppressMessage("Design", "LVL014:Method has no description comment", Justification = "This will be covered when W-8707412 is completed.")]
        private BooleanLEDModel CreateBooleanLedModel(LEDShape shape)
        {
            BooleanLEDModel booleanLedModel = BooleanLEDModel.Create(ElementCreateInfo.ForNew);
            booleanLedModel.Shape = shape;
            return booleanLedModel;
        }

        /// <summary>
        /// Styles that keep their text centred by default; ConfigureCommonProperties logs a message
        /// when the object's centre lock differs from this.
        /// </summary>
        private bool StyleLocksTextByDefault(VIObjectStyle style)
        {
            return style == VIObjectStyle.OKButton
                || style == VIObjectStyle.CancelButton
                || style == VIObjectStyle.StopButton
                || style == VIObjectStyle.LabeledSquareButton
                || style == VIObjectStyle.LabeledRoundButton
                || style == VIObjectStyle.LabeledRectangularButton
                || style == VIObjectStyle.LabeledOblongButton
                || style == VIObjectStyle.SystemButton
                || style == VIObjectStyle.SystemCancelButton
                || style == VIObjectStyle.RectangularStopButton
                || style == VIObjectStyle.RoundStopButton;
        }

        /// <summary>
        /// True for every style except those listed; ConfigureCommonProperties compares it with
        /// whether the text buffer holds more than one string.
        /// </summary>
        private bool StyleHasMultipleStringsByDefault(VIObjectStyle style)
        {
            return style != VIObjectStyle.OKButton
                && style != VIObjectStyle.CancelButton
                && style != VIObjectStyle.StopButton
                && style != VIObjectStyle.SquareRadioButton
                && style != VIObjectStyle.RoundRadioButton
                && style != VIObjectStyle.SystemButton
                && style != VIObjectStyle.SystemCancelButton
                && style != VIObjectStyle.SystemCheckBox
                && style != VIObjectStyle.SystemRadioButton;
        }

        // See table 'stdbool_colors' in 'code2/lv284/labview/ccode/main/runtime/vi/settings.cpp'
        private Color GetDefaultColorForStyle(VIObjectStyle style, bool onColor)
        {
            // Default on or off color per style. ConfigureOnOffColor compares these defaults with
            // the object's actual colors, so a change here changes which objects get a warning.
            switch (style)
            {
                case VIObjectStyle.PushButton:
                case VIObjectStyle.TextButton:
                case VIObjectStyle.StopButton:
                case VIObjectStyle.OKButton:
                case VIObjectStyle.CancelButton:
                    return onColor ? Color.FromArgb(255, 150, 150, 150) : Color.FromArgb(255, 188, 188, 188);
                case VIObjectStyle.Rocker:
                case VIObjectStyle.VerticalToggleSwitch:
                case VIObjectStyle.HorizontalToggleSwitch1:
                case VIObjectStyle.VerticalRocker:
                    // These styles use one default for both the on and the off state.
                    return Color.FromArgb(255, 188, 188, 188);
                case VIObjectStyle.SquareLED1:
                case VIObjectStyle.RoundLED1:
                    return onColor ? Color.FromArgb(255, 100, 255, 0) : Color.FromArgb(255, 30, 75, 0);
                case VIObjectStyle.SlideSwitch:
                case VIObjectStyle.VerticalSlideSwitch:
                    return Color.FromArgb(255, 109, 109, 131);
                case VIObjectStyle.LEDButton:
                case VIObjectStyle.RoundLED:
                case VIObjectStyle.SquareLED:
                    return onColor ? Color.FromArgb(255, 255, 0, 0) : Color.FromArgb(255, 102, 0, 0);
                case VIObjectStyle.FlatRoundButton:
                case VIObjectStyle.FlatSquareButton:
                case VIObjectStyle.PlatformFlatSquareButton:
                    return onColor ? Color.FromArgb(255, 0, 0, 0) : Color.FromArgb(255, 255, 255, 255);
                case VIObjectStyle.RoundLight:
                case VIObjectStyle.SquareLight:
                    return onColor ? Color.FromArgb(255, 0, 255, 0) : Color.FromArgb(255, 0, 102, 0);
                case VIObjectStyle.RoundRadioButton:
                case VIObjectStyle.SquareRadioButton:
                case VIObjectStyle.CheckBox:
                    return Color.FromArgb(255, 255, 255, 255);
                case VIObjectStyle.VerticalSlideClassic:
                case VIObjectStyle.HorizontalSlideClassic:
                case VIObjectStyle.HorizontalSwitch:
                case VIObjectStyle.VerticalSwitch:
                case VIObjectStyle.HorizontalSlideSwitch:
                case VIObjectStyle.VerticalSlideSwitch1:
                    return Color.FromArgb(255, 127, 127, 127);
                case VIObjectStyle.SystemButton:
                case VIObjectStyle.SystemCancelButton:
                case VIObjectStyle.SystemCheckBox:
                case VIObjectStyle.SystemRadioButton:
                    // For the system styles, the on default has alpha zero.
                    return onColor ? Color.FromArgb(0, 0, 0, 0) : Color.FromArgb(255, 255, 255, 255);
                case VIObjectStyle.DlgCheckBox:
                    // Color.Empty is the on default for this style.
                    return onColor ? Color.Empty : Color.FromArgb(255, 255, 255, 255);
            }
            // Fallback for any style not listed, used for both the on and the off state.
            return Color.FromArgb(255, 179, 179, 179);
        }

        // See table 'stdbool_colors' in 'code2/lv284/labview/ccode/main/runtime/vi/settings.cpp'
        private Color GetDefaultTextColorForStyle(VIObjectStyle style)
        {
            // Default text color per style. System.Drawing.Color equality also compares whether a
            // color is named, so Color.Transparent does not equal an ARGB-built color with the
            // same channels.
            switch (style)
            {
                case VIObjectStyle.StopButton:
                case VIObjectStyle.RectangularStopButton:
                case VIObjectStyle.RoundStopButton:
                    return Color.FromArgb(255, 255, 0, 0);
                case VIObjectStyle.SystemButton:
                case VIObjectStyle.SystemCancelButton:
                case VIObjectStyle.SystemCheckBox:
                case VIObjectStyle.SystemRadioButton:
                    return Color.Transparent;
            }
            // Black is the default for every other style.
            return Color.FromArgb(255, 0, 0, 0);
        }

        // See table 'stdbool_on_colors' in 'code2/lv284/labview/ccode/main/runtime/vi/settings.cpp'
        private Color GetOnColor()
        {
            // Initial value, returned as the on color when the button part is neither cosmetic
            // type.
            Color onColor = Color.AliceBlue;
            BasicObject? buttonBasicObject = FindPart(PartID.BoolButt);
            BigMultiCosmetic? buttonBigCosmetic = buttonBasicObject is BigMultiCosmetic ? (BigMultiCosmetic?)buttonBasicObject : null;
            MultiCosmetic? buttonCosmetic = buttonBasicObject is MultiCosmetic ? (MultiCosmetic?)buttonBasicObject : null;
            // BigMultiCosmetic is tested before MultiCosmetic, so an object of both types takes
            // this branch.
            if (buttonBigCosmetic != null)
            {
                // With a one-entry table, the fore color is the on color; GetOffColor takes the
                // back color of the same entry.
                if (buttonBigCosmetic.Table.Count == 1)
                {
                    onColor = buttonBigCosmetic.Table[0].ForeColor;
                }
                else if (buttonBigCosmetic.Table.Count == 4)
                {
                    // With a four-entry table, the back color of entry 1 is the on color, and the
                    // back color of entry 0 is the off color.
                    onColor = buttonBigCosmetic.Table[1].BackColor;
                }
                else
                {
                    // For any other count the style default is returned, so ConfigureOnOffColor
                    // finds no difference and logs nothing.
                    onColor = GetDefaultColorForStyle(Style, true);
                }
            }
            else if (buttonCosmetic != null)
            {
                // A MultiCosmetic button keeps its on color in ForeColor and its off color in
                // BackColor.
                onColor = buttonCosmetic.ForeColor;
            }
            return onColor;
        }

        // See table 'stdbool_off_colors' in 'code2/lv284/labview/ccode/main/runtime/vi/settings.cpp'
        private Color GetOffColor()
        {
            // Mirrors GetOnColor, and must stay in step with it so that each table layout gives a
            // consistent on and off pair.
            Color offColor = Color.AliceBlue;
            BasicObject? buttonBasicObject = FindPart(PartID.BoolButt);
            BigMultiCosmetic? buttonBigCosmetic = buttonBasicObject is BigMultiCosmetic ? (BigMultiCosmetic?)buttonBasicObject : null;
            MultiCosmetic? buttonCosmetic = buttonBasicObject is MultiCosmetic ? (MultiCosmetic?)buttonBasicObject : null;
            if (buttonBigCosmetic != null)
            {
                if (buttonBigCosmetic.Table.Count == 1)
                {
                    offColor = buttonBigCosmetic.Table[0].BackColor;
                }
                else if (buttonBigCosmetic.Table.Count == 4)
                {
                    offColor = buttonBigCosmetic.Table[0].BackColor;
                }
                else
                {
                    // A table with neither one nor four entries falls back to the style default.
                    offColor = GetDefaultColorForStyle(Style, false);
                }
            }
            else if (buttonCosmetic != null)
            {
                offColor = buttonCosmetic.BackColor;
            }
            return offColor;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Design Approved: This myst enumerate all permutations of the properties appropriately")]
        private BooleanMechanicalAction GetMechanicalAction()
        {
            // Latch takes precedence, then OnRelease, then UntilRelease. For example, Latch true
            // with OnRelease false and UntilRelease true gives LatchUntilReleased; with all three
            // false the result is WhilePressed.
            if (Latch)
            {
                if (OnRelease)
                {
                    return BooleanMechanicalAction.LatchWhenReleased;
                }
                // UntilRelease counts only when OnRelease is false, since OnRelease returns first.
                return UntilRelease ? BooleanMechanicalAction.LatchUntilReleased : BooleanMechanicalAction.LatchWhenPressed;
            }
            if (OnRelease)
            {
                return BooleanMechanicalAction.ClickAndRelease;
            }
            // For a non-latching action, OnRelease alone gives ClickAndRelease, and UntilRelease
            // alone gives WhileRemainsDown.
            return UntilRelease ? BooleanMechanicalAction.WhileRemainsDown : BooleanMechanicalAction.WhilePressed;
        }

        /// <summary>
        /// Collapsed when there is no text part or the text part is hidden, otherwise Visible.
        /// </summary>
        private Visibility BooleanTextVisibility
        {
            get
            {
                if (Text == null)
                {
                    return Visibility.Collapsed;
                }
                return Text.Hidden ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        [SuppressMessage("Design", "LVL014:Method has no description comment", Justification = "This will be covered when W-8628474 is completed.")]
        private void ConfigureBooleanControlModelText(BooleanControlModel booleanControlModel)
        {
            var buttonModel = booleanControlModel as BooleanContentButtonModel;
            var switchModel = booleanControlModel as BooleanSwitchModel;

            // With no text part, every content string is emptied and the model takes its
            // visibility from BooleanTextVisibility, which is Collapsed in this case.
            if (Text == null)
            {
                booleanControlModel.Content = string.Empty;
                booleanControlModel.ContentVisibility = BooleanTextVisibility;
                if (buttonModel != null)
                {
                    buttonModel.FalseContent = string.Empty;
                    buttonModel.TrueContent = string.Empty;
                }
                if (switchModel != null)
                {
                    switchModel.FalseContentVisibility = BooleanTextVisibility;
                }
                return;
            }

            // Assumes the text buffer holds at least one string; the first string is the false, or
            // default, content.
            var falseContent = Text.Buffer[0];
            booleanControlModel.Content = falseContent;

            // A second string, when present, becomes the button's true content; any strings after
            // the second are not used.
            bool hasMultipleTextItems = Text.Buffer.Count > 1;
            if (buttonModel != null)
            {
                if (hasMultipleTextItems)
                {
                    buttonModel.TrueContent = Text.Buffer[1];
                }
                buttonModel.FalseContent = falseContent;
                // Reached only when the model is both a content button and a switch.
                if (switchModel != null)
                {
                    switchModel.FalseContentVisibility = BooleanTextVisibility;
                }
            }

            // Buttons and check boxes follow the text part's visibility; other models, such as
            // LEDs and switches, show content only when there are at least two strings.
            if ((booleanControlModel is BooleanButtonModel) || (booleanControlModel is LVCheckBoxModel))
            {
                booleanControlModel.ContentVisibility = BooleanTextVisibility;
            }
            else
            {
                booleanControlModel.ContentVisibility = hasMultipleTextItems ? BooleanTextVisibility : Visibility.Collapsed;
            }
        }

        [SuppressMessage("Design", "LVL014:Method has no description comment", Justification = "This will be covered when W-8628474 is completed.")]
        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            // Resumes on the captured context, so the model changes that follow run in the same
            // context as the caller.
            await base.ConfigureControlAsync(context, visualModel, controlContext).ConfigureAwait(true);

            var boolModel = visualModel as BooleanControlModel;
            if (boolModel == null)
            {
                return;
            }

            // Runs before the text configuration, which sets ContentVisibility again; the value
            // from ConfigureBooleanControlModelText is the one that remains.
            ConfigureCommonProperties(context, boolModel, controlContext);
            ConfigureBooleanControlModelText(boolModel);
            var mechAction = this.GetMechanicalAction();
            string controlName = this.Label.Text.Value;
            // The type tests run in order, and the first match wins. LEDs get only the color
            // check, and their mechanical action is not set here.
            if (boolModel is BooleanLEDModel)
            {
                this.ConfigureOnOffColor(context);
            }
            else if (boolModel is LVRadioButtonModel)
            {
                // The color check is skipped for the system radio style.
                if (Style != VIObjectStyle.SystemRadioButton)
                {
                    this.ConfigureOnOffColor(context);
                }

                // Any action other than ClickAndRelease is reported as unsupported; the model's
                // action is not set in this branch.
                if (mechAction != BooleanMechanicalAction.ClickAndRelease)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.MechanicalActionNotSupported(controlName, mechAction.ToLocalizedString(), ClassicNodeResources.SwitchWhenReleased));
                }
            }
            else
            {
                // Provides the model's mechanical-action setting for the non-LED, non-radio
                // branches below.
                IBooleanMechanicalActionProvider? mechActionProvider = boolModel.ToBindable().GetBooleanMechanicalActionProvider();
                var dataItemControlContext = controlContext as DataItemControlContext;
                // A latching Boolean on the connector pane is forced to ClickAndRelease, whatever
                // its model type, and the type-specific handling below is skipped.
                if (dataItemControlContext != null && dataItemControlContext.DataItem.IsOnConnectorPane && Latch)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.LatchedBooleanOnConnectorPaneNotSupported(Label.Text.Value,
                            mechAction.ToLocalizedString(), ClassicNodeResources.SwitchWhenReleased));
                    mechActionProvider.MechanicalAction = BooleanMechanicalAction.ClickAndRelease;
                    this.ConfigureOnOffColor(context);
                }
                else
                {
                    // A check box always ends up with ClickAndRelease; any other action is logged
                    // as unsupported first.
                    var checkbox = boolModel as LVCheckBoxModel;
                    if (checkbox != null)
                    {
                        if (mechAction != BooleanMechanicalAction.ClickAndRelease)
                        {
                            context.ErrorLog.LogMessage(ConversionMessageFactory.MechanicalActionNotSupported(controlName, mechAction.ToLocalizedString(), BooleanMechanicalAction.ClickAndRelease.ToLocalizedString()));
                        }
                        mechActionProvider.MechanicalAction = BooleanMechanicalAction.ClickAndRelease;

                        // The system check-box style skips both the color check and the foreground
                        // copy.
                        if (Style != VIObjectStyle.SystemCheckBox)
                        {
                            ConfigureOnOffColor(context);
                            ConfigureForeground(checkbox);
                        }
                    }
                    else if (boolModel is BooleanButtonModel)
                    {
                        // The color check is skipped for the two system button styles.
                        if (Style != VIObjectStyle.SystemButton && Style != VIObjectStyle.SystemCancelButton)
                        {
                            ConfigureOnOffColor(context);
                        }
                        // LatchUntilReleased is logged as unsupported and leaves the provider's
                        // action unchanged; every other action is copied across as it is.
                        if (mechAction == BooleanMechanicalAction.LatchUntilReleased)
                        {
                            context.ErrorLog.LogMessage(ConversionMessageFactory.MechanicalActionNotSupported(Label.Text.Value,
                                ClassicNodeResources.LatchUntilReleased, ClassicNodeResources.LatchWhenReleased));
                        }
                        else
                        {
                            mechActionProvider.MechanicalAction = mechAction;
                        }
                    }
                    else
                    {
                        var switchControl = boolModel as BooleanSwitchModel;
                        if (switchControl != null)
                        {
                            // Only the dimension across the switch is fixed; the other dimension
                            // is not changed here.
                            if (switchControl.Orientation == SMOrientation.Vertical)
                            {
                                switchControl.Width = StdBool.VerticalSwitchWidth;
                            }
                            else
                            {
                                switchControl.Height = StdBool.HorizontalSwitchHeight;
                            }
                            ConfigureOnOffColor(context);
                            ConfigureForeground(switchControl);
                            // LatchUntilReleased is replaced with ClickAndRelease; every other
                            // action is copied across as it is.
                            if (mechAction == BooleanMechanicalAction.LatchUntilReleased)
                            {
                                context.ErrorLog.LogMessage(ConversionMessageFactory.MechanicalActionNotSupported(Label.Text.Value,
                                    ClassicNodeResources.LatchUntilReleased, ClassicNodeResources.SwitchWhenReleased));
                                mechActionProvider.MechanicalAction = BooleanMechanicalAction.ClickAndRelease;
                            }
                            else
                            {
                                mechActionProvider.MechanicalAction = mechAction;
                            }
                        }
                    }
                }
            }
        }

        [SuppressMessage("Design", "LVL014:Method has no description comment", Justification = "This will be covered when W-8628474 is completed.")]
        private void ConfigureCommonProperties(BasicObjectConversionContext context, BooleanControlModel boolModel, IControlContext controlContext)
        {
            // The base FindPart result is used here, so visibility is set whenever a text part
            // exists, even one that is not a MultiLabel.
            var text = FindPart(PartID.BoolText);
            if (text != null)
            {
                var converter = new BooleanToVisibilityConverter();
                // Converts "text shown", the inverse of Hidden, through the WPF converter, giving
                // Visible or Collapsed.
                boolModel.ContentVisibility = (Visibility)converter.Convert(!text.Hidden, typeof(Visibility), null, System.Globalization.CultureInfo.CurrentCulture);
            }

            var multiLabel = text as MultiLabel;
            if (multiLabel != null)
            {
                // The checks below only log messages and do not change the model.
                bool lockedInCenter = StyleLocksTextByDefault(this.Style);
                bool hasMultipleString = StyleHasMultipleStringsByDefault(this.Style);
                if (multiLabel.LockedInCenter != lockedInCenter)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(this.Label.Text.Value, ClassicNodeResources.LockTextInCenter));
                }
                // Compares the actual string count, more than one or not, with the style's
                // default.
                if ((multiLabel.Buffer.Count > 1) != hasMultipleString)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(this.Label.Text.Value, ClassicNodeResources.MultipleStrings));
                }
                // A text color that differs from the style default is reported as unsupported;
                // nothing is logged when the font view cannot be created.
                var fontView = LVFontView.CreateFromText(multiLabel.Text, context.OldVirtualInstrument);
                if (fontView != null)
                {
                    Color color = fontView.Color;
                    Color defaultColor = GetDefaultTextColorForStyle(this.Style);
                    // Equality here is System.Drawing.Color equality, which also compares whether
                    // a color is named.
                    if (color != defaultColor)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(this.Label.Text.Value,
                        ClassicNodeResources.TextColor));
                    }
                }
            }
        }

        /// <summary>
        /// Logs only and does not copy colors to the model. The on and off states are checked
        /// separately, so either, both or neither may be reported.
        /// </summary>
        private void ConfigureOnOffColor(BasicObjectConversionContext context)
        {
            Color onColor = GetOnColor();
            Color defaultOnColor = GetDefaultColorForStyle(Style, true);

            Color offColor = GetOffColor();
            Color defaultOffColor = GetDefaultColorForStyle(Style, false);

            // When GetOnColor falls back to the style default, the two values are equal and
            // nothing is logged.
            if (onColor != defaultOnColor)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(Label.Text.Value, ClassicNodeResources.OnColor));
            }

            if (offColor != defaultOffColor)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(Label.Text.Value, ClassicNodeResources.OffColor));
            }
        }

        private void ConfigureForeground(BooleanControlModel booleanControlModel)
        {
            // Runs only when the text part exists and has exactly one font run; mixed runs leave
            // the model's foreground unchanged.
            if (Text?.Text.FontRuns.HasExactly(1) != true)
            {
                return;
            }

            var foreground = Text.Text.FontRuns[0].Color;
            // The run color is copied across unless its ARGB value equals this one integer, in
            // which case the model keeps its own foreground.
            if (foreground.ToArgb() != 2130706432)
            {
                booleanControlModel.Foreground = foreground.ToSMColor();
            }
        }

        /// <summary>
        /// Uses the button part's rectangle as the visible bounds when the button exists, otherwise
        /// the base bounds.
        /// </summary>
        protected override SMRect VisibleCurrentGenBounds
        {
            get
            {
                var boundsRelativeToContainer = BoundsRelativeToContainer;
                var button = FindPart(PartID.BoolButt) as Part;
                if (button != null)
                {
                    // The button's bounds are relative to the control, so they are offset by the
                    // control's container-relative position: control at (10,20) with button bounds
                    // (3,4,30,15) gives (13,24,30,15).
                    float x = boundsRelativeToContainer.X + button.Bounds.X;
                    float y = boundsRelativeToContainer.Y + button.Bounds.Y;
                    float width = button.Bounds.Width;
                    float height = button.Bounds.Height;
                    return new SMRect(x, y, width, height);
                }
                return base.VisibleCurrentGenBounds;
            }
        }
    }

    // StdBoolExtensions: built once, from StdBoolExtensions.cs (the mechanical actions 318 declares).
}
