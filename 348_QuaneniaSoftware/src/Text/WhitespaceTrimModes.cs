/*
 * Flags that combine: the value 3 trims trailing whitespace both on paste and on text replacement.
 */
using System;

namespace QuaneniaSoftware.Text {
   [Flags]
   public enum WhitespaceTrimModes {
      None = 0,
      TrailingOnPaste = 1,
      TrailingOnTextReplacement = 2,
   }
}
