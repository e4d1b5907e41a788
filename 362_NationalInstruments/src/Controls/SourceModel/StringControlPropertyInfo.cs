using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The default bindable property for a <see cref="StringControlModel"/> is Text.
    /// </summary>
    [ExportModelPropertyInfo(typeof (StringControlModel))]
    public class StringControlPropertyInfo : IModelPropertyInfo
    {
        #region Public properties

        /// <summary>
        /// Default bindable property of the control
        /// </summary>
        public PropertySymbol DefaultBindableProperty
        {
            get
            {
                // Text is the property a binding targets by default.
                return StringControlModel.TextSymbol;
            }
        }

        /// <summary>
        /// List of non bindable properties if any
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get
            {
                // No string control property is excluded from binding; a new empty array is
                // returned on each get.
                return new PropertySymbol[]{};
            }
        }

        #endregion
    }
}
