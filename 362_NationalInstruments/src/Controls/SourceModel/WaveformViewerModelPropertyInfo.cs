using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// WaveformViewerModelPropertyInfo specifies properties specific to the waveform viewer control.
    /// </summary>
    [ExportModelPropertyInfo(typeof(WaveformViewerModel))]
    public class WaveformViewerModelPropertyInfo : IModelPropertyInfo
    {
        #region public methods
        /// <summary>
        /// The preferred property that two-way data binding uses. Typically, this property maintains its type in data binding.
        /// </summary>
        /// <value>The default bindable property.</value>
        public PropertySymbol DefaultBindableProperty
        {
            // Binding goes to WaveformData, whose type follows RepresentationType.
            get { return WaveformViewerModel.WaveformDataSymbol; }
        }

        /// <summary>
        /// The properties that cannot be bound to.
        /// </summary>
        /// <value>The non bindable properties.</value>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get
            {
                // Every property of this control may be bound.
                return Enumerable.Empty<PropertySymbol>();
            }
        }
        #endregion
    }
}
