using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A class containing some convenient methods for dealing with component sub types
    /// </summary>
    public static class ComponentSubtypeHelpers
    {
        /// <summary>
        /// Whether items of <paramref name="modelDefinitionType"/> can be exported from a component of
        /// <paramref name="componentSubtype"/>: its semantic properties say so; no subtype allows nothing.
        /// </summary>
        public static bool CanBeExported(IComponentSubtype componentSubtype, BindingKeyword modelDefinitionType)
        {
            return componentSubtype?.ComponentSubtypeSemanticProperties?.CanBeExported(modelDefinitionType) ?? false;
        }

        /// <summary>
        /// Whether items of <paramref name="modelDefinitionType"/> can be top-level items of a component of
        /// <paramref name="componentSubtype"/>.
        /// </summary>
        public static bool CanBeTopLevel(IComponentSubtype componentSubtype, BindingKeyword modelDefinitionType)
        {
            return componentSubtype?.ComponentSubtypeSemanticProperties?.CanBeTopLevel(modelDefinitionType) ?? false;
        }

        /// <summary>
        /// Whether items of <paramref name="modelDefinitionType"/> can always be included in a component of
        /// <paramref name="componentSubtype"/>.
        /// </summary>
        public static bool CanBeAlwaysIncluded(IComponentSubtype componentSubtype, BindingKeyword modelDefinitionType)
        {
            return componentSubtype?.ComponentSubtypeSemanticProperties?.CanBeAlwaysIncluded(modelDefinitionType) ?? false;
        }

        /// <summary>
        /// Whether the component of <paramref name="componentEnvoy"/> can be built on its target.
        /// </summary>
        public static bool IsBuildableOnCurrentTarget(NationalInstruments.SourceModel.Envoys.Envoy componentEnvoy)
        {
            return ComponentEnvoyExtensions.IsBuildableOnCurrentTarget(componentEnvoy);
        }

        /// <summary>
        /// Gets the component sub types
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public static IEnumerable<Lazy<IComponentSubtype, IComponentSubtypeMetadata>> GetComponentSubtypes(this ICompositionHost host)
        {
            // A null or disposed host yields an empty sequence rather than an exception, so every
            // overload and filter built on this one also returns empty for such a host.
            if (host == null || host.IsDisposed)
            {
                return Enumerable.Empty<Lazy<IComponentSubtype, IComponentSubtypeMetadata>>();
            }

            return host.GetExports<IComponentSubtype, IComponentSubtypeMetadata>();
        }

        /// <summary>
        /// Find componentSubtypes in a composition host for a given componentType
        /// </summary>
        /// <param name="host"> ICompostionHost to find available component sub types </param>
        /// <param name="componentType"> The component type to search by </param>
        /// <returns></returns>
        public static IEnumerable<Lazy<IComponentSubtype, IComponentSubtypeMetadata>> GetComponentSubtypes(this ICompositionHost host, ComponentType componentType)
        {
            // Filtering is deferred; the exports are enumerated each time the result is iterated.
            return host.GetComponentSubtypes().Where(distType => distType.Metadata.ComponentType == componentType);
        }

        /// <summary>
        /// Finds the IComponentSubType for a given subTypeIdentifier that is exported by the Host.
        /// </summary>
        /// <param name="host"> The compositionHost in which to look for the component subtype. </param>
        /// <param name="componentSubtypeIdentifier"> The componentSubType identitifer to find the IComponentSubType that exports it </param>
        /// <returns> The first componentSubType that is exported by this host. A log is generated if there is not exactly one matching componentSubType </returns>
        public static Lazy<IComponentSubtype, IComponentSubtypeMetadata> GetComponentSubtype(this ICompositionHost host, string componentSubtypeIdentifier)
        {
            Lazy<IComponentSubtype, IComponentSubtypeMetadata> compSubtype;
            // Materialized so the match count can be reported and the first match returned without
            // enumerating the exports again.
            var componentSubtypes = host.GetComponentSubtypes().Where(distType => distType.Metadata.Identifier == componentSubtypeIdentifier).ToList();
            // Zero or several matches are logged but not thrown; with zero the result is null,
            // with duplicates it is the first match in export order.
            if (!componentSubtypes.TryGetSingleElement(out compSubtype))
            {
                Log.ReportErrorInternal(0, "Could not get corresponding component subtype for {0}. There are {1} matching types when there should be one and only one.",
                    componentSubtypeIdentifier, componentSubtypes.Count());
                return componentSubtypes.FirstOrDefault();
            }
            return compSubtype;
        }

        /// <summary>
        /// Gets the model definition types whose document type declares support for a component subtype
        /// (ComponentSubtypeSupportAttribute, metadata SupportedComponentSubtypes, on the export of the document and
        /// file type): the file types the subtype's components may hold.
        /// </summary>
        /// <remarks>Written new: ComponentSubtype.SupportedFileTypes and NativeBuildableComponentSubtype read it.</remarks>
        /// <param name="host">The composition host.</param>
        /// <param name="componentSubtypeIdentifier">The component subtype's identifier (its XmlName).</param>
        /// <returns>The model definition types, each once.</returns>
        public static IEnumerable<BindingKeyword> GetSupportedModelDefinitionTypesForComponentSubtype(ICompositionHost host, string componentSubtypeIdentifier)
        {
            var container = host?.CompositionContainer;
            if (container == null || string.IsNullOrEmpty(componentSubtypeIdentifier))
            {
                return Enumerable.Empty<BindingKeyword>();
            }

            object value;
            return container.GetExports<object, IDictionary<string, object>>(NationalInstruments.SourceModel.Envoys.FileTypeManager.ExportDocumentAndFileTypeKey)
                .Where(export => export.Metadata.TryGetValue("SupportedComponentSubtypes", out value)
                    && (value as string == componentSubtypeIdentifier || (value is IEnumerable<string> identifiers && identifiers.Contains(componentSubtypeIdentifier))))
                .Select(export => export.Metadata.TryGetValue("ModelDefinitionType", out value) ? value as string : null)
                .Where(modelDefinitionType => !string.IsNullOrEmpty(modelDefinitionType))
                .Select(modelDefinitionType => (BindingKeyword)modelDefinitionType)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// A method to get distribution types that are supported on the given host.Determined by host and target supporting the distributionType
        /// </summary>
        /// <param name="host">The host on  which the distributionType is supported.</param>
        /// <param name="componentType">The componentType being distributed.</param>
        /// <param name="target"> The target on which the type is being distributed.</param>
        /// <returns></returns>
        internal static IEnumerable<Lazy<IComponentSubtype, IComponentSubtypeMetadata>> GetComponentSubtypesSupportedOnTarget(this ICompositionHost host, ComponentType componentType, ITargetScopeService target)
        {
            // A null target means nothing can be supported, so no subtypes are offered.
            if (target == null)
            {
                return Enumerable.Empty<Lazy<IComponentSubtype, IComponentSubtypeMetadata>>();
            }

            //we also don't include ones that are explicitly marked hidden from users.
            return host.GetComponentSubtypes(componentType).Where
                (distType => !distType.Metadata.HideFromExplicitComponents
                    && target.SupportsComponentSubtype(distType.Value)
                    && IsComponentSubtypeLicensed(host, distType.Value));
        }

        /// <summary>
        /// Only library subtypes are gated, and only on early access being activated; every other
        /// subtype counts as licensed.
        /// </summary>
        private static bool IsComponentSubtypeLicensed(this ICompositionHost host, IComponentSubtype componentSubtype)
        {
            if (componentSubtype is GLibraryComponentSubtype && !host.IsDistributionEarlyAccessActivated())
            {
                return false;
            }
            return true;
        }
    }
}
