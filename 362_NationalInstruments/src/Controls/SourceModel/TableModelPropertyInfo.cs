/*
 * Supplies binding metadata for TableModel. The model's Value symbol is reported as the default
 * bindable property, and the list of non-bindable properties is empty. This has the same shape as
 * the ByteViewerModel property info, with only the target model changed.
 */
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using System.Collections;
namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The attribute's type argument decides which model this metadata describes, so it must match
    /// the model whose ValueSymbol is returned.
    /// </summary>
    [ExportModelPropertyInfo(typeof(TableModel))]
    public class TableModelPropertyInfo : IModelPropertyInfo
    {
        #region IModelPropertyInfo Members
        public PropertySymbol DefaultBindableProperty
        {
            get { return TableModel.ValueSymbol; }
        }

        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            // An empty sequence rather than null, so callers can enumerate it without a null
            // check.
            get { return Enumerable.Empty<PropertySymbol>(); }
        }
        #endregion
    }
}
