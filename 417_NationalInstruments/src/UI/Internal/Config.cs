using System;

using System.Security.Permissions;
using System.Resources;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Holds constants only, and the private constructor blocks instantiation.
    /// </summary>
    internal sealed class Config
    {
        #region Constants
        // Security action to control security
        internal const SecurityAction StrongNameSecurityAction = SecurityAction.InheritanceDemand;

        // Public (Toolkit) key information
        public const string PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044" +
                                        "a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062b" +
                                        "f43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63" +
                                        "a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9";
        public const string PublicKeyToken = "4febd62461bf11a4";
        /// <summary>
        /// Starts with a comma so it can be appended directly to a type name to form an
        /// assembly-qualified name.
        /// </summary>
        public const string DesignAssembly = ", NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=" + PublicKeyToken;

        /// <summary>
        /// The full path of the Windows registry key
        /// </summary>
        internal const string OperatingSystemSelectionStyleRegistryFullPath
            = @"HKEY_CURRENT_USER\" + OperatingSystemSelectionStyleRegistryPath;
        /// <summary>
        /// The path of the Windows registry key
        /// </summary>
        internal const string OperatingSystemSelectionStyleRegistryPath
            = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced\";
        /// <summary>
        /// The Windows registry field used to specify the style of selection
        /// </summary>
        internal const string OperatingSystemSelectionStyleRegistryField = "ListviewAlphaSelect";
        #endregion Constants
        #region Private Constructor
        private Config()
        {
            // Do not construct
        }
        #endregion 
        #region Converter Categories
        /// <summary>
        /// These strings are shown as category names, so changing one renames the category
        /// everywhere it is used.
        /// </summary>
        internal class Categories
        {
            /// <summary>
            /// Category names used by converters.
            /// </summary>
            public const string Axes = "Axes";
            public const string Divisions = "Divisions";
            public const string FillLinesToBase = "Fill/Lines To Base";
            public const string Crosshair = "Crosshair";
            public const string Signals = "Signals";
            public const string OriginLine = "Origin Line";
            public const string XErrorData = "X Error Data";
            public const string YErrorData = "Y Error Data";
            public const string RealErrorData = "Real Error Data";
            public const string ImaginaryErrorData = "Imaginary Error Data";

            /// <summary>
            /// Constants only; never instantiated.
            /// </summary>
            private Categories()
            {
                // Do not construct
            }
        } // end class Categories   
        #endregion Converter Categories

        /// <summary>
        /// The cursors of the assembly's resources (written new: the generated accessor is not in the tree); each is
        /// the cursor MouseCursors loads from the same resource.
        /// </summary>
        internal static class Resources
        {
            public static System.Windows.Forms.Cursor ZoomPointCursor { get { return MouseCursors.ZoomPoint; } }
            public static System.Windows.Forms.Cursor ZoomPointZoomXCursor { get { return MouseCursors.ZoomPointZoomX; } }
            public static System.Windows.Forms.Cursor ZoomPointZoomYCursor { get { return MouseCursors.ZoomPointZoomY; } }
            public static System.Windows.Forms.Cursor ZoomPointZoomXYCursor { get { return MouseCursors.ZoomPointZoomXY; } }
            public static System.Windows.Forms.Cursor ZoomXCursor { get { return MouseCursors.ZoomX; } }
            public static System.Windows.Forms.Cursor ZoomYCursor { get { return MouseCursors.ZoomY; } }
            public static System.Windows.Forms.Cursor ZoomXYCursor { get { return MouseCursors.ZoomXY; } }
            public static System.Windows.Forms.Cursor PanActiveCursor { get { return MouseCursors.Pan; } }
            public static System.Windows.Forms.Cursor PanCursor { get { return MouseCursors.Panning; } }
            public static System.Windows.Forms.Cursor HandCursor { get { return MouseCursors.HandOpen; } }
            public static System.Windows.Forms.Cursor HandPressedCursor { get { return MouseCursors.HandPressed; } }
        }
    }
}
