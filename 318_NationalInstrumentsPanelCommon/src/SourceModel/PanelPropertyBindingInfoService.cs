using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This service is used by the block diagram element to determine if a property is bindable or not based on
    /// which model it is an endpoint of. This information is used when the endpoint is deposited on the block diagram.
    /// </summary>
    public class PanelPropertyBindingInfoService : IPropertyBindingInfoService
    {
        /// <summary>
        /// Properties in this list are excluded for every model type, before any per-type list is
        /// consulted. Derived services can replace the list through NonBindablePanelProperties.
        /// </summary>
        private static readonly PropertySymbol[] _nonBindablePanelProperties =
        {
            UIModel.BaseNameSymbol,
            Content.IdentifierPropertySymbol,
            VisualModel.LabelSymbol,
            VisualModel.MinHeightSymbol,
            VisualModel.MinWidthSymbol,
            UIModel.TransientNameSymbol
        };

        /// <summary>
        /// The cache is keyed by the model's runtime type, so all models of one type share one
        /// result. It is concurrent because lookups may arrive from more than one thread.
        /// </summary>
        private readonly ConcurrentDictionary<Type, BindablePropertyInfo> _propertyBindingInfoDictionary =
            new ConcurrentDictionary<Type, BindablePropertyInfo>();

        /// <summary>
        /// Subclasses need a parameterless constructor. The imports are assigned after
        /// construction, so a constructor must not use ModelPropertyInfoImports.
        /// </summary>
        internal static T Create<T>(IEnumerable<Lazy<IModelPropertyInfo, IModelPropertyInfoMetadataView>> modelPropertyInfos) where T : PanelPropertyBindingInfoService, new()
        {
            var service = new T();
            service.ModelPropertyInfoImports = modelPropertyInfos;
            return service;
        }

        /// <summary>
        /// The imports for model property implementations.
        /// </summary>
        public IEnumerable<Lazy<IModelPropertyInfo, IModelPropertyInfoMetadataView>> ModelPropertyInfoImports { get; private set; }

        /// <inheritdoc />
        public virtual IEnumerable<PropertySymbol> NonBindablePanelProperties => _nonBindablePanelProperties;

        /// <inheritdoc />
        public PropertySymbol DefaultBindableProperty(UIModel model)
        {
            // The result is null when no property info is registered for the model type or any of
            // its base types.
            return GetBindablePropertyInfoForModel(model).DefaultProperty;
        }

        /// <inheritdoc />
        public IEnumerable<PropertySymbol> BindableProperties(UIModel model)
        {
            // This is a cached array shared by every model of the same type, so callers must not
            // modify it.
            return GetBindablePropertyInfoForModel(model).BindableProperties;
        }

        /// <inheritdoc />
        public virtual IPanelBindable ToBindable(UIModel model)
        {
            return new PanelBindable(model);
        }

        private BindablePropertyInfo GetBindablePropertyInfoForModel(UIModel model)
        {
            // The first model seen for a type computes the entry, and later models of that type
            // reuse it. Per-instance differences in AllProperties are therefore not reflected.
            // Under a race, the factory may run twice, but only one result is kept.
            return _propertyBindingInfoDictionary.GetOrAdd(model.GetType(), type => ComputeBindablePropertyInfoForModel(model));
        }

        private BindablePropertyInfo ComputeBindablePropertyInfoForModel(UIModel modelType)
        {
            var allProperties = modelType.AllProperties;
            PropertySymbol defaultPropertySymbol = null;

            // The walk goes up the type hierarchy, so a model type without its own entry inherits
            // the nearest registered base type's info.
            var modelPropertyInfo = TypeHelpers.FindClosestTypeMatch(modelType.GetType(), ModelPropertyInfoForType);

            // We may not have any information on this model type, in which case we should just return
            // all properties and no default property.
            if (modelPropertyInfo != null)
            {
                // The filter is lazy, so it runs during the ToArray call below.
                allProperties = allProperties.Where(s => IsBindableProperty(s, modelPropertyInfo));
                defaultPropertySymbol = modelPropertyInfo.Value.DefaultBindableProperty;
            }

            return new BindablePropertyInfo(defaultPropertySymbol, allProperties.ToArray());
        }

        private Lazy<IModelPropertyInfo, IModelPropertyInfoMetadataView> ModelPropertyInfoForType(Type t)
        {
            var fullName = t.FullName;
            // The match is on the full type name string rather than the Type itself. The first
            // matching import wins when several share a name.
            return ModelPropertyInfoImports.FirstOrDefault(info => info.Metadata.ModelType == fullName);
        }

        private bool IsBindableProperty(PropertySymbol s, Lazy<IModelPropertyInfo, IModelPropertyInfoMetadataView> modelPropertyInfo)
        {
            // A property is bindable only if neither the panel-wide exclusion list nor the
            // type-specific exclusion list contains it.
            return !NonBindablePanelProperties.Contains(s) && !modelPropertyInfo.Value.NonBindableProperties.Contains(s);
        }

        /// <summary>
        /// A helper class to cache bindable property information in a dictionary.
        /// </summary>
        private sealed class BindablePropertyInfo
        {
            /// <summary>
            /// The default property may be null, and the array holds the already-filtered bindable
            /// properties.
            /// </summary>
            public BindablePropertyInfo(PropertySymbol defaultProperty, PropertySymbol[] bindableProperties)
            {
                DefaultProperty = defaultProperty;
                BindableProperties = bindableProperties;
            }

            public PropertySymbol DefaultProperty { get; }

            public PropertySymbol[] BindableProperties { get; }
        }
    }
}
