using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provide access to a <see cref="INameControlProviderProxy"/>.
    /// </summary>
    public static class NameControlProviderHelper
    {
        /// <summary>
        /// Can be used to get an static instance of a <see cref="INameControlProviderProxy"/>, will create it if not.
        /// </summary>
        public static INameControlProviderProxy GetOrCreateNameControlProviderProxy(Element element)
        {
            // A missing or invalid envoy gives null, and callers must handle that.
            var ownerEnvoy = Envoy.GetEnvoy(element);
            if (ownerEnvoy == null || !ownerEnvoy.IsValidState())
            {
                return null;
            }

            // The proxy is cached on the owning true target scope's envoy if there is one, so all
            // elements under that scope share one proxy.
            ownerEnvoy = ownerEnvoy.GetOwningTrueTargetScope()?.Envoy ?? ownerEnvoy;

            if (AttachedPropertyStorage.Instance.GetAttachedValue(_nameControlProviderProxySymbol, ownerEnvoy, true) is INameControlProviderProxy nameControlProviderProxy)
            {
                return nameControlProviderProxy;
            }

            nameControlProviderProxy = new NameControlProviderProxy(
                ownerEnvoy.QueryService<INameControlTargetService>().FirstOrDefault()?.GetNameControlTarget(ownerEnvoy),
                ownerEnvoy.Host);
            // The cache lives in a UI-model-only attached property with a null serializer, so it
            // is never saved.
            AttachedPropertyStorage.Instance.SetAttachedValue(_nameControlProviderProxySymbol, ownerEnvoy, nameControlProviderProxy);
            return nameControlProviderProxy;
        }

        /// <summary>
        /// Creates an <see cref="InstanceDataDictionary"/> bound to the specified <paramref name="nameElement"/>
        /// </summary>
        /// <returns>The new <see cref="InstanceDataDictionary"/></returns>
        public static InstanceDataDictionary CreateInstanceDataDictionary(this INameElement nameElement)
        {
            return nameElement.InstanceData;
        }

        /// <summary>
        /// Bind the instance data to the specified type.
        /// This finds and expoes the <see cref="InstanceData.ProviderIdentifier"/>
        /// </summary>
        /// <param name="dictionary"><see cref="InstanceDataDictionary"/> where the data will be bound to the specified type.</param>
        /// <param name="dataType"><see cref="ValriTor"/> to display.</param>
        /// <param name="element">Actual <see cref="Element"/> being shared or null for UI model</param>
        public static void BindToType(this InstanceDataDictionary dictionary, ValriTor dataType, Element element)
        {
            // The Udr class and namespace are copied whenever the type carries them, before the
            // liveness check.
            if (RefnumAttributes.HasRefnumUdrNamespaceAndClassAttributes(dataType))
            {
                dictionary.UdrClass = RefnumAttributes.GetRefnumUdrClass(dataType);
                dictionary.UdrNamespace = RefnumAttributes.GetRefnumUdrNamespace(dataType);
            }

            // The UI Model must have its own provider, because its state is different from the ExecutionModel.
            if (element?.State != ElementState.Alive)
            {
                return;
            }

            //  Find the INameControlProviderBinder to bind the shared data to the NameControlProvider.
            var binder = FindNameElementService<INameControlProviderBinder>(element, dataType);
            if (binder != null)
            {
                dictionary.ProviderIdentifier = binder.Identifier;

                //  Get the shared NameControlProviderProxy and register the edit-time implementation
                //  if one exists.
                var nameControlProviderProxy = GetOrCreateNameControlProviderProxy(element);
                if (nameControlProviderProxy != null)
                {
                    var provider = binder.CreateEditTimeProvider(element, dataType);
                    if (provider != null)
                    {
                        // The provider is registered under the binder's identifier, which is the
                        // same key FindINameControlProvider uses for TryGetProvider.
                        nameControlProviderProxy.RegisterProvider(dictionary.ProviderIdentifier, provider);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the <see cref="INameControlProvider"/> service associated with the specified <paramref name="nameElement"/>.
        /// </summary>
        /// <param name="nameElement">The <see cref="INameElement"/> instance to query.</param>
        /// <returns>An <see cref="INameControlProvider"/> or <c>null</c> if one cannot be found.</returns>
        /// <remarks>
        /// Always returns the latest <see cref="INameControlProvider"/> (the RTE-registered Plugin overrides the design-time one).
        /// </remarks>
        public static INameControlProvider FindINameControlProvider(this INameElement nameElement)
        {
            return FindINameControlProvider(nameElement.Element, nameElement.DataType);
        }

        /// <summary>
        /// Finds the <see cref="INameControlProvider"/> service associated with the specified <paramref name="element"/>.
        /// </summary>
        /// <param name="element">The <see cref="Element"/> instance to query.</param>
        /// <param name="dataType">The type of data this name element describes.</param>
        /// <returns>An <see cref="INameControlProvider"/> or <c>null</c> if one cannot be found.</returns>
        /// <remarks>
        /// Always returns the latest <see cref="INameControlProvider"/> (the RTE-registered Plugin overrides the design-time one).
        /// </remarks>
        public static INameControlProvider FindINameControlProvider(Element element, ValriTor dataType)
        {
            var binder = FindNameElementService<INameControlProviderBinder>(element, dataType);

            // Exit early if we don't have a name element provider.
            if (binder == null)
                return null;

            // A provider registered in the proxy (such as the RTE Plugin) wins; the binder is only a fallback.
            // The proxy can be null, for example when the element has no valid envoy.
            var nameControlProviderProxy = GetOrCreateNameControlProviderProxy(element);
            if (nameControlProviderProxy != null)
            {
                nameControlProviderProxy.TryGetProvider(binder.Identifier, out var registeredProvider);
                if (registeredProvider != null)
                {
                    return registeredProvider;
                }
            }

            // This binder can create its own provider, but the exact implementation may depend on the instance data.
            // E.g. TypeRefComboBox is capable of representing aliases, classes and strict refnums. Each of these must
            // create a different name control provider class to get the name of the target type.
            var provider = binder.CreateEditTimeProvider(element, dataType);
            return provider;
        }

        /// <summary>
        /// Finds the <see cref="INameControlResourceDependencyProvider"/> service associated with <paramref name="element"/>.
        /// </summary>
        /// <param name="element">The <see cref="Element"/> to query.</param>
        /// <param name="dataType">The type of data this name element describes.</param>
        /// <returns>An <see cref="INameControlResourceDependencyProvider"/> or <c>null</c> if one cannot be found.</returns>
        public static INameControlResourceDependencyProvider FindNameControlResourceDependencyProvider(Element element, ValriTor dataType)
        {
            return FindNameElementService<INameControlResourceDependencyProvider>(element, dataType);
        }

        /// <summary>
        /// Finds the <see cref="INameControlResourceDependencyProvider"/> service associated with the specified <paramref name="nameElement"/>.
        /// </summary>
        /// <param name="nameElement">The <see cref="INameElement"/> instance to query.</param>
        /// <returns>An <see cref="INameControlResourceDependencyProvider"/> or <c>null</c> if one cannot be found.</returns>
        public static INameControlResourceDependencyProvider FindNameControlResourceDependencyProvider(this INameElement nameElement)
        {
            return FindNameControlResourceDependencyProvider(nameElement.Element, nameElement.DataType);
        }

        /// <summary>
        /// Finds the <see cref="INameControlHelpProvider"/> service associated with the specified <paramref name="nameElement"/>.
        /// </summary>
        /// <param name="nameElement">The <see cref="INameElement"/> instance to query.</param>
        /// <returns>An <see cref="INameControlHelpProvider"/> or <c>null</c> if one cannot be found.</returns>
        public static INameControlHelpProvider FindNameControlHelpProvider(this INameElement nameElement)
        {
            return FindNameElementService<INameControlHelpProvider>(nameElement.Element, nameElement.DataType);
        }

        /// <summary>
        /// Gets the name control provider of the bindable's element for resources of the given namespace (362's IO name
        /// control hands it to its control): the element's <see cref="INameControlProviderProxy"/> when it serves that
        /// namespace (or no namespace is named), else <c>null</c>. The class is resolved by the proxy's providers.
        /// </summary>
        /// <param name="bindable">The control's bindable.</param>
        /// <param name="udrNamespace">The namespace of the control's resources.</param>
        /// <param name="udrClass">The class of the control's resources.</param>
        /// <returns>The provider, or <c>null</c>.</returns>
        public static INameControlProviderProxy GetNameControlProvider(this PanelCommon.SourceModel.IPanelBindable bindable, string udrNamespace, string udrClass)
        {
            var proxy = bindable?.Element != null ? GetOrCreateNameControlProviderProxy(bindable.Element) : null;
            if (proxy == null || string.IsNullOrEmpty(udrNamespace))
            {
                return proxy;
            }

            return proxy.SupportedUdrNamespaces != null && proxy.SupportedUdrNamespaces.Contains(udrNamespace) ? proxy : null;
        }

        /// <summary>
        /// Finds the <see cref="INameControlDependencyProvider"/> service associated with the specified <paramref name="nameElement"/>
        /// (362's IO name control keeps its resource dependencies through it).
        /// </summary>
        /// <param name="nameElement">The <see cref="INameElement"/> instance to query.</param>
        /// <returns>An <see cref="INameControlDependencyProvider"/> or <c>null</c> if one cannot be found.</returns>
        public static INameControlDependencyProvider FindINameControlDependencyProvider(this INameElement nameElement)
        {
            return FindNameElementService<INameControlDependencyProvider>(nameElement.Element, nameElement.DataType);
        }

        /// <summary>
        /// Finds the <see cref="INameControlResourceDataTypeProvider"/> service associated with the specified <paramref name="nameElement"/>
        /// (362's IO name control takes its data type from the selected resource through it).
        /// </summary>
        /// <param name="nameElement">The <see cref="INameElement"/> instance to query.</param>
        /// <returns>An <see cref="INameControlResourceDataTypeProvider"/> or <c>null</c> if one cannot be found.</returns>
        public static INameControlResourceDataTypeProvider FindINameControlResourceDataTypeProvider(this INameElement nameElement)
        {
            return FindNameElementService<INameControlResourceDataTypeProvider>(nameElement.Element, nameElement.DataType);
        }

        private static T FindNameElementService<T>(Element element, ValriTor dataType) where T : class
        {
            // A null element or host gives null instead of throwing. When several services match,
            // the first one is used.
            if (element == null)
                return null;

            var compositionHost = element.Host;
            if (compositionHost == null)
                return null;

            var nameProviders = compositionHost.GetSharedExportedValue<StockDiagramUIResources>();
            return nameProviders.QueryTypeService<T>(element, dataType).FirstOrDefault();
        }

        /// <summary>
        /// UIModelOnly with a null serializer keeps the proxy out of the saved file.
        /// </summary>
        private static readonly PropertySymbol _nameControlProviderProxySymbol = Element.ExposeAttachedProperty(
            XName.Get("NameControlProviderProxy", MocCommonNamespaceSchema.ParsableNamespaceName),
            PropertySerializers.NullSerializer,
            null,
            typeof(INameControlProviderProxy),
            PropertySymbolAttributes.UIModelOnly);
    }
}
