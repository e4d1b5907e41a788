// Stand-in for the data-logging program's core: the behaviors that the DAQmx provider's (371) configuration commands
// add to show a value's unit beside its box, to bound a numeric box by the selected models' ranges and to tell a read-only
// choice box, written from that provider's calls only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.Controls
{
    /// <summary>
    /// Shows a unit beside a command's numeric box: the text that <see cref="GetUnitText"/> gives for the selection (empty where
    /// the selected models differ).
    /// </summary>
    public abstract class UnitAnnotationBehavior : IShellSelectionCommandAttachBehavior
    {
        protected abstract string GetUnitText(Element model);

        public void AttachToVisual(ShellSelectionCommand command, PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var units = selection.Select(viewModel => viewModel.Model).OfType<Element>().Select(GetUnitText).Distinct().ToList();
            var box = FindNumericTextBox(visual.Visual);
            if (box != null)
            {
                box.UnitAnnotations = units.Count == 1 ? units[0] : string.Empty;
            }
        }

        public void DetachFromVisual(ShellSelectionCommand command, PlatformVisual visual)
        {
        }

        /// <summary>The numeric box itself, or the first one inside the visual (an error visual wraps it).</summary>
        internal static ShellNumericTextBox FindNumericTextBox(DependencyObject visual)
        {
            if (visual == null || visual is ShellNumericTextBox)
            {
                return visual as ShellNumericTextBox;
            }
            var children = visual is Visual ? VisualTreeHelper.GetChildrenCount(visual) : 0;
            for (var i = 0; i < children; ++i)
            {
                var box = FindNumericTextBox(VisualTreeHelper.GetChild(visual, i));
                if (box != null)
                {
                    return box;
                }
            }
            return (visual as ContentControl)?.Content is DependencyObject content ? FindNumericTextBox(content) : null;
        }
    }

    /// <summary>A fixed unit.</summary>
    public class StaticUnitBehavior : UnitAnnotationBehavior
    {
        private readonly Unit _unit;

        public StaticUnitBehavior(Unit unit)
        {
            _unit = unit;
        }

        protected override string GetUnitText(Element model) => _unit.ToAbbreviation();
    }

    /// <summary>The physical unit of the channel that holds the selected model (its units).</summary>
    public class PhysicalUnitBehavior : UnitAnnotationBehavior
    {
        protected override string GetUnitText(Element model)
        {
            for (var element = model; element != null; element = element.Owner)
            {
                if (element is SubsystemChannel channel)
                {
                    return channel.Units ?? string.Empty;
                }
            }
            return string.Empty;
        }
    }

    /// <summary>The unit a property of the selected model holds, shown through a converter or as its text.</summary>
    public class CustomUnitPropertySymbolBehavior : UnitAnnotationBehavior
    {
        private readonly PropertySymbol _unitSymbol;
        private readonly IValueConverter _converter;

        public CustomUnitPropertySymbolBehavior(PropertySymbol unitSymbol, IValueConverter converter = null)
        {
            _unitSymbol = unitSymbol;
            _converter = converter;
        }

        protected override string GetUnitText(Element model)
        {
            if (!model.TryGetValue(_unitSymbol, out var unit) || unit == null)
            {
                return string.Empty;
            }
            return (_converter != null ? _converter.Convert(unit, typeof(string), null, CultureInfo.CurrentCulture) : unit)?.ToString() ?? string.Empty;
        }
    }

    /// <summary>The unit a named property of the selected models of type <typeparamref name="T"/> holds (a <see cref="Unit"/> as its abbreviation).</summary>
    public class CustomUnitPropertyBehavior<T> : UnitAnnotationBehavior
        where T : Element
    {
        private readonly string _propertyName;

        public CustomUnitPropertyBehavior(string propertyName)
        {
            _propertyName = propertyName;
        }

        protected override string GetUnitText(Element model)
        {
            var unit = (model as T)?.GetType().GetProperty(_propertyName)?.GetValue(model);
            return unit is Unit knownUnit ? knownUnit.ToAbbreviation() : unit?.ToString() ?? string.Empty;
        }
    }

    /// <summary>The read-only tip of a choice box that offers no other choice.</summary>
    public class ReadOnlyEnumDynamicInfoTipBehavior : DynamicInfoTipCommandBehavior
    {
        public const string ReadOnlyInfoTipState = "ReadOnly";

        public override string GetInfoTipState(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            parameter.AssociatedVisual.IsReadonlyComboBox() ? ReadOnlyInfoTipState : DefaultInfoTipState;
    }

    public static class CommandVisualExtensions
    {
        /// <summary>Whether the visual is a choice box that offers at most one choice (the value can't be changed).</summary>
        public static bool IsReadonlyComboBox(this ICommandSourceEx visual) =>
            visual is ComboBox comboBox && comboBox.Items.Count <= 1;
    }
}

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Bounds a command's numeric box by the ranges of the selected models: their common part (the box keeps its range where they
    /// share none). Declared here, not in the shell's assembly (405), because the range type is 281's, which 405 doesn't see.
    /// </summary>
    public class SelectionBasedNumericRangeCommandBehavior : IShellSelectionCommandAttachBehavior
    {
        private readonly Func<IEnumerable<IViewModel>, IEnumerable<Range<double>>> _getRanges;

        public SelectionBasedNumericRangeCommandBehavior(Func<IEnumerable<IViewModel>, IEnumerable<Range<double>>> getRanges)
        {
            _getRanges = getRanges;
        }

        /// <summary>The part all ranges share, or null where there is no range or they share none.</summary>
        public static Range<double>? GetCommonRange(IEnumerable<Range<double>> ranges)
        {
            var list = ranges.ToList();
            if (list.Count == 0)
            {
                return null;
            }
            var minimum = list.Max(range => range.Minimum);
            var maximum = list.Min(range => range.Maximum);
            return minimum <= maximum ? new Range<double>(minimum, maximum) : (Range<double>?)null;
        }

        public void AttachToVisual(ShellSelectionCommand command, PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var range = GetCommonRange(_getRanges(selection));
            var box = NationalInstruments.Lumberjack.Core.Controls.UnitAnnotationBehavior.FindNumericTextBox(visual.Visual);
            if (box != null && range != null)
            {
                box.Range = range.Value;
            }
        }

        public void DetachFromVisual(ShellSelectionCommand command, PlatformVisual visual)
        {
        }
    }
}
