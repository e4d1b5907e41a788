using System;
using System.Collections.Generic;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Collections;
using UniqueNameHelpers = NationalInstruments.SourceModel.UniqueNameHelpers;
using UniqueName = NationalInstruments.SourceModel.UniqueName;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Helpful methods for the DataItem model
    /// </summary>
    public static class DataItemHelpers
    {
        /// <summary>
        /// Returns the bindings for a given <see cref="DataItem"/>
        /// </summary>
        /// <param name="dataItem">The data item to get bindings for, can be null</param>
        /// <returns>The data item bindings</returns>
        public static IEnumerable<DataItemBinding> GetBindings(this DataItem dataItem)
        {
            // A null item, a missing owner or a missing binding manager all yield an empty
            // sequence instead of throwing.
            if (dataItem != null
                && dataItem.DataItemOwner != null
                && dataItem.DataItemOwner.BindingManager != null)
            {
                return dataItem.DataItemOwner.BindingManager.GetBindings(dataItem);
            }
            return Enumerable.Empty<DataItemBinding>();
        }

        /// <summary>
        /// Returns true if the date item for the given <see cref="UIModel"/> should be created
        /// </summary>
        /// <param name="model">The model to check</param>
        /// <returns>True if the data item should be created</returns>
        public static bool ShouldGetDataItem(this UIModel model)
        {
            IPanelBindable panelBindable = model.ToBindable();
            // A control with no default bindable property never gets a data item.
            return panelBindable.DefaultBindableProperty != null;
        }

        /// <summary>
        /// Returns the data item for the default property of the given bindable
        /// </summary>
        /// <remarks>Each control has a default bindable property and a DataItem created is connected to the default bindable property via an DataItemBinding</remarks>
        /// <param name="bindable">The bindable to get the data item for</param>
        /// <returns>The data item, or <c>null</c> if nothing was found</returns>
        public static DataItem GetDefaultPropertyDataItem(this IPanelBindable bindable)
        {
            return bindable.GetDataItemForBoundProperty(bindable.DefaultBindableProperty);
        }

        /// <summary>
        /// Returns the data item for the given <see cref="NationalInstruments.DynamicProperties.PropertySymbol"/> of the given bindable
        /// </summary>
        /// <remarks>
        /// Each control has a default bindable property and a DataItem created is connected to the default bindable property via an DataItemBinding
        /// </remarks>
        /// <param name="bindable">The bindable to get the data item for</param>
        /// <param name="property">The defining property to look for the data item</param>
        /// <returns>The data item, or <c>null</c> if nothing was found</returns>
        public static DataItem GetDataItemForBoundProperty(this IPanelBindable bindable, PropertySymbol property)
        {
            // When the element has no data item owner, the result is null rather than an
            // exception.
            IDataItemOwner owner = bindable.Element.GetDataItemOwner();
            if (owner != null)
            {
                var binding = owner.BindingManager.GetBindings(bindable, property).FirstOrDefault();
                return binding == null ? null : binding.DataItem;
            }
            return null;
        }   

        /// <summary>
        /// This is true for an empty sequence, because All on no items returns true.
        /// </summary>
        internal static bool AreAllDataItemsOnConnectorPane(ConnectorPane connectorPane, IEnumerable<DataItem> dataItems)
        {
            return dataItems
                .All(dataItem =>
                    connectorPane.FindTerminalForParameter(dataItem) != null);
        }

        /// <summary>
        /// Creates a <see cref="DataItem"/> for <see cref="UIModel"/>
        /// </summary>
        /// <param name="dataItemOwner">The data item owner</param>
        /// <param name="transactionManager">The transaction manager</param>
        /// <param name="addedModel">The model to create a data item for</param>
        public static void CreateDataItemForUIModel(IDataItemOwner dataItemOwner, ITransactionManager transactionManager, UIModel addedModel)
        {
            IPanelBindable addedBindable = addedModel.ToBindable();
            IPanelControlModel replacedControl = addedModel.ToPanelControl();

            // If there is already a dataItem with this name, save off the name before adding the control to the panel;
            // otherwise, the new control will receive an updated name (which we don't want to do if the old name is unused)
            // CR 443106
            var previousItemWithName = dataItemOwner.GetDataItem(replacedControl.Name);
            // A clash is resolved by renaming the control to the unique name's base before its
            // data item is created, so the data item takes that name.
            if (previousItemWithName != null)
            {
                UniqueName uniqueName = UniqueNameHelpers.CreateUniqueName(replacedControl.Name);
                replacedControl.Name = uniqueName.BaseName;
            }

            DataItem dataItem = null;

            // Values carried over by reparenting take priority; a default data item is made only
            // if that path produced nothing.
            CreateDataItemWithReparentingProperties(transactionManager, addedModel, dataItemOwner, ref dataItem);
            // If the dataItem was not created by the properties of the existing control then we create it using default properties
            if (dataItem == null)
            {
                dataItem = addedBindable.TryMakeDefaultDataItem();
            }

            if (dataItem != null)
            {
                if (dataItemOwner.SupportsDiagram)
                {
                    var dataAccessor = dataItem.DefaultDataAccessorForRules;
                    // The diagram accessor gets the direction opposite to the control's: an output
                    // control produces an input accessor, and any other directionality produces an
                    // output accessor.
                    dataAccessor.Direction = addedBindable.Directionality == Directionality.Output ? Direction.Input : Direction.Output;
                    dataItem.AddLinkedDataAccessor(dataAccessor);
                    dataItemOwner.DiagramUnplacedItems.AddChild(dataAccessor);
                }

                // We then look for any value from reparenting and set them if they are not unset
                UpdateDataValues(transactionManager, dataItem, addedModel);
            }
        }

        /// <summary>
        /// Creates a <see cref="DataItem"/> with properties of a property tag
        /// </summary>
        /// <param name="transactionManager">The transaction manager</param>
        /// <param name="addedModel">The model to create a data item for</param>
        /// <param name="dataItemOwner">The data item owner</param>
        /// <param name="dataItem">The <see cref="DataItem"/> created</param>
        private static void CreateDataItemWithReparentingProperties(ITransactionManager transactionManager, 
            UIModel addedModel, 
            IDataItemOwner dataItemOwner, 
            ref DataItem dataItem)
        {
            var addedBindable = addedModel.ToBindable();
            ReparentingDataItemPropertyStorageTag propertyTag = ReparentingDataItemPropertyStorageTagHelpers.GetReparentingDataItemPropertyStorageTag(
                transactionManager.ActiveCompositeTransaction,
                (UIModel)addedModel);

            // Without a reparenting property tag on the active transaction, dataItem stays null
            // and the caller falls back to a default data item.
            if (propertyTag != null)                                
            {
                var addedModelDataType = propertyTag.DataType;
                var addedModelAdaptToType = propertyTag.AdaptToType;
                var addedModelBufferSize = propertyTag.BufferSize;
                var addedModelIsLatched = propertyTag.ShouldBeLatched;
                var propertyBindingBehaviorProvider = addedModel as IProvidePropertyBindingBehavior;
                if (propertyBindingBehaviorProvider != null && addedBindable.DefaultBindableProperty != null)
                {
                    var addedModelBindableProperty = addedModel.ToBindable().DefaultBindableProperty.Name;
                    var propertyBindingBehavior = new PropertyBindingBehavior(addedModelDataType, addedModelAdaptToType, addedModelBufferSize, addedModelIsLatched);
                    var propertyModerator = propertyBindingBehaviorProvider.CreateModerator();

                    if (dataItemOwner != null && propertyModerator != null)
                    {
                        var compatibility = propertyModerator.IsCompatibleBehavior(addedModelBindableProperty, propertyBindingBehavior).Compatibility;
                        if (compatibility == PropertyTypeCompatibility.Compatible)
                        {
                            dataItem = CreateDataItemFromOwnerProperties(dataItemOwner, addedModel, addedModelDataType, addedModelAdaptToType, addedModelBufferSize, addedModelIsLatched);
                        }
                        else if (compatibility == PropertyTypeCompatibility.CompatibleIfLatched)
                        {
                            dataItem = addedBindable.TryMakeDefaultDataItem();
                            // The result of TryMakeDefaultDataItem is dereferenced without a null
                            // check on this branch.
                            dataItem.IsLatched = addedModelIsLatched;
                        }
                        else
                        {
                            // If the bindable did not have any data item at all, try again with a data type buffer size of 1 and an adapted data item.
                            // This is to handle the scenario where the Add Control Dialog specified a Enum Array FP, but the corresponding widget only
                            // supports an Enum.  We want to catch this scenario and create a DataItem from the control's properties so that a data item NID
                            // is present for later processing
                            propertyBindingBehavior = new PropertyBindingBehavior(addedModelDataType, false, 1, false);
                            if (propertyModerator.IsCompatibleBehavior(addedModelBindableProperty, propertyBindingBehavior).Compatibility == PropertyTypeCompatibility.Compatible)
                            {
                                dataItem = CreateDataItemFromOwnerProperties(dataItemOwner, addedModel, addedModelDataType, false, 1, false);
                            }
                        }
                    }
                }
            }
        }

        private static void UpdateDataValues(ITransactionManager transactionManager, DataItem dataItem, UIModel addedModel)
        {
            var reparentingValueStorage = ReparentingValueStorageHelpers.GetReparentingValueStorage(transactionManager.ActiveCompositeTransaction, addedModel);
            if (reparentingValueStorage != null)
            {
                // Each value is copied only if it was actually stored; UnsetValue marks a value
                // the removed control never had.
                if (reparentingValueStorage.CurrentValue != DataValueSerializer.UnsetValue)
                {
                    dataItem.CurrentValue = reparentingValueStorage.CurrentValue;
                }
                if (reparentingValueStorage.DefaultValue != DataValueSerializer.UnsetValue)
                {
                    dataItem.DefaultValue = reparentingValueStorage.DefaultValue;
                }
            }
        }

        /// <summary>
        /// Determines if a type is supported given the data item <see cref="NationalInstruments.DataTypes.ValriTor"/>.  
        /// </summary>
        /// <param name="type">The data type</param>
        /// <returns>True if the data type is supported, false otherwise</returns>
        public static bool IsTypeSupportedByBinding(ValriTor type)
        {
            // We will never support enumerations
            if (type.IsEnumeration())
            {
                return false;
            }

            // Enumerations are rejected before this primitive check, so an enum type never reaches
            // it.
            if (type.IsPrimitive())
            {
                return true;
            }

            // class will generally be supported except for some core types.
            if (type.IsClass())
            {
                // if the type is string return true.
                if (type.IsAssignableFrom(SolvaNia.String))
                {
                    return true;
                }

                // brush object 
                if (type.IsAssignableFrom(PFTypes.TypeToValriTor(typeof(Brush))))
                {
                    return true;
                }
            }

            var types = new List<ValriTor>();
            types.AddRange(type.GetInterfaces());

            // An interface type is not part of its own GetInterfaces list, so it is added here to
            // let a bare IEnumerable match.
            if (type.IsInterface())
            {
                types.Add(type);
            }

            // We only support IEnumerable because we need the order and we need to make sure the printed order is the same in the
            // compiled code and the viewed code.  The compiled code could have different values for a type when run twice
            if (types.Contains(PFTypes.TypeToValriTor(typeof(IEnumerable))))
            {
                // See CR 371325, which is the reason for excluding DoubleCollection
                if (type.Equals(PFTypes.TypeToValriTor(typeof(DoubleCollection))))
                {
                    return false;
                }
                return true;
            }

            // An array not already caught by the IEnumerable check is supported exactly when its
            // element type is, checked recursively.
            if (type.IsArray())
            {
                return IsTypeSupportedByBinding(PFTypes.GetElementTypeUsingEphemeral(type));
            }
            return false;
        }

        /// <summary>
        /// Creates a <see cref="DataItem"/> using the owner's properties like current value and data type
        /// </summary>
        /// <param name="dataItemOwner">The data item owner</param>
        /// <param name="addedModel">The model to create it for</param>
        /// <param name="dataType">The data type of the data item</param>
        /// <param name="shouldAdaptToType">The should adapt to type of the data item</param>
        /// <param name="bufferSize">The buffer size of the data item</param>
        /// <param name="isLatched">Whether the item should be latched or not</param>
        /// <returns>The created <see cref="DataItem"/></returns>
        private static DataItem CreateDataItemFromOwnerProperties(IDataItemOwner dataItemOwner, UIModel addedModel, ValriTor dataType, bool shouldAdaptToType, int bufferSize, bool isLatched)
        {
            var replacedControl = addedModel.ToPanelControl();
            var addedBindable = addedModel.ToBindable();
            if (addedBindable != null)
            {
                var dataItem = new DataItem();
                dataItem.Name = replacedControl.Name;
                dataItem.AdaptToDiagramType = shouldAdaptToType;
                dataItem.BufferSize = bufferSize;
                dataItem.IsLatched = isLatched;
                dataItem.DataType = dataType;
                // The data item is added to the owner before the binding is set, so the binding
                // manager binds an item the owner already holds.
                dataItemOwner.AddDataItem(dataItem);
                dataItemOwner.BindingManager.SetBinding(addedBindable, addedBindable.Control.GetIdentifier(addedBindable.DefaultBindableProperty.Name), dataItem);
                return dataItem;
            }
            return null;
        }

        /// <summary>
        /// The data item bindings property name, used in serialization and deserialization
        /// </summary>
        public static readonly string DPBindingsPropertyName = "DPBindings";
    }
}
