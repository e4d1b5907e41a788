/*
 * Exposes the active tool as a property that can be read and replaced.
 */
namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public interface IToolManager
    {
        ITool CurrentTool { get; set; }
    }
}
