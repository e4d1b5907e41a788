/*
 * Command handlers for editing graph scales, mostly in Can/Set pairs. The Can method reads the
 * current state of the selection into the command parameter as a chosen item, value, check mark or
 * color, and returns whether the command is enabled. The Set method takes the value from that same
 * parameter and applies it to every matching selected model inside one named transaction through
 * TransactOnElements. Upper and lower limit commands share an implementation that is switched by
 * isUpperLimit. The check-state queries for divisions and angular format look at one axis only,
 * which GetSelectedAxis picks from the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    using Resources = NationalInstruments.Controls.LabVIEW.Design.Resources;
    public static partial class GraphScaleCommands
    {
        /// <summary>
        /// Puts the stroke width of the selected upper or lower range limits into the choice
        /// parameter. The command is enabled only when every selected limit is enabled.
        /// </summary>
        private static bool CanSetAxisLimitStrokeWidthImplementation(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, bool isUpperLimit)
        {
            var rangeLimitModels = GetSelectedRangeLimitModels(selection, isUpperLimit);

            ((IChoiceCommandParameter)parameter).Chosen = rangeLimitModels.GetSelectedValue(null, m => m.StrokeWidth);

            // All returns true for an empty sequence, so a selection with no range limits still
            // leaves the command enabled.
            return rangeLimitModels.All(m => m.Enabled);
        }

        /// <summary>
        /// Each upper/lower wrapper differs from its partner only in the isUpperLimit flag it
        /// passes on; host and site are not used.
        /// </summary>
        private static void SetAxisUpperLimitOpacity(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            SetAxisLimitOpacityImplementation(parameter, selection, true);
        }

        private static bool CanSetAxisUpperLimitOpacity(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return CanSetAxisLimitOpacityImplementation(parameter, selection, true);
        }
        
        private static void SetAxisLowerLimitOpacity(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            SetAxisLimitOpacityImplementation(parameter, selection, false);
        }

        private static bool CanSetAxisLowerLimitOpacity(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return CanSetAxisLimitOpacityImplementation(parameter, selection, false);
        }


        /// <summary>
        /// The choice comes in as a text label and is stored as a fraction. For example, a label
        /// that converts to 50 percent gives an Opacity of 0.5.
        /// </summary>
        private static void SetAxisLimitOpacityImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
        {
            string labelOpacity = ((ChoiceCommandParameter)parameter).Value.ToString();
            double chosenOpacity = labelOpacity.ConvertFromLabelToPercentValue() / 100;
            
            // Only CartesianAxisModel items in the selection are changed, and all of them are
            // edited in one transaction named for undo.
            selection.GetSelectedModels<CartesianAxisModel>().TransactOnElements("Change axis limit fill opacity", axisModel =>
            {
                // Passes true as the third argument, as every range-limit setter in this file
                // does.
                GetRangeLimitModelFromAxisModel(axisModel, isUpperLimit, true).Opacity = chosenOpacity;
            });
        }

        /// <summary>
        /// Reverses the Set conversion: the stored fraction is scaled by 100 before it becomes a
        /// label, so 0.25 is shown as the 25 percent label. The result is the same label that
        /// SetAxisLimitOpacityImplementation parses.
        /// </summary>
        private static bool CanSetAxisLimitOpacityImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
        {
            var rangeLimitModels = GetSelectedRangeLimitModels(selection, isUpperLimit);
            
            ((IChoiceCommandParameter)parameter).Chosen = rangeLimitModels.GetSelectedValueClass(m => (m.Opacity * 100).ConvertFromPercentValueToLabel());

            return rangeLimitModels.All(m => m.Enabled);
        }

        private static void SetAxisUpperLimitValue(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            SetAxisLimitValueImplementation(parameter, selection, true);
        }

        private static bool CanSetAxisUpperLimitValue(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return CanSetAxisLimitValueImplementation(parameter, selection, true);
        }
        
        private static void SetAxisLowerLimitValue(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            SetAxisLimitValueImplementation(parameter, selection, false);
        }

        private static bool CanSetAxisLowerLimitValue(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return CanSetAxisLimitValueImplementation(parameter, selection, false);
        }

        private static void SetAxisLimitValueImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
        {
            // The parameter's Value must hold a boxed double; any other boxed type makes this
            // unboxing cast throw.
            var chosenValue = (double)((ValueCommandParameter)parameter).Value;
            
            selection.GetSelectedModels<CartesianAxisModel>().TransactOnElements("Change axis limit value", axisModel =>
            {
                GetRangeLimitModelFromAxisModel(axisModel, isUpperLimit, true).Value = chosenValue;
            });
        }

        private static bool CanSetAxisLimitValueImplementation(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool isUpperLimit)
        {
            // The same ValueCommandParameter is used both ways: this method writes the current
            // limit value into it, and SetAxisLimitValueImplementation later reads the user's
            // value from it.
            var rangeLimitModels = GetSelectedRangeLimitModels(selection, isUpperLimit);

            ((ValueCommandParameter)parameter).Value = rangeLimitModels.GetSelectedValue(null, m => m.Value);

            return rangeLimitModels.All(m => m.Enabled);
        }

        private static void ApplyMarkerTheme(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The parameter object must be an SMLinearGradientBrush, which becomes the color
            // scale's Markers.
            var theme = (SMLinearGradientBrush)parameter.Parameter;
            // Only the first selected item is used. First throws on an empty selection, and Cast
            // throws if that first item is not a ColorScaleViewModel.
            var vm = selection.Cast<ColorScaleViewModel>().First();
            var clone = (ColorScaleModel)vm.Element;
            clone.Markers = theme;
            // After the marker brush is assigned to the view model's element,
            // InitializeProxiedObject is called with that same element.
            vm.InitializeProxiedObject(clone);
        }

        /// <summary>
        /// Keeps only the selected view models whose Model is an IntensityGraphModel with a
        /// non-null ColorScale, and drops the rest silently. The query is lazy, so each caller
        /// enumerates the selection again.
        /// </summary>
        private static IEnumerable<ColorScaleModel> GetColorScaleModel(IEnumerable<IViewModel> selection)
        {
            return selection
                .Select(viewModel => ((viewModel.Model as IntensityGraphModel)?.ColorScale)).WhereNotNull();
        }

        /// <summary>
        /// The six color-scale font handlers send the color scales to ContentFontSettingCommand.
        /// Each one passes true as the final argument.
        /// </summary>
        private static bool CanSetColorScaleFontSize(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var colorScales = GetColorScaleModel(selection);
            return ContentFontSettingCommand.CanSetFontSizeOnUIComponentModels(parameter, colorScales, true);
        }

        private static void SetColorScaleFontSize(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var colorScales = GetColorScaleModel(selection);
            ContentFontSettingCommand.SetFontSizeOnUIComponentModels(parameter, colorScales, true);
        }

        private static bool CanSetColorScaleFontFamily(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var colorScales = GetColorScaleModel(selection);
            return ContentFontSettingCommand.CanSetFontFamilyOnUIComponentModels(parameter, colorScales, true);
        }

        private static void SetColorScaleFontFamily(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var colorScales = GetColorScaleModel(selection);
            ContentFontSettingCommand.SetFontFamilyOnUIComponentModels(parameter, colorScales, true);
        }

        private static bool CanSetColorScaleFontStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var colorScales = GetColorScaleModel(selection);
            return ContentFontSettingCommand.CanSetFontStyleOnUIComponentModels(parameter, colorScales, true);
        }

        private static void SetColorScaleFontStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var colorScales = GetColorScaleModel(selection);
            ContentFontSettingCommand.SetFontStyleOnUIComponentModels(parameter, colorScales, true);
        }

        private static bool CanInvertPolarAngularScale(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Reads IsInverted from the selected PolarAngularAxisModel items and shows the result
            // as the check state.
            var inverted = selection.GetSelectedValue<PolarAngularAxisModel, bool>(m => m.ScaleKind.IsInverted);

            parameter.LabelTitle =
                Resources.LocalizedStrings.GraphCommands_PolarAngularInvertScaleName;
            ((CheckableCommandParameter)parameter).IsChecked = inverted;
            // The command is always enabled; only the label and the check mark depend on the
            // selection.
            return true;
        }

        private static void InvertPolarAngularScale(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The query takes ScaleModel items, but the lambda below casts each one to
            // PolarAngularAxisModel. Every selected scale must therefore be polar angular.
            var models = selection.GetSelectedModels<ScaleModel>();
            // An indeterminate (null) check state is treated as not inverted.
            var isInverted = ((CheckableCommandParameter)parameter).IsChecked ?? false;

            models.TransactOnElements("invert/un-invert scale on Polar Angular axis",
                model => ChangeScaleKindWhenInvertScale((PolarAngularAxisModel)model, isInverted));
        }

        /// <summary>
        /// The scale kind is replaced, not changed in place. A custom kind is built with the
        /// present minimum, maximum and tick symbol, and only the inversion flag differs.
        /// </summary>
        private static void ChangeScaleKindWhenInvertScale(PolarAngularAxisModel model, bool isInverted)
        {
            var presentScaleKind = model.ScaleKind;
            model.ScaleKind =
                AngularScaleKind.CreateCustomScaleKind(presentScaleKind.Range.Minimum, presentScaleKind.Range.Maximum,
                    presentScaleKind.TickSymbol, isInverted);
        }


        /// <summary>
        /// The division count becomes a count mode one higher. For example, the 4-division command
        /// stores CreateCountMode(5), and 8 and 12 give 9 and 13.
        /// </summary>
        private static void SetAxisDivisionsMode(IEnumerable<IViewModel> selection, int count)
        {
            selection.GetSelectedModels<AxisModel>().TransactOnElements("modify scale division mode", axisModel =>
            {
                // Applies the mode to every selected AxisModel, passing true, whereas the read in
                // CheckAxisDivisionsModeMatches passes false.
                GetMajorDivisionsFromAxisModel(axisModel, true).Mode = RangeDivisionsMode.CreateCountMode(1 + count);
            });
        }

        /// <summary>
        /// Checks only the single axis that GetSelectedAxis returns. It returns false when there is
        /// no axis or the axis is not an AxisModel.
        /// </summary>
        private static bool CheckAxisDivisionsModeMatches(IEnumerable<IViewModel> selection, int count)
        {
            AxisModel model;
            if (!TryGetSelectedAxis(selection, out model))
                return false;

            // Builds the same 1 + count mode that SetAxisDivisionsMode stores, so the mark appears
            // only when the counts match exactly.
            var divisionsMode = RangeDivisionsMode.CreateCountMode(1 + count);
            var divisions = GetMajorDivisionsFromAxisModel(model, false);

            return divisionsMode.Equals(divisions.Mode);
        }

        /// <summary>
        /// The 4, 8 and 12 division commands are always enabled. Only their check marks differ, and
        /// at most one of them can be checked because the modes differ.
        /// </summary>
        private static bool CanSetPolarAngularAxisDivisions4(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ICheckableCommandParameter)parameter).IsChecked = CheckAxisDivisionsModeMatches(selection, 4);
            return true;
        }

        private static void SetPolarAngularAxisDivisions4(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site)
        {
            SetAxisDivisionsMode(selection, 4);
        }

        private static bool CanSetPolarAngularAxisDivisions8(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ICheckableCommandParameter)parameter).IsChecked = CheckAxisDivisionsModeMatches(selection, 8);
            return true;
        }

        private static void SetPolarAngularAxisDivisions8(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetAxisDivisionsMode(selection, 8);
        }

        private static bool CanSetPolarAngularAxisDivisions12(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ICheckableCommandParameter)parameter).IsChecked = CheckAxisDivisionsModeMatches(selection, 12);
            return true;
        }

        private static void SetPolarAngularAxisDivisions12(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetAxisDivisionsMode(selection, 12);
        }

        private static bool CanChangeAngularAxisFormat(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A command with no AngularScaleKind attached is disabled.
            if (parameter.Parameter == null)
                return false;
            var currentScaleKind = (AngularScaleKind)parameter.Parameter;
            // The selected axis must be a PolarAngularAxisModel. A null result throws on the
            // ScaleKind access, and another axis type throws on the cast.
            var polarAngularAxisModel = ((PolarAngularAxisModel)GetSelectedAxis(selection));
            var scaleKind = polarAngularAxisModel.ScaleKind;
            // The check ignores IsInverted and compares only range and tick symbol. An inverted
            // axis therefore still shows its format as checked, which fits
            // ChangeScaleKindAndMaintaiIsInverted keeping the inversion.
            var isChecked = scaleKind.Range == currentScaleKind.Range && scaleKind.TickSymbol == currentScaleKind.TickSymbol;
            ((ICheckableCommandParameter)parameter).IsChecked = isChecked;
            return true;
        }

        private static void ChangeAngularAxisFormat(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The parameter holds the AngularScaleKind for this format choice.
            var scaleKind = (AngularScaleKind)parameter.Parameter;
            var models = selection.GetSelectedModels<PolarAngularAxisModel>();
            models.TransactOnElements("modify angular axis format", model =>
            {
                ChangeScaleKindAndMaintaiIsInverted(model, scaleKind);
            });
        }

        /// <summary>
        /// Keeps the axis's inversion when the format changes. For example, if an inverted axis
        /// picks a format, a custom kind is built with that format's minimum, maximum and tick
        /// symbol and with inversion set. A non-inverted axis takes the chosen kind as it is.
        /// </summary>
        private static void ChangeScaleKindAndMaintaiIsInverted(PolarAngularAxisModel model, AngularScaleKind scaleKind)
        {
            model.ScaleKind = model.ScaleKind.IsInverted
                ? AngularScaleKind.CreateCustomScaleKind(scaleKind.Range.Minimum, scaleKind.Range.Maximum,
                    scaleKind.TickSymbol, true)
                : scaleKind;
        }

        private static bool CanSetMajorGridLinesColor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<AxisModel>();
            // An axis without MajorGridLines reports the default value from the color symbol's
            // metadata. This lets a mixed selection compare a real value, not a null.
            var color = selection.GetSelectedValue((AxisModel m) => m.MajorGridLines == null ? (SMColor)GridLinesModel.ColorSymbol.DefaultMetadata.DefaultValue : m.MajorGridLines.Color);
            ((ColorCommandParameter)parameter).Value = new SMSolidColorBrush(color);
            return true;
        }

        private static void SetMajorGridLinesColor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<AxisModel>();
            // The parameter's Value must be a SolidColorBrush; ConvertBack turns it into an
            // SMColor, with null passed for the type, parameter and culture.
            var brush = (SolidColorBrush)((ColorCommandParameter)parameter).Value;
            var converter = new SolidColorBrushToSMColorConverter();
            var color = (SMColor) converter.ConvertBack(brush, null, null, null);
            models.TransactOnElements("modify grid color", (axisModel) =>
            {
                // EnsureMajorGridLines with ElementCreateInfo.ForNew is used instead of reading
                // MajorGridLines, which the read path shows can be null.
                axisModel.EnsureMajorGridLines(ElementCreateInfo.ForNew).Color = color;
            });
        }

        /// <summary>
        /// Returns false both when no axis is found and when the found axis is not of type
        /// TAxisModel. In either case axis is null.
        /// </summary>
        private static bool TryGetSelectedAxis<TAxisModel>(IEnumerable<IViewModel> selection, out TAxisModel axis) where TAxisModel : ScaleBaseModel
        {
            ScaleBaseModel baseModel = GetSelectedAxis(selection);
            axis = baseModel as TAxisModel;
            return axis != null;
        }

        /// <summary>
        /// Uses a fixed order of priority: a graph view model's SelectedAxis first, then cartesian,
        /// digital, polar radius and polar angular axis view models. Within each kind, the first
        /// match wins even if several are selected.
        /// </summary>
        private static ScaleBaseModel GetSelectedAxis(IEnumerable<IViewModel> selection)
        {
            var graphBase = selection.OfType<GraphBaseViewModel>().FirstOrDefault();
            if (graphBase != null)
            {
                return ((IGraphModel)graphBase.Model).SelectedAxis;
            }
            var cartesianAxisViewModel = selection.OfType<CartesianAxisViewModel>().FirstOrDefault();
            if (cartesianAxisViewModel != null)
            {
                return cartesianAxisViewModel.AxisModel;
            }
            var digitalAxisViewModel = selection.OfType<DigitalAxisViewModel>().FirstOrDefault();
            if (digitalAxisViewModel != null)
            {
                // The `as` cast returns null when the model is not a ScaleBaseModel, which callers
                // handle the same way as having no axis.
                return digitalAxisViewModel.Model as ScaleBaseModel;
            }
            var polarRadiusAxisViewModel = selection.OfType<PolarRadiusAxisViewModel>().FirstOrDefault();
            if (polarRadiusAxisViewModel != null)
            {
                return polarRadiusAxisViewModel.Model as ScaleBaseModel;
            }
            var polarAngularAxisViewModel = selection.OfType<PolarAngularAxisViewModel>().FirstOrDefault();
            if (polarAngularAxisViewModel != null)
            {
                return polarAngularAxisViewModel.Model as ScaleBaseModel;
            }
            // Returns null when nothing in the selection is a graph or one of these axis view
            // models.
            return null;
        }
    }
}
