using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides information about what setters (and/or getters) are exposed in the moc interchange files for typedefs
    /// </summary>
    [ExportModelPropertyInfo(typeof(TypeDefinitionPlaceholderControl))]
    public class TypeDefinitionMergeControlPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// Gets the property that should be conditionally within Xml.
        /// </summary>
        public PropertySymbol DefaultBindableProperty => DragDropPlaceholderVisualModel.ValueSymbol;

        /// <summary>
        /// Gets collection of ordinary property symbols the should be exposed within Xml or null.
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties => Enumerable.Empty<PropertySymbol>();
    }
}
