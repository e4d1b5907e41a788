// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration plug-in's dialogs are windows; composing the plug-in needs the type to load.
// The shell's document manager asks the main window to confirm its closing; no window closes here.
// The desktop start's window has a title and holds the shell's studio window as its content.
namespace System.Windows
{
    public class Window : Controls.ContentControl
    {
        public string Title { get; set; }

        public event ComponentModel.CancelEventHandler Closing
        {
            add { }
            remove { }
        }

        public event EventHandler Closed;

        public event EventHandler ContentRendered;
    }
}
