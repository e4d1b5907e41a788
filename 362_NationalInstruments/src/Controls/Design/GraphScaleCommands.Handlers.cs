using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Written new: the handlers of the graph scale commands that the static constructor (GraphScaleCommands.Constructor.cs) and
    /// the other pieces name and no piece holds (axis label, mapping, inversion, polar radius, location, visibility,
    /// grid visibility, the display format content and the auto-scale adjuster tests), each on the axis model property
    /// its command names, in the other pieces' form: a can-execute handler shows the selection's common value in the
    /// parameter, an execute handler writes the parameter's value to every selected axis in one transaction.
    /// </summary>
    public static partial class GraphScaleCommands
    {
        /// <summary>Adds the axis display format (automatic, decimal, SI, absolute and relative time) to a pane.</summary>
        /// <param name="context">The pane's content.</param>
        public static void AddAxisDisplayTypeContent(ICommandPresentationContext context)
        {
            context.Add(SetDisplayFormatCommand, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        /// <summary>Adds the polar axis display format (automatic, decimal, SI) to a pane.</summary>
        /// <param name="context">The pane's content.</param>
        public static void AddPolarAxisDisplayTypeContent(ICommandPresentationContext context)
        {
            context.Add(SetPolarDisplayFormatCommand, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        /// <summary>Returns an axis's major divisions; with <paramref name="ensure"/> they are created when missing.</summary>
        private static RangeLabeledDivisionsModel GetMajorDivisionsFromAxisModel(AxisModel axisModel, bool ensure)
        {
            return ensure ? axisModel.EnsureMajorDivisions(ElementCreateInfo.ForNew) : axisModel.MajorDivisions;
        }

        /// <summary>Whether an adjuster is one of the fit-exactly adjusters (whole range or visible range).</summary>
        private static bool IsFitExactlyAdjuster(RangeAdjuster adjuster)
        {
            return adjuster == RangeAdjuster.FitExactly || adjuster == RangeAdjuster.FitVisibleExactly;
        }

        /// <summary>Whether an adjuster is one of the fit-loosely adjusters (whole range or visible range).</summary>
        private static bool IsFitLooselyAdjuster(RangeAdjuster adjuster)
        {
            return adjuster == RangeAdjuster.FitLoosely || adjuster == RangeAdjuster.FitVisibleLoosely;
        }

        /// <summary>Whether an adjuster does no auto-scaling (a chart's horizontal axis scrolls instead: ContinuousChart).</summary>
        private static bool IsFitNoneAdjuster(RangeAdjuster adjuster)
        {
            return adjuster == RangeAdjuster.None || adjuster == RangeAdjuster.ContinuousChart;
        }

        private static object GetCommonValue<TModel>(IEnumerable<TModel> models, System.Func<TModel, object> getValue)
        {
            var values = models.Select(getValue).Distinct().Take(2).ToList();
            return values.Count == 1 ? values[0] : null;
        }

        private static bool CanSetAxisLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var axes = selection.GetSelectedModels<AxisModel>().ToList();
            ValueCommandParameter.SetValue(parameter, GetCommonValue(axes, axis => axis.Label));
            return axes.Any();
        }

        private static void SetAxisLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var label = ValueCommandParameter.GetValue(parameter)?.ToString() ?? string.Empty;
            selection.GetSelectedModels<AxisModel>().TransactOnElements("Set axis label", axis => axis.Label = label);
        }

        private static bool CanSetAxisMapping(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var axes = selection.GetSelectedModels<CartesianAxisModel>().ToList();
            ChoiceCommandParameter.SetChosen(parameter, GetCommonValue(axes, axis => axis.ScaleKind));
            return axes.Any();
        }

        private static void SetAxisMapping(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var chosen = ChoiceCommandParameter.GetChosen(parameter);
            if (chosen is RangeScaleKind scaleKind)
            {
                selection.GetSelectedModels<CartesianAxisModel>().TransactOnElements("Set axis mapping", axis => axis.ScaleKind = scaleKind);
            }
        }

        private static bool CanInvertScale(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var axes = selection.GetSelectedModels<CartesianAxisModel>().ToList();
            CheckableCommandParameter.SetChecked(parameter, (bool?)GetCommonValue(axes, axis => axis.IsInverted));
            return axes.Any() && axes.All(axis => axis.CanInvert);
        }

        private static void InvertScale(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var inverted = CheckableCommandParameter.IsCheckedOrDefault(parameter);
            selection.GetSelectedModels<CartesianAxisModel>().Where(axis => axis.CanInvert)
                .TransactOnElements("Invert scale", axis => axis.IsInverted = inverted);
        }

        private static bool CanSetAxisRangeMinimum(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var axes = selection.GetSelectedModels<CartesianAxisModel>().ToList();
            ValueCommandParameter.SetValue(parameter, GetCommonValue(axes, axis => axis.Range?.GetMinimum()));
            return axes.Any();
        }

        private static bool CanSetCartesianAxisRangeMaximum(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var axes = selection.GetSelectedModels<CartesianAxisModel>().ToList();
            ValueCommandParameter.SetValue(parameter, GetCommonValue(axes, axis => axis.Range?.GetMaximum()));
            return axes.Any();
        }

        private static void SetCartesianAxisRangeMinimum(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetAxisRangeEnd(parameter, selection, "Set axis range minimum", (range, value) => Range.Create(value, range.GetMaximum()));
        }

        private static void SetCartesianAxisRangeMaximum(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetAxisRangeEnd(parameter, selection, "Set axis range maximum", (range, value) => Range.Create(range.GetMinimum(), value));
        }

        /// <summary>
        /// Replaces one end of each selected axis's range by the parameter's value, taken as the range's own type.
        /// </summary>
        private static void SetAxisRangeEnd(ICommandParameter parameter, IEnumerable<IViewModel> selection, string description, System.Func<NationalInstruments.Controls.Primitives.IRange, object, NationalInstruments.Controls.Primitives.IRange> createRange)
        {
            var value = ValueCommandParameter.GetValue(parameter);
            if (value == null)
            {
                return;
            }
            selection.GetSelectedModels<CartesianAxisModel>().Where(axis => axis.Range != null).TransactOnElements(description, axis =>
            {
                var range = axis.Range;
                var typedValue = value.GetType() == range.DataType ? value : System.Convert.ChangeType(value, range.DataType, System.Globalization.CultureInfo.InvariantCulture);
                axis.Range = createRange(range, typedValue);
            });
        }

        private static bool CanSetPolarAxisRangeMaximum(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var axes = selection.GetSelectedModels<PolarRadiusAxisModel>().ToList();
            ValueCommandParameter.SetValue(parameter, GetCommonValue(axes, axis => axis.Radius));
            return axes.Any();
        }

        private static void SetPolarAxisRangeMaximum(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var value = ValueCommandParameter.GetValue(parameter);
            if (value != null)
            {
                var radius = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                selection.GetSelectedModels<PolarRadiusAxisModel>().TransactOnElements("Set polar axis radius", axis => axis.Radius = radius);
            }
        }

        private static bool CanSetLocationHorizontal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetLocation(parameter, selection, SMOrientation.Horizontal);
        }

        private static bool CanSetLocationVertical(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetLocation(parameter, selection, SMOrientation.Vertical);
        }

        /// <summary>
        /// The location choices (near or far side of the plot area) apply while every selected axis has the orientation
        /// the choices name (top/bottom for horizontal axes, left/right for vertical ones).
        /// </summary>
        private static bool CanSetLocation(ICommandParameter parameter, IEnumerable<IViewModel> selection, SMOrientation orientation)
        {
            var axes = selection.GetSelectedModels<CartesianAxisModel>().ToList();
            if (!axes.Any() || axes.Any(axis => axis.Orientation != orientation))
            {
                return false;
            }
            ChoiceCommandParameter.SetChosen(parameter, GetCommonValue(axes, axis => axis.Location));
            return true;
        }

        private static void SetLocation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var chosen = ChoiceCommandParameter.GetChosen(parameter);
            if (chosen is RelativeLocation location)
            {
                selection.GetSelectedModels<CartesianAxisModel>().TransactOnElements("Set axis location", axis => axis.Location = location);
            }
        }

        private static bool CanSetAxisVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var axes = selection.GetSelectedModels<AxisModel>().ToList();
            CheckableCommandParameter.SetChecked(parameter, axes.All(axis => axis.Visibility == SMVisibility.Visible));
            return axes.Any();
        }

        private static void SetAxisVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // As the grid: unchecking hides the axis (Hidden), keeping its room in the layout.
            var visibility = CheckableCommandParameter.IsCheckedOrDefault(parameter) ? SMVisibility.Visible : SMVisibility.Hidden;
            selection.GetSelectedModels<AxisModel>().TransactOnElements("modify axis visibility", axis => axis.Visibility = visibility);
        }

        private static bool CanSetGridVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var axes = selection.GetSelectedModels<AxisModel>().ToList();
            CheckableCommandParameter.SetChecked(parameter, axes.All(axis => axis.MajorGridLines != null && axis.MajorGridLines.Visibility == SMVisibility.Visible));
            return axes.Any();
        }
    }
}
