using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Helper class for generating XAML for reference types
    /// </summary>
    public static class ProxyPropertyTypeDescriptorHelper
    {
        /// <summary>
        /// Serializes the current type of a type proxy into the given XAML element with the given property name.
        /// </summary>
        /// <typeparam name="TDiagramTypeIdResolver">The type id resolver to load typedefs with</typeparam>
        /// <param name="xaml">XAML element to serialize into</param>
        /// <param name="context">Xaml generation context</param>
        /// <param name="typeId">The type id to serialize </param>
        /// <param name="propertyOwnerType">The type of the object that the property that is being serialized lives on</param>
        /// <param name="propertyName">The name of the property being serialized</param>
        /// <param name="proxyTypeDescriptorPropertyName">The conventional name of the type descriptor (ends in TypeDescriptor)</param>
        public static void GenerateProxyPropertyTypeDescriptors<TDiagramTypeIdResolver>(TypelessXamlElement xaml,
            XamlGenerationContext context,
            string typeId,
            Type propertyOwnerType,
            string propertyName,
            string proxyTypeDescriptorPropertyName)
            where TDiagramTypeIdResolver : IDiagramTypeIdResolver, new()
        {
            // Nothing is written when the context has no type serializer, so the element gets no
            // descriptor attribute.
            if (context.TypeSerializer != null)
            {
                // generate <etc:ControlProxy.TypeDescriptor>...
                string xmlNamespace = propertyOwnerType.GetXmlnsFromType();
                // The attribute name has the form Owner.Property in the owner's XML namespace.
                // This is attached-property syntax, for example
                // PanelRuntimeAttachedProperties.ValueProxyTypeDescriptor.
                NameWithNamespace qualifiedName = new NameWithNamespace(propertyOwnerType.Name + "." + proxyTypeDescriptorPropertyName, xmlNamespace);

                // A fresh resolver is created on every call, which is why the type parameter needs
                // new().
                var resolver = new TDiagramTypeIdResolver();
                ValriTor proxyType = resolver.ResolveType(typeId);
                // The property name is passed to the serializer along with the resolved type.
                string valueProxyTypeDescriptor = context.TypeSerializer.CreateRuntimeTypeString(proxyType, propertyName);
                // Add is used rather than a set, so adding the same name twice on one element
                // depends on how AttributePropertyValues handles duplicates.
                xaml.AttributePropertyValues.Add(qualifiedName, valueProxyTypeDescriptor);
            }
        }

        /// <summary>
        /// Serializes the current type of a type proxy into the given XAML element using its property name.
        /// </summary>
        /// <typeparam name="TDiagramTypeIdResolver">The type Id resolver to load typedefs with</typeparam>
        /// <param name="xaml">XAML element to serialize into</param>
        /// <param name="context">Xaml generation context</param>
        /// <param name="propertyOwnerType">The type of the object that the property that is being serialized lives on</param>
        /// <param name="propertyName">The name of the property being serialized</param>
        /// <param name="proxyTypeDescriptorPropertyName">The conventional name of the type descriptor (ends in TypeDescriptor)</param>
        public static void GenerateProxyPropertyTypeDescriptors<TDiagramTypeIdResolver>(TypelessXamlElement xaml,
            XamlGenerationContext context,
            Type propertyOwnerType,
            string propertyName,
            string proxyTypeDescriptorPropertyName)
            where TDiagramTypeIdResolver : IDiagramTypeIdResolver, new()
        {
            // This overload passes propertyName both as the type id to resolve and as the property
            // name.
            GenerateProxyPropertyTypeDescriptors<TDiagramTypeIdResolver>(xaml, context, propertyName, propertyOwnerType, propertyName, proxyTypeDescriptorPropertyName);
        }

        /// <summary>
        /// Serializes the current type of a type proxy into the given XAML element using its property name.
        /// </summary>
        /// <param name="propertyType">Type to serialize</param>
        /// <param name="xaml">XAML element to serialize into</param>
        /// <param name="context">Xaml generation context</param>
        /// <param name="propertyOwnerType">The type of the object that the property that is being serialized lives on</param>
        /// <param name="propertyName">The name of the property being serialized</param>
        /// <param name="proxyTypeDescriptorPropertyName">The conventional name of the type descriptor (ends in TypeDescriptor)</param>
        public static void GenerateProxyPropertyTypeDescriptors(
            TypelessXamlElement xaml,
            XamlGenerationContext context,
            ValriTor propertyType,
            Type propertyOwnerType,
            string propertyName,
            string proxyTypeDescriptorPropertyName)
        {
            // The serializer is optional. Without it this call does nothing.
            if (context.TypeSerializer != null)
            {
                // generate <etc:ControlProxy.TypeDescriptor>...
                string xmlNamespace = propertyOwnerType.GetXmlnsFromType();
                NameWithNamespace qualifiedName = new NameWithNamespace(propertyOwnerType.Name + "." + proxyTypeDescriptorPropertyName, xmlNamespace);
                string valueProxyTypeDescriptor = context.TypeSerializer.CreateRuntimeTypeString(propertyType, propertyName);
                // Add is used rather than a set, so adding the same name twice on one element
                // depends on how AttributePropertyValues handles duplicates.
                xaml.AttributePropertyValues.Add(qualifiedName, valueProxyTypeDescriptor);
            }
        }

        /// <summary>
        /// Serialize the current type of value property to the given XAML element
        /// </summary>
        /// <param name="xaml">XAML element to serialize into</param>
        /// <param name="context">Xaml generation context</param>
        /// <param name="propertyType">The type of property that is being set</param>
        public static void GenerateProxyPropertyTypeDescriptorsOfValueProperty(TypelessXamlElement xaml,
            XamlGenerationContext context,
            ValriTor propertyType)
        {
            // The value property is always written as the
            // PanelRuntimeAttachedProperties.ValueProxyTypeDescriptor attribute, using the name of
            // ValueProperty.Value.
            GenerateProxyPropertyTypeDescriptors(xaml, 
                context, 
                propertyType,
                typeof(PanelRuntimeAttachedProperties), 
                PanelRuntimeAttachedProperties.ValuePropertyName,
                "ValueProxyTypeDescriptor");
        }
    }
}
