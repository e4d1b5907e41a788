/*
 * Declares the viewer's automation properties twice, once on the _DCWIMAQViewer interface and once
 * on CWIMAQViewerClass, with the same dispatch id on each property and on each of its accessors.
 * The class members are extern and have no C# bodies, so every get and set goes to the COM object
 * behind the class. The ids, not the names, identify a member to automation callers, so the two
 * declarations must stay matched id for id. The ids are neither contiguous nor in declaration
 * order.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // The viewer's properties that AxCWIMAQViewer forwards to and the tree's piece of _DCWIMAQViewer does not list,
    // with the wrapper's dispatch ids and the types it reads and writes (colours as OLE colours).
    public partial interface _DCWIMAQViewer
    {
        /// <summary>
        /// Ids 1 to 11 and 18 to 30 are listed here, and 12, 15, 16 and 17 are not used in this
        /// declaration, so a new property must not take an id that is already in use.
        /// </summary>
        [DispId(1)]
        int OriginX { [DispId(1)] get; [DispId(1)] set; }

        [DispId(2)]
        int OriginY { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)]
        int Tool { [DispId(3)] get; [DispId(3)] set; }

        /// <summary>
        /// Typed object, so COM interop passes it as a VARIANT and the caller decides what numeric
        /// or other automation type it holds.
        /// </summary>
        [DispId(4)]
        object ZoomScale { [DispId(4)] get; [DispId(4)] set; }

        [DispId(5)]
        int FrameWidth { [DispId(5)] get; [DispId(5)] set; }

        [DispId(6)]
        bool ImmediateUpdates { [DispId(6)] get; [DispId(6)] set; }

        [DispId(7)]
        int MenuItems { [DispId(7)] get; [DispId(7)] set; }

        /// <summary>
        /// Image and _Image carry the same type, but _Image has id 0, which in COM automation marks
        /// the default member of the object.
        /// </summary>
        [DispId(8)]
        CWIMAQImage Image { [DispId(8)] get; [DispId(8)] set; }

        [DispId(0)]
        CWIMAQImage _Image { [DispId(0)] get; [DispId(0)] set; }

        /// <summary>
        /// OLE_COLOR values are carried as uint, and FrameColor, ImageAreaColor and
        /// StatusBarTextColor all use this form.
        /// </summary>
        [DispId(9)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint FrameColor { [DispId(9)] get; [DispId(9)] set; }

        [DispId(10)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ImageAreaColor { [DispId(10)] get; [DispId(10)] set; }

        [DispId(11)]
        bool AutoDelete { [DispId(11)] get; [DispId(11)] set; }

        [DispId(18)]
        bool ShowToolInfo { [DispId(18)] get; [DispId(18)] set; }

        [DispId(19)]
        bool ShowImageInfo { [DispId(19)] get; [DispId(19)] set; }

        [DispId(20)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint StatusBarTextColor { [DispId(20)] get; [DispId(20)] set; }

        [DispId(21)]
        bool ShowScrollbars { [DispId(21)] get; [DispId(21)] set; }

        [DispId(22)]
        int CenterX { [DispId(22)] get; [DispId(22)] set; }

        [DispId(23)]
        int CenterY { [DispId(23)] get; [DispId(23)] set; }

        [DispId(25)]
        bool ContextSensitiveTools { [DispId(25)] get; [DispId(25)] set; }

        [DispId(26)]
        CWIMAQViewerFrameStyles ViewerFrameStyle { [DispId(26)] get; [DispId(26)] set; }

        [DispId(27)]
        bool ShowToolbar { [DispId(27)] get; [DispId(27)] set; }

        [DispId(28)]
        int MaxContours { [DispId(28)] get; [DispId(28)] set; }

        [DispId(29)]
        bool NonTearingDisplay { [DispId(29)] get; [DispId(29)] set; }

        /// <summary>
        /// Palette, Regions, DisplayMapping and BackgroundOptions have only getters: callers change
        /// the returned objects instead of replacing them.
        /// </summary>
        [DispId(13)]
        CWIMAQPalette Palette { [DispId(13)] get; }

        [DispId(14)]
        CWIMAQRegions Regions { [DispId(14)] get; }

        [DispId(24)]
        CWIMAQDisplayMapping DisplayMapping { [DispId(24)] get; }

        [DispId(30)]
        CWIMAQViewerBackgroundOptions BackgroundOptions { [DispId(30)] get; }
    }

    public partial class CWIMAQViewerClass
    {
        /// <summary>
        /// Each extern member of the class must carry the same id as its interface counterpart. A
        /// mismatch would make the class and the interface reach different automation members under
        /// the same name.
        /// </summary>
        [DispId(1)]
        public virtual extern int OriginX { [DispId(1)] get; [DispId(1)] set; }

        [DispId(2)]
        public virtual extern int OriginY { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)]
        public virtual extern int Tool { [DispId(3)] get; [DispId(3)] set; }

        [DispId(4)]
        public virtual extern object ZoomScale { [DispId(4)] get; [DispId(4)] set; }

        [DispId(5)]
        public virtual extern int FrameWidth { [DispId(5)] get; [DispId(5)] set; }

        [DispId(6)]
        public virtual extern bool ImmediateUpdates { [DispId(6)] get; [DispId(6)] set; }

        [DispId(7)]
        public virtual extern int MenuItems { [DispId(7)] get; [DispId(7)] set; }

        [DispId(8)]
        public virtual extern CWIMAQImage Image { [DispId(8)] get; [DispId(8)] set; }

        /// <summary>
        /// Default member (id 0), which matches _DCWIMAQViewer._Image.
        /// </summary>
        [DispId(0)]
        public virtual extern CWIMAQImage _Image { [DispId(0)] get; [DispId(0)] set; }

        [DispId(9)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint FrameColor { [DispId(9)] get; [DispId(9)] set; }

        [DispId(10)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint ImageAreaColor { [DispId(10)] get; [DispId(10)] set; }

        [DispId(11)]
        public virtual extern bool AutoDelete { [DispId(11)] get; [DispId(11)] set; }

        [DispId(18)]
        public virtual extern bool ShowToolInfo { [DispId(18)] get; [DispId(18)] set; }

        [DispId(19)]
        public virtual extern bool ShowImageInfo { [DispId(19)] get; [DispId(19)] set; }

        [DispId(20)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint StatusBarTextColor { [DispId(20)] get; [DispId(20)] set; }

        [DispId(21)]
        public virtual extern bool ShowScrollbars { [DispId(21)] get; [DispId(21)] set; }

        [DispId(22)]
        public virtual extern int CenterX { [DispId(22)] get; [DispId(22)] set; }

        [DispId(23)]
        public virtual extern int CenterY { [DispId(23)] get; [DispId(23)] set; }

        [DispId(25)]
        public virtual extern bool ContextSensitiveTools { [DispId(25)] get; [DispId(25)] set; }

        [DispId(26)]
        public virtual extern CWIMAQViewerFrameStyles ViewerFrameStyle { [DispId(26)] get; [DispId(26)] set; }

        [DispId(27)]
        public virtual extern bool ShowToolbar { [DispId(27)] get; [DispId(27)] set; }

        [DispId(28)]
        public virtual extern int MaxContours { [DispId(28)] get; [DispId(28)] set; }

        [DispId(29)]
        public virtual extern bool NonTearingDisplay { [DispId(29)] get; [DispId(29)] set; }

        [DispId(13)]
        public virtual extern CWIMAQPalette Palette { [DispId(13)] get; }

        [DispId(14)]
        public virtual extern CWIMAQRegions Regions { [DispId(14)] get; }

        [DispId(24)]
        public virtual extern CWIMAQDisplayMapping DisplayMapping { [DispId(24)] get; }

        [DispId(30)]
        public virtual extern CWIMAQViewerBackgroundOptions BackgroundOptions { [DispId(30)] get; }
    }
}
