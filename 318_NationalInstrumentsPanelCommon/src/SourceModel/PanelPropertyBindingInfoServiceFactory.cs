using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This factory exists so that we can share the bindable property implementation between models
    /// in this assembly and another assembly.
    /// </summary>
    [Export]
    public sealed class PanelPropertyBindingInfoServiceFactory
    {
        /// <summary>
        /// The imports for model property implementations.
        /// </summary>
        [ImportMany(RequiredCreationPolicy = CreationPolicy.Any)]
        public IEnumerable<Lazy<IModelPropertyInfo, IModelPropertyInfoMetadataView>> ModelPropertyInfoImports { get; set; }

        /// <summary>
        /// Returns a new instance of a <see cref="PanelPropertyBindingInfoService"/>.
        /// </summary>
        /// <returns>A new instance of a <see cref="PanelPropertyBindingInfoService"/>.</returns>
        public PanelPropertyBindingInfoService Create()
        {
            // This returns a plain base service that shares this factory's imports.
            return this.Create<PanelPropertyBindingInfoService>();
        }

        /// <summary>
        /// Returns a new instance of a <see cref="PanelPropertyBindingInfoService"/>-derived instance.
        /// </summary>
        /// <returns>A new instance of a <see cref="PanelPropertyBindingInfoService"/>-derived instance.</returns>
        public T Create<T>() where T : PanelPropertyBindingInfoService, new()
        {
            // Every service created here shares the same import enumerable, so their model-to-info
            // lookups agree.
            return PanelPropertyBindingInfoService.Create<T>(ModelPropertyInfoImports);
        }
    }
}
