/*
 * Supplies mouse cursors loaded from .cur files embedded as assembly resources. Each public
 * property forms a key from a fixed base name plus the .cur extension and looks it up in a
 * per-thread map. That map is created on first access and is given LoadCustomCursor to produce the
 * cursor for a key.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal static class NICursors
    {
        /// <summary>
        /// Loaded custom cursors are held here for reuse
        /// </summary>
        [ThreadStatic] private static LazyLocalMap<string /*Cursor Name*/, Cursor> _cursorsBacking;

        /// <summary>
        /// Appended to every predefined cursor name so that each key equals a resource file name;
        /// for example, Zoom becomes Zoom.cur.
        /// </summary>
        private const string CursorExtension = ".cur";

        #region Predefined Cursors

        public static Cursor Hand
        {
            // Hand reads key Hand.cur, which LoadCustomCursor resolves to
            // NationalInstruments.Controls;component/Resources/Hand.cur.
            get { return Cursors["Hand" + CursorExtension]; }
        }
        public static Cursor HandPressed
        {
            get { return Cursors["HandPressed" + CursorExtension]; }
        }
        public static Cursor Pan
        {
            get { return Cursors["Pan" + CursorExtension]; }
        }
        public static Cursor PanPressed
        {
            get { return Cursors["PanPressed" + CursorExtension]; }
        }
        public static Cursor PanHorizontal
        {
            get { return Cursors["PanHorizontal" + CursorExtension]; }
        }
        public static Cursor PanHorizontalPressed
        {
            get { return Cursors["PanHorizontalPressed" + CursorExtension]; }
        }
        public static Cursor PanVertical
        {
            get { return Cursors["PanVertical" + CursorExtension]; }
        }
        public static Cursor PanVerticalPressed
        {
            get { return Cursors["PanVerticalPressed" + CursorExtension]; }
        }
        public static Cursor Zoom
        {
            get { return Cursors["Zoom" + CursorExtension]; }
        }
        public static Cursor ZoomHorizontal
        {
            get { return Cursors["ZoomHorizontal" + CursorExtension]; }
        }
        public static Cursor ZoomVertical
        {
            get { return Cursors["ZoomVertical" + CursorExtension]; }
        }
        public static Cursor ZoomIn
        {
            get { return Cursors["ZoomIn" + CursorExtension]; }
        }
        public static Cursor ZoomOut
        {
            get { return Cursors["ZoomOut" + CursorExtension]; }
        }
        public static Cursor ZoomToFit
        {
            get { return Cursors["ZoomToFit" + CursorExtension]; }
        }
        #endregion

        /// <summary>
        /// Gets or creates cursors backing field.
        /// </summary>
        private static LazyLocalMap<string, Cursor> Cursors
        {
            // A ThreadStatic field has no per-thread initializer, so the map is created here on
            // the first read on each thread, and each thread keeps its own cursors.
            get { return _cursorsBacking ?? (_cursorsBacking = new LazyLocalMap<string, Cursor>(LoadCustomCursor)); }
        }

        // loads a cursor from the assembly's resources
        private static Cursor LoadCustomCursor(string cursorName)
        {
            // The key is appended to the Resources folder path as given, so it must be the exact
            // file name with extension. The using statement disposes the resource stream once the
            // Cursor has been built from it.
            using (var cursorStream = Application.GetResourceStream(new Uri(LocalizationHelpers.NotLocalized("NationalInstruments.Controls;component/Resources/") + cursorName, UriKind.Relative)).Stream)
            {
                return new Cursor(cursorStream);
            }
        }
    }
}
