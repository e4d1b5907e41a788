using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// A Shell expander whose header site is offset to the right.
    /// </summary>
    public class CompareShellExpander : ShellExpander
    {
        /// <summary>
        /// Left margin, in device-independent units, applied to the header toggle button.
        /// </summary>
        private const int HeaderOffset = 15;

        /// <summary>
        /// Initializes a new instance of the CompareShellExpander class.
        /// </summary>
        public CompareShellExpander()
        {
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A template without this part keeps its own header margin; no error is raised.
            if (GetTemplateChild("PART_HeaderSite") is ToggleButton headerSite)
            {
                headerSite.Margin = new Thickness(HeaderOffset, 0, 0, 0);
            }
        }
    }
}
