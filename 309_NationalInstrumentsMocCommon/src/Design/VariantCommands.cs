/*
 * Provides two checkbox commands that switch the ShowData and ShowInnerType flags on the variant
 * models behind the selected view models. Each CanExecute handler also sets the checkbox state: it
 * is checked only when every selected item that has a variant model has the flag on. The command
 * is enabled only when every selected item has a variant model. Execute writes the opposite of
 * that aggregate state to every variant model in the selection inside one transaction taken from
 * the first ElementViewModel. AddShowDataAndTypeContent adds both commands to a presentation
 * context.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides MocCommon's Variant-specific commands
    /// </summary>
    public static class VariantCommands
    {
        /// <summary>
        /// Command that toggles between showing and hiding the variant data
        /// </summary>
        public static readonly ICommandEx ShowDataCommand = 
            new ShellSelectionRelayCommand(ExecuteShowData, CanExecuteShowData)
        {
            UniqueId = "ShowDataCommand",
            LabelTitle = LocalizedStrings
                .VariantLiteralCommands_ShowDataCommandName,
            UIType = "checkBox",
            Weight = 0.11
        };

        /// <summary>
        /// Command that toggles between showing and hiding the variant type
        /// </summary>
        public static readonly ICommandEx ShowInnerTypeCommand = 
            new ShellSelectionRelayCommand(ExecuteShowInnerType, CanExecuteShowInnerType)
        {
            UniqueId = "ShowInnerTypeCommand",
            LabelTitle = LocalizedStrings
                .VariantLiteralCommands_ShowTypeCommandName,
            UIType = "checkBox",
            Weight = 0.12
        };

        /// <summary>
        /// Example: ShowData values true, false, true give an aggregate of false, so checkValue is
        /// true and all three become true; a second run sees all true and sets all three to false.
        /// </summary>
        private static void ExecuteShowData(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Set all to checked. Unchecks all if all launches.
            var checkValue = !GetShowData(selection);

            var firstViewModel = selection.OfType<ElementViewModel>().FirstOrDefault();
            // A selection with no ElementViewModel changes nothing and opens no transaction.
            if (firstViewModel == null) return;

            // Every write in the loop goes into this one transaction and is committed together.
            using (var tx = firstViewModel.TransactionManager.BeginTransaction("setting show data"))
            {
                foreach (var node in selection)
                {
                    // Items without a variant model are skipped rather than failing.
                    var model = node.Model.QueryService<IVariantModel>().FirstOrDefault();
                    if (model != null)
                    {
                        model.ShowData = checkValue;
                        // Adorners are refreshed for each node as soon as its flag is written.
                        SelectionToolViewModel.RefreshAdorners(node.View);
                    }
                }
                // Commit is reached only when the loop finishes; an exception leaves the using
                // block without committing.
                tx.Commit();
            }
        }

        private static bool CanExecuteShowData(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // Setting the checkbox state here is a side effect of each can-execute query.
            parameter.SetChecked(GetShowData(selection));
            // An empty selection gives true from All, so the command is enabled and checked, and
            // Execute then returns early because no first view model is found.
            return selection.All(vm => vm.Model.QueryService<IVariantModel>().FirstOrDefault() != null);
        }

        private static bool GetShowData(IEnumerable<IViewModel> selection)
        {
            // Set all to checked. Unchecks all if all launches.
            return selection.All(p => 
            {
                var variantModel = p.Model.QueryService<IVariantModel>().FirstOrDefault();
                // Items without a variant model count as on, so they never clear the checked
                // state.
                return variantModel == null || variantModel.ShowData;
            });
        }

        /// <summary>
        /// Follows the ExecuteShowData pattern but toggles ShowInnerType, under its own transaction
        /// name.
        /// </summary>
        private static void ExecuteShowInnerType(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Set all to checked. Unchecks all if all launches.
            var checkValue = !GetShowInnerType(selection);
            var firstViewModel = selection.OfType<ElementViewModel>().FirstOrDefault();
            if (firstViewModel == null) return;

            using (var tx = firstViewModel.TransactionManager.BeginTransaction("setting show type"))
            {
                foreach (var node in selection)
                {
                    var model = node.Model.QueryService<IVariantModel>().FirstOrDefault();
                    if (model != null)
                    {
                        model.ShowInnerType = checkValue;
                        SelectionToolViewModel.RefreshAdorners(node.View);
                    }
                }
                tx.Commit();
            }
        }

        private static bool CanExecuteShowInnerType(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            parameter.SetChecked(GetShowInnerType(selection));
            // Uses the same enable rule as the ShowData command.
            return selection.All(vm => vm.Model.QueryService<IVariantModel>().FirstOrDefault() != null);
        }

        private static bool GetShowInnerType(IEnumerable<IViewModel> selection)
        {
            // Set all to checked. Unchecks all if all launches.
            return selection.All(p =>
            {
                var variantModel = p.Model.QueryService<IVariantModel>().FirstOrDefault();
                // As in GetShowData, items lacking a variant model count as on.
                return variantModel == null || variantModel.ShowInnerType;
            });
        }

        /// <summary>
        /// Adds ShowDataCommand and ShowInnerTypeCommand to the command presentation context.
        /// </summary>
        /// <param name="context">The command presenation context</param>
        public static void AddShowDataAndTypeContent(ICommandPresentationContext context)
        {
            // The ShowData command is added first, then the ShowInnerType command.
            context.Add(ShowDataCommand);
            context.Add(ShowInnerTypeCommand);
        }
    }
}
