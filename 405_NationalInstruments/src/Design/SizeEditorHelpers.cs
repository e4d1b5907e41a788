using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new: no part declares it. 351's and 381's type definition control view models add the size editor to the
// configuration pane's layout group; 362's scale legend takes it out again (its size follows the graph).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The size editor of the configuration pane: the width and the height of the selected elements, each set on all of
    /// them in one transaction.
    /// </summary>
    public static class SizeEditorHelpers
    {
        /// <summary>Sets the width of the selected elements.</summary>
        public static readonly ICommandEx WidthCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetSize(parameter, selection, true),
            (parameter, selection, host, site) => CanSetSize(parameter, selection, true))
        {
            UniqueId = "NI.SizeEditor:WidthCommand",
            LabelTitle = "Width"
        };

        /// <summary>Sets the height of the selected elements.</summary>
        public static readonly ICommandEx HeightCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetSize(parameter, selection, false),
            (parameter, selection, host, site) => CanSetSize(parameter, selection, false))
        {
            UniqueId = "NI.SizeEditor:HeightCommand",
            LabelTitle = "Height"
        };

        /// <summary>Adds the size editor (the width and height boxes) to a context.</summary>
        /// <param name="context">The context (the configuration pane's layout group).</param>
        public static void AddSizeEditor(this ICommandPresentationContext context)
        {
            context.Add(WidthCommand, new NumericTextBoxFactory(PFTypes.Double, Range.Create(0d, double.MaxValue)) { CreateLabel = true });
            context.Add(HeightCommand, new NumericTextBoxFactory(PFTypes.Double, Range.Create(0d, double.MaxValue)) { CreateLabel = true });
        }

        /// <summary>Takes the size editor out of a context.</summary>
        /// <param name="context">The context.</param>
        public static void RemoveSizeEditor(this ICommandPresentationContext context)
        {
            context.Remove(WidthCommand.UniqueId);
            context.Remove(HeightCommand.UniqueId);
        }

        private static List<IViewElement> GetResizable(IEnumerable<IViewModel> selection)
        {
            return (selection ?? Enumerable.Empty<IViewModel>()).Select(viewModel => viewModel.Model).OfType<IViewElement>().ToList();
        }

        private static bool CanSetSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool width)
        {
            var elements = GetResizable(selection);
            if (elements.Count == 0)
            {
                return false;
            }
            var first = elements[0].Bounds;
            ValueCommandParameter.SetValue(parameter, (double)(width ? first.Width : first.Height));
            return true;
        }

        private static void SetSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, bool width)
        {
            var value = Convert.ToSingle(ValueCommandParameter.GetValue(parameter), System.Globalization.CultureInfo.InvariantCulture);
            var elements = GetResizable(selection);
            var transactionManager = (elements.FirstOrDefault() as Element)?.TransactionManager;
            if (transactionManager == null || value < 0)
            {
                return;
            }
            using (var transaction = transactionManager.BeginTransaction(width ? "Set width" : "Set height", TransactionPurpose.User))
            {
                foreach (var element in elements)
                {
                    var bounds = element.Bounds;
                    element.Bounds = new SMRect(bounds.Left, bounds.Top, width ? value : bounds.Width, width ? bounds.Height : value);
                }
                transaction.Commit();
            }
        }
    }
}
