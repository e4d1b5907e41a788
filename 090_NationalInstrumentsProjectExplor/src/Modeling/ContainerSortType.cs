/*
 * Three sort modes for a container: Custom, ByName, SameAsParent.
 */
namespace NationalInstruments.ProjectExplorer.Modeling
{
    public enum ContainerSortType
    {
        Custom,
        ByName,
        SameAsParent,
    }
}
