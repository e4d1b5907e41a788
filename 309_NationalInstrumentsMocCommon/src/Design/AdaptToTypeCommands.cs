/*
 * Drives a radio group command that switches AdaptToDiagramType on the data items behind the
 * selected controls and data accessors, plus a text command that reports whether adaptation is on
 * or off. The can-execute handler and the message updater both gather items through
 * GetSelectedDataItems. Controls count only if their direction is Input. Data accessors count only
 * if their first binding targets an IAdaptToType element. When every gathered item holds the same
 * value, that value goes into the choice parameter or the message, and both commands show only
 * when all items are inputs. The change handler gathers its items itself and writes the chosen
 * value inside one transaction.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using SourceModelFramework = NationalInstruments.SourceModel;
using System.Windows.Media;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Contains information about changing the AdaptToType property.
    /// </summary>
    public static class AdaptToTypeCommands
    {
        #region Command Parameters

        /// <summary>
        /// Represents the parameter with choices for AdaptToType.
        /// </summary>
        public static readonly ICommandParameter AdaptToTypeCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
            {
                new ChoiceCommandParameterChoice(AdaptToTypeSelection.AutoAdapt, (ImageSource)null, Resources.LocalizedStrings.TypePickerControl_AutoAdaptEntryLabel),
                new ChoiceCommandParameterChoice(AdaptToTypeSelection.NotAutoAdapt, (ImageSource)null, Resources.LocalizedStrings.TypePickerControl_NoAutoAdaptEntryLabel)
            }
        };

        #endregion

        #region Commands

        /// <summary>
        /// Represents a change to the AdaptToType source property choice.
        /// </summary>
        public static readonly ICommandEx AdaptToTypeCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(
                HandleChangeAdaptToType,
                HandleCanChangeAdaptToType)
                {
                    LabelTitle = Resources.LocalizedStrings.TypePickerControl_AutoAdaptLabel,
                    UniqueId = "NI.AdaptToTypeCommands:AdaptToTypeCommand",
                    UIType = "radioGroup"
                },
                AdaptToTypeCommandParameter);

        /// <summary>
        /// Represents the command for the source text message explaining what's happening with AdaptToType changes.
        /// </summary>
        public static readonly ICommandEx AdaptToSourceMessageCommand = new ShellSelectionRelayCommand(
            Shell.ShellDocumentCommandHelpers.HandleNoop,
            UpdateAdaptToSourceMessage)
            {
                LabelTitle = string.Empty,
                UniqueId = "NI.AdaptToTypeCommands:AdaptToSourceMessageCommand",
                Weight = 0.05
            };

        /// <summary>
        /// Enumerated values for the AdaptToType property values.
        /// </summary>
        private enum AdaptToTypeSelection
        {
            /// <summary>
            /// Represents the AdaptToType value when AutoAdapt is enabled.
            /// </summary>
            AutoAdapt,

            /// <summary>
            /// Represents the AdaptToType value when AutoAdapt is disabled.
            /// </summary>
            NotAutoAdapt
        }

        /// <summary>
        /// Sets visibility and preselects the radio choice. With mixed values, for example one item
        /// true and one false, Chosen keeps whatever it held before, and the command can still be
        /// visible.
        /// </summary>
        private static bool HandleCanChangeAdaptToType(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            var dataItems = GetSelectedDataItems(selection);
            bool visible = false;

            if (dataItems.Any())
            {
                var choice = dataItems.First().AdaptToDiagramType;
                bool sameValueForSelected = dataItems.All(d => d.AdaptToDiagramType == choice);
                if (sameValueForSelected)
                {
                    ((ChoiceCommandParameter)parameter).Chosen = choice ? AdaptToTypeSelection.AutoAdapt : AdaptToTypeSelection.NotAutoAdapt;
                }
                // only show the command if all items are inputs
                visible = dataItems.All(dataItem => dataItem.GetDirectionalityFromDataItem() == SourceModelFramework.Directionality.Input);
            }

            // Visibility always matches the return value, so an empty selection hides the command
            // as well as disabling it.
            parameter.Visible = visible;
            return visible;
        }

        /// <summary>
        /// Gathers the same two kinds of items as GetSelectedDataItems, but without the
        /// input-direction test on controls.
        /// </summary>
        private static void HandleChangeAdaptToType(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            var vmControlElements = selection
                .Where(vm => vm.Model is UIModel &&
                    vm.Model is IAdaptToType)
                .Select(vm => (vm.Model as UIModel)?.ToBindable().GetDefaultPropertyDataItem())
                .Where(d => d != null);
            var dataAccessors = selection
                .OfType<DataAccessorEditor>()
                .Select(editor =>
                {
                    if (editor.DataItem != null)
                    {
                        var binding = editor.DataItem.GetBindings().FirstOrDefault();
                        if (binding != null &&
                            binding.Bindable.Element is IAdaptToType)
                        {
                            return editor.DataItem;
                        }
                    }
                    return null;
                })
                .Where(d => d != null);
            var allData = vmControlElements.Concat(dataAccessors);
            var choiceParam = (ChoiceCommandParameter)parameter;
            // Chosen holds one of the AdaptToTypeSelection values listed in
            // AdaptToTypeCommandParameter, so the cast matches those choices.
            var choice = (AdaptToTypeSelection)choiceParam.Chosen;
            // All items are changed inside a single named transaction rather than one transaction
            // per item.
            allData.TransactOnElements("Changing adapt to diagram type", d =>
            {
                // AutoAdapt maps to true and NotAutoAdapt maps to false, the reverse of the
                // mapping in HandleCanChangeAdaptToType.
                d.AdaptToDiagramType = choice == AdaptToTypeSelection.AutoAdapt;
            });
        }

        /// <summary>
        /// Unlike the radio group, the message needs a shared value. Mixed values hide the message
        /// even while the radio group stays visible.
        /// </summary>
        private static bool UpdateAdaptToSourceMessage(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            var dataItems = GetSelectedDataItems(selection);

            if (dataItems.Any())
            {
                var choice = dataItems.First().AdaptToDiagramType;
                bool sameValueForSelected = dataItems.All(d => d.AdaptToDiagramType == choice);

                if (sameValueForSelected)
                {
                    if (dataItems.All(dataItem => dataItem.GetDirectionalityFromDataItem() == SourceModelFramework.Directionality.Input))
                    {
                        TextCommandParameter.SetText(parameter,
                          choice ? LocalizedStrings.AutoAdaptToSource_On : LocalizedStrings.AutoAdaptToSource_Off);
                        parameter.Visible = true;
                        return true;
                    }
                }
            }

            // Reached for an empty selection, mixed values or any non-input item. Clearing the
            // text keeps a stale On or Off message from lingering.
            TextCommandParameter.SetText(parameter, string.Empty);
            parameter.Visible = false;
            return false;
        }

        /// <summary>
        /// Returns control data items first, then data accessor items. Nulls are dropped, but an
        /// item reachable both ways is not deduplicated.
        /// </summary>
        private static IEnumerable<DataItem> GetSelectedDataItems(IEnumerable<IViewModel> selection)
        {
            var vmControlElements = selection
                .Where(vm => vm.Model is UIModel
                    && vm.Model is IAdaptToType
                    && (vm.Model as UIModel).GetDirection() == SourceModelFramework.Directionality.Input)
                .Select(vm => (vm.Model as UIModel)?.ToBindable().GetDefaultPropertyDataItem())
                .Where(d => d != null);

            var dataAccessors = selection
                .OfType<DataAccessorEditor>()
                .Select(editor =>
                {
                    if (editor.DataItem != null)
                    {
                        // Only the first binding is checked. A data item whose IAdaptToType
                        // binding is not first is left out.
                        var binding = editor.DataItem.GetBindings().FirstOrDefault();
                        if (binding != null &&
                            binding.Bindable.Element is IAdaptToType)
                        {
                            return editor.DataItem;
                        }
                    }
                    return null;
                })
                .Where(d => d != null);

            // The result is a lazy query. Callers enumerate it several times through Any, First
            // and All, and each pass re-runs both queries over the selection.
            return vmControlElements.Concat(dataAccessors);
        }

        #endregion
    }
}
