using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Utilities;
using System.Text;
namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This enum list all the virtual keys that LabVIEW's compiler accepts
   /// </summary>
   public enum VirtualKey
   {
      /// <summary>
      /// Members take implicit values in declaration order starting at zero, so inserting or
      /// reordering any entry shifts every later value; append new keys at the end and keep None
      /// first so the default value means no key.
      /// </summary>
      None,
      Clear,
      Enter,
      Break,
      Up,
      Down,
      Left,
      Right,
      Insert,
      Delete,
      Home,
      End,
      PageUp,
      PageDown,
      Help,
      F1,
      F2,
      F3,
      F4,
      F5,
      F6,
      F7,
      F8,
      F9,
      F10,
      F11,
      F12,
      Ascii,
      UnicodeChar,
      TwoByteChar,
      FourByteChar,
      Cut,
      Copy,
      Paste,
      Restore,
      Finish,
      Undo,
      PopupMenuBar,
      PopupMenu,
      FocusForward,
      FocusBackward,
      FocusInto,
      FocusOutOf,
      HotKeyFocus,
      AttrFocus,
      Escape,
      Shift,
      Ctrl,
      Cmd,
      Opt,
      Caps,
      Num,
      Pause,
      Scroll,
      Return,
      Play,
      VolumeUp,
      VolumeDown,
      Mute,
      F13,
      F14,
      F15,
      F16,
      F17,
      F18,
      F19,
      F20,
      F21,
      F22,
      F23,
      F24,
      FlashCaret,
      MoveIMEComposition,
      Tab
   }
}
