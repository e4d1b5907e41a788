using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.ProjectExplorer.Resources;

namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Returns information about the specified item
    /// </summary>
    public interface IProjectItemInfo
    {
        /// <summary>
        /// Implementations may return null, as ProjectFolderItemInfoService does for folder types
        /// it has no icon for.
        /// </summary>
        ImageSource Icon { get; }
        string DisplayName { get; }

        bool CanRename();
        void OnRename(string name);

        /// <summary>
        /// Returns the full path of the item if possible, otherwise the display name
        /// </summary>
        string FullPath { get; }

        /// <summary>
        /// Returns true if the project item can have children
        /// </summary>
        bool CanHaveChildren { get; }

        /// <summary>
        /// Returns true if children can be added to the item
        /// </summary>
        bool CanAddChildren { get; }

        bool Hidden { get; }

        /// <summary>
        /// This is called on both expand and collapse, with the new state.
        /// </summary>
        void OnExpanded(bool isExpanded);

        void EditDocument();
    }
}
