using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Controls.Dock
{
    // Written new (no part holds the docking framework; 361's side rail, 390's build queue and 405's shell name it): the
    // window of the shell's docking layout that hosts one tool window's visual. Its parent is the WindowGroup it is
    // docked in (DocumentEditSite.ShowToolWindow places each tool window so).

    /// <summary>A docked window: it holds one tool window's visual as its content.</summary>
    public class DockableWindow : ContentControl
    {
        /// <summary>The dependency property of <see cref="FlashTabHeader"/>.</summary>
        public static readonly DependencyProperty FlashTabHeaderProperty = DependencyProperty.Register(
            "FlashTabHeader", typeof(bool), typeof(DockableWindow), new PropertyMetadata(false, OnFlashTabHeaderChanged));

        /// <summary>Initializes a new instance of the <see cref="DockableWindow"/> class.</summary>
        public DockableWindow()
        {
            IsVisibleChanged += (sender, e) => FlashIfAsked();
        }

        /// <summary>Gets or sets whether the window asks for the user's eye (a hidden window's news, such as a build
        /// that finished): the window flashes as soon as it is shown, and the request is then cleared.</summary>
        public bool FlashTabHeader
        {
            get { return (bool)GetValue(FlashTabHeaderProperty); }
            set { SetValue(FlashTabHeaderProperty, value); }
        }

        /// <summary>Docks a tool window's visual in a new window of its own group, unless it already stands in a window.</summary>
        /// <param name="visual">The tool window's root visual.</param>
        /// <returns>The window that hosts the visual, or null when the visual is no framework element or has another parent.</returns>
        internal static DockableWindow Dock(PlatformVisual visual)
        {
            var element = visual.AsFrameworkElement;
            if (element == null)
            {
                return null;
            }
            if (element.Parent != null)
            {
                return element.Parent as DockableWindow;
            }
            var window = new DockableWindow { Content = element };
            new WindowGroup().Children.Add(window);
            return window;
        }

        private static void OnFlashTabHeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DockableWindow)d).FlashIfAsked();
        }

        private void FlashIfAsked()
        {
            if (FlashTabHeader && IsVisible)
            {
                FlashTabHeader = false;
                PlatformVisual.CastToVisual(this).FlashPlacedFrameworkElement();
            }
        }
    }
}
