using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides model specific property symbol mappings for <see cref="ArrayViewerModel"/>.
    /// </summary>
    [ExportModelPropertyInfo(typeof(ArrayViewerModel))]
    public class ArrayViewerPropertyInfo : IModelPropertyInfo
    {
        #region IModelPropertyInfo Members

        /// <summary>
        /// Gets the default bindable property symbol for an <see cref="ArrayViewerModel"/>.
        /// </summary>
        /// <value>The "Value" <see cref="PropertySymbol"/>.</value>
        public PropertySymbol DefaultBindableProperty
        {
            // The Value symbol is what a binding attaches to when no property is named explicitly.
            get { return ArrayViewerModel.ValueSymbol; }
        }

        /// <summary>
        /// An array viewer has no additional non-bindable <see cref="PropertySymbol"/>'s.
        /// </summary>
        /// <value>An empty enumeration.</value>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            // Every property not listed here counts as bindable, so an empty result leaves all
            // array viewer properties open to binding.
            get { return Enumerable.Empty<PropertySymbol>(); }
        }

        #endregion IModelPropertyInfo Members
    }
}
