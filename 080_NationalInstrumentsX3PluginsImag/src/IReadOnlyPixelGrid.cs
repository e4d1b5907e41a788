/*
 * Read-only grid view; SelectionTool clamps coordinates into 0..Width-1 and 0..Height-1 before
 * reading it.
 */
namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public interface IReadOnlyPixelGrid<T>
    {
        T this[int x, int y] { get; }

        int Width { get; }

        int Height { get; }
    }
}
