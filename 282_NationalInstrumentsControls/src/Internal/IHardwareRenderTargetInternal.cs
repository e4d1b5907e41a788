// Written new: declared nowhere in the tree; AsynchronousDirect3DRenderTarget implements it.
using System;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A render target that draws through the graphics hardware when it is there.
    /// </summary>
    internal interface IHardwareRenderTargetInternal
    {
        event EventHandler IsHardwareAvailableChanged;
    }
}
