// Written new: declared nowhere in the tree; the members are the ones the phosphor effect and renderers use.

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Why a phosphor render runs: with new data, or on the fade timer.
    /// </summary>
    internal enum PhosphorRenderState
    {
        WithData,
        OnTimer,
        TimerRedrawStarted
    }
}
