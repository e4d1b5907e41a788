using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Exported through MEF for GraphBaseModel and the models derived from it.
    /// </summary>
    [ExportModelPropertyInfo(typeof(GraphBaseModel))]
    /// <summary>
    /// Subclass of <see cref="IModelPropertyInfo"/> containing additional information about Graph.
    /// </summary>
    public class GraphControlPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// The default bindable property.
        /// </summary>
        public PropertySymbol DefaultBindableProperty
        {
            // DataSource is the property bound by default for graphs.
            get { return GraphBaseModel.DataSourceSymbol; }
        }

        /// <summary>
        /// The non bindable properties.
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get
            {
                // Empty result: no graph property is excluded from binding.
                return Enumerable.Empty<PropertySymbol>();
            }
        }
    }
}
