/*
 * Supplies binding metadata for ByteViewerModel, as the export attribute ties this class to that
 * model. The Value property (the viewer's bytes) is the default bindable property, and no property
 * is marked as non-bindable.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>Model Property Info for <see cref="ByteViewerModel"/></summary>
    [ExportModelPropertyInfo(typeof(ByteViewerModel))]
    public class ByteViewerModelPropertyInfo : IModelPropertyInfo
    {
        #region IModelPropertyInfo Members
        public PropertySymbol DefaultBindableProperty
        {
            get { return ByteViewerModel.ValueSymbol; }
        }

        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            // An empty sequence rather than null, so callers can enumerate it directly.
            get { return Enumerable.Empty<PropertySymbol>(); }
        }
        #endregion
    }
}
