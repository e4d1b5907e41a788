using System;

namespace NationalInstruments.Design
{
    // Written new: the size modes the panel view models of part 318 read (PanelViewModel.UpdateChildViewSize).

    /// <summary>
    /// The dimensions of an element's view that the view sizes itself (its content), rather than taking its model's.
    /// </summary>
    [Flags]
    public enum ViewSizeMode
    {
        /// <summary>The view takes the model's width and height.</summary>
        None = 0,

        /// <summary>The view sizes its width itself.</summary>
        Width = 1,

        /// <summary>The view sizes its height itself.</summary>
        Height = 2,

        /// <summary>The view sizes both dimensions itself.</summary>
        Both = Width | Height,

        /// <summary>The view's size is written to its model (a view that sizes itself to its content; see
        /// <see cref="ViewControlsSizeBehavior"/>).</summary>
        ControlDriven = 4,

        /// <summary>The size written to the model is kept at least its minimum size.</summary>
        Constrained = 8,

        /// <summary>The view's rendered (actual) size is written, rather than the size set on it.</summary>
        UseActualSize = 16,

        /// <summary>The view keeps both dimensions of its bounds and writes them to the model, never below the model's
        /// minimum size (309's array literal element views).</summary>
        MaintainBoundsAndMinimumSize = Both | Constrained,
        /// <summary>The model's bounds are worked out from the view by the behavior's
        /// <see cref="ViewControlsSizeBehavior.CustomBoundsCalculator"/> (362's tab control keeps the edge across from its
        /// tab strip in place).</summary>
        CustomBounds = 32,
        /// <summary>The view's size changes are not written to the model (362's tab control while its tab strip is
        /// hidden).</summary>
        Fixed = 64,

        // Plain values the later parts name that no mode above means (no behaviour of their own here): 309's literals,
        // 362's radio button group, 351's VI panels.
        /// <summary>309's literals.</summary>
        Aggregate = 1 << 7,
        /// <summary>309's literals.</summary>
        Obscuring = 1 << 8,
        /// <summary>309's docked constants.</summary>
        UseSizeBehavior = 1 << 9,
        /// <summary>309's path literal.</summary>
        Visible = 1 << 10,
        /// <summary>309's path literal.</summary>
        Content = 1 << 11,
        /// <summary>309's path literal.</summary>
        Invisible = 1 << 12,
        /// <summary>309's path literal.</summary>
        Literal = 1 << 13,
        /// <summary>362's radio button group.</summary>
        ResizeEverything = 1 << 14,
        /// <summary>362's radio button group.</summary>
        ResizeFixed = 1 << 15,
        /// <summary>362's radio button group.</summary>
        Ideal = 1 << 16,
        /// <summary>362's radio button group.</summary>
        AutoSnapToIdeal = 1 << 17,
        /// <summary>362's radio button group.</summary>
        FixedWithAutoSnap = ResizeFixed | Ideal | AutoSnapToIdeal,
        /// <summary>351's VI panels.</summary>
        All = 1 << 19,
        /// <summary>351's VI panels.</summary>
        VerticalContentGrowth = 1 << 20,
        /// <summary>351's VI panels.</summary>
        HorizontalContentGrowth = 1 << 21,
        /// <summary>309's variant literal.</summary>
        UserResizable = 1 << 22,
        /// <summary>309's variant literal.</summary>
        AutoSize = 1 << 23,

        // 351's reference node: the default sizing rules, the view element's default mode.
        Default = None,

        // 219's slider and radio button group (an in-process value).
        Local = 1 << 24,

        // 219's cursor legend and hyperlink (in-process values).
        AllowAutosizing = 1 << 25,
        AllowUserInteraction = 1 << 26,

        // 351's test panel data accessors (in-process values).
        FixedToText = 1 << 27,
        FixedToWidthAndText = 1 << 28,

        /// <summary>The view sizes its width itself (another name of <see cref="Width"/>; 238's data ports).</summary>
        AutoSizeHorizontal = Width,

        // 238's stream constants (next free bits, numbers not in the tree).
        ShrinkToFit = 1 << 29,
        Restricted = 1 << 30,
    }

    /// <summary>
    /// Helpers of <see cref="ViewSizeMode"/>.
    /// </summary>
    public static class ViewSizeModeExtensions
    {
        /// <summary>Gets whether every dimension of <paramref name="flag"/> is set in <paramref name="mode"/>.</summary>
        public static bool IsSet(this ViewSizeMode mode, ViewSizeMode flag)
        {
            return (mode & flag) == flag;
        }
    }
}
