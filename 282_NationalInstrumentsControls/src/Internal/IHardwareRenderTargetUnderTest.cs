// Written new: declared nowhere in the tree; AsynchronousDirect3DRenderTarget implements it explicitly.
using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The test hooks of a hardware render target.
    /// </summary>
    internal interface IHardwareRenderTargetUnderTest
    {
        event EventHandler RenderDisplayed;
        IDisposable InitializeForTesting();
        Image RenderImageImmediatelyForTesting();
    }
}
