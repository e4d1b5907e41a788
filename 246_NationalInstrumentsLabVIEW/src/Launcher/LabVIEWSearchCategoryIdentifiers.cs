using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell;

namespace NationalInstruments.LabVIEW.Launcher
{
    /// <summary>
    /// Identifiers for various locations in the launcher content source
    /// </summary>
    public static class LabVIEWSearchCategoryIdentifiers
    {
        /// <summary>
        /// Identifier of the templates search category.
        /// </summary>
        public const string TemplateCategoryId = "Lobby::Templates";
    }
}
