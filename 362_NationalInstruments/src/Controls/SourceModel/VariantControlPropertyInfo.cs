/*
 * Registered through its export attribute for VariantControlModel, it names VariantValue as the
 * default bindable property and excludes no properties from binding, because NonBindableProperties
 * is always an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportModelPropertyInfo(typeof(VariantControlModel))]
    public class VariantControlPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// DefaultBindableProperty.
        /// </summary>
        public PropertySymbol DefaultBindableProperty
        {
            get { return VariantControlModel.VariantValueSymbol; }
        }

        /// <summary>
        /// NonBindableProperties.
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get
            {
                return Enumerable.Empty<PropertySymbol>();
            }
        }
    }
}
