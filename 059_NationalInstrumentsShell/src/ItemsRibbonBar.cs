using NationalInstruments.ShellControls.Ribbon;

// Written new: the tree holds no ItemsRibbonBar; ProjectRibbonTab's markup places one as its new-item group and
// hands it on as a plain RibbonGroup (NewItemRibbonGroup).
namespace NationalInstruments.Shell
{
    /// <summary>The ribbon group of a project tab that holds the new-item buttons.</summary>
    public class ItemsRibbonBar : RibbonGroup
    {
    }
}
