namespace NationalInstruments.PanelCommon.Design
{
    // Written new (no part declares it): ClusterViewModel declares it; nothing of the tree asks for a member of it.

    /// <summary>The view model of a cluster.</summary>
    public interface IClusterViewModel
    {
    }
}
