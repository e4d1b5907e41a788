// Written new: declared nowhere in the tree; VariantControl's visual renderer tests for it, and the panel runtime's
// control proxies (320, 380) implement it.
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Marks a drawable's render context (see <see cref="Primitives.Drawable.GetRenderContext"/>) that renders the
    /// element into a bitmap; a visual renderer leaves such a context in place instead of installing its own.
    /// </summary>
    public interface IBitmapRenderingDrawableContext
    {
    }
}
