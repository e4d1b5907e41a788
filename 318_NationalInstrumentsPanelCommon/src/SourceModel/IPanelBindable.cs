using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Base class for model elements that include a Control.
    /// </summary>
    [StableApi]
    public interface IPanelBindable
    {
        /// <summary>
        /// The Element associated with this Bindable.
        /// </summary>
        Element Element { get; set; }

        /// <summary>
        /// The name of this IPanelBindable.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Returns the name of the item, prepended by a space indentation
        /// based off of how far down the hierarchy of visual models this item is.
        /// </summary>
        string IndentedControlName { get; }

        /// <summary>
        /// The control model associated with this IPanelBindable.
        /// </summary>
        UIModel Control { get; }

        /// <summary>
        /// the default PropertySymbol the wire should bind to in the block diagram
        /// </summary>
        PropertySymbol DefaultBindableProperty { get; }

        /// <summary>
        /// Gets the list of properties that supports panel binding contract
        /// </summary>
        IEnumerable<PropertySymbol> BindablePropertyList { get; }

        /// <summary>
        /// Bindable property should have a Directionality.
        /// </summary>
        Directionality Directionality { get; set; }

        /// <summary>
        /// Removes an Bindable Element.
        /// </summary>
        void RemoveElement();

        /// <summary>
        /// Retrieves the value of the specified identifier.
        /// </summary>
        object GetPropertyValue(PropertySymbol propertySymbol);

        /// <summary>
        /// Retrieves the type of the specified identifier
        /// </summary>
        Type GetPropertyType(PropertySymbol propertySymbol);

        /// <summary>
        /// Retrieves the <see cref="ValriTor"/> of the specified identifier.
        /// </summary>
        ValriTor GetPropertyDataType(PropertySymbol propertySymbol);

        /// <summary>
        /// Returns a PropertySymbol for the string name, if one exists.
        /// </summary>
        /// <param name="propertyName">The string name of the property to look for.</param>
        PropertySymbol GetPropertyIdentifierFromString(string propertyName);

        /// <summary>
        /// Binds a <see cref="BindingExpression"/> to the specified identifier.
        /// </summary>
        void SetBinding(PropertySymbol identifier, BindingExpression bindingExpression);

        /// <summary>
        /// Removes the binding from the specified identifier.
        /// </summary>
        void RemoveBinding(PropertySymbol identifier);

        /// <summary>
        /// Removes all bindings from this element.
        /// </summary>
        void RemoveBindings();

        /// <summary>
        /// Removes all bindings from this element at a certain location.
        /// </summary>
        /// <param name="mergeLocation">The location to remove bindings from.</param>
        void RemoveBindings(Element mergeLocation);

        /// <summary>
        /// Transfers the <see cref="BindingExpression"/>, <see cref="Controls.BufferSize"/>, and <see cref="IDefaultValueDefiner.DefaultValue"/> values to the new element.
        /// </summary>
        /// <param name="newElement">The element that will get bindings and default value transferred to it.</param>
        void TransferBinding(UIModel newElement);

        /// <summary>
        /// Returns a value indicating whether the specified property has a non-default value.
        /// </summary>
        bool HasNonDefaultValue(PropertySymbol propertySymbol);

        /// <summary>
        /// Replaces an instance of a panel control in its entirety, keeping the SourceModel store alive.
        /// </summary>
        /// <param name="newElement">the element to replace this one with </param>
        void Replace(Element newElement);

        /// <summary>
        /// Get's the defaultValueProvider for the bindable if it is supported, else returns null.
        /// </summary>
        IDefaultValueProvider GetDefaultValueProvider();

        /// <summary>
        /// Gets the Buffer Size provider for the bindable if it is supported, else returns null.
        /// </summary>
        IBufferSizeProvider GetBufferSizeProvider();

        /// <summary>
        /// Get's the mechanical action provider for the bindable.
        /// </summary>
        IBooleanMechanicalActionProvider GetBooleanMechanicalActionProvider();

        /// <summary>
        /// Register for changes.
        /// </summary>
        /// <param name="propertySymbol">Which property to observe.</param>
        /// <param name="observer">The observer.</param>
        void RegisterForChanges(PropertySymbol propertySymbol, IModelObserver observer);

        /// <summary>
        /// Updates the control, and transfers any bindings equivalent to the bindings on the
        /// matching selector.
        /// </summary>
        void UpdateSelectorType(PropertySymbol propertySymbol, ValriTor type);

        /// <summary>
        /// Updates the control, and transfers any bindings equivalent to the bindings on the
        /// matching EnumSelector.
        /// </summary>
        void UpdateEnumSelectorType(PropertySymbol propertySymbol, ValriTor oldType, ValriTor newType);

        /// <summary>
        /// Gets the defaultName for the bindable, if it is explicitly set, returns true, else false
        /// </summary>
        bool TryGetDefaultName(out string defaultName);

        /// <summary>
        /// Sets the value of defaultName if the value came through SVE (or 2015 Pane/Panel that is imported into SVE)
        /// </summary>
        void TrySetDefaultName(string defaultName);

        /// <summary>
        /// Called when a radio/ring button has been changed a type that doesn't match
        /// the original DataItem
        /// </summary>
        void UpdateDataTypeOfProperty(PropertySymbol propertySymbol, ValriTor type);

        /// <summary>
        /// Sets <see cref="ControlReferenceType"/> as owned
        /// </summary>
        void SetOwnedDataType(PropertySymbol propertySymbol, ValriTor type);

        /// <summary>
        /// Called to determine whether its type is inferred from another control,
        /// or is inferred from its diagram to match the other control.
        /// </summary>
        bool GetAdaptToDiagramType(PropertySymbol propertySymbol);

        /// <summary>
        /// Sets whether the type adapts to the diagram. Unlike GetAdaptToDiagramType, it takes no
        /// PropertySymbol, so it applies on the root, not per property.
        /// </summary>
        void SetAdaptToDiagramTypeOnRoot(bool shouldAdapt);

        /// <summary>
        /// Gets a value indicating whether this control has any bindings. If the binding is not a basic
        /// wire <see cref="BindingExpression"/>, this will return true.
        /// </summary>
        bool HasDefaultPropertyBinding();
    }
}
