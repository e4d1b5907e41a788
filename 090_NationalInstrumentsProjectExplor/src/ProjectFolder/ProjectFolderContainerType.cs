/*
 * Distinguishes plain folders from type-filtered folders; written and read by enum name.
 */
namespace NationalInstruments.ProjectExplorer.ProjectFolder
{
    public enum ProjectFolderContainerType
    {
        Folder,
        TypeFilteredFolder
    }
}
