using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// A configuration type can implement this to support using the default icon as a configured call icon.
    /// </summary>
    public interface IProvideDefaultIcon
    {
        /// <summary>
        /// Get the default icon panel for the configurable method call type
        /// </summary>
        /// <returns>The <see cref="Panel"/> containing the icon contents.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification="TODO")]
        Panel GetDefaultIconPanel();
    }
}
