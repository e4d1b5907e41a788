using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides event argument information about a radial menu item.
    /// </summary>
    public class RingPopupMenuItemClickEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Gets or sets the item associated with this argument.
        /// </summary>
        public RingPopupMenuItem Item { get; set; }
    }
}
