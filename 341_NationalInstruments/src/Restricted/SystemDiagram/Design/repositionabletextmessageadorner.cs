/*
 * Text message adorner that follows reparenting. From a sequence of position updates it takes only
 * the first new point, converts it relative to the adorned element, stores it as Position and asks
 * for a new measure; an empty sequence changes nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal class RepositionableTextMessageAdorner : TextMessageAdorner, IDesignerParentAdorner
  {
    public RepositionableTextMessageAdorner(PlatformVisual visual)
      : base(visual)
    {
    }

    public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
    {
      if (!infos.Any<ReparentingInformation>())
        return;
      this.Position = infos.First<ReparentingInformation>().NewPoint.GetPosition((PlatformVisual) this.AdornedElement);
      this.InvalidateMeasure();
    }
  }
}
