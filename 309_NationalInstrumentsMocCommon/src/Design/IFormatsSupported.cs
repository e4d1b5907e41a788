using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Combination interface to get a supported formats that works with PlatformMenuViewModel
    /// </summary>
    public interface IFormatsSupported
    {
        /// <summary>
        /// Returns the formats that are supported by the Node (as it cannot be re-configured at runtime)
        /// </summary>
        /// <param name="type">The type of data</param>
        IEnumerable<PanelCommon.SourceModel.NumericDisplayFormat> GetFormatsSupported(ValriTor type);
    }               
}
