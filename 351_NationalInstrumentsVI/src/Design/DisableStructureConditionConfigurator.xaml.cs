/*
 * Code-behind for a dialog that edits a disable-structure condition made of one base literal plus
 * an ordered list of extra literals, both held by the view model passed to the constructor. The
 * add and remove handlers find the clicked row from the button's DataContext and then change the
 * view model's ExtraConditionLiterals list. Leaving the dialog with OK sets DialogResult to true,
 * while Cancel closes it without setting DialogResult.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    public partial class DisableStructureConditionConfigurator : BaseWindow
    {
        /// <summary>
        /// Gets and sets the value of the ViewModel for binding.
        /// </summary>
        public DisableStructureConditionConfiguratorViewModel ViewModel { get; set; }

        /// <summary>
        /// Creates an instance of <see cref="DisableStructureConditionConfigurator"/>.
        /// </summary>
        public DisableStructureConditionConfigurator(DisableStructureConditionConfiguratorViewModel viewModel)
        {
            // DataContext is assigned after InitializeComponent so that the XAML bindings resolve
            // against the view model.
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = viewModel;
        }

        private void OnClickRemoveButton(object sender, RoutedEventArgs e)
        {
            // An extra row's button carries its ConditionLiteral as DataContext; for the base row
            // the cast gives null, which selects the promote branch.
            var itemToRemove = (sender as FrameworkElement).DataContext as ConditionLiteral;
            if (itemToRemove != null)
            {
                ViewModel.ConfiguredCondition.ExtraConditionLiterals.Remove(itemToRemove);
            }
            else
            {
                // Removing the base row copies the first extra literal's operator, symbol and
                // value into the base literal and then drops that extra literal, so [A == "x"],
                // [OR B != "y"] becomes [B != "y"]; with no extras nothing happens.
                var itemToPromote = ViewModel.ConfiguredCondition.ExtraConditionLiterals.FirstOrDefault();
                if (itemToPromote != null)
                {
                    ViewModel.ConfiguredCondition.BaseConditionLiteral.OperatorIndex = itemToPromote.OperatorIndex;
                    ViewModel.ConfiguredCondition.BaseConditionLiteral.Symbol = itemToPromote.Symbol;
                    ViewModel.ConfiguredCondition.BaseConditionLiteral.Value = itemToPromote.Value;
                    ViewModel.ConfiguredCondition.ExtraConditionLiterals.Remove(itemToPromote);
                }
            }
        }

        private void OnClickAddButton(object sender, RoutedEventArgs e)
        {
            var prevItem = (sender as FrameworkElement).DataContext as ConditionLiteral;
            if (prevItem != null)
            {
                // The new literal goes right after the clicked row, so clicking the row at index 1
                // inserts at index 2; the base row's button inserts at index 0.
                var index = ViewModel.ConfiguredCondition.ExtraConditionLiterals.IndexOf(prevItem);
                ViewModel.ConfiguredCondition.ExtraConditionLiterals.Insert(index + 1, new ConditionLiteral());
            }
            else
            {
                ViewModel.ConfiguredCondition.ExtraConditionLiterals.Insert(0, new ConditionLiteral());
            }
        }

        private void OnClickOkButton(object sender, RoutedEventArgs e)
        {
            // When "make default" is checked the condition is not validated at all; otherwise
            // ValidateConditionInDiagram must accept the tokenized condition string or the dialog
            // stays open.
            if (ViewModel.IsMakeDefaultChecked || ViewModel.ValidateConditionInDiagram())
            {
                DialogResult = true;
                Close();
            }
        }

        private void OnClickCancelButton(object sender, RoutedEventArgs e)
        {
            // DialogResult is left unset here, so DoShowDialog returns false for a cancelled
            // dialog.
            Close();
        }
    }
}
