namespace NationalInstruments.PanelCommon
{
    // Written new (no part declares it): the type that names this assembly (NationalInstruments.PanelCommon) to
    // ResourceUri when its images are addressed, e.g. by ClusterViewModel.ForegroundUri.

    /// <summary>Names the panel common assembly for addressing its resources.</summary>
    public static class PanelCommonResource
    {
    }
}
