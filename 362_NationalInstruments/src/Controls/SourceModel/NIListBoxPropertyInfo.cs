/*
 * Tells the property system that a list box model binds to its Value symbol by default, and that
 * it marks none of its properties as non-bindable.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportModelPropertyInfo(typeof(NIListBoxModel))]
    public class NIListBoxPropertyInfo : IModelPropertyInfo
    {
        public PropertySymbol DefaultBindableProperty
        {
            get { return NIListBoxModel.ValueSymbol; }
        }

        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            // An empty sequence rather than null, so callers can enumerate it without a null
            // check.
            get { return Enumerable.Empty<PropertySymbol>(); }
        }
    }
}
