/*
 * A text message adorner that moves its message when repositioning information arrives: it places
 * the message at the first entry's new point, measured against the adorned visual, and asks layout
 * to measure again.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Windows;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class RepositionableTextMessageAdorner : TextMessageAdorner, IDesignerParentAdorner
    {
        /// <summary>
        /// Initializes a new instance of the RepositionableTextMessageAdorner class.
        /// </summary>
        /// <param name="visual">Visual to adorn.</param>
        public RepositionableTextMessageAdorner(PlatformVisual visual) : base(visual)
        {
        }

        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            // An empty sequence leaves the message where it is.
            if (infos.Any())
            {
                // Later entries are ignored; only the first one sets the position.
                Position = infos.First().NewPoint.GetPosition((PlatformVisual)AdornedElement);
                InvalidateMeasure();
            }
        }
    }
}
