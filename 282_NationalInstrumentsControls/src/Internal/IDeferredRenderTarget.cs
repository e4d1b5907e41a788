// Written new: declared nowhere in the tree; the image and layered vector render targets implement it.

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A render target that collects its drawing between BeginDraw and EndDraw.
    /// </summary>
    internal interface IDeferredRenderTarget
    {
        bool InDrawCycle { get; }
        void BeginDraw(PhosphorEffect phosphorEffect = null);
        void EndDraw();
    }
}
