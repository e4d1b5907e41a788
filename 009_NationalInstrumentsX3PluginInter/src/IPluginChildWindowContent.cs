/*
 * Lets content raise CloseWindow and ShowCloseButton events, and receive OnClosing with
 * cancellable arguments.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.X3.PluginInterfaces
{
    public interface IPluginChildWindowContent
    {
        event EventHandler CloseWindow;
        void OnClosing(CancelEventArgs e);
        event EventHandler<ShowCloseButtonEventArgs> ShowCloseButton;
    }
}
