using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Data structure that wraps the information needed to persist information about
    /// recent brushes used.
    /// </summary>
    public class RecentBrushInfo
    {
        /// <summary>
        /// Gets or sets the FrameworkElement while the brush was recently used.
        /// </summary>
        public FrameworkElement Element { get; set; }

        /// <summary>
        /// Gets or sets the property name that the brush was being provided for.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the recenly used brush.
        /// </summary>
        public Brush Brush { get; set; }
    }
}
