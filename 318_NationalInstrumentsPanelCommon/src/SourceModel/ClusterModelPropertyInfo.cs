/*
 * Supplies binding metadata for ClusterModel: the property a binding targets by default and the
 * properties that cannot be bound.
 */
using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Model property info for the ClusterModel
    /// </summary>
    [ExportModelPropertyInfo(typeof(ClusterModel))]
    public class ClusterModelPropertyInfo : IModelPropertyInfo
    {
        /// <inheritdoc />
        public PropertySymbol DefaultBindableProperty
        {
            // Bindings that name no property attach to the cluster's value.
            get { return ClusterModel.ValueSymbol; }
        }

        /// <inheritdoc />
        public System.Collections.Generic.IEnumerable<PropertySymbol> NonBindableProperties
        {
            // Each call returns the same static array rather than a new one.
            get { return _nonBindableProperties; }
        }
        /// <summary>
        /// AutoArrange is the only cluster property kept out of binding.
        /// </summary>
        private static readonly PropertySymbol[] _nonBindableProperties = new[] { ClusterModel.AutoArrangeSymbol };
    }
}
