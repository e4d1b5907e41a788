using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.X3.Model.NamedGlobalData
{
    /// <summary>
    /// An IConfigurableNamedGlobalDataProvider that provides named global data visible
    /// to the LabVIEW diagram.
    /// </summary>
    [Export(typeof(IConfigurableNamedGlobalDataProvider))]
    public class ConfigurableNamedGlobalDataProvider : IConfigurableNamedGlobalDataProvider
    {
        /// <summary>
        /// Gets or sets the named global data model provider.
        /// </summary>
        /// <value>
        /// The named global data model provider.
        /// </value>
        [Import]
        public NamedGlobalDataModelProvider NamedGlobalDataModelProvider { get; set; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public IEnumerable<ConfigurableNamedGlobalDatum> Data
        {
            // Builds a new list from the model on each read, so callers get a snapshot and not a
            // live view.
            get
            {
                List<ConfigurableNamedGlobalDatum> globalData = new List<ConfigurableNamedGlobalDatum>();

                foreach (NamedGlobalDatum datum in NamedGlobalDataModelProvider.Model.Data)
                {
                    var dataType = X3DataTypeHelper.GetDataTypeFromX3Type(datum.DatumType);
                    // Anything other than Variable is mapped to Constant.
                    var kind = datum.DatumKind == NamedGlobalDatumKind.Variable ?
                        ConfigurableNamedGlobalDatumKind.Variable : ConfigurableNamedGlobalDatumKind.Constant;
                    // The name and value are passed through unchanged; only the type and kind are
                    // converted to the diagram's forms.
                    var ngData = new ConfigurableNamedGlobalDatum(datum.Name, datum.Value, dataType, kind);

                    globalData.Add(ngData);
                }

                return globalData;
            }
        }
    }
}
