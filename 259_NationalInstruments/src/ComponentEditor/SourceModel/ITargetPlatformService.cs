using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Defines the interface that should be implemented by distribution target platform services.
    /// </summary>
    /// <remarks>
    /// This is to be used by plugins that are providing platform support for distribution that
    /// do not include component/distribution editing, hence did not want to provide types from
    /// common.
    /// </remarks>
    public interface ITargetPlatformService
    {
        /// <summary>
        /// Gets the target platform XNAme.
        /// </summary>
        XName PlatformXName { get; }
    }
}
