/*
 * Plugs system-diagram z-order handling into the designer. The layout behavior's factory method
 * supplies a SystemDiagramDesignerZOrderBehavior, and that type's own factory method supplies the
 * model-level SystemDiagramZOrderBehavior.
 */
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
   public class SystemDiagramDesignerLayoutBehavior : DesignerLayoutBehavior
   {
      /// <summary>
      /// Creates the appropriate designer zorder behavior
      /// </summary>
      /// <returns>The appropriate designer zorder behavior</returns>
      protected override IDesignerZOrderBehavior CreateDesignerZOrderBehavior()
      {
         return new SystemDiagramDesignerZOrderBehavior();
      }
   }

   public class SystemDiagramDesignerZOrderBehavior : DesignerZOrderBehavior
   {
      /// <summary>
      /// Supplies the model-level z-order behavior for this designer-level z-order behavior.
      /// </summary>
      protected override NationalInstruments.SourceModel.IZOrderBehavior CreateZOrderBehavior()
      {
         return new SystemDiagramZOrderBehavior();
      }
   }
}
