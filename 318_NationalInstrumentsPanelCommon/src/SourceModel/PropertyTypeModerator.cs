using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This moderator control the type of a proxy based on the repository it resides in for
    /// elements that are not typedef controlled.
    /// </summary>
    [StableApi]
    public abstract class PropertyTypeModerator : IPropertyTypeModerator
    {
        /// <summary>
        /// Host and the describer provider stay null when the moderator is built with a null model.
        /// </summary>
        private readonly ICompositionHost _host;
        private readonly bool _isConnectedToTypeDefinition;
        private readonly NationalInstruments.DataTypes.IDescribePropertyTypeProvider _describePropertyTypeProvider;

        /// <summary>
        /// Create an instance of this moderator for a given control.
        /// </summary>
        /// <param name="controlModel">The model that owns the proxy being moderated.</param>
        protected PropertyTypeModerator(UIModel controlModel)
        {
            // The model may be null here, but it is still passed to HasTypeDefinitionDependency.
            _host = controlModel?.Host;
            _isConnectedToTypeDefinition = TypeDefinitionSupport.HasTypeDefinitionDependency(controlModel);
            _describePropertyTypeProvider = controlModel?.QueryService<NationalInstruments.DataTypes.IDescribePropertyTypeProvider>().FirstOrDefault();

            // ControlProxyKind stays null for models that are not VisualModels.
            if (controlModel is VisualModel uiModel)
            {
                ControlProxyKind = uiModel.ControlProxyKind;
            }
        }

        /// <summary>
        /// The default binding behavior for the proxy.
        /// </summary>
        protected abstract PropertyBindingBehavior DefaultPropertyBindingBehavior { get; }

        /// <summary>
        /// Get the default property for this proxy.
        /// </summary>
        public abstract string DefaultProperty { get; }

        /// <summary>
        /// The proxy class that this moderator will be used with.
        /// </summary>
        protected string ControlProxyKind { get; private set; }

        /// <summary>
        /// Gets the composition host of the moderated control.
        /// </summary>
        public ICompositionHost Host => _host;

        /// <summary>
        /// Gets the describer of the property types of a binding behavior: the control's own, else the default one.
        /// </summary>
        /// <param name="bindingBehavior">The binding behavior.</param>
        /// <returns>The describer.</returns>
        public IDescribePropertyType GetPropertyTypeDescriber(PropertyBindingBehavior bindingBehavior)
            => _describePropertyTypeProvider?.GetPropertyTypeDescriber(bindingBehavior) ?? NationalInstruments.DataTypes.DefaultPropertyTypeDescriber.Instance;

        /// <summary>
        /// Ask the moderator to get the preferred behavior for a property proxy.
        /// </summary>
        /// <param name="propertyName">The proxy to get the preferred behavior for.</param>
        public PropertyBindingBehavior GetPreferredBehavior(string propertyName)
        {
            // The type-definition state is read once at construction, so it does not track later
            // connect or disconnect.
            if (_isConnectedToTypeDefinition)
            {
                var preferredBehavior = GetPreferredBehaviorCore(propertyName);
                if (preferredBehavior != null)
                {
                    // The returned behavior object itself is modified. If GetPreferredBehaviorCore
                    // hands out a shared instance, such as DefaultPropertyBindingBehavior, the
                    // flag changes on that instance too.
                    preferredBehavior.AdaptOnDiagram = false; // TypeDef-controlled proxies should not adapt on diagram
                }
                return preferredBehavior;
            }

            return GetPreferredBehaviorCore(propertyName);
        }

        /// <summary>
        /// Provides the logic to return the preferred behavior.
        /// </summary>
        /// <param name="propertyName">The proxy to get the preferred behavior for.</param>
        /// <returns>The preferred behavior for the proxy.</returns>
        protected virtual PropertyBindingBehavior GetPreferredBehaviorCore(string propertyName)
        {
            // Only the default property has a preferred behavior. Every other name gets null.
            return (propertyName == DefaultProperty) ? DefaultPropertyBindingBehavior : null;
        }

        /// <summary>
        /// Ask the moderator to get whether the given type supports native data wrappers.
        /// </summary>
        /// <param name="managedType">The type to support.</param>
        public virtual bool SupportsNativeDataWrapper(Type managedType)
        {
            return false;
        }

        /// <summary>
        /// Ask the moderator whether a behavior is compatible for a property.
        /// </summary>
        /// <param name="propertyName">The property we want to update the behavior for</param>
        /// <param name="newBehavior">The new behavior</param>
        public PropertyTypeCompatibilityResult IsCompatibleBehavior(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // Every change is rejected while the control is tied to a type definition, even one
            // that would otherwise be compatible.
            if (_isConnectedToTypeDefinition)
            {
                // control has a type definition connection - don't allow the user to change the type
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }

            // newBehavior must be non-null and carry a DataType.
            var newTypeIsTypedef = newBehavior.DataType.IsTypedef();

            // Coercion applies only when the incoming type is a typedef and the subclass says this
            // property should not take it.
            if (newTypeIsTypedef && ShouldCoerceType(propertyName, newBehavior))
            {
                // user tried to change a property that ordinarily should NOT change to a typedef
                // CoerceType to the type of the typedef's underlying type for ease of use and to force a backstage undo 
                newBehavior.DataType = newBehavior.DataType.GetUnderlyingTypeIfTypeDefinition();
                
                // Compatibility is judged against the unwrapped type, not the typedef the caller
                // requested.
                var result = IsCompatibleBehaviorCore(propertyName, newBehavior);
                if (result.Compatibility == PropertyTypeCompatibility.Compatible)
                {
                    // The result is returned with the coerced type so the caller applies the
                    // underlying type instead of the typedef.
                    return new PropertyTypeCompatibilityResult(newBehavior.DataType);
                }

                return result;
            }
            // Non-typedef types, or typedefs allowed for this property, go straight to the
            // subclass check.
            return IsCompatibleBehaviorCore(propertyName, newBehavior);
        }

        /// <summary>
        /// If the proxy is being changed to a new type, this method is called to determine
        /// if the new type has to be coerced back to the original proxy type.
        /// </summary>
        /// <param name="propertyName">The property that is being changed.</param>
        /// <param name="newBehavior">The new behavior of the proxy.</param>
        protected virtual bool ShouldCoerceType(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // For the default property, a typedef is kept only when it equals the default
            // behavior's type. Every other property, or a missing default behavior, is coerced.
            if (propertyName == DefaultProperty)
            {
                return DefaultPropertyBindingBehavior == null || !newBehavior.DataType.Equals(DefaultPropertyBindingBehavior.DataType);
            }
            return true;
        }

        /// <summary>
        /// Provides the logic to denote a behavior as compatible.
        /// </summary>
        /// <param name="propertyName">The proxy to get the preferred behavior for.</param>
        /// <param name="newBehavior">The new behavior for the property.</param>
        /// <returns>The compatibility result for the proxy.</returns>
        protected abstract PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior);

        /// <summary>
        /// Ask the moderator what properties are entangled with the give property name.
        /// </summary>
        /// <param name="propertyName">The property name we want to get the entangled properties for.</param>
        public virtual IEnumerable<string> GetEntangledProperties(string propertyName)
        {
            // Null means no entangled properties. Callers must treat null as empty.
            return null;
        }

        /// <summary>
        /// Ask the moderator to get what type an entangled property should have given a set property and new behavior.
        /// </summary>
        /// <param name="propertyName">The name of the set property.</param>
        /// <param name="newBehavior">The new behavior that is being set on the set property.</param>
        /// <param name="entangledPropertyName">The name of the entangled property we want the type for.</param>
        public virtual Type GetEntangledPropertyType(string propertyName, PropertyBindingBehavior newBehavior, string entangledPropertyName)
        {
            // Subclasses that return entangled properties must override this as well, or callers
            // hit this exception.
            throw new NotSupportedException(LocalizedStrings.SimpleControlPropertyTypeModerator_NoEntangledPropertiesFound);
        }

        /// <summary>
        /// Gets the proxy type descriptor type based upon the current proxy kind and the new property behavior.
        /// </summary>
        /// <param name="newBehavior">The new behavior that is being set on the set property.</param>
        /// <returns>Information on the new type.</returns>
        public ControlReferenceProxyTypeInformation GetControlReferenceProxyInformation(PropertyBindingBehavior newBehavior)
        {
            // get the proper control kind for the type
            var typeControlProxyKind = GetControlProxyKindBasedOnDataType(newBehavior.DataType);
            // When there is no provider, or it returns no describer, the shared default describer
            // is used, so the lookup below always receives one.
            var describer = _describePropertyTypeProvider?.GetPropertyTypeDescriber(newBehavior) ?? NationalInstruments.DataTypes.DefaultPropertyTypeDescriber.Instance;
            return CommonModel.ControlReferenceProxyTypeInformationProvider.GetProxyInformationForProxyKind(typeControlProxyKind, describer, _host);
        }

        /// <summary>
        /// Gets the proxy kind based upon a new data type.
        /// </summary>
        /// <param name="type">The type that we want to get the proxy kind for.</param>
        /// <returns>The new type.</returns>
        protected virtual string GetControlProxyKindBasedOnDataType(NationalInstruments.DataTypes.ValriTor type)
        {
            // By default the new data type is ignored and the control's own proxy kind is kept.
            return ControlProxyKind;
        }

        /// <summary>
        /// Gets the runtime control type that shows a value of the given data type (362's numeric moderators map a
        /// numeric type to its control, as their XAML helpers do; 381's control reference node asks it). Written new:
        /// a control whose runtime type doesn't follow its data type gives none.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <returns>The control type, or null.</returns>
        public virtual Type GetControlTypeBasedOnDataType(NationalInstruments.DataTypes.ValriTor type)
        {
            return null;
        }

        /// <summary>
        /// Gets the type a moderated property takes when the control's data type changes (362's moderators give the
        /// new type for their value property). Written new: no property follows the data type by default.
        /// </summary>
        /// <param name="propertyName">The property whose type changed.</param>
        /// <param name="moderatedName">The moderated property.</param>
        /// <param name="newtype">The new data type.</param>
        /// <returns>The moderated property's type, or <see cref="NationalInstruments.DataTypes.ValriTor.Unset"/>.</returns>
        public virtual NationalInstruments.DataTypes.ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, NationalInstruments.DataTypes.ValriTor newtype)
        {
            return NationalInstruments.DataTypes.ValriTor.Unset;
        }
    }
}
