using System;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.Controls
{
    /// <summary>
    /// The browser engine behind a <see cref="WellaVan"/>: it shows the page and carries the host's calls and events to
    /// the page's script and back. <see cref="WellaVanChromiumFx"/> is the one built.
    /// </summary>
    internal interface IWellaVanImplementation : IDisposable
    {
        void ActivateBrowser();
        void Redraw();
        void Resize(uint width, uint height);
        void LoadUrl(string url);
        void TriggerJavaScriptEvent(string methodName, params object[] args);
        void ExecuteScript(string script);
        string CurrentPageUrl();
        void SendMouseEvent(System.Windows.Input.MouseEventArgs args);
        void RegisterForEvent(string name, Delegate handler);
        void UnregisterFromEvent(string name);
        void BindCall(string name, Delegate handler);
        void UnregisterBindCall(string name);
        IBrowserRegionPopup ShowRegionInPopup(Rect popupBounds);
        Task UpdateVisualAsync();
    }
}
