using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using System.Windows.Forms.VisualStyles;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
    /// <summary>Represents the style and appearance of a scroll bar control.</summary>
    [
    Serializable,
    TypeConverter(typeof(ScrollBarStyleConverter)),
    Editor("NationalInstruments.UI.Internal.Design.ScrollBarStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))
    ]
    public abstract class ScrollBarStyle : EnumObject
    {
        #region Nested Class

        /// <summary>
        /// Shared base for Flat and Classic, whose track is a grid pattern drawn through
        /// ControlPaint instead of a themed renderer.
        /// </summary>
        private abstract class RetroScrollBarStyle : ScrollBarStyle
        {
            #region Fields

            /// <summary>
            /// Grid cell sizes for the track pattern in each state; only the Pressed state uses a
            /// 1x1 size.
            /// </summary>
            private static readonly Size m_upLeftThumbArrowSmallChange = new Size(2, 1);
            private static readonly Size m_upLeftThumbArrowLargeChange = new Size(2, 1);
            private static readonly Size m_downRightThumbArrowSmallChange = new Size(2, 1);
            private static readonly Size m_downRightThumbArrowLargeChange = new Size(1, 1);

            private static readonly Color m_upLeftThumbArrowSmallChangeBackColor = Color.Black;
            private static readonly Color m_upLeftThumbArrowLargeChangeBackColor = Color.Black;
            private static readonly Color m_downRightThumbArrowSmallChangeBackColor = Color.Black;
            private static readonly Color m_downRightThumbArrowLargeChangeBackColor = Color.White;
            #endregion Fields

            #region Members

            #region Public Methods

            /// <summary>Draws the track of the scroll bar.</summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawTrack(object context, ScrollBarDrawArgs args)
            {
                ValidateArgsNotNull(args);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                // Each state picks its own grid size and color pair from the fields above, and
                // unknown states draw nothing.
                switch (args.State)
                {
                    case ScrollBarState.Disabled:
                        DrawTrackSmallChangePattern(graphics, bounds, m_upLeftThumbArrowSmallChange, m_upLeftThumbArrowSmallChangeBackColor);
                        break;
                    case ScrollBarState.Hot:
                        DrawTrackSmallChangePattern(graphics, bounds, m_upLeftThumbArrowLargeChange, m_upLeftThumbArrowLargeChangeBackColor);
                        break;
                    case ScrollBarState.Normal:
                        DrawTrackSmallChangePattern(graphics, bounds, m_downRightThumbArrowSmallChange, m_downRightThumbArrowSmallChangeBackColor);
                        break;
                    case ScrollBarState.Pressed:
                        DrawTrackSmallChangePattern(graphics, bounds, m_downRightThumbArrowLargeChange, m_downRightThumbArrowLargeChangeBackColor);
                        break;
                    default:
                        break;
                }
            }

            #endregion Public Methods

            #endregion Members
        }

        #endregion

        #region Nested Class

        /// <summary>
        /// Flat draws buttons with ButtonState.Flat added to every state.
        /// </summary>
        private class FlatImpl : RetroScrollBarStyle
        {
            #region Members

            /// <summary>
            /// Creates a string with the name of this object type.
            /// </summary>
            public override string Name
            {
                get
                {
                    return "Flat";
                }
            }

            /// <summary>
            /// Draws an arrow button of the scroll bar.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawArrowButton(object context, ScrollBarButtonDrawArgs args)
            {
                ValidateArgsNotNull(args);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                switch (args.State)
                {
                    case ScrollBarState.Disabled:
                        DrawArrowButton(graphics,
                            bounds,
                            args.Button,
                            ButtonState.Flat | ButtonState.Inactive,
                            args.ForeColor,
                            args.BackColor);
                        break;
                    // Hot and Normal look the same here because ButtonState has no hover flag.
                    case ScrollBarState.Hot:
                    case ScrollBarState.Normal:
                        DrawArrowButton(graphics,
                            bounds,
                            args.Button,
                            ButtonState.Flat,
                            args.ForeColor,
                            args.BackColor);
                        break;
                    case ScrollBarState.Pressed:
                        DrawArrowButton(graphics,
                            bounds,
                            args.Button,
                            ButtonState.Flat | ButtonState.Pushed,
                            args.ForeColor,
                            args.BackColor);
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Draws the thumb of the scroll bar.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawThumb(object context, ScrollBarDrawArgs args)
            {
                ValidateArgsNotNull(args);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                switch (args.State)
                {
                    case ScrollBarState.Disabled:
                        // Do not draw disabled scroll bar thumbs.
                        break;
                    case ScrollBarState.Hot:
                    case ScrollBarState.Normal:
                    case ScrollBarState.Pressed:
                        // The thumb keeps the same look in every enabled state; pressing is not
                        // shown on it.
                        DrawButton(graphics, bounds, ButtonState.Flat, args.ForeColor, args.BackColor);
                        break;
                    default:
                        break;
                }
            }

            #endregion Members
        }

        #endregion

        #region Nested Class

        /// <summary>
        /// Classic draws raised three-dimensional buttons, the same as Windows Classic scroll bars.
        /// </summary>
        private class ClassicImpl : RetroScrollBarStyle
        {
            #region Members

            /// <summary>
            /// Creates a string with the name of this object type.
            /// </summary>
            public override string Name
            {
                get
                {
                    return "Classic";
                }
            }

            /// <summary>
            /// Draws an arrow button of the scroll bar.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawArrowButton(object context, ScrollBarButtonDrawArgs args)
            {
                ValidateArgsNotNull(args);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                switch (args.State)
                {
                    case ScrollBarState.Disabled:
                        DrawArrowButton(graphics,
                            bounds,
                            args.Button,
                            ButtonState.Inactive,
                            args.ForeColor,
                            args.BackColor);
                        break;
                    case ScrollBarState.Hot:
                    case ScrollBarState.Normal:
                        DrawArrowButton(graphics,
                            bounds,
                            args.Button,
                            ButtonState.Normal,
                            args.ForeColor,
                            args.BackColor);
                        break;
                    case ScrollBarState.Pressed:
                        DrawArrowButton(graphics,
                            bounds,
                            args.Button,
                            ButtonState.Pushed,
                            args.ForeColor,
                            args.BackColor);
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Draws the thumb of the scroll bar.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawThumb(object context, ScrollBarDrawArgs args)
            {
                ValidateArgsNotNull(args);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                switch (args.State)
                {
                    case ScrollBarState.Disabled:
                        // Do not draw disabled scroll bar thumbs.
                        break;
                    case ScrollBarState.Hot:
                    case ScrollBarState.Normal:
                    case ScrollBarState.Pressed:
                        DrawButton(graphics, bounds, ButtonState.Normal, args.ForeColor, args.BackColor);
                        break;
                    default:
                        break;
                }
            }

            #endregion Members
        }

        #endregion

        #region Nested Class

        /// <summary>
        /// Draws through ScrollBarRenderer, which requires visual styles to be available;
        /// OperatingSystemImpl checks for them, but direct use of Themed does not.
        /// </summary>
        private class ThemedImpl : ScrollBarStyle
        {
            #region Members

            /// <summary>
            /// Creates a string with the name of this object type.
            /// </summary>
            public override string Name
            {
                get
                {
                    return "Themed";
                }
            }

            private static void DrawTrack(Graphics graphics,
                Rectangle bounds,
                ScrollBarState state,
                ScrollBarOrientation orientation)
            {
                switch (orientation)
                {
                    case ScrollBarOrientation.Horizontal:
                        // Only the left or upper track part is drawn, and it covers the whole
                        // bounds.
                        ScrollBarRenderer.DrawLeftHorizontalTrack(graphics, bounds, ToScrollBarState(state));
                        break;
                    case ScrollBarOrientation.Vertical:
                        ScrollBarRenderer.DrawUpperVerticalTrack(graphics, bounds, ToScrollBarState(state));
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Draws the track of the scroll bar.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawTrack(object context, ScrollBarDrawArgs args)
            {
                ValidateArgsNotNull(args);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                ThemedImpl.DrawTrack(graphics, bounds, args.State, args.Orientation);
            }

            private static void DrawArrowButton(Graphics graphics,
                Rectangle bounds,
                ScrollBarState state,
                ScrollBarOrientation orientation,
                ScrollBarButton button)
            {
                // Both orientations call the same renderer, because the arrow direction comes from
                // the button and not from the orientation.
                switch (orientation)
                {
                    case ScrollBarOrientation.Horizontal:
                        ScrollBarRenderer.DrawArrowButton(graphics, bounds, ToArrowButtonState(state, button));
                        break;
                    case ScrollBarOrientation.Vertical:
                        ScrollBarRenderer.DrawArrowButton(graphics, bounds, ToArrowButtonState(state, button));
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Draws an arrow button of the scroll bar.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawArrowButton(object context, ScrollBarButtonDrawArgs args)
            {
                ValidateArgsNotNull(args);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                ThemedImpl.DrawArrowButton(graphics, bounds, args.State, args.Orientation, args.Button);
            }

            private static void DrawThumb(Graphics graphics,
                Rectangle bounds,
                ScrollBarState state,
                ScrollBarOrientation orientation)
            {
                switch (orientation)
                {
                    case ScrollBarOrientation.Horizontal:
                        DrawHorizontalThumb(graphics, bounds, state);
                        break;
                    case ScrollBarOrientation.Vertical:
                        DrawVerticalThumb(graphics, bounds, state);
                        break;
                    default:
                        break;
                }
            }

            private static void DrawHorizontalThumb(Graphics graphics, Rectangle bounds, ScrollBarState state)
            {
                switch (state)
                {
                    case ScrollBarState.Disabled:
                        // Do not draw disabled scroll bar thumbs.
                        break;
                    case ScrollBarState.Hot:
                    case ScrollBarState.Normal:
                    case ScrollBarState.Pressed:
                        // The grip is drawn after the thumb so that it sits on top of it.
                        ScrollBarRenderer.DrawHorizontalThumb(graphics, bounds, ToScrollBarState(state));
                        ScrollBarRenderer.DrawHorizontalThumbGrip(graphics, bounds, ToScrollBarState(state));
                        break;
                }

            }

            private static void DrawVerticalThumb(Graphics graphics, Rectangle bounds, ScrollBarState state)
            {
                switch (state)
                {
                    case ScrollBarState.Disabled:
                        // Do not draw disabled scroll bar thumbs.
                        break;
                    case ScrollBarState.Hot:
                    case ScrollBarState.Normal:
                    case ScrollBarState.Pressed:
                        ScrollBarRenderer.DrawVerticalThumb(graphics, bounds, ToScrollBarState(state));
                        ScrollBarRenderer.DrawVerticalThumbGrip(graphics, bounds, ToScrollBarState(state));
                        break;
                }

            }

            /// <summary>
            /// Draws the thumb of the scroll bar.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawThumb(object context, ScrollBarDrawArgs args)
            {
                ValidateArgsNotNull(args);

                Graphics graphics = args.Graphics;
                Rectangle bounds = args.Bounds;
                ThemedImpl.DrawThumb(graphics, bounds, args.State, args.Orientation);
            }

            private static System.Windows.Forms.VisualStyles.ScrollBarState ToScrollBarState(ScrollBarState state)
            {
                // Disabled is the fallback for an unrecognized state in release builds, where
                // Debug.Fail has no effect.
                System.Windows.Forms.VisualStyles.ScrollBarState vsScrollBarState = System.Windows.Forms.VisualStyles.ScrollBarState.Disabled;
                switch (state)
                {
                    case ScrollBarState.Disabled:
                        vsScrollBarState = System.Windows.Forms.VisualStyles.ScrollBarState.Disabled;
                        break;
                    case ScrollBarState.Hot:
                        vsScrollBarState = System.Windows.Forms.VisualStyles.ScrollBarState.Hot;
                        break;
                    case ScrollBarState.Normal:
                        vsScrollBarState = System.Windows.Forms.VisualStyles.ScrollBarState.Normal;
                        break;
                    case ScrollBarState.Pressed:
                        vsScrollBarState = System.Windows.Forms.VisualStyles.ScrollBarState.Pressed;
                        break;
                    default:
                        Debug.Fail("Unhandled ScrollBarState.");
                        break;
                }

                return vsScrollBarState;
            }

            private static System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState ToArrowButtonState(ScrollBarState state, ScrollBarButton button)
            {
                // DownDisabled is the fallback for unrecognized combinations. A button that does
                // not match the orientation, such as Up on a horizontal bar, still maps without
                // error.
                System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.DownDisabled;
                switch (state)
                {
                    case ScrollBarState.Disabled:
                        switch (button)
                        {
                            case ScrollBarButton.Up:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.UpDisabled;
                                break;
                            case ScrollBarButton.Down:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.DownDisabled;
                                break;
                            case ScrollBarButton.Left:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.LeftDisabled;
                                break;
                            case ScrollBarButton.Right:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.RightDisabled;
                                break;
                            default:
                                Debug.Fail("Unhandled ScrollBarButton.");
                                break;
                        }
                        break;
                    case ScrollBarState.Hot:
                        switch (button)
                        {
                            case ScrollBarButton.Up:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.UpHot;
                                break;
                            case ScrollBarButton.Down:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.DownHot;
                                break;
                            case ScrollBarButton.Left:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.LeftHot;
                                break;
                            case ScrollBarButton.Right:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.RightHot;
                                break;
                            default:
                                Debug.Fail("Unhandled ScrollBarButton.");
                                break;
                        }
                        break;
                    case ScrollBarState.Normal:
                        switch (button)
                        {
                            case ScrollBarButton.Up:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.UpNormal;
                                break;
                            case ScrollBarButton.Down:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.DownNormal;
                                break;
                            case ScrollBarButton.Left:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.LeftNormal;
                                break;
                            case ScrollBarButton.Right:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.RightNormal;
                                break;
                            default:
                                Debug.Fail("Unhandled ScrollBarButton.");
                                break;
                        }
                        break;
                    case ScrollBarState.Pressed:
                        switch (button)
                        {
                            case ScrollBarButton.Up:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.UpPressed;
                                break;
                            case ScrollBarButton.Down:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.DownPressed;
                                break;
                            case ScrollBarButton.Left:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.LeftPressed;
                                break;
                            case ScrollBarButton.Right:
                                vsArrowButtonState = System.Windows.Forms.VisualStyles.ScrollBarArrowButtonState.RightPressed;
                                break;
                            default:
                                Debug.Fail("Unhandled ScrollBarButton.");
                                break;
                        }
                        break;
                    default:
                        Debug.Fail("Unhandled ScrollBarState.");
                        break;
                }
                return vsArrowButtonState;
            }

            #endregion Members
        }

        #endregion

        #region Nested Class

        private class OperatingSystemImpl : ScrollBarStyle
        {
            #region Members

            /// <summary>
            /// Creates a string with the name of this object type.
            /// </summary>
            public override string Name
            {
                get
                {
                    return "OperatingSystem";
                }
            }

            /// <summary>
            /// Draws the track of the scroll bar with the style that matches the current visual style setting.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawTrack(object context, ScrollBarDrawArgs args)
            {
                // The check runs on every draw call, so a theme change made at run time takes
                // effect on the next paint.
                if (Application.RenderWithVisualStyles)
                {
                    ThemedScrollBarStyle.DrawTrack(context, args);
                }
                else
                {
                    ClassicScrollBarStyle.DrawTrack(context, args);
                }
            }

            /// <summary>
            /// Draws an arrow button of the scroll bar with the style that matches the current visual style setting.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawArrowButton(object context, ScrollBarButtonDrawArgs args)
            {
                if (Application.RenderWithVisualStyles)
                {
                    ThemedScrollBarStyle.DrawArrowButton(context, args);
                }
                else
                {
                    ClassicScrollBarStyle.DrawArrowButton(context, args);
                }
            }

            /// <summary>
            /// Draws the thumb of the scroll bar with the style that matches the current visual style setting.
            /// </summary>
            /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
            /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
            /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
            public override void DrawThumb(object context, ScrollBarDrawArgs args)
            {
                if (Application.RenderWithVisualStyles)
                {
                    ThemedScrollBarStyle.DrawThumb(context, args);
                }
                else
                {
                    ClassicScrollBarStyle.DrawThumb(context, args);
                }
            }

            #endregion Members
        }

        #endregion

        #region Constants & Readonly Variables

        /// <summary>
        /// The values match the Win32 DrawFrameControl kind and state codes; the pushbutton state
        /// is combined with ButtonState flags using OR.
        /// </summary>
        private const int ControlPaintButtonKind = 4;   // DFC_BUTTON
        private const int ControlPaintButtonState = 16; // DFCS_BUTTONPUSH
        private const int ControlPaintScrollButtonKind = 3; // DFC_SCROLL

        /// <summary>
        /// Each style is a single shared instance, so the styles can be compared by reference.
        /// </summary>
        private static readonly ScrollBarStyle FlatScrollBarStyle = new FlatImpl();
        private static readonly ScrollBarStyle ClassicScrollBarStyle = new ClassicImpl();
        private static readonly ScrollBarStyle ThemedScrollBarStyle = new ThemedImpl();
        private static readonly ScrollBarStyle OperatingSystemScrollBarStyle = new OperatingSystemImpl();

        #endregion

        #region Members

        #region Public Methods

        /// <summary>Draws the track of the scroll bar.</summary>
        /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
        /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
        public abstract void DrawTrack(object context, ScrollBarDrawArgs args);

        /// <summary>Draws an arrow button of the scroll bar.</summary>
        /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
        /// <param name="args">Stores the information about the scroll bar button needed for drawing.</param>
        public abstract void DrawArrowButton(object context, ScrollBarButtonDrawArgs args);

        /// <summary>Draws the thumb of the scroll bar.</summary>
        /// <param name="context">Optional context information for drawing. Reserved for future use.</param>
        /// <param name="args">Stores the information about the scroll bar needed for drawing.</param>
        public abstract void DrawThumb(object context, ScrollBarDrawArgs args);

        /// <summary>
        /// Gets the underlying type of the derived object.
        /// </summary>
        public sealed override Type UnderlyingType
        {
            get
            {
                return typeof(ScrollBarStyle);
            }
        }

        /// <summary>Gets a value indicating a flat appearance of the scroll bar.</summary>
        public static ScrollBarStyle Flat
        {
            get
            {
                return FlatScrollBarStyle;
            }
        }

        /// <summary>Gets a value indicating an appearance of the scroll bar that is equivalent to Windows scroll
        /// bars in Classic mode.</summary>
        public static ScrollBarStyle Classic
        {
            get
            {
                return ClassicScrollBarStyle;
            }
        }

        /// <summary>Gets a value indicating an appearance of the scroll bar that is drawn with the current
        /// visual style.</summary>
        public static ScrollBarStyle Themed
        {
            get
            {
                return ThemedScrollBarStyle;
            }
        }

        /// <summary>Gets a value indicating an appearance of the scroll bar that matches the visual style 
        /// configured by the user. The Classic scroll bar is used when visual styles are not rendered;
        /// otherwise the Themed scroll bar is used.</summary>
        public static ScrollBarStyle OperatingSystem
        {
            get
            {
                return OperatingSystemScrollBarStyle;
            }
        }
        #endregion Public Methods

        #region Private Methods

        private static void ValidateArgsNotNull(ScrollBarDrawArgs args)
        {
            if (args == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("args");
            }
        }

        private static void ValidateArgsNotNull(ScrollBarButtonDrawArgs args)
        {
            if (args == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("args");
            }
        }

        private static ScrollButton ToScrollButton(ScrollBarButton button)
        {
            // Up is the fallback for an unrecognized button in release builds.
            ScrollButton scrollButton = ScrollButton.Up;
            switch (button)
            {
                case ScrollBarButton.Up:
                    scrollButton = ScrollButton.Up;
                    break;
                case ScrollBarButton.Down:
                    scrollButton = ScrollButton.Down;
                    break;
                case ScrollBarButton.Left:
                    scrollButton = ScrollButton.Left;
                    break;
                case ScrollBarButton.Right:
                    scrollButton = ScrollButton.Right;
                    break;
                default:
                    Debug.Fail("Unhandled ScrollBarButton.");
                    break;
            }
            return scrollButton;
        }

        private static void DrawButton(Graphics graphics,
            Rectangle bounds,
            ButtonState state,
            Color foreColor,
            Color backColor)
        {
            // Zero or negative sizes are skipped so that the native frame drawing is never called
            // with an empty rectangle.
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                GraphicsInternal.ControlPaintDrawFrameControl(graphics,
                    bounds,
                    ControlPaintButtonKind,
                    ControlPaintButtonState | (int)state,
                    foreColor,
                    backColor);
            }
        }

        private static void DrawArrowButton(Graphics graphics,
            Rectangle bounds,
            ScrollBarButton button,
            ButtonState state,
            Color foreColor,
            Color backColor)
        {
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                // The ScrollButton value and the ButtonState flags are combined into the single
                // state argument that DrawFrameControl expects.
                GraphicsInternal.ControlPaintDrawFrameControl(graphics,
                    bounds,
                    ControlPaintScrollButtonKind,
                    ((int)ToScrollButton(button)) | (int)(state),
                    foreColor,
                    backColor);
            }
        }

        private static void DrawTrackSmallChangePattern(Graphics graphics,
            Rectangle bounds,
            Size change,
            Color backColor)
        {
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                // Fills the track with a grid of the given cell size on backColor.
                GraphicsInternal.ControlPaintDrawGrid(graphics, bounds, change, backColor);
            }
        }
        #endregion Private Methods

        #endregion Members
    }
}
