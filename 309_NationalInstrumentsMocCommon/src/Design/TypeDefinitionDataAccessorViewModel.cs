/*
 * Keeps this view model observing the control element bound to a data accessor's data item, and
 * builds the configuration pane for type-definition instances of accessors. The constructor starts
 * observing the current bound control, and ModelPropertyChanged moves that observation from the
 * old data item's bound element to the new one's whenever the DataItem property changes. Both
 * changes go through NotificationManager and check IsObserver first, so registrations are not
 * added twice or removed when absent. The pane builder appends visual style and behavior groups
 * after the base content.
 */
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A decorator <see cref="IElementViewModel"/> that adds services from <see cref="TypeDefinitionReferenceViewModel" />
    /// and connects to the model, providing data accessor property commands.
    /// </summary>
    public class TypeDefinitionDataAccessorViewModel : TypeDefinitionReferenceViewModel
    {
        /// <summary>
        /// Initializes an instance of the <see cref="TypeDefinitionDataAccessorViewModel"/> class.
        /// </summary>
        public TypeDefinitionDataAccessorViewModel(Element model, IElementViewModel primaryViewModel)
            : base(model, primaryViewModel)
        {
            // Only DataAccessor models get this observation; other elements receive just the base
            // class services.
            if (model is DataAccessor dataAccessor)
            {
                // Observe the item binding control element so we can
                // transition the data accessor property to the new data item.
                var itemBindingControl = dataAccessor.ItemBindingControlElement;
                // With no bound control element nothing is observed here until a later DataItem
                // change supplies one.
                if (itemBindingControl != null)
                {
                    NotificationManager.AddObserver(itemBindingControl, this);
                }
            }
        }

        /// <inheritdoc />
        /// <remarks>
        /// When a data item changes, stop observing the control element bound to the old data item and start
        /// observing the one bound to the new data item.
        /// </remarks>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only the property name is tested, so this runs for a DataItem change reported by any
            // element this view model observes.
            if (propertyName == nameof(DataAccessor.DataItem))
            {
                // The transaction supplies both sides of the change, so old and new data items are
                // handled in one pass.
                var propertyChange = transactionItem.AsPropertyChange<DataAccessor, DataItem>(nameof(DataAccessor.DataItem));

                var oldValue = propertyChange.OldValue;
                if (oldValue != null)
                {
                    // Only the first binding of a data item is used; elements of any further
                    // bindings are neither observed nor released.
                    var binding = oldValue.GetBindings().FirstOrDefault();
                    if (binding != null)
                    {
                        var itemBindingControl = binding.Bindable.Element;
                        // The IsObserver check keeps removal from acting on an element this view
                        // model never registered with.
                        if (itemBindingControl != null && NotificationManager.IsObserver(itemBindingControl, this))
                        {
                            NotificationManager.RemoveObserver(itemBindingControl, this);
                        }
                    }
                }

                var newValue = propertyChange.NewValue;
                if (newValue != null)
                {
                    var binding = newValue.GetBindings().FirstOrDefault();
                    if (binding != null)
                    {
                        var itemBindingControl = binding.Bindable.Element;
                        // Skipping an existing registration covers the case where the old and new
                        // data items are bound to the same element.
                        if (itemBindingControl != null && !NotificationManager.IsObserver(itemBindingControl, this))
                        {
                            NotificationManager.AddObserver(itemBindingControl, this);
                        }
                    }
                }
            }

            // The base handler runs for every change, including DataItem changes.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <inheritdoc />
        protected override void AddConfigurationPaneContentForTypeDefinitionInstance(ICommandPresentationContext context)
        {
            base.AddConfigurationPaneContentForTypeDefinitionInstance(context);

            // Each using block closes its group on dispose, so the label commands nest inside the
            // visual style group.
            using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
            {
                using (context.AddGroup(NodeCommands.LabelSubgroupCommand))
                {
                    context.Add(NodeCommands.ToggleLabelVisibleCommand);
                    context.Add(NodeCommands.LabelPositionCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                    context.Add(NodeCommands.AutoSizeLabelCommand);
                }
            }

            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // The read and write commands share a radio group layout under the direction
                // header.
                using (context.AddGroup(DataAccessorEditor.DirectionHeaderCommand, RadioGroupLayoutFactory.ForConfigurationPane))
                {
                    context.Add(DataAccessorEditor.MakeReadCommand);
                    context.Add(DataAccessorEditor.MakeWriteCommand);
                }
                context.Add(CommandHelpers.SeparatorItem);
                using (context.AddGroup(IconAndConnectorPaneDocumentEditViewModel.ConnectionHeaderCommand))
                {
                    context.Add(DataItemCommands.DataItemConnectedCommand);
                    context.Add(IconAndConnectorPaneDocumentEditViewModel.EditConnectorPaneCommand);
                }
            }
        }
    }
}
