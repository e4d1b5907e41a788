// Written new: declared nowhere in the tree; ImageRenderTargetBase implements it.
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A render target that shows its drawing in an image.
    /// </summary>
    internal interface IImageRenderTarget
    {
        Visibility ImageVisibility { get; set; }
        System.Windows.Data.CollectionContainer RenderedContent { get; }
    }
}
