/*
 * Exposes one read-only Grid property; the implementer supplies the instance.
 */
using System.Windows.Controls;

namespace NationalInstruments.X3.PluginInterfaces
{
    public interface IFullScreenVideo
    {
        Grid FullScreenVideoGrid
        {
            get;
        }

    }
}
