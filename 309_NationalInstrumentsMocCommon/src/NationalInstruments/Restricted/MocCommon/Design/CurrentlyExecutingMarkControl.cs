using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Dynamic overlay for the currently executing element that is drawn over ANY MoC.
    /// </summary>
    public class CurrentlyExecutingMarkControl : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentlyExecutingMarkControl"/> class.
        /// </summary>
        public CurrentlyExecutingMarkControl()
        {
            // The control only selects its themed style; the style draws the whole overlay.
            this.DefaultStyleKey = typeof(CurrentlyExecutingMarkControl);
        }
    }
}
