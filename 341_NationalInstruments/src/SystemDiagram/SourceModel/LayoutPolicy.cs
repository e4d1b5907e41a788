/*
 * Immutable layout setting given to layoutables: whether the root element gets border treatment.
 */
namespace NationalInstruments.SystemDiagram.SourceModel
{
   internal sealed class LayoutPolicy
   {
      public LayoutPolicy(bool hasRootBorderTreatment)
      {
         HasRootBorderTreatment = hasRootBorderTreatment;
      }

      public bool HasRootBorderTreatment
      {
         get;
      }
   }
}
