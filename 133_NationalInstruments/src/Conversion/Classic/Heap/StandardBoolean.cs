/*
 * Converts a parsed classic boolean front-panel object into a current-generation boolean control
 * model. After binary parsing, OnBinaryParsingFinished fills in a missing style by matching the
 * image resource IDs of the button cosmetic against a lazily built table. CreateControlAsync then
 * picks an LED, switch, button or checkbox model from the style, and falls back to the base class
 * for styles it does not map. ConfigureControlAsync applies label text and visibility, derives a
 * mechanical action from three object flag bits, and sets it where the model allows. It also logs
 * a conversion message wherever lock-in-center, multiple strings, text color, on/off colors or the
 * mechanical action differ from the style's defaults or cannot be kept.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents StandardBoolean class
    /// </summary>
    [ClassID(ClassID.StdBoolean)]
    public class StandardBoolean : DataDisplay
    {
        /// <summary>
        /// The fixed width of the vertical switch and toggle or slide style controls
        /// </summary>
        private const float VerticalSwitchWidth = 34;

        /// <summary>
        /// The default heigth for the horizontal switch and toggle or slide style controls
        /// </summary>
        private const float HorizontalSwitchHeight = 28;

        /// <summary>
        /// Gets the Label for the Boolean.
        /// </summary>
        public MultiLabel Text
        {
            get
            {
                // FindPart looks the part up by ID, and the as cast yields null when the part is
                // absent or is not a MultiLabel. BooleanTextVisibility, ConfigureForeground and
                // ConfigureBooleanControlModelText test for that null before use.
                return FindPart(PartID.BooleanText) as MultiLabel;
            }
        }

        /// <summary>
        /// Gets the control for the Boolean.
        /// </summary>
        public BaseMultiCosmetic BooleanButton
        {
            get
            {
                // Null when there is no button part or it is not a BaseMultiCosmetic;
                // TryGetBooleanStyle narrows it further to BigMultiCosmetic.
                return FindPart(PartID.BooleanButton) as BaseMultiCosmetic;
            }
        }

        /// <summary>
        /// Gets the glyph for the Boolean.
        /// </summary>
        public BigMultiCosmetic BooleanGlyph
        {
            get
            {
                return FindPart(PartID.BoolGlyph) as BigMultiCosmetic;
            }
        }

        /// <summary>
        /// Gets or sets the MinimumButtonSize of boolean.
        /// </summary>
        [HeapTagName(HeapTagName.MinButSize)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Point)]
        public System.Drawing.Point MinimumButtonSize { get; set; }

        /// <summary>
        /// Gets or sets whether boolean is untilReleased.
        /// </summary>
        public bool UntilRelease
        {
            get
            {
                // The until-released setting is stored in the object flag bit named GrpLockedMask
                // rather than in a field of its own; GetMechanicalAction reads it.
                return GetFlag(BasicObjectFlag.GrpLockedMask);
            }

            set
            {
                SetFlag(BasicObjectFlag.GrpLockedMask, value);
            }
        }

        /// <summary>
        /// Gets or sets whether boolean is onRelease.
        /// </summary>
        public bool OnRelease
        {
            get
            {
                // The on-release setting is stored in the GrpIndependentObjectsMask bit; in
                // GetMechanicalAction it is tested before UntilRelease and so takes priority over
                // it.
                return GetFlag(BasicObjectFlag.GrpIndependentObjectsMask);
            }

            set
            {
                SetFlag(BasicObjectFlag.GrpIndependentObjectsMask, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether boolean is onLatch.
        /// </summary>
        public bool Latch
        {
            get
            {
                // Latch is stored in the GrpSelfDispMask bit and chooses between the latch and
                // switch families of mechanical actions.
                return GetFlag(BasicObjectFlag.GrpSelfDispMask);
            }

            set
            {
                SetFlag(BasicObjectFlag.GrpSelfDispMask, value);
            }
        }

        /// <inheritdoc/>
        internal override SMTextAlignment TextAlignment
        {
            get
            {
                // Uses the alignment of the label's text mode when a BooleanText part exists;
                // otherwise the inherited alignment applies.
                return (Text != null) ? Text.Text.Mode.GetTextAlignment() : base.TextAlignment;
            }
        }

        /// <inheritdoc/>
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            DataTypes.ValriTor typeOnBlockDiagram = controlContext.ControlDataType;
            // A null result means CreateBooleanModel has no mapping for the style, and the base
            // class builds the control instead.
            var booleanControlModel = CreateBooleanModel(this, context, typeOnBlockDiagram);

            if (booleanControlModel != null)
            {
                // The model is built synchronously, so it is wrapped in an already completed task.
                return Task.FromResult(new ControlCreationResult(booleanControlModel));
            }

            return base.CreateControlAsync(context, controlContext);
        }

        /// <inheritdoc/>
        internal override void OnBinaryParsingFinished()
        {
            // The base step runs before the style check below.
            base.OnBinaryParsingFinished();

            // If the annex is not null, create the style.
            if (Annex == null)
            {
                // Without an annex there is nowhere to store a derived style, so the style stays
                // as parsed.
                return;
            }

            // A style that is already set is kept. When the lookup below finds no match,
            // ResourceID is left unchanged.
            var currentStyle = Style;

            // If no style is set, look at the resource Ids to see if we can determine the style.
            if ((currentStyle == VIObjectStyle.None) && TryGetBooleanStyle(this, out currentStyle))
            {
                // Store the style in the ResourceID of the Annex.
                Annex.ResourceID = (short)currentStyle;
            }
        }

        /// <summary>
        /// Tries to determine the style of a boolean from the resource Ids of its button cosmetic.
        /// </summary>
        /// <param name="stdBoolean">Source boolean.</param>
        /// <param name="style">The style found, or None.</param>
        /// <returns>Whether a style was found.</returns>
        private static bool TryGetBooleanStyle(StandardBoolean stdBoolean, out VIObjectStyle style)
        {
            // The out parameter is set to None first, so every early return leaves it defined.
            style = VIObjectStyle.None;
            var bigCosmetic = stdBoolean.BooleanButton as BigMultiCosmetic;
            // Only a BigMultiCosmetic carries the table of sub-cosmetics whose image resource IDs
            // identify the style. Any other button type, or no button at all, gives no match.
            if (bigCosmetic == null)
            {
                return false;
            }

            // IDs are collected in table order, so a key must match in both order and length. For
            // example, four sub-cosmetics whose images all have ID -404 form the key {-404, -404,
            // -404, -404}, which maps to RoundLED. A three-entry table matches no key in the
            // dictionary.
            var resourceIds = bigCosmetic.Table.Select(subCosmetic => subCosmetic.Image.ResourceID).ToArray();
            // When no key matches, TryGetValue returns false and sets style to the default value,
            // which the caller treats as no style found.
            return BooleanCosmeticResourceIdDictionary.Value.TryGetValue(resourceIds, out style);
        }

        /// <summary>
        /// Creates a boolean control based on the style and type of the boolean.
        /// </summary>
        /// <param name="stdBoolean">Source boolean.</param>
        /// <param name="context">OldVirtualInstrument</param>
        /// <param name="booleanType">Type of the boolean.</param>
        /// <returns>BooleanButtonModel</returns>
        private BooleanControlModel CreateBooleanModel(StandardBoolean stdBoolean, BasicObjectConversionContext context, DataTypes.ValriTor booleanType)
        {
            // Groups the styles into four model kinds. Round and square light, LED and push-button
            // styles become LEDs of the matching shape. Horizontal and vertical styles become
            // rectangular switches, button styles become buttons, and radio and checkbox styles
            // become checkboxes.
            switch (stdBoolean.Style)
            {
                case VIObjectStyle.RoundLight:
                case VIObjectStyle.RoundPushButton:
                case VIObjectStyle.LEDButton:
                case VIObjectStyle.RoundPushButton2:
                case VIObjectStyle.RoundLED:
                case VIObjectStyle.RoundLED1:
                    BooleanLEDModel roundLedModel = this.CreateBooleanLedModel(LEDShape.Round);
                    return roundLedModel;

                case VIObjectStyle.SquareLight:
                case VIObjectStyle.SquarePushButton:
                case VIObjectStyle.SquarePushButton2:
                case VIObjectStyle.SquareLED:
                case VIObjectStyle.SquareLED1:
                    BooleanLEDModel squareLedModel = this.CreateBooleanLedModel(LEDShape.Square);
                    return squareLedModel;

                case VIObjectStyle.HorizontalSwitch:
                case VIObjectStyle.HorizontalToggleSwitch:
                case VIObjectStyle.HorizontalSlideSwitch:
                // PushButton, Rocker and SlideSwitch have no orientation in their names but are
                // converted as horizontal switches.
                case VIObjectStyle.PushButton:
                case VIObjectStyle.Rocker:
                case VIObjectStyle.SlideSwitch:
                case VIObjectStyle.HorizontalToggleSwitch1:
                    return this.CreateBooleanSwitchModel(SMOrientation.Horizontal);

                case VIObjectStyle.VerticalSwitch:
                case VIObjectStyle.VerticalToggleSwitch1:
                case VIObjectStyle.VerticalSlideSwitch1:
                case VIObjectStyle.VerticalToggleSwitch:
                case VIObjectStyle.VerticalRocker:
                case VIObjectStyle.VerticalSlideSwitch:
                    return this.CreateBooleanSwitchModel(SMOrientation.Vertical);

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
                    return this.CreateBooleanButtonModel();

                // Radio button styles are converted to the same LVCheckBoxModel as checkboxes.
                case VIObjectStyle.RoundRadioButton:
                case VIObjectStyle.SquareRadioButton:
                case VIObjectStyle.CheckBox:
                case VIObjectStyle.SystemCheckBox:
                case VIObjectStyle.SystemRadioButton:
                case VIObjectStyle.DlgCheckBox:
                    return this.CreateBooleanCheckBoxModel();

                // Styles not listed here, such as FlatRoundButton, return null, so
                // CreateControlAsync falls back to the base class.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Creates boolean checkbox model
        /// </summary>
        /// <returns>BooleanButtonModel</returns>
        private BooleanControlModel CreateBooleanCheckBoxModel()
        {
            // The model starts from new-element defaults; ConfigureControlAsync later sets its
            // text, visibility, mechanical action and foreground.
            var booleanCheckBoxModel = LVCheckBoxModel.Create(ElementCreateInfo.ForNew);
            return booleanCheckBoxModel;
        }

        /// <summary>
        /// Creates boolean button model
        /// </summary>
        /// <returns>BooleanButtonModel</returns>
        private BooleanControlModel CreateBooleanButtonModel()
        {
            var booleanButtonModel = BooleanButtonModel.Create(ElementCreateInfo.ForNew);
            return booleanButtonModel;
        }

        /// <summary>
        /// Creates boolean switch model
        /// </summary>
        /// <param name="orientation">switch orientation</param>
        /// <returns>BooleanSwitchModel</returns>
        private BooleanControlModel CreateBooleanSwitchModel(NationalInstruments.Core.SMOrientation orientation)
        {
            // Every switch is rectangular and only the orientation varies. ConfigureControlAsync
            // later uses that orientation to fix either the width or the height.
            var booleanSwitchModel = BooleanSwitchModel.Create(ElementCreateInfo.ForNew);
            booleanSwitchModel.Shape = SwitchShape.Rectangle;
            booleanSwitchModel.Orientation = orientation;
            return booleanSwitchModel;
        }

        /// <summary>
        /// Creates boolean LED model
        /// </summary>
        /// <param name="shape">Led shape</param>
        /// <returns>BooleanLEDModel</returns>
        private BooleanLEDModel CreateBooleanLedModel(LEDShape shape)
        {
            // LED models get only their shape here. ConfigureControlAsync compares their colors
            // with the defaults but does not apply them.
            var booleanLedModel = BooleanLEDModel.Create(ElementCreateInfo.ForNew);
            booleanLedModel.Shape = shape;
            return booleanLedModel;
        }

        /// <summary>
        /// A dictionary that makes it easy to find the style from a list of resource Ids.
        /// The dictionary is lazily evaluated to avoid complications with initialization order.
        /// </summary>
        private static readonly Lazy<Dictionary<int[], VIObjectStyle>> BooleanCosmeticResourceIdDictionary = new Lazy<Dictionary<int[], VIObjectStyle>>(() =>
        {
            // Int arrays compare by reference by default. ArrayEqualityComparer makes lookups
            // compare contents; without it, the array that TryGetBooleanStyle builds for each call
            // would never match a key.
            var dictionary = new Dictionary<int[], VIObjectStyle>(new ArrayEqualityComparer());

            // Each key lists the image resource IDs of the button's sub-cosmetics in table order.
            // Every key has four entries, the same table size that GetOnColor and GetOffColor
            // handle.
            dictionary.Add(new[] { -404, -404, -404, -404 }, VIObjectStyle.RoundLED);
            dictionary.Add(new[] { -441, -441, -441, -441 }, VIObjectStyle.SquareLED);
            dictionary.Add(new[] { -84, -85, -84, -85 }, VIObjectStyle.RoundLight);
            dictionary.Add(new[] { -407, -407, -407, -407 }, VIObjectStyle.PushButton);
            dictionary.Add(new[] { -435, -436, -435, -436 }, VIObjectStyle.Rocker);
            dictionary.Add(new[] { -545, -546, -545, -546 }, VIObjectStyle.VerticalRocker);
            dictionary.Add(new[] { -457, -456, -530, -530 }, VIObjectStyle.HorizontalToggleSwitch1);
            dictionary.Add(new[] { -416, -415, -530, -530 }, VIObjectStyle.VerticalToggleSwitch);
            dictionary.Add(new[] { -439, -439, -439, -439 }, VIObjectStyle.SlideSwitch);
            dictionary.Add(new[] { -552, -552, -552, -552 }, VIObjectStyle.VerticalSlideSwitch);
            dictionary.Add(new[] { -535, -536, -535, -536 }, VIObjectStyle.OKButton);
            return dictionary;
        });

        /// <summary>
        /// A simple custom equality comparer for array keys in the dictionary of resources -> styles.
        /// </summary>
        private class ArrayEqualityComparer : IEqualityComparer<int[]>
        {
            /// <summary>
            /// Two arrays are equal when they hold the same values in the same order; SequenceEqual
            /// also requires equal length.
            /// </summary>
            public bool Equals(int[] x, int[] y)
            {
                return x.SequenceEqual(y);
            }

            public int GetHashCode(int[] obj)
            {
                // The hash is the XOR of the element hashes, which ignores order and cancels equal
                // pairs: {-404, -404, -404, -404} hashes to 0, and so does any key made of two
                // matching pairs. Keys with the same hash are still told apart by Equals, which
                // compares the full sequence.
                var hash = 0;
                foreach (var i in obj)
                {
                    hash = hash ^ i.GetHashCode();
                }

                return hash;
            }
        }

        /// <summary>
        /// Returns whether or not a given VIObjectStyle has its text locked in the center by default.
        /// </summary>
        private bool StyleLocksTextByDefault(VIObjectStyle style)
        {
            // ConfigureCommonProperties calls this; a label whose LockedInCenter differs from the
            // value returned here triggers a LockTextInCenter warning.
            switch (style)
            {
                case VIObjectStyle.OKButton:
                case VIObjectStyle.CancelButton:
                case VIObjectStyle.StopButton:
                case VIObjectStyle.LabeledSquareButton:
                case VIObjectStyle.LabeledRoundButton:
                case VIObjectStyle.LabeledRectangularButton:
                case VIObjectStyle.LabeledOblongButton:
                case VIObjectStyle.SystemButton:
                case VIObjectStyle.SystemCancelButton:
                case VIObjectStyle.RectangularStopButton:
                case VIObjectStyle.RoundStopButton:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns whether or not a given VIObjectStyle has multiple strings by default
        /// </summary>
        private bool StyleHasMultipleStringsByDefault(VIObjectStyle style)
        {
            // ConfigureCommonProperties calls this. It warns about MultipleStrings when a label
            // has more than one buffer string and this returns false, or has a single string and
            // this returns true.
            switch (style)
            {
                case VIObjectStyle.OKButton:
                case VIObjectStyle.CancelButton:
                case VIObjectStyle.StopButton:
                case VIObjectStyle.SquareRadioButton:
                case VIObjectStyle.RoundRadioButton:
                case VIObjectStyle.SystemButton:
                case VIObjectStyle.SystemCancelButton:
                case VIObjectStyle.SystemCheckBox:
                case VIObjectStyle.SystemRadioButton:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns the default color for a style and on or off state
        /// </summary>
        private Color GetDefaultColorForStyle(VIObjectStyle style, bool onColor)
        {
            // ConfigureOnOffColor compares the cosmetic's actual colors against these values.
            // GetOnColor and GetOffColor also fall back to them for tables that hold neither one
            // nor four entries. Styles that return a single color use it for both the on and the
            // off state.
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
                    return Color.FromArgb(255, 188, 188, 188);
                case VIObjectStyle.RoundLED1:
                case VIObjectStyle.SquareLED1:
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
                    // The on default for system styles is fully transparent black (alpha 0) and
                    // the off default is opaque white.
                    return onColor ? Color.FromArgb(0, 0, 0, 0) : Color.FromArgb(255, 255, 255, 255);
                case VIObjectStyle.DlgCheckBox:
                    // The on default of DlgCheckBox is Color.Empty rather than a concrete color.
                    return onColor ? Color.Empty : Color.FromArgb(255, 255, 255, 255);
                default:
                    // Styles not listed here default to a gray of 179 in each channel for both
                    // states.
                    return Color.FromArgb(255, 179, 179, 179);
            }
        }

        /// <summary>
        /// Returns the default text color for a given style
        /// </summary>
        private Color GetDefaultTextColorForStyle(VIObjectStyle style)
        {
            // This is the baseline for the text color check in ConfigureCommonProperties. Stop
            // buttons and LabeledRoundButton expect red text, flat buttons expect transparent
            // text, and all other styles expect opaque black.
            switch (style)
            {
                case VIObjectStyle.StopButton:
                case VIObjectStyle.RoundStopButton:
                case VIObjectStyle.RectangularStopButton:
                case VIObjectStyle.LabeledRoundButton:
                    return Color.FromArgb(255, 255, 0, 0);
                case VIObjectStyle.FlatRoundButton:
                case VIObjectStyle.FlatSquareButton:
                case VIObjectStyle.PlatformFlatSquareButton:
                    return Color.Transparent;
                default:
                    return Color.FromArgb(255, 0, 0, 0);
            }
        }

        /// <summary>
        /// returns the onColor of the control
        /// </summary>
        private Color GetOnColor()
        {
            // AliceBlue is returned when the button part is neither cosmetic type, and
            // ConfigureOnOffColor then compares AliceBlue with the style default.
            var currentColor = Color.AliceBlue;
            var cosmetic = FindPart(PartID.BooleanButton);
            var bigCosmetic = cosmetic as BigMultiCosmetic;
            var multiCosmetic = cosmetic as MultiCosmetic;

            // BigMultiCosmetic is tested first, so the MultiCosmetic branch runs only when the
            // part is not a BigMultiCosmetic.
            if (bigCosmetic != null)
            {
                // A one-entry table holds the on color as the foreground of that entry and the off
                // color as its background. A four-entry table holds the on color as the background
                // of entry 1 and the off color as the background of entry 0.
                if (bigCosmetic.Table.Count == 1)
                {
                    currentColor = bigCosmetic.Table[0].ForeColor;
                }
                else if (bigCosmetic.Table.Count == 4)
                {
                    currentColor = bigCosmetic.Table[1].BackColor;
                }
                else
                {
                    // Other table sizes return the style default, so ConfigureOnOffColor logs no
                    // on-color message for them.
                    currentColor = GetDefaultColorForStyle(Style, true);
                }
            }
            else if (multiCosmetic != null)
            {
                currentColor = multiCosmetic.ForeColor;
            }

            return currentColor;
        }

        /// <summary>
        /// returns the offColor of the control
        /// </summary>
        private Color GetOffColor()
        {
            var currentColor = Color.AliceBlue;
            var cosmetic = FindPart(PartID.BooleanButton);
            var bigCosmetic = cosmetic as BigMultiCosmetic;
            var multiCosmetic = cosmetic as MultiCosmetic;

            if (bigCosmetic != null)
            {
                if (bigCosmetic.Table.Count == 1)
                {
                    // Mirrors GetOnColor: for a one-entry table, off is the background of the same
                    // entry whose foreground is the on color.
                    currentColor = bigCosmetic.Table[0].BackColor;
                }
                else if (bigCosmetic.Table.Count == 4)
                {
                    currentColor = bigCosmetic.Table[0].BackColor;
                }
                else
                {
                    // As in GetOnColor, other table sizes return the default, so no off-color
                    // message is logged for them.
                    currentColor = GetDefaultColorForStyle(Style, false);
                }
            }
            else if (multiCosmetic != null)
            {
                currentColor = multiCosmetic.BackColor;
            }

            return currentColor;
        }

        /// <summary>
        /// returns the MechanicalAction of the control
        /// </summary>
        private BooleanMechanicalAction GetMechanicalAction()
        {
            // Latch picks the family, and OnRelease is checked before UntilRelease. For example,
            // Latch true, OnRelease false and UntilRelease true gives LatchUntilReleased; all
            // three false gives SwitchWhenPressed; OnRelease true gives a when-released action
            // whatever UntilRelease holds.
            if (Latch)
            {
                if (OnRelease)
                {
                    return BooleanMechanicalAction.LatchWhenReleased;
                }

                if (!UntilRelease)
                {
                    return BooleanMechanicalAction.LatchWhenPressed;
                }

                return BooleanMechanicalAction.LatchUntilReleased;
            }

            if (OnRelease)
            {
                return BooleanMechanicalAction.SwitchWhenReleased;
            }

            if (!UntilRelease)
            {
                return BooleanMechanicalAction.SwitchWhenPressed;
            }

            return BooleanMechanicalAction.SwitchUntilReleased;
        }

        /// <summary>
        /// Visible only when a BooleanText part exists and is not hidden; a missing part counts as
        /// collapsed.
        /// </summary>
        Visibility BooleanTextVisibility
        {
            get
            {
                if (Text == null)
                {
                    return Visibility.Collapsed;
                }

                if (!Text.Hidden)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Copies the label strings into the model. The first buffer string is both the general
        /// content and the false text, and the second, when present, is the true text. This runs
        /// after ConfigureCommonProperties, so the ContentVisibility it sets replaces the one set
        /// there.
        /// </summary>
        private void ConfigureBooleanControlModelText(BooleanControlModel booleanControlModel)
        {
            var booleanContentButton = booleanControlModel as BooleanContentButtonModel;
            var booleanSwitch = booleanControlModel as BooleanSwitchModel;
            if (Text == null)
            {
                // With no label part the content strings are emptied, and visibility becomes
                // collapsed because BooleanTextVisibility returns Collapsed when Text is null.
                booleanControlModel.Content = string.Empty;
                booleanControlModel.ContentVisibility = BooleanTextVisibility;
                if (booleanContentButton != null)
                {
                    booleanContentButton.FalseContent = string.Empty;
                    booleanContentButton.TrueContent = string.Empty;
                }
                if (booleanSwitch != null)
                {
                    booleanSwitch.FalseContentVisibility = BooleanTextVisibility;
                }
            }
            else
            {
                // We know we have some text at least.
                var falseText = Text.Buffer[0];
                booleanControlModel.Content = falseText;

                // T/F strings.
                var hasTFText = Text.Buffer.Count > 1;
                // With only one string, just FalseContent is assigned and TrueContent keeps the
                // value the model already had.
                if (booleanContentButton != null)
                {
                    if (hasTFText)
                    {
                        booleanContentButton.TrueContent = Text.Buffer[1];
                    }
                    booleanContentButton.FalseContent = falseText;
                    if (booleanSwitch != null)
                    {
                        booleanSwitch.FalseContentVisibility = BooleanTextVisibility;
                    }
                }

                // Buttons and checkboxes follow the label's own visibility. Other models show
                // content only when a true/false string pair exists, so a single string collapses
                // the content even when the label is visible.
                if (booleanControlModel is BooleanButtonModel || booleanControlModel is LVCheckBoxModel)
                {
                    // When LVCheckbox use the Booleantextvisibility property to show or hide the text
                    booleanControlModel.ContentVisibility = BooleanTextVisibility;
                }
                else
                {
                    // Handle hiding in the case of a control that supports multiple strings.    
                    booleanControlModel.ContentVisibility = hasTFText ? BooleanTextVisibility : Visibility.Collapsed;
                }
            }
        }

        /// <inheritdoc/>
        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, NationalInstruments.SourceModel.VisualModel visualModel, IControlContext controlContext)
        {
            // The base configuration runs first. The steps after it apply only when the visual
            // model is a BooleanControlModel; a model of another type from the base fallback gets
            // no boolean-specific settings.
            await base.ConfigureControlAsync(context, visualModel, controlContext);

            var booleanModel = visualModel as BooleanControlModel;
            if (booleanModel == null)
            {
                return;
            }

            // ConfigureCommonProperties only logs warnings and sets an initial ContentVisibility,
            // which ConfigureBooleanControlModelText then overwrites.
            ConfigureCommonProperties(context, booleanModel, controlContext);

            // Common properties for all style
            ConfigureBooleanControlModelText(booleanModel);
            // The action is derived once from the flags. Each branch below applies it, replaces
            // it, or only logs that it cannot be kept.
            var mechanicalAction = GetMechanicalAction();

            var label = Label.Text.Value;
            // The branches are tested in order and each one returns, so a model is handled by the
            // first branch it matches. LED models get only the color checks and keep their default
            // mechanical action.
            if (booleanModel is BooleanLEDModel)
            {
                // Configure onColor and offColor if there is anything different from the default rendering

                ConfigureOnOffColor(context);
                return;
            }

            // Radio buttons support only SwitchWhenReleased. Any other action is logged but not
            // assigned, and SystemRadioButton skips the color check.
            if (booleanModel is LVRadioButtonModel)
            {
                // Configure onColor and offColor if there is anything different from the default rendering
                if (Style != VIObjectStyle.SystemRadioButton)
                {
                    ConfigureOnOffColor(context);
                }

                if (mechanicalAction != BooleanMechanicalAction.SwitchWhenReleased)
                {
                    context.ErrorLog.LogMessage(
                        ConversionMessageFactory.MechanicalActionNotSupported(label,
                            mechanicalAction.ToLocalizedString(),
                            ClassicNodeResources.SwitchWhenReleased));
                }

                return;
            }

            // The mechanical action is written through this provider, which is obtained from the
            // bindable form of the model.
            var mechanicalActionProvider = booleanModel.ToBindable().GetBooleanMechanicalActionProvider();
            var dataItemControlContext = controlContext as DataItemControlContext;
            // Any model that reaches this point, which comes before the checkbox, button and
            // switch branches, is forced to SwitchWhenReleased when it is latched and on the
            // connector pane. Its colors are checked, but no foreground is set.
            if (dataItemControlContext != null && dataItemControlContext.DataItem.IsOnConnectorPane && Latch)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.LatchedBooleanOnConnectorPaneNotSupported(
                    Label.Text.Value,
                    mechanicalAction.ToLocalizedString(),
                    ClassicNodeResources.SwitchWhenReleased));
                mechanicalActionProvider.MechanicalAction = BooleanMechanicalAction.SwitchWhenReleased;

                // Configure onColor and offColor if there is anything different from the default rendering
                ConfigureOnOffColor(context);
                return;
            }

            var lvCheckBoxModel = booleanModel as LVCheckBoxModel;
            if (lvCheckBoxModel != null)
            {
                // Checkboxes are always set to SwitchWhenReleased, and a differing action is
                // logged first.
                if (mechanicalAction != BooleanMechanicalAction.SwitchWhenReleased)
                {
                    context.ErrorLog.LogMessage(
                            ConversionMessageFactory.MechanicalActionNotSupported(label,
                                mechanicalAction.ToLocalizedString(),
                                BooleanMechanicalAction.SwitchWhenReleased.ToLocalizedString()));
                }

                mechanicalActionProvider.MechanicalAction = BooleanMechanicalAction.SwitchWhenReleased;

                // Configure onColor and offColor if there is anything different from the default rendering
                if (Style != VIObjectStyle.SystemCheckBox)
                {
                    // The SystemCheckBox style skips both the color check and the foreground copy.
                    ConfigureOnOffColor(context);
                    ConfigureForeground(lvCheckBoxModel);
                }

                return;
            }

            var booleanButtonModel = booleanModel as BooleanButtonModel;
            if (booleanButtonModel != null)
            {
                // Configure onColor and offColor if there is anything different from the default rendering
                if (Style != VIObjectStyle.SystemButton && Style != VIObjectStyle.SystemCancelButton)
                {
                    // SystemButton and SystemCancelButton skip the color check.
                    ConfigureOnOffColor(context);
                }

                // For buttons, LatchUntilReleased is logged as unsupported and the provider is
                // left unassigned, so the model keeps its default action. Any other derived action
                // is applied unchanged.
                if (mechanicalAction == BooleanMechanicalAction.LatchUntilReleased)
                {
                    context.ErrorLog.LogMessage(
                            ConversionMessageFactory.MechanicalActionNotSupported(Label.Text.Value,
                                ClassicNodeResources.LatchUntilReleased, ClassicNodeResources.LatchWhenReleased));
                    return;
                }

                mechanicalActionProvider.MechanicalAction = mechanicalAction;
                return;
            }

            var booleanSwitchModel = booleanModel as BooleanSwitchModel;
            if (booleanSwitchModel != null)
            {
                // Vertical switches get the fixed width VerticalSwitchWidth and horizontal ones
                // the height HorizontalSwitchHeight; the other dimension is not changed here.
                if (booleanSwitchModel.Orientation == NationalInstruments.Core.SMOrientation.Vertical)
                {
                    booleanSwitchModel.Width = VerticalSwitchWidth;
                }
                else
                {
                    booleanSwitchModel.Height = HorizontalSwitchHeight;
                }

                // Configure onColor and offColor if there is anything different from the default rendering
                ConfigureOnOffColor(context);
                ConfigureForeground(booleanSwitchModel);

                // Unlike buttons, switches with LatchUntilReleased are explicitly reset to
                // SwitchWhenReleased after the message is logged.
                if (mechanicalAction == BooleanMechanicalAction.LatchUntilReleased)
                {
                    context.ErrorLog.LogMessage(
                            ConversionMessageFactory.MechanicalActionNotSupported(this.Label.Text.Value,
                                ClassicNodeResources.LatchUntilReleased,
                                ClassicNodeResources.SwitchWhenReleased));

                    // Make sure this is always set to switch when released, if its not it throws an error.
                    mechanicalActionProvider.MechanicalAction = BooleanMechanicalAction.SwitchWhenReleased;
                    return;
                }

                mechanicalActionProvider.MechanicalAction = mechanicalAction;
            }
        }

        /// <summary>
        /// Configures common properties
        /// </summary>
        /// <param name="context">instrument context</param>
        /// <param name="booleanModel">The source boolean model to configure</param>
        /// <param name="controlContext">The control context before configure in this context.</param>
        private void ConfigureCommonProperties(BasicObjectConversionContext context,
          BooleanControlModel booleanModel,
          IControlContext controlContext)
        {
            // Apply common properties
            var booleanText = FindPart(PartID.BooleanText);
            // WPF's BooleanToVisibilityConverter maps true to Visible and false to Collapsed, so a
            // hidden label part collapses the content. Without a label part, ContentVisibility is
            // not changed here.
            if (booleanText != null)
            {
                var booleanToVisibility = new BooleanToVisibilityConverter();
                booleanModel.ContentVisibility = (Visibility)booleanToVisibility.Convert(!booleanText.Hidden, null, null, null);
            }

            // Text Locked in Center warning
            var multiLabel = booleanText as MultiLabel;
            // The checks below only log ControlPropertyNotSupported messages; none of them changes
            // the model.
            if (multiLabel != null)
            {
                // Text Locked in Center
                var styleLocksTextByDefault = StyleLocksTextByDefault(Style);
                if (multiLabel.LockedInCenter != styleLocksTextByDefault)
                {
                    context.ErrorLog.LogMessage(
                        ConversionMessageFactory.ControlPropertyNotSupported(this.Label.Text.Value,
                        ClassicNodeResources.LockTextInCenter));
                }

                // Multiple Strings
                var styleDefaultMultipleStrings = StyleHasMultipleStringsByDefault(Style);
                // More than one buffer string counts as multiple strings.
                var hasMultipleStrings = multiLabel.Buffer.Count > 1;
                if (hasMultipleStrings != styleDefaultMultipleStrings)
                {
                    context.ErrorLog.LogMessage(
                        ConversionMessageFactory.ControlPropertyNotSupported(this.Label.Text.Value,
                        ClassicNodeResources.MultipleStrings));
                }

                //Text Color
                var currentFontView = CurrentGenFontView.CreateFromText(multiLabel.Text, context.OldVirtualInstrument);
                // When no font view can be built from the label text, the text color check is
                // skipped.
                if (currentFontView != null)
                {
                    var textColor = currentFontView.Color;
                    var defaultTextColor = GetDefaultTextColorForStyle(Style);

                    if (textColor != defaultTextColor)
                    {
                        context.ErrorLog.LogMessage(
                            ConversionMessageFactory.ControlPropertyNotSupported(this.Label.Text.Value,
                            ClassicNodeResources.TextColor));
                    }
                }
            }
        }

        /// <summary>
        /// Configure on and off colors for styles that support it or log warnings.
        /// </summary>
        private void ConfigureOnOffColor(BasicObjectConversionContext context)
        {
            // The model's colors are not set here. A message is logged separately for the on color
            // and for the off color whenever either differs from GetDefaultColorForStyle, so one
            // control can get both messages.
            var onColor = GetOnColor();
            var defaultOnColor = GetDefaultColorForStyle(Style, true);
            var offColor = GetOffColor();
            var defaultOffColor = GetDefaultColorForStyle(Style, false);
            if (onColor != defaultOnColor)
            {
                context.ErrorLog.LogMessage(
                    ConversionMessageFactory.ControlPropertyNotSupported(Label.Text.Value,
                    ClassicNodeResources.OnColor));
            }

            if (offColor != defaultOffColor)
            {
                context.ErrorLog.LogMessage(
                    ConversionMessageFactory.ControlPropertyNotSupported(Label.Text.Value,
                    ClassicNodeResources.OffColor));
            }
        }

        /// <summary>
        /// Configure the boolean foreground for certain settings
        /// </summary>
        private void ConfigureForeground(BooleanControlModel booleanControlModel)
        {
            // A null Text makes the conditional access yield null, which ?? turns into false, so a
            // missing label also returns early. Only a label with exactly one font run goes on.
            if (!(Text?.Text.FontRuns.HasExactly(1) ?? false))
            {
                // We cannot do this if there are multiple fonts being used.
                return;
            }

            var color = Text.Text.FontRuns[0].Color;

            // When the color is the default color marker (0x7F000000) we want to leave it at its default (Black)
            if (color.ToArgb() != 0x7F000000)
            {
                // Otherwise the color of that single run, converted with ToSMColor, becomes the
                // model's foreground.
                booleanControlModel.Foreground = color.ToSMColor();
            }
        }

        /// <inheritdoc/>
        protected override NationalInstruments.Core.SMRect VisibleCurrentGenBounds
        {
            get
            {
                // boolean round led has different bounds in control,put part's relative location and size into
                // screen coordinate system
                var controlBounds = BoundsRelativeToContainer;
                // When the button part exists, the result has the part's size, placed at the
                // control's position plus the part's offset. For example, a control at (10, 20)
                // with a part at (3, 4) of size 16 by 16 gives (13, 24, 16, 16).
                var part = FindPart(PartID.BooleanButton) as Part;
                if (part != null)
                {
                    var x = controlBounds.X + part.Bounds.X;
                    var y = controlBounds.Y + part.Bounds.Y;
                    var width = part.Bounds.Width;
                    var height = part.Bounds.Height;

                    return new NationalInstruments.Core.SMRect(x, y, width, height);
                }

                // Without a button part, or when it is not a Part, the inherited bounds are used.
                return base.VisibleCurrentGenBounds;
            }
        }
    }
}
