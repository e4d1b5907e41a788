using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
    /// <summary>
    /// A collection or ProjectFileToDisplayStringMappings
    /// </summary>
    public class ProjectFilesListLookupCollection : ObservableCollection<ProjectFileToDisplayStringMapping>
    {
        /// <summary>
        /// Determines whether the ProjectFilesListLookupCollection contains items with a specific DisplayString
        /// </summary>
        /// <param name="absolutePath">The file to locate in the collection, as an absolute path</param>
        /// <returns>true if an item of the collection contains the specified DisplayString; otherwise, false.</returns>
        public bool Contains(string absolutePath)
        {
            // DisplayString is compared exactly and case-sensitively, so paths differing only in
            // letter case count as different files.
            return this.Items.Any(item => item.DisplayString == absolutePath);
        }
    }
}
