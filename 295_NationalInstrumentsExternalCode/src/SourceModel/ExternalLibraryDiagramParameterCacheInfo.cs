using NationalInstruments.CommonModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Contains information about the <see cref="ExternalLibraryDiagramParameter"/>.
    /// </summary>
    public abstract class ExternalLibraryDiagramParameterCacheInfo : FunctionParameterCacheInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalLibraryDiagramParameterCacheInfo"/> class.
        /// </summary>
        protected ExternalLibraryDiagramParameterCacheInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalLibraryDiagramParameterCacheInfo" /> class.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="terminal">The terminal.</param>
        protected ExternalLibraryDiagramParameterCacheInfo(ExternalLibraryDiagramParameter parameter, ConnectorPaneTerminal terminal)
        {
            // Copies a snapshot of the parameter so the cache can answer signature questions
            // without holding the live parameter.
            Name = parameter.Name;
            CallUsage = parameter.CallUsage;
            CallDirection = parameter.CallDirection;
            PreferredDirection = parameter.PreferredDirection;
            DataType = parameter.DataType;
            DefaultValue = parameter.DefaultValue;
            // Unknown stays in place when there is no terminal, so hidden or unplaced parameters
            // have no hotspots and no side.
            SideIndex = SideIndex.Unknown;
            if (terminal != null)
            {
                Hotspot = terminal.Hotspot;
                ListViewHotspot = terminal.ListViewHotspot;
                SideIndex = terminal.GetSideIndex();
            }
        }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public object DefaultValue { get; set; }

        /// <summary> The property symbol for default value.</summary>
        public static readonly PropertySymbol DefaultValuePropertySymbol = Element.ExposeStaticProperty<ExternalLibraryDiagramParameterCacheInfo>(
            "DefaultValue",
            obj => obj.DefaultValue,
            (obj, value) => obj.DefaultValue = value,
            PropertySerializers.CachedDataValueSerializer,
            defaultValue: null,
            attributes: PropertySymbolAttributes.DefaultNotReferenceable);
    }
}
