/*
 * Event arguments carrying a System.Windows.Media MediaElementState, set by the constructor and
 * still writable through the public setter.
 */
using System;
using System.Windows.Media;

namespace NationalInstruments.X3.PluginInterfaces.View
{
    public class MediaElementStateEventArgs : System.EventArgs
    {
        public MediaElementState MediaElementState { get; set; }
        public MediaElementStateEventArgs(MediaElementState mediaElementState)
        {
            MediaElementState = mediaElementState;
        }
    }
}
