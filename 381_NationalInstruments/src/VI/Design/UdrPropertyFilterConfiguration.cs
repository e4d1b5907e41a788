/*
 * Adds a filter combo box to the configuration pane when the diagram selection holds one property
 * node whose instance type has UDR refnum namespace and class attributes.
 * CreateCommandContentForElement decides whether the box appears. CanExecute fills the box's
 * choices from the type helper's filters the first time and marks the node's current filter as
 * chosen. Execute writes the chosen filter identifier back to the node inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.VI.Design.VIDiagramControl")]
    public sealed class UdrPropertyFilterConfiguration : PushCommandContent
    {
        /// <summary>
        /// Created once and reused on every call as the header of the pane group; it has no execute
        /// handler, and its weight of 0.1 sets where the group is placed.
        /// </summary>
        private readonly ICommandEx FilterGroupCommand;

        public UdrPropertyFilterConfiguration()
        {
            FilterGroupCommand = new ShellSelectionRelayCommand(null)
            {
                LabelTitle = UdrLocalizedStrings.PropertyNodeGroupName,
                Weight = 0.1f
            };
        }

        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            var udrPropertyNodeViewModels = context.Selection.OfType<PropertyNodeViewModel>().Where(vm => vm.Model.InstanceDataType.HasRefnumUdrNamespaceAndClassAttributes());
            // Exactly one qualifying node is needed; with zero, or with two or more selected, no
            // content is added.
            if (udrPropertyNodeViewModels.Count() != 1)
            {
                return;
            }
            var propertyNodeViewModel = udrPropertyNodeViewModels.FirstOrDefault();
            var dataType = propertyNodeViewModel.Model.InstanceDataType;
            // The box is offered only when the node type's helper is a UdrPropertyNodeTypeHelper
            // that has opted into the right rail.
            if (!(propertyNodeViewModel.Host.GetSharedExportedValue<PropertyNodeTypeHelperManager>().GetTypeHelper(dataType) is UdrPropertyNodeTypeHelper typeHelper) || !typeHelper.IncludeFilterInRightRail)
            {
                return;
            }
            var filters = typeHelper.GetFilters(dataType, false).ToList();
            // With zero or one filter there is nothing to choose, so the box is not shown.
            if (filters.Count <= 1)
            {
                return;
            }

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(FilterGroupCommand))
                {
                    context.Add(new ShellSelectionRelayCommand(Execute, CanExecute)
                    {
                        LabelTitle = UdrLocalizedStrings.FilterSelectionControlName,
                        UIType = "comboBox"
                    });
                }
            }
        }       
        
        /// <summary>
        /// Always returns true; it also serves to fill the combo box's choices and current value.
        /// </summary>
        private static bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ChoiceCommandParameter choiceCommandParameter)
            {
                var propertyNodeViewModel = selection
                    .OfType<PropertyNodeViewModel>()
                    .FirstOrDefault(vm => vm.Model.InstanceDataType.HasRefnumUdrNamespaceAndClassAttributes());
                // With no qualifying node in the selection, the parameter is left untouched.
                if (propertyNodeViewModel == null)
                {
                    return true;
                }
                var dataType = propertyNodeViewModel.Model.InstanceDataType;

                // Choices are built only while the parameter has none, so the filter list is read
                // once per parameter. Each filter's identifier serves as both its value and its
                // label.
                if (choiceCommandParameter.Choices == null)
                {
                    var filters = host.GetSharedExportedValue<PropertyNodeTypeHelperManager>().GetTypeHelper(dataType).GetFilters(dataType, false).ToList();
                    choiceCommandParameter.Choices = filters.Select(filter => new ChoiceCommandParameterChoice(filter.Identifier, PlatformImage.NullImage, filter.Identifier)).ToList();
                }

                if (propertyNodeViewModel != null)
                {
                    // Selecting the node's current FilterIdentifier keeps the box in step with the
                    // model.
                    choiceCommandParameter.Chosen = propertyNodeViewModel.Model.FilterIdentifier;
                }
            }
            return true;
        }

        private static void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ChoiceCommandParameter choiceCommandParameter)
            {
                // The first qualifying node in the selection receives the change.
                var propertyNodeViewModel = selection.OfType<PropertyNodeViewModel>().FirstOrDefault(vm => vm.Model.InstanceDataType.HasRefnumUdrNamespaceAndClassAttributes());
                if (propertyNodeViewModel != null)
                {
                    using (var transaction = propertyNodeViewModel.Model.TransactionManager.BeginTransaction("Update property node filter."))
                    {
                        // Chosen holds one of the filter identifiers placed in Choices by
                        // CanExecute, so it is read back as a string.
                        propertyNodeViewModel.Model.FilterIdentifier = (string)choiceCommandParameter.Chosen;
                        transaction.Commit();
                    }
                }
            }
        }
    }
}
