using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Extension methods for Content.
   /// </summary>
   public static class DisabledContentDetection
   {
      /// <summary>
      /// Returns true if the given <see cref="Content"/> is on an enabled <see cref="IDisableDiagram"/>
      /// </summary>
      public static bool IsOnEnabledDiagram(this Content content)
      {
         // Only ancestors up to the file are checked. With no disable-diagram ancestor, All
         // returns true, so such content counts as enabled.
         return content.GetAncestors().OfType<IDisableDiagram>().All(diagram => diagram.IsEnabled);
      }
   }
}
