using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Creates portable (platform independent) bitness names and values from
    /// certain set of platforms. Product teams that would like to target a
    /// set of platform(s) should implement this interface to support building
    /// the component for further execution on that platform(s).
    /// Bitness would be consumed as user config information for Target platform files.
    /// </summary>
    public interface ITargetPlatformService
    {
        /// <summary>
        /// Gets the Bitness XName.
        /// </summary>
        XName PlatformXName { get; }
    }
}
