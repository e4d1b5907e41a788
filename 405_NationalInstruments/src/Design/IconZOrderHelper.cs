using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
  /// <summary>
  /// A ZOrder helper that keeps icon layer contained within a contiguous range.
  /// </summary>
  public class IconZOrderHelper : ZOrderHelper
  {
    /// <inheritdoc/>
    protected override int CalculateEndPosition(IViewElementParent modelParent, bool backwards)
    {
      // Icon templates are expected to sit outside the span taken by the other children.
      var nonIconTemplates = modelParent.Children.Where(c => !(c is IconTemplateModel));
      // With no non-icon children the end position is 0.
      if (!nonIconTemplates.Any())
        return 0;

      // Backwards uses the first non-icon child and forwards the last, so a move stops at the edge
      // of the non-icon range.
      return ListHelper.IndexOf(modelParent.Children,
        backwards ? nonIconTemplates.First() : nonIconTemplates.Last());
    }
  }
}
