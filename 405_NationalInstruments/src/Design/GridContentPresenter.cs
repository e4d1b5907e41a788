using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The element the designer places for a control: a grid holding the control, which the designer positions on its
    /// canvas while the control keeps its own size (see <see cref="VisualViewModel"/>'s editing presenter).
    /// </summary>
    public class GridContentPresenter : Grid
    {
        /// <summary>Initializes a new instance of the <see cref="GridContentPresenter"/> class holding a control.</summary>
        /// <param name="proxyElement">The control.</param>
        public GridContentPresenter(FrameworkElement proxyElement)
        {
            if (proxyElement != null)
            {
                Children.Add(proxyElement);
            }
        }
    }
}
