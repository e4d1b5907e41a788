/*
 * SelectionStyle works like an enum: it exposes three shared singleton instances, and each one
 * draws a selection marker from the Graphics, Bounds and Color in a SelectionStyleDrawArgs. The
 * Outline instance draws a dashed rectangle, and the Translucent instance fills the bounds with a
 * faint tint of the color and then strokes a solid border. The OperatingSystem instance draws
 * nothing of its own. It reads the ListviewAlphaSelect value under the current user's
 * Explorer\Advanced registry key to choose between the other two styles. When that value is
 * missing, unreadable or not an integer, it chooses by Windows version instead.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Represents the object that draws a selection border around an item on an indicator.
    /// </summary>
    [Editor("NationalInstruments.UI.Internal.Design.SelectionStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(NationalInstruments.UI.Converters.SelectionStyleConverter))]
    [Serializable]
    public abstract class SelectionStyle : EnumObject
    {
		// Private Static Class Members
        private static readonly SelectionStyle OperatingSystemSelectionStyle = new OperatingSystemImpl();
        /// <summary>
        /// These singletons are created once when the type initializes. OperatingSystemImpl reaches
        /// Outline and Translucent only inside Draw, so the order of these field initializers does
        /// not matter.
        /// </summary>
        private static readonly SelectionStyle OutlineSelectionStyle = new OutlineImpl();

        private static readonly SelectionStyle TranslucentSelectionStyle = new TranslucentImpl();
        /// <summary>
        /// Draws a selection border around the item.
        /// </summary>
        public abstract void Draw(object context, SelectionStyleDrawArgs args);

        /// <summary>
        /// Every Draw override calls this first, so a null args throws ArgumentNull before any
        /// Graphics or registry access.
        /// </summary>
        internal static void ValidateArgs(SelectionStyleDrawArgs args)
        {
            if (args == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("args");
            }
        }

        /// <summary>
        /// Draws a selection outline around the item using colors defined in the Operating System.
        /// </summary>
        public static SelectionStyle OperatingSystem
        {
            get
            {
                // The same instance is returned on every call, so styles can be compared by
                // reference.
                return SelectionStyle.OperatingSystemSelectionStyle;
            }
        }

        /// <summary>
        /// Draws a rectangle around an item outlining the selected item using the NationalInstruments.UI.XYGraph.SelectionStyle
        /// color.
        /// </summary>
        public static SelectionStyle Outline
        {
            get
            {
                return SelectionStyle.OutlineSelectionStyle;
            }
        }

        /// <summary>
        /// Draws a translucent rectangle filled with the NationalInstruments.UI.XYGraph.SelectionStyle color around
        /// the selected item on the indicator.
        /// </summary>
        public static SelectionStyle Translucent
        {
            get
            {
                return SelectionStyle.TranslucentSelectionStyle;
            }
        }

        /// <inheritdoc cref="EnumObject.UnderlyingType" />
        public sealed override Type UnderlyingType
        {
            get
            {
                // The override is sealed and returns the base type, so all three private
                // subclasses report SelectionStyle as their underlying type while each keeps its
                // own Name.
                return typeof(SelectionStyle);
            }
        }

        // EnumObject subclass for the OperatingSystem SelectionStyle
        private sealed class OperatingSystemImpl : SelectionStyle
        {
            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "OperatingSystem";
                }
            }

            /// <inheritdoc cref="SelectionStyle.Draw" />
            public override void Draw(object context, SelectionStyleDrawArgs args)
            {
                ValidateArgs(args);
                // The read permission on the Explorer\Advanced path is checked before the key is
                // opened. Without it, the registry is never touched and control falls through to
                // the version-based choice at the end of the method.
                RegistryPermission keyPermission =
                    new RegistryPermission(
                    RegistryPermissionAccess.Read, "HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\");
                if (System.Security.SecurityManager.IsGranted(keyPermission))
                {
                    Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                    // OpenSubKey returns null when the key does not exist, and that case falls
                    // back to the version check. The using block disposes the opened key on every
                    // return path.
                    using (Microsoft.Win32.RegistryKey subKey =
                        currentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\"))
                    {
                        if (subKey != null)
                        {
                            try
                            {
                                // GetValue returns null when the value is absent, which also falls
                                // back to the version check.
                                Object regValue = subKey.GetValue("ListviewAlphaSelect");
                                if (regValue != null)
                                {
                                    // A value of 0 selects the outline and any other integer
                                    // selects the translucent fill, so 0 gives a dashed outline
                                    // and 1 gives a tinted fill. A value stored as a non-integer
                                    // type, such as a string, makes this cast throw
                                    // InvalidCastException, which is caught below.
                                    if ((int)regValue == 0)
                                    {
										SelectionStyle.Outline.Draw(context, args);
                                    }
                                    else
                                    {
                                        SelectionStyle.Translucent.Draw(context, args);
                                    }
                                }
                                else
                                {
                                    OperatingSystemSelection(context, args);
                                }
                                // Returning here skips the fallback call at the end of the method,
                                // so exactly one style is drawn.
                                return;
                            }
                            catch (InvalidCastException)
                            {
                                OperatingSystemSelection(context, args);
                                return;
                            }
                        }
                        else
                        {
                            OperatingSystemSelection(context, args);
                            return;
                        }
                    }
                }
                // This is reached only when the registry read permission is not granted.
                OperatingSystemSelection(context, args);
            }

            /// <summary>
            /// The context parameter is passed through unchanged to whichever style is chosen.
            /// </summary>
            private static void OperatingSystemSelection(Object _, SelectionStyleDrawArgs args)
            {
                Version ver = Environment.OSVersion.Version;
                // Versions below 5, and exactly 5.0, get the outline; 5.1 and every later version
                // get the translucent fill. For example, 4.10 and 5.0 give an outline, while 5.1
                // and 6.1 give a translucent fill.
                if (ver.Major < 5 || (ver.Major == 5 && ver.Minor == 0))
                {
                    SelectionStyle.Outline.Draw(_, args);
                }
                else
                {
                    SelectionStyle.Translucent.Draw(_, args);
                }
            }
        }

        // EnumObject subclass for the Outline SelectionStyle
        private sealed class OutlineImpl : SelectionStyle
        {
            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "Outline";
                }
            }

            /// <inheritdoc cref="SelectionStyle.Draw" />
            public override void Draw(object context, SelectionStyleDrawArgs args)
            {
                ValidateArgs(args);
                System.Drawing.Graphics g = args.Graphics;
                System.Drawing.Rectangle bounds = args.Bounds;
                System.Drawing.Color color = args.Color;
                // Drawing is clipped to a rectangle equal to bounds for the duration of the using
                // block, so the dashed stroke cannot paint outside the item's bounds.
                using (GraphicsScope.CreateClipScope(g, System.Drawing.Rectangle.FromLTRB(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom)))
                {
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(color))
                    {
                        // A dashed pen is what tells the outline style apart from the solid border
                        // that Translucent draws.
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        GraphicsInternal.DrawRectangle(g, pen, bounds);
                    }
                }
            }
        }

        // EnumObject subclass for the Translucent SelectionStyle
        private sealed class TranslucentImpl : SelectionStyle
        {
            /// <inheritdoc cref="EnumObject.Name" />
            public override string Name
            {
                get
                {
                    return "Translucent";
                }
            }

            /// <inheritdoc cref="SelectionStyle.Draw" />
            public override void Draw(object context, SelectionStyleDrawArgs args)
            {
                ValidateArgs(args);
                System.Drawing.Graphics g = args.Graphics;
                System.Drawing.Rectangle bounds = args.Bounds;
                System.Drawing.Color color = args.Color;
                // The clip matches bounds, so neither the fill nor the border extends beyond the
                // item.
                using (GraphicsScope.CreateClipScope(g, bounds))
                {
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(color))
                    using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(64, color)))
                    {
                        // The fill is painted before the border, so the full-strength border stays
                        // visible on top of the tint.
                        g.FillRectangle(brush, bounds);
                        GraphicsInternal.DrawRectangle(g, pen, bounds);
                    }
                }
            }
        }
    }
}
