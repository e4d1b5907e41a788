// Written new: declared nowhere in the tree; the render and plot areas implement it explicitly with these members.
using System;
using System.Windows;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The element that owns a render target: it gives the target its size and redraws it.
    /// </summary>
    internal interface IRenderTargetOwner
    {
        System.Windows.Controls.Control Owner { get; }
        Size RenderTargetSize { get; }
        void RedrawTarget(IRenderTarget target, EventArgs e);
    }
}
