/*
 * Places a leaf content in a 25-unit-high row at the given top offset, inset 5 units per side, and
 * returns that height.
 */
namespace NationalInstruments.SystemDiagram.SourceModel
{
   internal sealed class LeafContentLayouter : ILayoutable
   {
      private LeafContent Leaf
      {
         get;
      }

      private LayoutPolicy Policy
      {
         get;
      }

      public LeafContentLayouter(LeafContent leaf, LayoutPolicy policy)
      {
         Leaf = leaf;
         Policy = policy;
      }

      public float Layout(LayoutableData layoutableData)
      {
         // Parent width 200 gives width 190 at left 5.
         Leaf.Width = layoutableData.ParentWidth - 10;
         Leaf.Top = layoutableData.TopOffset;
         Leaf.Left = 5;
         Leaf.Height = 25;

         return Leaf.Height;
      }
   }
}
