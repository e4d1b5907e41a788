using System;
using System.Windows;

namespace NationalInstruments.X3.X3VI.Design.View.Lobby
{
    /// <summary>
    /// A container for whats new information that allows the user to specify the page to be shown
    ///  along with its characteristics
    /// </summary>
    public class WhatsNewInfo
    {
        /// <summary>
        /// The default height of what's new.
        /// </summary>
        public const double WhatsNewDefaultHeight = 500;
        /// <summary>
        /// The default width of what's new.
        /// </summary>
        public const double WhatsNewDefaultWidth = 800;

        /// <summary>
        /// The version to compare against the what's new version in order to check
        /// the "show what's new" check box in the first tab.
        /// </summary>
        public static int WhatsNewOldUpdateVersion { get; internal set; }
        /// <summary>
        /// The version to increment (to) the what's new version to remove the check
        ///  box in the first tab next time.
        /// </summary>
        public static int WhatsNewNewUpdateVersion { get; internal set; }

        /// <summary>
        /// The version (int) of this "What's New" block.
        /// </summary>
        public int WhatsNewVersion { get; set; }

        /// <summary>
        /// The URI where the whats new page resides.
        /// </summary>
        public string WhatsNewUri { get; set; }

        /// <summary>
        /// The title of the dialog that is shown.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The "Do not show again" text on the View - from resource file.
        /// </summary>
        public string CheckBoxText { get; set; }

        /// <summary>
        /// The width of the Box that shows the contents of the page.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// The height of the Box that shows the contents of the page.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Determines whether or not to show whats new.
        /// </summary>
        /// <returns>true if the "What's New" menu item should be shown</returns>
        internal static Func<bool> MenuCanShow { private get; set; }

        /// <summary>
        /// Show the what's new window
        /// </summary>
        internal static Action<bool> DoShow { private get; set; }

        /// <summary>
        /// Determines whether or not to show whats new.
        /// </summary>
        /// <returns>true if the "What's New" menu item should be shown</returns>
        public static bool CanShow()
        {
            var result = false;
            if (MenuCanShow != null)
            {
                result = MenuCanShow();
            }
            return result;
        }

        /// <summary>
        /// Show the what's new window
        /// </summary>
        public static void Show()
        {
            if (DoShow != null)
            {
                DoShow(false);
            }
        }
    }
}
