using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// A simple splash screen that provides a lightweight but
    /// overridable transition animation that ensures the operating system
    /// gets rendered frames.
    /// </summary>
    public abstract class AnimatedSplashScreenWindow : Window
    {
        /// <summary>
        /// Overridden by derived splash screens to return a task that completes when the animation completes. The implementation must be task-safe.
        /// </summary>
        /// <returns></returns>
        public abstract System.Threading.Tasks.Task WaitForAnimationAsync();

        /// <summary>
        /// Constructor
        /// </summary>
        protected AnimatedSplashScreenWindow()
        {
            // The window has no chrome and cannot be resized, so the user cannot move or size it
            // during startup.
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            WindowStyle = WindowStyle.None;

            // Showing without activation keeps focus with whatever the user was doing while the
            // application loads.
            ShowActivated = false;
            ShowInTaskbar = false;

            KeyDown += OnKeyDown;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Squash ALT + F4/Space presses to prevent system exit/menu.
            if (e.SystemKey == Key.F4 || e.SystemKey == Key.Space)
            {
                // SystemKey is set for both keys only while Alt is held, and the explicit Alt
                // check limits the suppression to Alt+F4 and Alt+Space.
                if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
                {
                    // Marking the press handled stops the window from closing or opening its
                    // system menu during startup.
                    e.Handled = true;
                }
            }
        }
    }
}
