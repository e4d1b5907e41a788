/*
 * Backs the editor commands for graph axes. Each Can* method checks the selected axis models,
 * decides whether the command applies and loads its choice parameter with the setting the whole
 * selection shares, or null when the models disagree. The paired Set* method unboxes the chosen
 * value and writes it to every selected model inside one named transaction. Auto-scale maps a
 * single choice to different RangeAdjuster values by axis kind, owner and orientation. The public
 * predicates sort value formatters by kind prefix, short format and time mode. The digit-count
 * check sets the allowed range and keeps a cached value only while it matches every selected
 * format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Design
{
	/// <summary>
	/// Commands that are applied to a graph scale.
	/// </summary>
	public static partial class GraphScaleCommands
	{
        #region AxisAutoScaleSetting Command Parameters
        /// <summary>
        /// Rejects a selection that mixes Cartesian and polar radius axes, rebuilds the list of
        /// choices and sets Chosen to the selection's common setting. With neither axis kind
        /// selected, the polar branch runs over an empty sequence: All returns true, so Chosen
        /// becomes FitExactly and the method returns true.
        /// </summary>
        private static bool CanSetAxisAutoScale(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var cartesianAxes = selection.GetSelectedModels<CartesianAxisModel>();
            var polarRadiusAxes = selection.GetSelectedModels<PolarRadiusAxisModel>();

            var hasCartesianAxes = cartesianAxes.Any();
            // Returning false here means the branches below only ever see one axis kind, which
            // SetAxisAutoScale also relies on.
            if (hasCartesianAxes && polarRadiusAxes.Any())
            {
                return false;
            }

            bool isFitExactly;
            bool isFitLoosely;
            bool isNone;
            // Only the Cartesian branch assigns isGrowOnly, so it starts false, and the polar
            // branch can never report GrowOnly.
            bool isGrowOnly = false;

            // Copies the shared fit choices into a new list so the Add calls below leave
            // AdjusterFitChoices unchanged.
            var availableChoices = new List<ChoiceCommandParameterChoice>(AdjusterFitChoices);

            // Cartesian axis autoscale setting
            if (hasCartesianAxes)
            {
                // For Cartesian axes, we have four possible settings:
                // -- FitExactly: RangeAdjuster.FitExactly for bottom and left axes; RangeAdjuster.FitVisibleExactly for top and right axes.
                // -- FitLoosely: RangeAdjuster.FitLoosely for bottom and left axes; RangeAdjuster.FitVisibleLoosely for top and right axes.
                // -- GrowOnly: RangeAdjuster.GrowLoosely
                // -- None
                isFitExactly = cartesianAxes.All(m => IsFitExactlyAdjuster(m.Adjuster));
                // Each flag is tested only when the flag before it is false. The conditional at
                // the Chosen assignment takes the first true flag, so FitExactly outranks
                // FitLoosely, then GrowOnly, then None. For example, one FitExactly axis and one
                // FitLoosely axis leave every flag false, and Chosen becomes null.
                isFitLoosely = !isFitExactly && cartesianAxes.All(m => IsFitLooselyAdjuster(m.Adjuster));
                isGrowOnly = !isFitLoosely && cartesianAxes.All(m => m.Adjuster == RangeAdjuster.GrowLoosely);
                isNone = !isGrowOnly && cartesianAxes.All(m => IsFitNoneAdjuster(m.Adjuster));

                // GrowOnly is only available when all selected axes support it (i.e., the XY graph).
                var allAxesSupportGrowOnly = cartesianAxes.All(m => m.SupportsGrowOnlyAutoScale);
                // GrowOnly is added after the fit choices and before None, so the menu order stays
                // fixed whether or not GrowOnly is offered.
                if (allAxesSupportGrowOnly)
                {
                    availableChoices.Add(GrowOnlyAutoScaleCommandParameterChoice);
                }
            }
            else
            {
                // For polar axis, we have three possible settings:
                // -- FitExactly: RangeAdjuster.FitExactly for radius axis and RangeAdjuster.FitVisibleExactly for angle axis.
                // -- FitLoosely: RangeAdjuster.FitLoosely for radius axis and RangeAdjuster.FitVisibleLoosely for angle axis.
                // -- None
                isFitExactly = polarRadiusAxes.All(m => m.Adjuster == RangeAdjuster.FitExactly);
                isFitLoosely = !isFitExactly && polarRadiusAxes.All(m => m.Adjuster == RangeAdjuster.FitLoosely);
                isNone = !isFitLoosely && polarRadiusAxes.All(m => m.Adjuster == RangeAdjuster.None);
            }

            // None is appended last in both branches.
            availableChoices.Add(NoneAutoScaleCommandParameterChoice);

            var choiceCommandParameter = (ChoiceCommandParameter)parameter;
            var currentAvailableChoices = choiceCommandParameter.Choices;
            // The list is reassigned only when its contents differ by element equality, so
            // repeated queries on an unchanged selection keep the same list instance.
            if (currentAvailableChoices == null || !currentAvailableChoices.SequenceEqual(availableChoices))
            {
                choiceCommandParameter.Choices = availableChoices;
            }

            // A null Chosen leaves no choice marked, which is what a selection with mixed settings
            // produces.
            choiceCommandParameter.Chosen =
                isFitExactly ? AxisAutoScaleSetting.FitExactly :
                isFitLoosely ? AxisAutoScaleSetting.FitLoosely :
                    // we can get this for discrete chart and not supporting
                    // GrowOnly auto-fit axes
                isGrowOnly ? AxisAutoScaleSetting.GrowOnly :
                isNone ? AxisAutoScaleSetting.None :
                    default(AxisAutoScaleSetting?);

            // Apart from a mixed-kind selection, the command is always enabled.
            return true;
        }

        /// <summary>
        /// Writes the chosen setting to the selected axes. It expects Chosen to hold an
        /// AxisAutoScaleSetting, because the value is unboxed to the non-nullable enum.
        /// </summary>
        private static void SetAxisAutoScale(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var cartesianAxes = selection.GetSelectedModels<CartesianAxisModel>();
            var polarRadiusAxes = selection.GetSelectedModels<PolarRadiusAxisModel>();

            AxisAutoScaleSetting autoScaleSelection = (AxisAutoScaleSetting)((ChoiceCommandParameter)parameter).Chosen;

            // Cartesian axis
            if (cartesianAxes.Any())
            {
                // We do not have chance to come into this if-clause
                // if the auto-scale choice is GrowOnly(for discrete chart), since in CanSetAxisAutoScale,
                // there is the check "allAxesSupportGrowOnly", if false, then GrowOnly will not be added into the choices

                // For Cartesian axes, we have four possible settings:
                // -- FitExactly: RangeAdjuster.FitExactly for bottom and left axes; RangeAdjuster.FitVisibleExactly for top and right axes.
                // -- FitLoosely: RangeAdjuster.FitLoosely for bottom and left axes; RangeAdjuster.FitVisibleLoosely for top and right axes.
                // -- GrowOnly: RangeAdjuster.GrowLoosely
                // -- None
                cartesianAxes.TransactOnElements(
                    "changing auto-scale setting of axes",
                    axisModel =>
                    {
                        // None is stored as ContinuousChart on a horizontal axis owned by a
                        // ChartModel. Every other axis gets RangeAdjuster.None.
                        if (autoScaleSelection == AxisAutoScaleSetting.None)
                        {
                            axisModel.Adjuster = axisModel.Owner is ChartModel && axisModel.Orientation == SMOrientation.Horizontal ?
                                RangeAdjuster.ContinuousChart : RangeAdjuster.None;
                        }
                        else if (autoScaleSelection == AxisAutoScaleSetting.FitExactly)
                        {
                            // The choice is keyed on Orientation: Horizontal gets FitExactly, and
                            // any other orientation gets FitVisibleExactly.
                            axisModel.Adjuster = axisModel.Orientation == SMOrientation.Horizontal ? RangeAdjuster.FitExactly : RangeAdjuster.FitVisibleExactly;
                        }
                        else if (autoScaleSelection == AxisAutoScaleSetting.GrowOnly)
                        {
                            axisModel.Adjuster = RangeAdjuster.GrowLoosely;
                        }
                        else
                        {
                            // This final branch handles FitLoosely, and any value not matched
                            // above, with the same horizontal/visible split.
                            axisModel.Adjuster = axisModel.Orientation == SMOrientation.Horizontal ? RangeAdjuster.FitLoosely : RangeAdjuster.FitVisibleLoosely;
                        }
                    });
                // Returning here keeps a Cartesian selection from also entering the polar
                // transaction.
                return;
            }

            // Polar axis
            polarRadiusAxes.TransactOnElements(
               "changing auto-scale setting of polar axes",
               axisModel =>
               {
                   if (autoScaleSelection == AxisAutoScaleSetting.None)
                   {
                       axisModel.Adjuster = RangeAdjuster.None;
                   }
                   else if (autoScaleSelection == AxisAutoScaleSetting.FitExactly)
                   {
                       axisModel.Adjuster = RangeAdjuster.FitExactly;
                   }
                   else
                   {
                       axisModel.Adjuster = RangeAdjuster.FitLoosely;
                   }
               });
        }
        #endregion

        #region AutomaticShortFormat/TimeStampFormat Command Parameters
        /// <summary>
        /// Enabled only for exactly one ITimeValueFormatterOwner with an
        /// EditTimeValueFormatterCommandParameter. The parameter's Mode is copied from the
        /// formatter, and the parameter is hidden when the formatter is not a time formatter. A
        /// null formatter fails both time tests, so the parameter is hidden and the method returns
        /// false. A non-null formatter that is not a time formatter is hidden but still returns
        /// true.
        /// </summary>
        private static bool CanEditTimeFormat(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var timeFormatParameter = parameter as EditTimeValueFormatterCommandParameter;
            var models = selection.GetSelectedModels<ITimeValueFormatterOwner>();
            if (!models.HasExactly(1) || timeFormatParameter == null)
            {
                return false;
            }

            var formatter = models.First().ValueFormatter;
            if (IsRelativeTimeFormatter(formatter))
            {
                timeFormatParameter.Mode = SMTimeValueFormatterMode.Relative;
            }
            else if (IsAbsoluteTimeFormatter(formatter))
            {
                timeFormatParameter.Mode = SMTimeValueFormatterMode.Absolute;
            }
            else
            {
                timeFormatParameter.Visible = false;
            }

            return models.First().ValueFormatter != null;
        }

        /// <summary>
        /// Determines whether [is absolute time formatter] [the specified formatter].
        /// </summary>
        public static bool IsAbsoluteTimeFormatter(SMValueFormatter formatter)
        {
            // The as-cast makes a null formatter and a non-time formatter both return false, so
            // callers need no null check.
            SMTimeValueFormatter absoluteFormatter = formatter as SMTimeValueFormatter;
            return absoluteFormatter != null && absoluteFormatter.Mode == SMTimeValueFormatterMode.Absolute;
        }

        /// <summary>
        /// Determines whether [is relative time formatter] [the specified formatter].
        /// </summary>
        public static bool IsRelativeTimeFormatter(SMValueFormatter formatter)
        {
            SMTimeValueFormatter relativeFormatter = formatter as SMTimeValueFormatter;
            return relativeFormatter != null && relativeFormatter.Mode == SMTimeValueFormatterMode.Relative;
        }
        #endregion

        #region AutomaticDecimalFormat/AutomaticSIShortFormat/AutomaticShortFormat Command Parameters
        /// <summary>
        /// Determines whether the specified formatter is a decimal formatter with no sub-formatter.
        /// </summary>
        public static bool IsDecimalFormatter(SMValueFormatter formatter)
        {
            // Unlike IsSIFormatter, this dereferences formatter directly, so callers must pass a
            // non-null formatter.
            return IsDecimalFormat(formatter.Kind, formatter.ShortFormat);
        }

        private static bool IsDecimalFormat(string formatterKind, string shortFormat)
        {
            // A formatter counts as decimal when its kind starts with
            // RelativeSecondsFormatIdentifier, ignoring case, and it has no short format. A kind
            // with that prefix and any non-empty short format is not decimal.
            return (formatterKind != null) &&
                formatterKind.OrdinalStartsWith(RelativeSecondsFormatIdentifier, ignoreCase: true) &&
                string.IsNullOrEmpty(shortFormat);
        }

        /// <summary>
        /// Determines whether the specified formatter is an automatic formatter.
        /// </summary>
        public static bool IsAutomaticFormatter(SMValueFormatter formatter)
        {
            // The null-conditional together with == true treats a null Kind the same as a
            // non-matching prefix.
            if ((formatter != null) &&
                (formatter.Kind?.OrdinalStartsWith(RelativeSecondsFormatIdentifier, ignoreCase: true) == true))
            {
                // Once the prefix matches, the result depends only on ShortFormat ending with
                // AutomaticShortFormat, ignoring case.
                return formatter.ShortFormat.OrdinalEndsWith(AutomaticShortFormat, ignoreCase: true);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified formatter is an SI formatter.
        /// </summary>
        public static bool IsSIFormatter(SMValueFormatter formatter)
        {
            // The null-conditional passes a null kind for a null formatter, and IsSIFormat returns
            // false for it.
            return IsSIFormat(formatter?.Kind);
        }

        private static bool IsSIFormat(string formatterKind)
        {
            return (formatterKind != null) && formatterKind.OrdinalStartsWith(SIFormatIdentifier, ignoreCase: true);
        }

        #endregion

        #region Commands
        ///<summary>
        /// Command for selecting scale marker label setting
        ///</summary>
        private static ScaleLabelSetting? GetScaleLabelsSetting(IEnumerable<IViewModel> selection)
        {
            // Reduces the label state of every selected axis to one shared ScaleLabelSetting, or
            // null.
            var models = selection.GetSelectedModels<AxisModel>();

            ScaleLabelSetting? scaleLabelSetting = null;
            foreach (var model in models)
            {
                RangeLabeledDivisionsModel divisions = GetMajorDivisionsFromAxisModel(model, false);
                ScaleLabelSetting? specifiedSetting = null;

                // Hidden labels give None whatever the mode. Visible labels give All in Auto mode,
                // or Endpoints in a two-count mode. Any other visible mode matches no setting.
                if (divisions.Mode == RangeDivisionsMode.Auto && divisions.LabelVisibility == SMVisibility.Visible)
                {
                    specifiedSetting = ScaleLabelSetting.All;
                }
                else if (divisions.LabelVisibility != SMVisibility.Visible)
                {
                    specifiedSetting = ScaleLabelSetting.None;
                }
                else if (divisions.Mode.ToString() == RangeDivisionsMode.CreateCountMode(2).ToString())
                {
                    specifiedSetting = ScaleLabelSetting.Endpoints;
                }
                // If labels set to "Custom", there is no corresponding GUI settings for it. In this case, do not check the command.

                if (specifiedSetting != null && scaleLabelSetting == null)
                {
                    scaleLabelSetting = specifiedSetting;
                }
                else if (scaleLabelSetting != specifiedSetting)
                {
                    scaleLabelSetting = null;
                    break;
                }
            }

            return scaleLabelSetting;
        }

        private static void SetScaleLabelSetting(IEnumerable<IViewModel> selection, ScaleLabelSetting scaleLabelSetting)
        {
            var models = selection.GetSelectedModels<AxisModel>();

            models.TransactOnElements(
                "Change scale marker label settings",
                axisModel =>
                {
                    var majorDivisionsModel = GetMajorDivisionsFromAxisModel(axisModel, true);
                    if (scaleLabelSetting == ScaleLabelSetting.None)
                    {
                        majorDivisionsModel.LabelVisibility = SMVisibility.Collapsed;
                        // None also resets the mode to Auto. The getter reads None from visibility
                        // alone, so the mode does not affect that result.
                        majorDivisionsModel.Mode = RangeDivisionsMode.Auto;
                    }
                    else
                    {
                        majorDivisionsModel.LabelVisibility = SMVisibility.Visible;
                        // Endpoints is written as a two-count mode, which is exactly what the
                        // getter's Endpoints test compares against.
                        majorDivisionsModel.Mode = scaleLabelSetting == ScaleLabelSetting.All ? RangeDivisionsMode.Auto : RangeDivisionsMode.CreateCountMode(2);
                    }
                });
        }

        private static bool CanSetScaleLabels(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ((ChoiceCommandParameter)parameter).Chosen = GetScaleLabelsSetting(selection);

            return true;
        }

        private static void SetScaleLabels(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ScaleLabelSetting scaleLabelSetting = (ScaleLabelSetting)((ChoiceCommandParameter)parameter).Chosen;
            SetScaleLabelSetting(selection, scaleLabelSetting);
        }

        ///<summary>
        /// Command for selecting scale marker tick mark setting
        ///</summary>
        private static ScaleTickMarksSetting? GetScaleTickMarksSetting(IEnumerable<IViewModel> selection)
        {
            // Reduces the major and minor tick visibility of every selected axis to one
            // ScaleTickMarksSetting, or null.
            var models = selection.GetSelectedModels<AxisModel>();

            ScaleTickMarksSetting? scaleTickMarksSetting = null;
            foreach (var model in models)
            {
                ScaleTickMarksSetting? specifiedSetting = null;
                RangeLabeledDivisionsModel divisions = GetMajorDivisionsFromAxisModel(model, false);

                // Major means major ticks visible and minor ticks not. Minor means both are
                // visible. None means neither is. Minor ticks visible with major ticks hidden
                // match no setting.
                if (divisions.TickVisibility == SMVisibility.Visible &&
                    model.MinorTickVisibility != SMVisibility.Visible)
                {
                    specifiedSetting = ScaleTickMarksSetting.Major;
                }
                else if (divisions.TickVisibility == SMVisibility.Visible && model.MinorTickVisibility == SMVisibility.Visible)
                {
                    specifiedSetting = ScaleTickMarksSetting.Minor;
                }
                else if (divisions.TickVisibility != SMVisibility.Visible && model.MinorTickVisibility != SMVisibility.Visible)
                {
                    specifiedSetting = ScaleTickMarksSetting.None;
                }

                // This reduction has the same order-dependent rules as the label getter: the first
                // match is kept, and a later mismatch clears it and stops.
                if (specifiedSetting != null && scaleTickMarksSetting == null)
                {
                    scaleTickMarksSetting = specifiedSetting;
                }
                else if (scaleTickMarksSetting != specifiedSetting)
                {
                    scaleTickMarksSetting = null;
                    break;
                }
            }

            return scaleTickMarksSetting;
        }

        private static void SetScaleTickMarksSetting(IEnumerable<IViewModel> selection, ScaleTickMarksSetting scaleLabelSetting)
        {
            var models = selection.GetSelectedModels<AxisModel>();

            models.TransactOnElements(
                "Change scale marker tick mark settings",
                axisModel =>
                {
                    var divisionsModel = GetMajorDivisionsFromAxisModel(axisModel, true);
                    // Major ticks are collapsed only for None. Minor ticks are visible only for
                    // Minor, so Major writes visible major ticks with collapsed minor ticks, which
                    // the getter reads back as Major.
                    divisionsModel.TickVisibility = scaleLabelSetting == ScaleTickMarksSetting.None ? SMVisibility.Collapsed : SMVisibility.Visible;
                    axisModel.MinorTickVisibility = scaleLabelSetting == ScaleTickMarksSetting.Minor ? SMVisibility.Visible : SMVisibility.Collapsed;
                });
        }

        private static bool CanSetScaleTickMarks(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ((ChoiceCommandParameter)parameter).Chosen = GetScaleTickMarksSetting(selection);

            return true;
        }

        private static void SetScaleTickMarks(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The chosen value is unboxed to the non-nullable enum, so a null Chosen is not valid
            // here.
            ScaleTickMarksSetting scaleLabelSetting = (ScaleTickMarksSetting)((ChoiceCommandParameter)parameter).Chosen;
            SetScaleTickMarksSetting(selection, scaleLabelSetting);
        }

        /// <summary>
        /// Adds the commands and parameters to a command layout for editing the digits for axis data
        /// </summary>
        /// <param name="context">The command context to which the contents should be added.</param>
        public static void AddAxisDigitsContent(ICommandPresentationContext context)
        {
            // Lays out the digit count text box and the digit type combo box side by side, with no
            // labels and a five-unit left margin before the combo box.
            using (context.AddGroup(SetDisplayDigitsCommand,
                new TwoProportionalWidthControlsLayoutFactory() { CreateLabel = false }))
            {
                context.Add(
                    SetAxisDigitCountCommand,
                    new NumericTextBoxFactory(PFTypes.Int32) { CreateLabel = false, UseDynamicRange = true });
                context.Add(SetAxisDigitTypeCommand, new ChoiceComboBoxFactory() { CreateLabel = false, Margin = new SMThickness(left: 5, right: 0, bottom: 0, top: 0) });
            }
        }

        #region SetAxisDigitCount command

        private static bool CanSetAxisDigitCount(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var cp = (CustomRangeValueCommandParameter)parameter;
            // Every selected view model must pass CanSetDigits. If any fails, the command is
            // disabled before any format is read.
            if (!selection.All(CanSetDigits))
            {
                return false;
            }

            var formats = GetFormats(selection);
            var uniqueFormatIdentifier = GetUniqueFormatIdentifier(formats);
            // The lowest digit count allowed is 0 only when the selection's single format
            // identifier is digits of precision. Otherwise the range is 1 to 99.
            var supportsInvariant = uniqueFormatIdentifier != NumericValueFormatterConstants.DigitsOfPrecisionIdentifier;
            cp.Range = supportsInvariant ? new Range<int>(1, 99) : new Range<int>(0, 99);

            // An empty value is filled from the digits the selected formats share.
            if (cp.Value == null)
            {
                cp.Value = GetUniqueDigits(formats);
            }
            else if (!cp.Executing)
            {
                var currentNumber = (int) cp.Value;
                if (!formats.All(format => GetDigits(format) == currentNumber))
                {
                    // Only cache current value if it happens to be the existing value already exists in the model.
                    // Otherwise clear the cache
                    cp.Value = null;
                }
            }

            // The command remains enabled whether or not the cached value was kept.
            return true;
        }

        #endregion
        #endregion
    }
}
