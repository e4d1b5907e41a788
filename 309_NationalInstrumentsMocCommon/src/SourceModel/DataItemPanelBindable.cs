/*
 * Binds a panel control to DataItems kept by the control's data item owner. Direction, default
 * values, buffer size, mechanical action, names and type changes of the control are read from or
 * written to the DataItem bound to its default property or to another bound property. Most
 * overrides look that DataItem up through GetDefaultPropertyDataItem or
 * GetDataItemForBoundProperty, and fall back to the base behavior, null or false when none is
 * bound. Replace walks every set property that holds a DataItemBindingExpression and rebinds its
 * DataItem to the new control through ChangeControl. Removing bindings clears this bindable's
 * bindings from the owner's BindingManager and deletes each DataItem left with no bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Control Bindable in the case that DataItem is being used underneath for a Panel.
    /// </summary>
    public class DataItemPanelBindable : PanelBindable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DataItemPanelBindable(UIModel control)  : base(control)
        {
        }

        /// <inheritdoc />
        public override Directionality Directionality
        {
            get
            {
                // A known base value always wins. Only Unknown falls back to the DataItem bound to
                // the default property, and the result stays Unknown when no DataItem is bound.
                var baseDirection = base.Directionality;

                if (baseDirection == Directionality.Unknown)
                {
                    var bindingInfo = this.GetDefaultPropertyDataItem();
                    if (bindingInfo != null)
                    {
                        baseDirection = DirectionalityHelper.GetDirectionalityFromDataItem(bindingInfo);
                    }
                }

                return baseDirection;
            }

            set
            {
                base.Directionality = value;
                // Output makes the bound DataItems read-only, turning InOut into Output. Any other
                // value makes them writable again, turning Output back into InOut.
                this.ChangeParameterDirection(value == Directionality.Output);
            }
        }

        /// <inheritdoc />
        public override void RemoveBindings()
        {
            // Uses the owner found from this control, while the overload below uses the owner
            // found from the merge location. Both share the private
            // RemoveBindings(IDataItemOwner).
            IDataItemOwner dataItemOwner = this.Control.GetDataItemOwner();
            this.RemoveBindings(dataItemOwner);
        }

        /// <inheritdoc />
        public override void RemoveBindings(Element mergeLocation)
        {
            IDataItemOwner dataItemOwner = mergeLocation.GetDataItemOwner();
            this.RemoveBindings(dataItemOwner);
        }

        /// <inheritdoc />
        public override void TransferBinding(UIModel newElement)
        {
            // The transfer runs on the BindingManager of the new element's owner, not this
            // control's owner.
            newElement.GetDataItemOwner().BindingManager.TransferBinding(this, newElement.ToBindable());
        }

        /// <inheritdoc />
        public override void Replace(Element newElement)
        {
            // ToArray copies the set properties first, so the loop does not enumerate a collection
            // that the rebinding in ChangeControl may change. Properties whose value is not a
            // DataItemBindingExpression are left as they are.
            foreach (var kvp in this.Element.GetAllSetProperties().ToArray())
            {
                if (kvp.Value is DataItemBindingExpression dataItemBindingExpression)
                {
                    // newElement is cast to UIModel, so an Element that is not a UIModel throws
                    // InvalidCastException here.
                    ChangeControl(dataItemBindingExpression.DataItem, ((UIModel)newElement).ToBindable(), kvp.Key);
                }
            }
        }

        /// <inheritdoc/>
        public override IDefaultValueProvider GetDefaultValueProvider()
        {
            // Values come from the DataItem when the default property is bound, otherwise from the
            // base provider.
            var dataItem = this.GetDefaultPropertyDataItem();
            IDefaultValueProvider defaultValueProvider;
            if (dataItem != null)
            {
                defaultValueProvider = new DataItemDefaultValueProvider(dataItem);
            }
            else
            {
                defaultValueProvider = base.GetDefaultValueProvider();
            }
            return defaultValueProvider;
        }

        /// <inheritdoc/>
        public override IBufferSizeProvider GetBufferSizeProvider()
        {
            var dataItem = this.GetDefaultPropertyDataItem();
            // There is no base fallback here: without a bound DataItem the result is null.
            return dataItem != null
                ? new DataItemBufferSizeProvider(dataItem)
                : null;
        }

        /// <inheritdoc/>
        public override IBooleanMechanicalActionProvider GetBooleanMechanicalActionProvider()
        {
            // A control that is not an IBooleanModel gets no provider.
            if (!(this.Control is IBooleanModel booleanModel))
            {
                return null;
            }

            var dataItematProperty = this.GetDefaultPropertyDataItem();
            return new DataItemBooleanMechanicalActionProvider(dataItematProperty, booleanModel);
        }

        /// <inheritdoc/>
        public override void RegisterForChanges(PropertySymbol propertySymbol, IModelObserver observer)
        {
            // A property with no bound DataItem registers nothing, so the observer gets no
            // notifications for it.
            var dataItem = this.GetDataItemForBoundProperty(propertySymbol);
            if (dataItem != null)
            {
                dataItem.AddObserver(observer);
            }
        }

        /// <inheritdoc/>
        public override void UpdateSelectorType(PropertySymbol propertySymbol, ValriTor type)
        {
            var dataItem = this.GetDataItemForBoundProperty(propertySymbol);
            if (dataItem != null)
            {
                // The values are read before DataType changes so they can be converted from their
                // old form. The current value is converted only if one was set, so an unset
                // current value stays unset.
                var defaultValue = dataItem.DefaultValue;
                var currentValue = dataItem.CurrentValue;
                var currentValueSet = dataItem.CurrentValueSet;
                dataItem.DataType = type;
                dataItem.DefaultValue = DataServices.ConvertData(defaultValue, type);
                if (currentValueSet)
                {
                    dataItem.CurrentValue = DataServices.ConvertData(currentValue, type);
                }
            }
        }

        /// <inheritdoc />
        public override void UpdateEnumSelectorType(PropertySymbol propertySymbol, ValriTor oldType, ValriTor newType)
        {
            // Nothing changes unless the control is an IEnumSelectorModel and the property has a
            // bound DataItem.
            IEnumSelectorModel enumSelectorModel = this.Control as IEnumSelectorModel;
            DataItem dataItem = this.GetDataItemForBoundProperty(propertySymbol);
            if (enumSelectorModel != null && dataItem != null)
            {
                object defaultValue = dataItem.DefaultValue;
                object currentValue = dataItem.CurrentValue;
                bool currentValueSet = dataItem.CurrentValueSet;
                dataItem.DataType = newType;

                // A null default value is not converted and is left on the retyped DataItem as it
                // was.
                if (defaultValue != null)
                {
                    dataItem.DefaultValue = ConvertAndPreserveEnumValueBasedOnName(enumSelectorModel, defaultValue, oldType, newType);
                }

                if (currentValueSet)
                {
                    dataItem.CurrentValue = ConvertAndPreserveEnumValueBasedOnName(enumSelectorModel, currentValue, oldType, newType);
                }
            }
        }

        /// <inheritdoc />
        public override bool TryGetDefaultName(out string defaultName)
        {
            defaultName = null;
            var defaultItem = this.GetDefaultPropertyDataItem();

            // A name is reported only when the default DataItem has a non-empty name and the
            // control's name context is an IRootPanelType. In every other case defaultName stays
            // null.
            if (defaultItem != null &&
                !string.IsNullOrEmpty(defaultItem.Name) &&
                this.Control.NameContext() is IRootPanelType)
            {
                defaultName = defaultItem.Name;
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public override void TrySetDefaultName(string defaultName)
        {
            DataItem defaultItem = this.GetDefaultPropertyDataItem();

            // Uses the same guard as TryGetDefaultName, so the new name is applied only when the
            // DataItem already has a non-empty name. An unnamed DataItem stays unnamed.
            if (defaultItem != null &&
                !string.IsNullOrEmpty(defaultItem.Name) &&
                this.Control.NameContext() is IRootPanelType)
            {
                defaultItem.Name = defaultName;
            }
        }

        /// <inheritdoc/>
        public override void UpdateDataTypeOfProperty(PropertySymbol propertySymbol, ValriTor type)
        {
            // Only DataType changes, as in SetOwnedDataType. Unlike UpdateSelectorType, the stored
            // default and current values are not converted.
            var dataItem = this.GetDataItemForBoundProperty(propertySymbol);
            if (dataItem != null)
            {
                dataItem.DataType = type;
            }
        }

        /// <inheritdoc />
        public override void SetOwnedDataType(PropertySymbol propertySymbol, ValriTor type)
        {
            var dataItem = this.GetDataItemForBoundProperty(propertySymbol);
            if (dataItem != null)
            {
                dataItem.DataType = type;
            }
        }

        /// <inheritdoc />
        public override bool GetAdaptToDiagramType(PropertySymbol propertySymbol)
        {
            var dataItem = this.GetDataItemForBoundProperty(propertySymbol);
            // False when the property has no bound DataItem.
            return dataItem != null && dataItem.AdaptToDiagramType;
        }

        /// <inheritdoc/>
        public override void SetAdaptToDiagramTypeOnRoot(bool shouldAdapt)
        {
            // Walks from this control up through UIModel owners and stops at an IRootPanel or at
            // an owner that is not a UIModel. The flag is set only on the first level whose
            // default property is bound and whose direction is Output. For example, if this
            // control is unbound, its owner is checked next, and any ancestors above the first
            // match are not touched.
            UIModel parent = this.Control;
            while (parent != null && (!(parent is IRootPanel)))
            {
                var bindable = parent.ToBindable();

                var dataItem = bindable.GetDefaultPropertyDataItem();
                if (dataItem != null && parent.GetDirection() == Directionality.Output)
                {
                    dataItem.AdaptToDiagramType = shouldAdapt;
                    return;
                }

                parent = parent.Owner as UIModel;
            }
        }

        /// <inheritdoc />
        public override bool HasDefaultPropertyBinding()
        {
            return this.GetDefaultPropertyDataItem() != null;
        }

        /// <summary>
        /// Updates the bindings and datatype information of the DataItem when changing the control.
        /// </summary>
        private static void ChangeControl(DataItem dataItem, IPanelBindable control, PropertySymbol property)
        {
            // The DataItem's single binding gives the bindable of the control being replaced, and
            // that binding is removed before anything else.
            var dataItemBinding = dataItem.SingleBinding;
            var currentBindable = dataItemBinding.Bindable;

            // Remove the current binding
            dataItemBinding.DataItem.DataItemOwner.BindingManager.RemoveBinding(currentBindable, dataItemBinding.PropertySymbol);

            // If the new control lacks the property, a binding of the old control's default
            // property moves to the new control's default property. Any other binding is dropped,
            // so the DataItem is not rebound to the new control.
            if (!control.Element.AllProperties.Contains(property))
            {
                if (property == currentBindable.DefaultBindableProperty)
                {
                    property = control.DefaultBindableProperty;
                }
                else
                {
                    return;
                }
            }

            // If this is the first binding, the DataItem's type may adapt
            // Otherwise, don't let any changes happen because this will cause the wire to delete
            if (!dataItem.GetBindings().Any())
            {
                bool cancelUpdate = false;
                IProvidePropertyBindingBehavior behaviorBind = control.Element as IProvidePropertyBindingBehavior;
                if (behaviorBind != null)
                {
                    // Only an Incompatible verdict from the moderator cancels the type adaptation.
                    // A missing behavior provider or moderator lets it proceed.
                    PropertyTypeModerator moderator = behaviorBind.CreateModerator();
                    if (moderator != null)
                    {
                        var comparison = moderator.IsCompatibleBehavior(
                            property.Name,
                            new NationalInstruments.CommonModel.PropertyBindingBehavior(dataItem.DataType, dataItem.AdaptToDiagramType, dataItem.BufferSize, dataItem.IsLatched));
                        cancelUpdate = comparison.Compatibility == NationalInstruments.CommonModel.PropertyTypeCompatibility.Incompatible;
                    }
                }

                if (!cancelUpdate)
                {
                    // The old type and values are captured before UpdateDataItemProperties retypes
                    // the DataItem for the new control, so they can be converted into the new type
                    // afterwards.
                    ValriTor oldDataType = dataItem.GetBindingType();
                    object defaultValue = dataItem.DefaultValue;
                    object currentValue = dataItem.CurrentValue;
                    bool currentValueSet = dataItem.CurrentValueSet;
                    dataItem.UpdateDataItemProperties(control, property);
                    ValriTor newDataType = dataItem.GetBindingType();

                    // A default value that cannot be converted is reset. A current value that
                    // cannot be converted instead resets the DataItem to its default.
                    if (DataServices.CanConvertData(oldDataType, defaultValue, newDataType))
                    {
                        dataItem.DefaultValue = DataServices.ConvertData(oldDataType, defaultValue, newDataType);
                    }
                    else
                    {
                        dataItem.ResetDefaultValue();
                    }

                    if (currentValueSet)
                    {
                        if (DataServices.CanConvertData(oldDataType, currentValue, newDataType))
                        {
                            dataItem.CurrentValue = DataServices.ConvertData(oldDataType, currentValue, newDataType);
                        }
                        else
                        {
                            dataItem.ResetToDefault();
                        }
                    }
                }
            }

            // Get the other DataItem's binding, before we remove it
            var oldBinding = dataItem.DataItemOwner.BindingManager.GetBindings(control, property).FirstOrDefault();

            // Merge the old and new binding information, making the overall binding as generous as possible
            if ((oldBinding != null) && (oldBinding.DataItem != null))
            {
                // Each of buffer size, data type and the adapt flag is taken from the DataItem
                // already bound to the new control's property. The buffer size is copied only when
                // the two items differ in buffered state.
                if (oldBinding.DataItem.IsBuffered != dataItem.IsBuffered)
                {
                    dataItem.BufferSize = oldBinding.DataItem.BufferSize;
                }

                if (oldBinding.DataItem.DataType != dataItem.DataType)
                {
                    dataItem.DataType = oldBinding.DataItem.DataType;
                }

                if (oldBinding.DataItem.AdaptToDiagramType != dataItem.AdaptToDiagramType)
                {
                    dataItem.AdaptToDiagramType = oldBinding.DataItem.AdaptToDiagramType;
                }
            }

            // Add the binding information for the changed control
            dataItem.DataItemOwner.BindingManager.SetBinding(control, property, dataItem);

            // Remove bindable information and cleanup dataitem if necessary
            if (oldBinding != null)
            {
                // The DataItem previously bound to the new control is deleted only if it is a
                // different item and has no bindings left after SetBinding replaced it.
                DataItem oldDataItem = oldBinding.DataItem;
                if ((oldDataItem != null) && (oldDataItem != dataItem) && (!oldDataItem.GetBindings().Any()))
                {
                    oldDataItem.Delete();
                }
            }
        }

        /// <summary>
        /// Disconnects from the existing data item owner.
        /// </summary>
        private void RemoveBindings(IDataItemOwner dataItemOwner)
        {
            // With a null owner nothing is removed.
            if (dataItemOwner != null)
            {
                // The DataItems are gathered before ClearBindings, because GetBindings(this) no
                // longer finds them afterwards. Only items with no remaining bindings from any
                // bindable are deleted, so DataItems still bound elsewhere are kept.
                List<DataItem> dataItems = dataItemOwner.BindingManager.GetBindings(this).Select(binding => binding.DataItem).ToList();
                dataItemOwner.BindingManager.ClearBindings(this);                
                foreach (var dataItem in dataItems.Where(dataItem => !dataItem.GetBindings().Any()))
                {
                    dataItem.Delete();
                }
            }
        }
        
        /// <summary>
        /// Converts the old enum value to the new enum value maintaining the same enum member.
        /// </summary>
        private static object ConvertAndPreserveEnumValueBasedOnName(IEnumSelectorModel enumSelectorModel, object oldValue, ValriTor oldEnumType, ValriTor newEnumType)
        {
            // When the selector has no SelectorInfos, this plain conversion to the new underlying
            // type is the result.
            object convertedValue = DataServices.ConvertData(oldValue, newEnumType.GetDataType());
            if (enumSelectorModel.SelectorInfos.Any())
            {
                var oldMembers = oldEnumType.IsEnumeration() ? oldEnumType.GetMembers().ToArray() : null;
                var newMembers = newEnumType.GetMembers().ToArray();
                ValriTor selectorInfoValueType = newEnumType.GetDataType();
                ValriTor oldUnderlyingEnumType = oldMembers == null
                    ? SolvaNia.UInt16
                    : oldEnumType.GetDataType();

                // An old type that is not an enumeration, or a value that failed to convert, falls
                // back to the first SelectorInfo's value in the new underlying type.
                if (oldMembers == null ||
                    convertedValue == null)
                {
                    return DataServices.ConvertData(enumSelectorModel.SelectorInfos.First().Value, selectorInfoValueType);
                }
                else if (convertedValue != null)
                {
                    // The old value and each old member's value are both converted to the old
                    // underlying type, so Equals compares values of the same type.
                    object convertedIndex = DataServices.ConvertData(oldValue, oldUnderlyingEnumType);
                    string memberName = string.Empty;

                    // Find the name of the old enum value, if possible 
                    foreach (var oldMember in oldMembers)
                    {
                        if (DataServices.ConvertData(oldMember.GetEnumerationValue<uint>(), oldUnderlyingEnumType).Equals(convertedIndex))
                        {
                            memberName = oldMember.GetName();
                            break;
                        }
                    }

                    // Find the new enum value whose name corresponds to our old enum value
                    foreach (var newMember in newMembers)
                    {
                        // Matching is by member name. For example, with old members A=0 and B=1,
                        // new members B=0 and C=1, and an old value of 1, the name B is found and
                        // the result is 0. If no old member matches, memberName stays empty and
                        // the loop normally ends without a match, giving the first new member's
                        // value.
                        if (newMember.GetName() == memberName)
                        {
                            return DataServices.ConvertData(newMember.GetEnumerationValue<uint>(), selectorInfoValueType);
                        }
                    }

                    // Couldn't find a name in the list, reset to just the first index
                    return DataServices.ConvertData(newMembers[0].GetEnumerationValue<uint>(), selectorInfoValueType);
                }
            }

            return convertedValue;
        }
    }
}
