using System.Windows;
using System.Windows.Documents;

namespace NationalInstruments.Core
{
    // Written new: the clear of an element's adorners that 288's time-domain graph calls when it is unloaded.
    public static partial class AdornerHelper
    {
        /// <summary>Removes every adorner of an element from the layer.</summary>
        /// <param name="layer">The adorner layer.</param>
        /// <param name="element">The adorned element.</param>
        public static void Clear(this AdornerLayer layer, UIElement element)
        {
            var adorners = layer.GetAdorners(element);
            if (adorners != null)
            {
                foreach (var adorner in adorners)
                {
                    layer.Remove(adorner);
                }
            }
        }
    }
}
