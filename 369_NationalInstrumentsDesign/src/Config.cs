using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using System.Windows.Forms;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Configuration settings.
    /// </summary>
    internal sealed class Config
    {
        /// <summary>
        /// The private constructor stops instances from being created; only the constants and the
        /// nested class are used.
        /// </summary>
        private Config() {}

        /// <summary>
        /// Text displayed on a context menu that brings up the AutoFormat dialog.
        /// </summary>
        public const string AutoFormat = "Auto Format ...";

        /// <summary>
        /// The full name of the deployed UICommon assembly.
        /// </summary>
        public const string UICommonAssembly = ", NationalInstruments.UI, Version=8.1.20.472, Culture=neutral, PublicKeyToken=4544464cdeaab541";

        /// <summary>
        /// The full name of the deployed UI Windows Forms assembly.
        /// </summary>
        public const string UIWindowsFormsAssembly = ", NationalInstruments.UI.WindowsForms, Version=8.1.20.472, Culture=neutral, PublicKeyToken=4544464cdeaab541";

        /// <summary>
		/// The full name of the deployed UI Web Forms assembly.
        /// </summary>
        public const string UIWebFormsAssembly = ", NationalInstruments.UI.WebForms, Version=8.1.20.472, Culture=neutral, PublicKeyToken=4544464cdeaab541";

        #region Resources

        /// <summary>
        /// Cotains resource attributes.
        /// </summary>
        internal sealed class Resources
        {
            /// <summary>
            /// The private constructor stops instances from being created; access goes through the
            /// static properties.
            /// </summary>
            private Resources() {}

            private static Cursor _handOpen;
            private static Cursor _handClosed;
            private static Bitmap _arrow;

            /// <summary>
            /// Cursor shown when hand open over a control.
            /// </summary>
            public static Cursor HandOpen
            {
                // Loaded lazily on first access and cached for the life of the process. The check
                // is not synchronized, so two first accesses at the same time could each load a
                // cursor.
                get
                {
                    if (_handOpen == null)
                    {
                        _handOpen = GetResourceCursor("HandOpen.cur");
                    }
                    return _handOpen;
                }
            }

            /// <summary>
            /// Cursor shown when hand closed over a control.
            /// </summary>
            public static Cursor HandClosed
            {
                get
                {
                    if (_handClosed == null)
                    {
                        _handClosed = GetResourceCursor("HandClosed.cur");
                    }
                    return _handClosed;
                }
            }

            /// <summary>
            /// Arrow bitmap.
            /// </summary>
            public static Bitmap Arrow
            { 
                // The icon is converted to a bitmap once and then disposed. The cached bitmap is
                // independent of the icon and stays alive.
                get 
                {
                    if (_arrow == null)
                    {
                        using (Icon arrowIcon = new Icon(GetManifestResourceStream("Arrow.ico")))
                        {
                            _arrow = arrowIcon.ToBitmap();
                        }
                    }
                    return _arrow;
                } 
            }

            private static Cursor GetResourceCursor(string cursorName)
            {
                return new Cursor(GetManifestResourceStream(cursorName));
            }

            /// <summary>
            /// Resource names are prefixed with "NationalInstruments.Design.Resources.", so
            /// "Arrow.ico" resolves to "NationalInstruments.Design.Resources.Arrow.ico". The
            /// invariant culture keeps the formatting free of locale effects.
            /// </summary>
            private static Stream GetManifestResourceStream(string resourceName)
            {
                return Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format(CultureInfo.InvariantCulture, "NationalInstruments.Design.Resources.{0}", resourceName));
            }
        }

        #endregion
    }
}
