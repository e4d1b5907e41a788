using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A service provider shim for the NameControl which provides the appropriate shim based on the
    /// PFRefnum or PFTag UDR namespace and UDR class attributes.
    /// </summary>
    [ExportElementTypeServiceProviderAttribute(typeof(INameControlProviderBinder))]
    [ProvidedInterface(typeof(INameControlResourceDependencyProvider))]
    [ProvidedInterface(typeof(INameControlHelpProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [RequiredKeyword("ReferenceType")]
    [Weight(0.25)]
    internal sealed class NameControlServiceProviderShim : NationalInstruments.SourceModel.IElementTypeServiceProvider
    {
        public QueryResult<T> QueryService<T>(ValriTor type, Element source)
            where T : class
        {
            // Types that are not tags or tag refnums, or lack either UDR attribute, get an empty
            // result so other providers can answer.
            if (!IsNameControlTypeWithUdrAttributes(type, out string udrNamespace, out string udrClass))
            {
                return default(QueryResult<T>);
            }

            // The binder only needs the namespace; the class is read again from the data type when
            // the provider is created.
            if (typeof(T) == typeof(INameControlProviderBinder))
            {
                return new QueryResult<T>(new UdrNamespaceBinder(udrNamespace) as T);
            }

            // Every other requested service type gets the matching project providers, so the
            // result is only useful when T is INameControlProvider or one of its bases.
            return new QueryResult<T>(GetProjectServiceProviders(source, udrNamespace, udrClass));
        }

        private bool IsNameControlTypeWithUdrAttributes(ValriTor type, out string udrNamespace, out string udrClass)
        {
            // Both the namespace and class attributes must be present; one alone is treated as no
            // UDR attributes.
            if (type.IsTag() || type.IsTagRefnum())
            {
                AttributeValue? maybeNamespace;
                AttributeValue maybeClass;

                // Check if the type has both attributes
                if (
                    type.TryGetRefnumUdrNamespace(out maybeNamespace) &&
                    type.TryGetRefnumUdrClass(out maybeClass))
                {
                    // The namespace arrives as a nullable attribute and the class as a plain one,
                    // hence the extra Value step; both are cast straight to string.
                    udrNamespace = (string)maybeNamespace.Value.Value;
                    udrClass = (string)maybeClass.Value;
                    return true;
                }
            }

            udrNamespace = default;
            udrClass = default;
            return false;
        }

        /// <summary>Gets all project service providers for an element.</summary>
        /// <param name="source">Source for service providers.</param>
        /// <param name="udrNamespace">Udr namespace to filter on.</param>
        /// <param name="udrClass">Udr class to filter on.</param>
        /// <returns>The matching providers.</returns>
        private static IEnumerable<INameControlProvider> GetProjectServiceProviders(Element source, string udrNamespace, string udrClass)
        {
            // An element with no envoy, or one whose envoy is not in a valid state, yields no
            // providers instead of an error.
            Envoy envoy = Envoy.GetEnvoy(source);
            if (envoy?.IsValidState() != true)
            {
                return Enumerable.Empty<INameControlProvider>();
            }
            // Providers are filtered by namespace, then those that also list the class come first,
            // so a namespace-only match is still a fallback.
            return envoy
                .QueryInheritedService<INameControlProvider>()
                .Where(provider => provider.SupportedUdrNamespaces.Contains(udrNamespace))
                .OrderByDescending(provider => provider.SupportedUdrClasses.Contains(udrClass));
        }

        /// <summary>
        /// This binder will always provide the appropriate <see cref="INameControlProvider"/> based
        /// on the PFRefnum or PFTag UDR namespace and UDR class attributes.
        /// </summary>
        private sealed class UdrNamespaceBinder : INameControlProviderBinder
        {
            /// <summary>Creates a new <see cref="UdrNamespaceBinder"/> for the given UDR namespace.</summary>
            /// <param name="udrNamespace">The UDR namespace the name control provider supports.</param>
            public UdrNamespaceBinder(string udrNamespace)
            {
                // The UDR namespace doubles as the binder identifier.
                Identifier = udrNamespace;
            }

            /// <inheritdoc/>
            public string Identifier { get; }

            /// <inheritdoc/>
            public INameControlProvider CreateEditTimeProvider(Element element, ValriTor dataType)
            {
                string udrNamespace = dataType.GetRefnumUdrNamespace();
                string udrClass = dataType.GetRefnumUdrClass();
                // Takes the best match from the shared ordering, so a provider supporting the
                // exact class wins over a namespace-only one; null when none match.
                return GetProjectServiceProviders(element, udrNamespace, udrClass).FirstOrDefault();
            }
        }
    }
}
