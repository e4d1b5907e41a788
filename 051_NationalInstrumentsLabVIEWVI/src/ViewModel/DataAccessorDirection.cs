using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.VI.ViewModel
{
    /// <summary>
    /// Direction of the data accessor.
    /// </summary>
    public enum DataAccessorDirection
    {   /// <summary>
        /// Read data accessor
        /// </summary>
        Read,
        /// <summary>
        /// Write data accessor
        /// </summary>
        Write 
    }
}
