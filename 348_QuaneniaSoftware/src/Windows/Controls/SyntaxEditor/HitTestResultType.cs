namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   /// <summary>
   /// Values follow declaration order from 0, so default(HitTestResultType) is Other.
   /// </summary>
   public enum HitTestResultType {
      Other,
      Splitter,
      ViewTextAreaOverCharacter,
      ViewTextAreaOverIntraTextSpacer,
      ViewTextAreaOverLine,
      ViewTextArea,
      ViewMargin,
      ViewScrollBar,
      ViewScrollBarBlock,
      ViewScrollBarSplitter,
      ViewScrollBarTray,
      // A plain value that 267's editor location names (nothing under the point); added last so the others keep their values.
      None,
      // Plain values that 267's node document names among the editor's hits (the left margin area, the text border); nothing here lays them out, so no hit test returns them.
      LeftAreaMargin,
      MiscellaneousTextBorder,
   }
}
