using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Configures PathSelectorModel exposed properties, used by reflection codes to fetch properties.
    /// </summary>
    [ExportModelPropertyInfo(typeof(PathSelectorModel))]
    public class PathSelectorPropertyInfo : IModelPropertyInfo
    {
        #region IModelPropertyInfo Members

        /// <inheritdoc/>
        public PropertySymbol DefaultBindableProperty
        {
            get { return PathSelectorModel.PathSymbol; }
        }

        /// <inheritdoc/>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            // The interaction mode cannot be bound because it also decides the control's
            // directionality.
            get { return _nonBindableProperties; }
        }
        #endregion

        /// <summary>
        /// Array of non-bindable properties exposed by PathSelectorModel.
        /// </summary>
        private static readonly PropertySymbol[] _nonBindableProperties =
        {
            PathSelectorModel.InteractionModeSymbol
        };
    }
}
