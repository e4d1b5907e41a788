/*
 * Several names share a value: Default, Lower, Right and LowerRight are all 1, so they compare
 * equal and cannot be told apart at run time.
 */
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public enum EditorViewPlacement {
      Default = 1,
      Lower = 1,
      Upper = 2,
      Right = 1,
      Left = 3,
      LowerRight = 1,
      UpperRight = 2,
      LowerLeft = 3,
      UpperLeft = 4,
   }
}
