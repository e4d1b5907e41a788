/*
 * TextTool casts the chosen value to int and passes it to DrawString as the text size.
 */
namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public enum TextSize
    {
        Normal = 39,
        Large = 60
    }
}
