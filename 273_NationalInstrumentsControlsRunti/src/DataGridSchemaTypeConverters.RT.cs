using NationalInstruments.Core;
using NationalInstruments.Controls.Converters;
using NationalInstruments.RuntimeSerialization;
using System.Diagnostics.CodeAnalysis;
using Foundation;

namespace NationalInstruments.Controls.Runtime
{
    #region DataGridLengthTypeConverter
    
    /// <summary>
    /// TypeConverter for DataGridLength values
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(DataGridLength), "DataGridLength")]
    public class DataGridLengthTypeConverter : DataGridLengthConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridLengthTypeConverter"/> class.
        /// </summary>
        public DataGridLengthTypeConverter()
        {
        }
    }

    #endregion // DataGridLengthTypeConverter

    #region DataGridColumnSizeModeTypeConverter

    /// <summary>
    /// TypeConverter for DataGridColumnSizeMode values
    /// </summary>
    [ExportTypeConverter(typeof(DataGridColumnSizeMode), "DataGridColumnSizeMode")]
    public class DataGridColumnSizeModeConverter : EnumSerializer<DataGridColumnSizeMode>
    {
    }

    #endregion // DataGridColumnSizeModeTypeConverter
}
