using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The button of a native dialog, as the native runtime numbers it (values chosen: the tree gives none; the
    /// native side passes and reads them as integers).
    /// </summary>
    public enum NativeDialogButton
    {
#pragma warning disable 1591
        Ok = 0,
        Cancel = 1,
        No = 2,
        Closed = 3,
#pragma warning restore 1591
    }

    /// <summary>
    /// The text justification of a native three-button dialog (DIAG_JUSTIFY_*; values chosen).
    /// </summary>
    public enum NativeDialogJustification
    {
#pragma warning disable 1591
        Left = 0,
        Wrap = 1,
        Center = 2,
#pragma warning restore 1591
    }

    /// <summary>
    /// Whether a native details dialog reports a warning or an error (values chosen).
    /// </summary>
    public enum NativeDialogConditionType
    {
#pragma warning disable 1591
        WarningOccurred = 0,
        ErrorOccurred = 1,
#pragma warning restore 1591
    }

    /// <summary>
    /// How the message of a dialog is aligned.
    /// </summary>
    public enum DialogTextAlignment
    {
#pragma warning disable 1591
        Left,
        Right,
        Center,
        Wordwrap,
#pragma warning restore 1591
    }

    /// <summary>
    /// The keyboard shortcut of one button of a native three-button dialog, as the native side passes it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeDialogKeyboardShortcut
    {
        /// <summary>The key's name (a <see cref="System.Windows.Input.Key"/> name), or null for none.</summary>
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        public string Key;

        /// <summary>Whether Shift is part of the shortcut.</summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool WithShift;

        /// <summary>Whether Control is part of the shortcut.</summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool WithControl;
    }

    /// <summary>
    /// The keyboard shortcuts of the three buttons of a native three-button dialog.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeDialogThreeButtonDialogShortcutsCollection
    {
        /// <summary>The shortcut of the first button.</summary>
        public NativeDialogKeyboardShortcut ButtonOneShortcut;

        /// <summary>The shortcut of the second button.</summary>
        public NativeDialogKeyboardShortcut ButtonTwoShortcut;

        /// <summary>The shortcut of the third button.</summary>
        public NativeDialogKeyboardShortcut ButtonThreeShortcut;
    }

    /// <summary>
    /// Shows the dialogs that native code asks for.
    /// </summary>
    public interface INativeDialogHelper
    {
        /// <summary>Shows a one-button alert.</summary>
        void OneButtonAlert(string message, string okButtonTitle, string dialogTitle);

        /// <summary>Shows a two-button alert and returns the button clicked.</summary>
        NativeDialogButton TwoButtonAlert(string message, string okButtonTitle, string cancelTitle, NativeDialogButton defaultButton, string dialogTitle);

        /// <summary>Shows a three-button alert and returns the button clicked.</summary>
        NativeDialogButton ThreeButtonAlert(string message, string oneTitle, string twoTitle, string threeTitle, NativeDialogButton defaultButton, string dialogTitle, DialogTextAlignment justification, NativeDialogThreeButtonDialogShortcutsCollection shortcutInfo, bool allowClose);

        /// <summary>Shows the details of an error or warning; returns whether to continue.</summary>
        bool DetailsDisplayDialog(string source, string details, int[] boldStart, int[] boldLengths, string button1Text, string button2Text, bool isError);

        /// <summary>A native modal dialog begins; gives the owner window of it.</summary>
        void BeginModal(out IntPtr ownerWindow);

        /// <summary>The native modal dialog ended.</summary>
        void EndModal();
    }
}
