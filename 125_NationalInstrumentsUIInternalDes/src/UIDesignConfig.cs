using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace NationalInstruments.UI.Internal.Design
{    
	// The Windows Forms mouse cursor, not the graph cursor of NationalInstruments.UI.
	using Cursor = System.Windows.Forms.Cursor;

	/// <summary>
    /// Defines the base design configurations for UI.
	/// </summary>
    internal sealed class UIDesignConfig
	{
		#region Constants
        /// <summary>
        /// The String used in for the AutoFormat designer verb.
        /// </summary>
        public const string AutoFormat = "Auto Format ...";

        /// <summary>
        /// The assembly identifier for the NationalInstruments.UI.dll.
        /// </summary>
        public const string UICommonAssembly = ", NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4";

        /// <summary>
        /// The assembly identifier for the NationalInstruments.UI.WindowsForms.dll.
        /// </summary>
        public const string UIWindowsFormsAssembly = ", NationalInstruments.UI.WindowsForms, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4";

        /// <summary>
        /// The assembly identifier for the NationalInstruments.UI.WebForms.dll.
        /// </summary>
        public const string UIWebFormsAssembly = ", NationalInstruments.UI.WebForms, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4";

        #endregion
        
        #region Constructor
		/// <summary>
		/// Private so the class is used only through its static members.
		/// </summary>
		private UIDesignConfig()
		{
		}
		#endregion
        #region Resources
        /// <summary>
        /// Used to access the embedded resources.
        /// </summary>
        internal sealed class Resources
        {
            #region Member Variables
            /// <summary>
            /// Each resource is loaded on first access and then cached in a static field. The
            /// shared instances are returned to every caller, so disposing one affects all later
            /// users.
            /// </summary>
            private static Cursor _handOpen;
            private static Cursor _handClosed;
            private static Bitmap _arrow;
            private static Bitmap _mstudioLogo;
            #endregion

            #region Constructor
            private Resources()
            {
            }
            #endregion

            #region Properties
            /// <summary>
            /// Normally stored in the resource/UI/Design/Resources folder.
            /// </summary>
            public static Cursor HandOpen
            {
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
            /// Normally stored in the resource/UI/Design/Resources folder.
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
            /// Normally stored in the resource/UI/Design/Resources folder.
            /// </summary>
            public static Bitmap Arrow
            {
                get
                {
                    if (_arrow == null)
                    {
                        // The icon is needed only to produce the bitmap and is disposed right
                        // after.
                        using (Icon icon = new Icon(GetManifestResourceStream("Arrow.ico")))
                        {
                            _arrow = icon.ToBitmap();
                        }
                    }

                    return _arrow;
                }
            }

            /// <summary>
            /// Normally stored in the resource/UI/Design/Resources folder.
            /// </summary>
            public static Bitmap MStudioLogo
            {
                get
                {
                    if (_mstudioLogo == null)
                    {
                        // The stream is kept open, because a Bitmap created from a stream needs
                        // that stream for its lifetime.
                        _mstudioLogo = new Bitmap(GetManifestResourceStream("MStudio.bmp"));
                    }

                    return _mstudioLogo;
                }
            }
            #endregion

            #region Methods
            private static Cursor GetResourceCursor(string cursorName)
            {
                // The stream comes from the embedded resource named in the property, for example
                // "HandOpen.cur".
                return new Cursor(GetManifestResourceStream(cursorName));
            }

            /// <summary>
            /// Prefixes the name with the resource namespace. For example, "Arrow.ico" becomes
            /// NationalInstruments.UI.Internal.Design.Resources.Arrow.ico.
            /// GetManifestResourceStream returns null when no such resource exists.
            /// </summary>
            private static Stream GetManifestResourceStream(string resourceName)
            {
                return Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format(CultureInfo.InvariantCulture, "NationalInstruments.UI.Internal.Design.Resources.{0}", resourceName));
            }
            #endregion
        }
        #endregion
    }
}
