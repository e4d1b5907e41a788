using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Property info for the url image model
    /// </summary>
    [ExportModelPropertyInfo(typeof(HtmlUrlImageModel))]
    public class HtmlUrlImagePropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// Returns the default bindable property for HtmlUrlImagePropertyInfo
        /// </summary>
        public PropertySymbol DefaultBindableProperty => HtmlUrlImageModel.SourceSymbol;

        /// <summary>
        /// Returns the non bindable properties for HtmlUrlImagePropertyInfo
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties => Enumerable.Empty<PropertySymbol>();
    }
}
