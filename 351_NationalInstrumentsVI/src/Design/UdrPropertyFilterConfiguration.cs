/*
 * Adds a filter combo box to the diagram's configuration pane. It appears only when exactly one
 * selected property node has a data type with UDR namespace and class attributes, and that node's
 * UDR type behavior offers more than one filter. CanExecute fills the combo's choices from the
 * behavior's filters on first use and marks the node's current filter as chosen. Execute writes
 * the chosen identifier back to the node's FilterIdentifier inside a transaction.
 */
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using NationalInstruments.PlatformFramework;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Handles supplying the command to select a UDR filter for a Property Node
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.VI.Design.VIDiagramControl")]
    public sealed class UdrPropertyFilterConfiguration : PushCommandContent
    {
        /// <summary>
        /// Created once and reused as the group header each time content is built.
        /// </summary>
        private readonly ICommandEx _filterGroupCommand;

        public UdrPropertyFilterConfiguration()
        {
            _filterGroupCommand = new ShellSelectionRelayCommand(null)
            {
                LabelTitle = UdrLocalizedStrings.PropertyNodeGroupName,
                Weight = 0.1f
            };
        }

        /// <inheritdoc/>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            // Nodes without UDR refnum attributes are dropped, so a selection of one UDR node plus
            // one ordinary node still counts as 1 and shows the command.
            var validSelection = context.Selection.OfType<PropertyNodeViewModel>().Where(vm => vm.Model.InstanceDataType.HasRefnumUdrNamespaceAndClassAttributes());

            // Two qualifying nodes give a count of 2 and nothing is added, because the combo box
            // binds to a single node's filter.
            if (validSelection.Count() != 1)
            {
                return;
            }

            //Only single selection of a VALID Property Node supports the UDR filter command
            var propertyNode = validSelection.FirstOrDefault();
            var nodeValriTor = propertyNode.Model.InstanceDataType;
            // The as-cast yields null for any behavior that is not a UdrPropertyNodeTypeBehavior,
            // and the check below then adds nothing.
            var typeBehavior = propertyNode.Host.GetSharedExportedValue<IPropertyNodeTypeBehaviorProvider>().GetTypeBehavior(nodeValriTor) as UdrPropertyNodeTypeBehavior;

            // With one filter or none there is nothing to choose, so the pane is left unchanged; a
            // list of 2 filters shows the combo box.
            if (typeBehavior == null
                || !typeBehavior.IncludeFilterInRightRail
                || typeBehavior.GetFilters(nodeValriTor, false).ToList().Count <= 1)
            {
                return;
            }
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(_filterGroupCommand))
                {
                    context.Add(new ShellSelectionRelayCommand(Execute, CanExecute)
                    {
                        LabelTitle = UdrLocalizedStrings.FilterSelectionControlName,
                        UIType = "comboBox",
                    });
                }
            }
        }

        private static bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choice = parameter as ChoiceCommandParameter;
            if (choice != null)
            {
                var propertyNode = selection.OfType<PropertyNodeViewModel>().FirstOrDefault(vm => vm.Model.InstanceDataType.HasRefnumUdrNamespaceAndClassAttributes());
                // The selection may no longer hold a qualifying node, so propertyNode is checked
                // before it is used.
                if (propertyNode == null)
                {
                    // With no qualifying node, the choice list and chosen value are left as they
                    // are.
                    return true;
                }
                var nodeValriTor = propertyNode.Model.InstanceDataType;
                // Choices are built only on the first call for this parameter and reused after
                // that. Each filter's identifier serves as both the choice's value and its label.
                if (choice.Choices == null)
                {
                    var udrFilters = host.GetSharedExportedValue<PropertyNodeTypeBehaviorManager>().GetTypeBehavior(nodeValriTor).GetFilters(nodeValriTor, false).ToList();
                    choice.Choices = udrFilters.Select((filter) => {
                        return new ChoiceCommandParameterChoice(
                            filter.Identifier,
                            PlatformImage.NullImage,
                            filter.Identifier);
                    }).ToList();
                }

                if (propertyNode != null)
                {
                    // Keeps the combo box in step with the node's stored filter on every call.
                    choice.Chosen = propertyNode.Model.FilterIdentifier;
                }
            }
            return true;
        }

        private static void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choice = parameter as ChoiceCommandParameter;
            if (choice != null )
            {
                var propertyNode = selection.OfType<PropertyNodeViewModel>().FirstOrDefault(vm => vm.Model.InstanceDataType.HasRefnumUdrNamespaceAndClassAttributes());

                if (propertyNode != null)
                {
                    // The assignment is committed only if it completes without throwing.
                    using (var transaction = propertyNode.Model.TransactionManager.BeginTransaction("Update property node filter.", TransactionPurpose.User))
                    {
                        // Chosen holds one of the identifier strings built in CanExecute.
                        propertyNode.Model.FilterIdentifier = (string)choice.Chosen;
                        transaction.Commit();
                    }
                }
            }
        }
    }
}
