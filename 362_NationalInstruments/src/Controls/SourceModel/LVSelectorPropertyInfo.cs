/*
 * Supplies binding metadata for LVSelectorModel, registered through the ExportModelPropertyInfo
 * attribute: Value is the default bindable property and ValueType is the only property listed as
 * non-bindable.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportModelPropertyInfo(typeof(LVSelectorModel))]
    public class LVSelectorPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// Static and shared; NonBindableProperties returns this same array instance to every
        /// caller.
        /// </summary>
        private static PropertySymbol[] _nonBindableProperties = new PropertySymbol[] 
        { 
            LVSelectorModel.ValueTypeSymbol
        };

        public PropertySymbol DefaultBindableProperty
        {
            get { return LVSelectorModel.ValueSymbol; }
        }

        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get { return _nonBindableProperties; }
        }
    }
}
