namespace NationalInstruments.SourceModel
{
    // Written new: a panel model takes merged elements through the merge target contract (MergeScriptResolver.Merge
    // merges only into an IMergeTarget); its Merge, and the overrides of the panels (ControlPanelModel, the menus, the
    // clusters), are what a paste or a palette item dropped on a panel calls.
    public abstract partial class UIModel : IMergeTarget
    {
    }
}
