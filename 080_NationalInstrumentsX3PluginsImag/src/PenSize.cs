/*
 * Pen sizes passed to the shape tools' Draw calls; SelectionTool outlines its area with Small.
 */
namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public enum PenSize
    {
        Small = 1,
        Medium = 5,
        Large = 11
    }
}
