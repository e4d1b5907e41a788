using System.Windows.Media;
using NationalInstruments.X3.PluginInterfaces.View;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Silverlight's MediaElement.SetSource(MediaStreamSource), on the WPF media element, which plays a stream.
    /// </summary>
    public static class MediaElementExtensions
    {
        public static void SetSource(this MediaElement mediaElement, MediaStreamSource source)
        {
            mediaElement.SetSource(source.ReadWave());
        }
    }
}
