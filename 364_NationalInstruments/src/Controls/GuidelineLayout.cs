/*
 * Positions and sizes child elements and custom render items between named horizontal and vertical
 * guidelines. One of the static BeginLayout or ValidateLayout factories wraps each element or
 * render item in a layout item and builds the instance. The caller then runs MeasureAll, then
 * ArrangeAll, and RenderAll if it draws render items. Resolve and TryResolve can be called after
 * that to read back the rectangles. Guideline positions are resolved recursively through
 * RelativeTo, RelativeStart/RelativeEnd and AutoCollapseTo links. Each result is cached in one
 * dictionary shared by every pass, and that cache is cleared whenever the size or the inside-out
 * mode changes. In an inside-out pass the panel grows to fit the desired sizes of the items
 * instead of squeezing them into the given size.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This type supports the Controls.Core infrastructure and is not meant to be
    /// used directly from your code.
    /// </summary>
    public sealed class GuidelineLayout
    {
        #region Fields

        /// <summary>
        /// Both dimensions are infinite, so a validation pass resolves every guideline without
        /// bounds and the alwaysFit clamps in DoMeasureAll never apply.
        /// </summary>
        private static readonly SMSize ValidationSize = new SMSize(Double.PositiveInfinity, Double.PositiveInfinity);
        // Right and bottom edges are at 1
        private static readonly IGuideline DefaultLeftEdge = new Guideline();
        private static readonly IGuideline DefaultRightEdge = new Guideline { Percentage = 1 };
        private static readonly IGuideline DefaultTopEdge = new Guideline();
        private static readonly IGuideline DefaultBottomEdge = new Guideline { Percentage = 1 };
        /// <summary>
        /// One entry per wrapped element or render item, in the order the factory added them;
        /// RenderAll relies on that order to break ties between equal weights.
        /// </summary>
        private readonly List<GuidelineLayoutItemInfo> _layoutItems;
        /// <summary>
        /// Memo of resolved guideline positions, keyed by guideline object. A hit ignores the size
        /// arguments, so the cache must be cleared before resolving against a different total size
        /// or after switching inside-out mode.
        /// </summary>
        private readonly Dictionary<IGuideline, double> _resolvedPositions = new Dictionary<IGuideline, double>();
        /// <summary>
        /// These sequences are enumerated again on every lookup, so they should not change while a
        /// layout pass runs.
        /// </summary>
        private IEnumerable<IGuideline> _horizontalGuidelines;
        private IEnumerable<IGuideline> _verticalGuidelines;
        /// <summary>
        /// The size the guidelines resolve against; set at construction and never reassigned here.
        /// </summary>
        private SMSize _totalSize;
        /// <summary>
        /// The reference size that positions and sizes are scaled from, so the delta and scale
        /// derived from _totalSize and this value drive the percent and grow modes.
        /// </summary>
        private SMSize _defaultSize;

        /// <summary>
        /// Flag indicating the inside out layout is in progress.
        /// </summary>
        /// <remarks>Guidelines external to the inside-out layout should not be marked resolved.</remarks>
        private bool _insideOut;
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor only stores its arguments; the public factories build the item list and
        /// then override _defaultSize through an object initializer when they receive one.
        /// </summary>
        private GuidelineLayout(List<GuidelineLayoutItemInfo> layoutItems, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines, SMSize totalSize)
        {
            // This check runs only in debug builds. Most lookups below also test the guideline
            // sets for null and treat a null set as empty.
            Debug.Assert(horizontalGuidelines != null && verticalGuidelines != null);
            _horizontalGuidelines = horizontalGuidelines;
            _verticalGuidelines = verticalGuidelines;
            _layoutItems = layoutItems;
            _totalSize = totalSize;
            _defaultSize = totalSize;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Total size you tell us to use to resolve coordinates
        /// </summary>
        public SMSize TotalSize => _totalSize;
        #endregion

        #region UIElement Based-Methods

        /// <summary>
        /// Start managing layout, using measure and arrange methods
        /// </summary>
        /// <param name="elements">Children of this container control are managed</param>
        /// <param name="horizontalGuidelines">Guidelines that control horizontal layout</param>
        /// <param name="verticalGuidelines">Guidelines that control vertical layout</param>
        /// <param name="totalSize">Total size to draw in at scale 1.0</param>
        public static GuidelineLayout BeginLayout(UIElementCollection elements, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines, SMSize totalSize)
        {
            // Passing totalSize as the default size gives a delta of 0 and a scale of 1, so the
            // percent and grow modes leave the attached values unchanged.
            return BeginLayout(elements, horizontalGuidelines, verticalGuidelines, totalSize, totalSize);
        }

        /// <summary>
        /// Method used for validation of guidelines for the controls.
        /// </summary>
        public static bool ValidateLayout(UIElementCollection elements, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines)
        {
            // Validation builds a throwaway layout at infinite size and reports whether a full
            // inside-out measure completes without an InvalidOperationException.
            GuidelineLayout layout = BeginLayout(elements, horizontalGuidelines, verticalGuidelines, ValidationSize);
            return layout.ValidateLayout();
        }

        /// <summary>
        /// Start managing layout, using measure and arrange methods
        /// </summary>
        /// <param name="elements">Children of this container control are managed</param>
        /// <param name="horizontalGuidelines">Guidelines that control horizontal layout</param>
        /// <param name="verticalGuidelines">Guidelines that control vertical layout</param>
        /// <param name="totalSize">Total size to draw in at scale 1.0</param>
        /// <param name="defaultSize">Default total size for other uses of the controls</param>
        public static GuidelineLayout BeginLayout(UIElementCollection elements, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines, SMSize totalSize, SMSize defaultSize)
        {
            var layoutItems = new List<GuidelineLayoutItemInfo>();
            foreach (var obj in elements)
            {
                // A UIElementCollection enumerates as object, so each entry is cast to the
                // platform visual type before it is wrapped.
                var info = new GuidelineLayoutItemInfo(PlatformVisual.CastToVisual(obj));
                layoutItems.Add(info);
            }
            // Overloads that take a defaultSize set it separately. The others use totalSize for
            // both, so delta is 0 and scale is 1.
            return new GuidelineLayout(layoutItems, horizontalGuidelines, verticalGuidelines, totalSize) { _defaultSize = defaultSize };
        }

        #endregion UIElement Based Methods

        #region FrameworkElement Based-Methods

        /// <summary>
        /// Start managing layout, using measure and arrange methods
        /// </summary>
        /// <param name="elements">Children of this container control are managed</param>
        /// <param name="horizontalGuidelines">Guidelines that control horizontal layout</param>
        /// <param name="verticalGuidelines">Guidelines that control vertical layout</param>
        /// <param name="totalSize">Total size to draw in at scale 1.0</param>
        public static GuidelineLayout BeginLayout(IEnumerable<FrameworkElement> elements, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines, SMSize totalSize)
        {
            return BeginLayout(elements, horizontalGuidelines, verticalGuidelines, totalSize, totalSize);
        }

        /// <summary>
        /// Method used for validation of guidelines for the controls.
        /// </summary>
        public static bool ValidateLayout(IEnumerable<FrameworkElement> elements, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines)
        {
            GuidelineLayout layout = BeginLayout(elements, horizontalGuidelines, verticalGuidelines, ValidationSize);
            return layout.ValidateLayout();
        }

        /// <summary>
        /// Start managing layout, using measure and arrange methods
        /// </summary>
        /// <param name="elements">Children of this container control are managed</param>
        /// <param name="horizontalGuidelines">Guidelines that control horizontal layout</param>
        /// <param name="verticalGuidelines">Guidelines that control vertical layout</param>
        /// <param name="totalSize">Total size to draw in at scale 1.0</param>
        /// <param name="defaultSize">Default size for the layout for rendering</param>
        public static GuidelineLayout BeginLayout(IEnumerable<FrameworkElement> elements, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines, SMSize totalSize, SMSize defaultSize)
        {
            // Elements are wrapped in enumeration order, so later lookups by element find the
            // first matching entry.
            var layoutItems = new List<GuidelineLayoutItemInfo>();
            foreach (FrameworkElement element in elements)
            {
                layoutItems.Add(new GuidelineLayoutItemInfo(element));
            }

            return new GuidelineLayout(layoutItems, horizontalGuidelines, verticalGuidelines, totalSize) { _defaultSize = defaultSize };
        }

        #endregion FrameworkElement Based Methods

        #region RenderData Based-Methods

        /// <summary>
        /// Start managing layout, using measure and arrange methods
        /// </summary>
        /// <param name="renderData">Data used for custom rendering</param>
        /// <param name="horizontalGuidelines">Guidelines that control horizontal layout</param>
        /// <param name="verticalGuidelines">Guidelines that control vertical layout</param>
        /// <param name="totalSize">Total size to draw in at scale 1.0</param>
        public static GuidelineLayout BeginLayout(IEnumerable<RenderData> renderData, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines, SMSize totalSize)
        {
            // No defaultSize is taken, so the constructor leaves it equal to totalSize.
            var layoutItems = new List<GuidelineLayoutItemInfo>();
            foreach (RenderData renderDataItem in renderData)
            {
                layoutItems.Add(new GuidelineLayoutItemInfo(renderDataItem));
            }

            return new GuidelineLayout(layoutItems, horizontalGuidelines, verticalGuidelines, totalSize);
        }

        /// <summary>
        /// Method used for validation of guidelines for the controls.
        /// </summary>
        public static bool ValidateLayout(IEnumerable<RenderData> renderData, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines)
        {
            GuidelineLayout layout = BeginLayout(renderData, horizontalGuidelines, verticalGuidelines, ValidationSize);
            return layout.ValidateLayout();
        }

        /// <summary>
        /// Start managing layout, using measure and arrange methods
        /// </summary>
        /// <param name="renderData">Data used for custom rendering</param>
        /// <param name="elements">Children of this container control are managed</param>
        /// <param name="horizontalGuidelines">Guidelines that control horizontal layout</param>
        /// <param name="verticalGuidelines">Guidelines that control vertical layout</param>
        /// <param name="totalSize">Total size to draw in at scale 1.0</param>
        public static GuidelineLayout BeginLayout(IEnumerable<RenderData> renderData, IEnumerable<UIElement> elements, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines, SMSize totalSize)
        {
            // Render items come before elements in the list. The measure and arrange loops skip
            // entries without an element, and RenderAll skips entries without render data.
            var layoutItems = new List<GuidelineLayoutItemInfo>();
            foreach (RenderData renderDataItem in renderData)
            {
                layoutItems.Add(new GuidelineLayoutItemInfo(renderDataItem));
            }
            foreach (UIElement element in elements)
            {
                layoutItems.Add(new GuidelineLayoutItemInfo(element));
            }

            return new GuidelineLayout(layoutItems, horizontalGuidelines, verticalGuidelines, totalSize);
        }

        /// <summary>
        /// Method used for validation of guidelines for the controls.
        /// </summary>
        public static bool ValidateLayout(IEnumerable<RenderData> renderData, IEnumerable<UIElement> elements, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines)
        {
            GuidelineLayout layout = BeginLayout(renderData, elements, horizontalGuidelines, verticalGuidelines, ValidationSize);
            return layout.ValidateLayout();
        }

        /// <summary>
        /// Start managing layout, using measure and arrange methods
        /// </summary>
        /// <param name="renderData">Data used for custom rendering</param>
        /// <param name="elements">Children of this container control are managed</param>
        /// <param name="horizontalGuidelines">Guidelines that control horizontal layout</param>
        /// <param name="verticalGuidelines">Guidelines that control vertical layout</param>
        /// <param name="totalSize">Total size to draw in at scale 1.0</param>
        /// <param name="defaultSize">Default rectangle for use with controls</param>
        public static GuidelineLayout BeginLayout(IEnumerable<RenderData> renderData, UIElementCollection elements, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines, SMSize totalSize, SMSize defaultSize)
        {
            // Same ordering as the previous overload, but each collection entry is cast to the
            // platform visual type before wrapping, and the supplied default size replaces the one
            // the constructor set.
            var layoutItems = new List<GuidelineLayoutItemInfo>();
            foreach (RenderData renderDataItem in renderData)
            {
                layoutItems.Add(new GuidelineLayoutItemInfo(renderDataItem));
            }
            foreach (object uiElementObj in elements)
            {
                layoutItems.Add(new GuidelineLayoutItemInfo(PlatformVisual.CastToVisual(uiElementObj)));
            }
            return new GuidelineLayout(layoutItems, horizontalGuidelines, verticalGuidelines, totalSize) { _defaultSize = defaultSize };
        }

        #endregion RenderData Based Methods

        #region Information Based-Methods

        /// <summary>
        /// Start managing layout, using measure and arrange methods
        /// </summary>
        /// <param name="layoutItems">Layout information to use</param>
        /// <param name="horizontalGuidelines">Guidelines that control horizontal layout</param>
        /// <param name="verticalGuidelines">Guidelines that control vertical layout</param>
        /// <param name="totalSize">Total size to draw in at scale 1.0</param>
        public static GuidelineLayout BeginLayout(IEnumerable<GuidelineLayoutItemInfo> layoutItems, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines, SMSize totalSize)
        {
            // ToList copies the caller's sequence, so later changes to that sequence do not affect
            // this layout.
            return new GuidelineLayout(layoutItems.ToList(), horizontalGuidelines, verticalGuidelines, totalSize);
        }

        /// <summary>
        /// Method used for validation of guidelines for the controls.
        /// </summary>
        public static bool ValidateLayout(IEnumerable<GuidelineLayoutItemInfo> layoutItems, IEnumerable<IGuideline> horizontalGuidelines, IEnumerable<IGuideline> verticalGuidelines)
        {
            GuidelineLayout layout = BeginLayout(layoutItems, horizontalGuidelines, verticalGuidelines, ValidationSize);
            return layout.ValidateLayout();
        }
        #endregion Based Methods

        #region Public Methods

        /// <summary>
        /// A validation method for determining if the plot is valid to layout.
        /// </summary>
        /// <returns>Returns "true" if the layout is valid, "false" otherwise.</returns>
        public bool ValidateLayout()
        {
            // Validation runs the inside-out measure with alwaysFit. A missing guideline, a
            // RelativeTo cycle or an invalid desired size while auto sizing all surface as
            // InvalidOperationException. Because the pass calls Measure on real children, it has
            // the same side effects as a normal measure.
            try
            {
                DoMeasureAll(true, true);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each child, measure it and compute it's size. Also inform the caller of how much
        /// space each child needs, and return the total amount of space needed.
        /// </summary>
        public Size MeasureAll()
        {
            // The parameterless form runs inside-out and clamps to the available size.
            return MeasureAll(true, true);
        }

        /// <summary>
        /// For each child, measure it and compute it's size. Also inform the caller of how much
        /// space each child needs, and return the total amount of space needed.
        /// </summary>
        /// <param name="insideOut">If true, the panel will adjust total width and height to fit objects'
        /// desired sizes instead of fitting them into the total available size</param>
        public Size MeasureAll(bool insideOut)
        {
            return MeasureAll(insideOut, true);
        }

        /// <summary>
        /// For each child, measure it and compute it's size. Also inform the caller of how much
        /// space each child needs, and return the total amount of space needed.
        /// </summary>
        /// <param name="insideOut">If true, the panel will adjust total width and height to fit objects'
        /// desired sizes instead of fitting them into the total available size</param>
        /// <param name="alwaysFit">If true, the panel will always fit the controls' size to the availible space</param>
        public Size MeasureAll(bool insideOut, bool alwaysFit)
        {
            // Unlike ValidateLayout, a failed measure is logged and reported as a zero size, so
            // the caller's panel collapses instead of throwing.
            try
            {
                return DoMeasureAll(insideOut, alwaysFit);
            }
            catch (InvalidOperationException exception)
            {
                Log.LogError(2625357395, exception, exception.Message);
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// Does the work for MeasureAll and ValidateLayout. A first loop measures every visible
        /// element and records the furthest right and bottom extents. If insideOut is set, those
        /// extents are replaced by guideline-based desired sizes. Finally, when alwaysFit is set
        /// and the total size is finite, the result is clamped to it.
        /// </summary>
        private Size DoMeasureAll(bool insideOut, bool alwaysFit)
        {
            Size size = new Size();
            // A null item list yields an empty size; the factories always supply a list.
            if (_layoutItems == null)
                return size;

            // Example: total 600 by 300 with default 400 by 200 gives delta 200 by 100 and scale
            // 1.5 by 1.5. The subtraction and division are in float, so a zero default dimension
            // gives an infinite or NaN scale rather than an exception.
            float deltaX = _totalSize.Width - _defaultSize.Width;
            float deltaY = _totalSize.Height - _defaultSize.Height;
            float scaleX = _totalSize.Width / _defaultSize.Width;
            float scaleY = _totalSize.Height / _defaultSize.Height;

            // These guideline lookups run with _insideOut false and fill _resolvedPositions at the
            // total size. That is why the inside-out branch below clears the cache first.
            foreach (var item in _layoutItems)
            {
                // Entries that wrap only render data have no element to measure here.
                if (item.Element == null)
                    continue;

                // Collapsed elements are not measured and add nothing to the extents.
                if (item.Element.Visibility == PlatformVisibility.Collapsed)
                    continue;

                var child = (FrameworkElement)item.Element;
                var left = GetLeftPosition(child, deltaX, scaleX, _totalSize.Width, _totalSize.Height);
                var top = GetTopPosition(child, deltaY, scaleY, _totalSize.Height, _totalSize.Width);
                var width = GetWidth(child, deltaX, scaleX, left, _totalSize.Width, _totalSize.Height);
                var height = GetHeight(child, deltaY, scaleY, top, _totalSize.Height, _totalSize.Width);

                // We've already calculated the desired size so if HorizontalAlignment, VerticalAlignment
                // is set to Stretch we need to use the "desired" size rather than infinity. We'll just set
                // the width and/or height to the desired size to match the WPF behavior.
                double desiredWidth = GuidelinePanel.GetDesiredWidth(child);
                if (Double.IsNaN(desiredWidth))
                    desiredWidth = Double.PositiveInfinity;

                double desiredHeight = GuidelinePanel.GetDesiredHeight(child);
                if (Double.IsNaN(desiredHeight))
                    desiredHeight = Double.PositiveInfinity;

                // A NaN width from the size mode falls back to the desired width. A width whose
                // guidelines make it auto sized is measured unconstrained so the child can report
                // its natural width.
                width = PlatformSupport.IsNaN(width) ? desiredWidth : IsWidthAutoSized(child) ? Double.PositiveInfinity : width;
                height = PlatformSupport.IsNaN(height) ? desiredHeight : IsHeightAutoSized(child) ? Double.PositiveInfinity : height;

                child.Measure(new Size(width, height));

                // An unresolved position counts the child from the origin, so its extent is just
                // its desired size.
                double x = IsInfinityOrNaN(left) ? child.DesiredSize.Width : left + child.DesiredSize.Width;
                double y = IsInfinityOrNaN(top) ? child.DesiredSize.Height : top + child.DesiredSize.Height;
                size.Width = Math.Max(size.Width, x);
                size.Height = Math.Max(size.Height, y);
            }

            // Each dimension is resolved with a clean cache. The second dimension is resolved
            // against the first one's result, so guidelines whose position depends on the opposite
            // dimension see the final value.
            if (insideOut)
            {
                _resolvedPositions.Clear();
                _insideOut = true;
                // When the height is unbounded and some item's left and right guidelines collapse
                // into one another, width depends on height, so height is resolved first.
                if (ShouldCalculateHeightFirst())
                {
                    size.Height = this.CalculateDesiredHeight(_totalSize);
                    if (alwaysFit && !Double.IsInfinity(_totalSize.Height) && !Double.IsNaN(_totalSize.Height))
                    {
                        // This early clamp matters because the clamped height is what the width
                        // pass resolves against next.
                        size.Height = Math.Min(size.Height, _totalSize.Height);
                    }
                    _resolvedPositions.Clear();
                    // Horizontal guidelines take the height as their opposite dimension, so the
                    // width pass gets the just-computed height.
                    size.Width = this.CalculateDesiredWidth(new SMSize(_totalSize.Width, size.Height));
                }
                else
                {
                    size.Width = this.CalculateDesiredWidth(_totalSize);
                    if (alwaysFit && !Double.IsInfinity(_totalSize.Width) && !Double.IsNaN(_totalSize.Width))
                    {
                        size.Width = Math.Min(size.Width, _totalSize.Width);
                    }
                    _resolvedPositions.Clear();
                    size.Height = this.CalculateDesiredHeight(new SMSize(size.Width, _totalSize.Height));
                }
                // This is reset only on the normal path. If an exception escapes the inside-out
                // branch, the flag stays set on this instance.
                _insideOut = false;
            }
            // Clamp again because the inside-out results, or the extents from the first loop, may
            // exceed a finite total size.
            if (alwaysFit && !(Double.IsInfinity(_totalSize.Width) || Double.IsNaN(_totalSize.Width)))
            {
                size.Width = Math.Min(size.Width, _totalSize.Width);
            }
            if (alwaysFit && !(Double.IsInfinity(_totalSize.Height) || Double.IsNaN(_totalSize.Height)))
            {
                size.Height = Math.Min(size.Height, _totalSize.Height);
            }
            return size;
        }

        /// <summary>
        /// Returns true only when the total height is infinite and some non-collapsed item sits
        /// between two horizontal guidelines where either one auto-collapses to the other. For such
        /// items, width is derived from height through OppositeDimensionPercentage.
        /// </summary>
        private bool ShouldCalculateHeightFirst()
        {
            if (Double.IsInfinity(_totalSize.Height))
            {
                foreach (var item in _layoutItems)
                {
                    if (item.Element != null && item.Element.Visibility == PlatformVisibility.Collapsed)
                        continue;

                    // These lookups throw for an unknown guideline id, so a bad left or right id
                    // makes the whole measure fail.
                    IGuideline rightGuideline = GetHorizontalGuideline(item.RightGuideline);
                    IGuideline leftGuideline = GetHorizontalGuideline(item.LeftGuideline);
                    if (rightGuideline != null && leftGuideline != null)
                    {
                        if ((rightGuideline.AutoCollapseTo == leftGuideline.Id) || (leftGuideline.AutoCollapseTo == rightGuideline.Id))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the largest bottom over all non-collapsed items, including the bottom guideline's
        /// EndMargin. It falls back to top plus a height derived from the opposite dimension when
        /// the bottom does not resolve to a finite value.
        /// </summary>
        private double CalculateDesiredHeight(SMSize totalSize)
        {
            double height = 0;
            foreach (var item in _layoutItems)
            {
                if (item.Element != null && item.Element.Visibility == PlatformVisibility.Collapsed)
                    continue;

                // In an inside-out pass this resolves guidelines with _insideOut set, so
                // guidelines with a nonzero percentage and no dependencies come back infinite and
                // the fallback branch below is taken.
                SMRect rect = Resolve(item, totalSize);
                // Render-only entries count toward the desired height only when the height is
                // unbounded; elements always count.
                if (item.Element != null || IsInfinityOrNaN(totalSize.Height))
                {
                    if (!IsInfinityOrNaN(rect.Bottom))
                    {
                        // Example: an item whose bottom resolves to 180, with a bottom guideline
                        // whose EndMargin is 10, requires a height of 190.
                        double bottom = rect.Bottom;
                        if (!string.IsNullOrEmpty(item.BottomGuideline))
                        {
                            IGuideline guideline = GetVerticalGuideline(item.BottomGuideline);
                            if (guideline != null)
                                bottom = bottom + guideline.EndMargin;
                        }
                        height = Math.Max(height, bottom);
                    }
                    else
                    {
                        // The bottom is unresolved here, so the item's height comes from its
                        // desired height or from the width through the guideline pair's opposite
                        // percentage.
                        var oppositeDimension = UpdateHeightFromOppositeDimension(item, totalSize.Width);
                        height = Math.Max(height, IsInfinityOrNaN(rect.Top) ? oppositeDimension : rect.Top + oppositeDimension);
                    }
                }
            }
            return height;
        }

        /// <summary>
        /// Mirror of CalculateDesiredHeight along the horizontal axis: it takes the largest right
        /// edge plus the right guideline's EndMargin, or left plus a width derived from the height.
        /// </summary>
        private double CalculateDesiredWidth(SMSize totalSize)
        {
            double width = 0;
            foreach (var item in _layoutItems)
            {
                if (item.Element != null && item.Element.Visibility == PlatformVisibility.Collapsed)
                    continue;

                SMRect rect = Resolve(item, totalSize);
                // Render-only entries count only when the width is unbounded.
                if (item.Element != null || IsInfinityOrNaN(totalSize.Width))
                {
                    if (!IsInfinityOrNaN(rect.Right))
                    {
                        // Example: a right edge of 250 with EndMargin 12 gives a desired width of
                        // 262.
                        double right = rect.Right;
                        if (!string.IsNullOrEmpty(item.RightGuideline))
                        {
                            IGuideline guideline = GetHorizontalGuideline(item.RightGuideline);
                            if (guideline != null)
                                right = right + guideline.EndMargin;
                        }
                        width = Math.Max(width, right);
                    }
                    else
                    {
                        var oppositeDimension = UpdateWidthFromOppositeDimension(item, totalSize.Height);
                        width = Math.Max(width, IsInfinityOrNaN(rect.Left) ? oppositeDimension : rect.Left + oppositeDimension);
                    }
                }
            }
            return width;
        }

        /// <summary>
        /// Returns the item's desired width unless the panel width is unbounded, the height is
        /// finite, and the item's left and right guidelines collapse into one another. In that case
        /// the width is the absolute value of height times the collapsing guideline's
        /// OppositeDimensionPercentage. Example: height 200 and percentage 0.5 give a width of 100.
        /// </summary>
        private double UpdateWidthFromOppositeDimension(GuidelineLayoutItemInfo item, double finalHeight)
        {
            float guidelineWidth = item.DesiredSize.Width;
            if (Double.IsInfinity(_totalSize.Width) && !Double.IsInfinity(finalHeight))
            {
                IGuideline rightGuideline = GetHorizontalGuideline(item.RightGuideline);
                IGuideline leftGuideline = GetHorizontalGuideline(item.LeftGuideline);
                if (leftGuideline != null && rightGuideline != null)
                {
                    // The left guideline's percentage is used when the left guideline is the one
                    // that collapses; otherwise the right one's is used.
                    if (leftGuideline.AutoCollapseTo == rightGuideline.Id)
                    {
                        guidelineWidth = (float)(Math.Abs(finalHeight * leftGuideline.OppositeDimensionPercentage));
                    }
                    else if (rightGuideline.AutoCollapseTo == leftGuideline.Id)
                    {
                        guidelineWidth = (float)(Math.Abs(finalHeight * rightGuideline.OppositeDimensionPercentage));
                    }
                }
            }
            return guidelineWidth;
        }

        /// <summary>
        /// Vertical mirror of UpdateWidthFromOppositeDimension. Example: width 300 and an
        /// OppositeDimensionPercentage of 0.25 on the collapsing guideline give a height of 75.
        /// </summary>
        private double UpdateHeightFromOppositeDimension(GuidelineLayoutItemInfo item, double finalWidth)
        {
            float guidelineHeight = item.DesiredSize.Height;
            if (Double.IsInfinity(_totalSize.Height) && !Double.IsInfinity(finalWidth))
            {
                IGuideline bottomGuideline = GetVerticalGuideline(item.BottomGuideline);
                IGuideline topGuideline = GetVerticalGuideline(item.TopGuideline);
                if (topGuideline != null && bottomGuideline != null)
                {
                    if (topGuideline.AutoCollapseTo == bottomGuideline.Id)
                    {
                        guidelineHeight = (float)(Math.Abs(finalWidth * topGuideline.OppositeDimensionPercentage));
                    }
                    else if (bottomGuideline.AutoCollapseTo == topGuideline.Id)
                    {
                        guidelineHeight = (float)(Math.Abs(finalWidth * bottomGuideline.OppositeDimensionPercentage));
                    }
                }
            }
            return guidelineHeight;
        }

        /// <summary>
        /// Position and size results are double here while SMRect and SMSize fields are float,
        /// hence the two overloads.
        /// </summary>
        private static bool IsInfinityOrNaN(double value)
        {
            return Double.IsInfinity(value) || Double.IsNaN(value);
        }

        private static bool IsInfinityOrNaN(float value)
        {
            return float.IsInfinity(value) || float.IsNaN(value);
        }

        /// <summary>
        /// For each child, arrange it and compute it's size.
        /// </summary>
        public void ArrangeAll()
        {
            // Runs after MeasureAll. It clears the cache so guidelines are resolved fresh at
            // _totalSize with _insideOut false, then arranges each element at the computed
            // rectangle.
            try
            {
                if (_layoutItems == null)
                    return;

                _resolvedPositions.Clear();
                SMSize size = _totalSize;
                float deltaX = size.Width - _defaultSize.Width;
                float deltaY = size.Height - _defaultSize.Height;
                float scaleX = size.Width / _defaultSize.Width;
                float scaleY = size.Height / _defaultSize.Height;

                // Collapsed elements are not skipped here; they are arranged like any other.
                foreach (var item in _layoutItems)
                {
                    if (item.Element == null)
                        continue;

                    var child = (FrameworkElement)item.Element;
                    double left = GetLeftPosition(child, deltaX, scaleX, size.Width, size.Height);
                    double top = GetTopPosition(child, deltaY, scaleY, size.Height, size.Width);
                    double width = GetWidth(child, deltaX, scaleX, left, size.Width, size.Height);
                    double height = GetHeight(child, deltaY, scaleY, top, size.Height, size.Width);
                    // NaN positions fall back to the origin, and NaN sizes fall back to the size
                    // the child asked for during measure.
                    if (Double.IsNaN(left))
                        left = 0;
                    if (Double.IsNaN(top))
                        top = 0;
                    if (Double.IsNaN(width))
                        width = (float)child.DesiredSize.Width;
                    if (Double.IsNaN(height))
                        height = (float)child.DesiredSize.Height;
                    // Guideline arithmetic can produce negative sizes when guidelines cross;
                    // Arrange gets them floored at zero.
                    width = Math.Max(0, width);
                    height = Math.Max(0, height);
                    child.Arrange(new Rect(left, top, width, height));
                }
            }
            catch (InvalidOperationException exception)
            {
                // An InvalidOperationException is logged and swallowed, and items after the
                // failing one are left unarranged for this pass.
                Log.LogError(3459475645, exception, exception.Message);
            }
        }

        /// <summary>
        /// Call OnRender of drawing visuals in weight sorted order.
        /// </summary>
        /// <param name="forWho">The visual that owns the drawing context</param>
        /// <param name="context">The drawing context that the visuals draw through</param>
        public void RenderAll(PlatformVisual forWho, DrawingContext context)
        {
            // Draws render items in ascending Weight order and passes this layout to each item, so
            // an item can call Resolve or TryResolve to find its own rectangle.
            try
            {
                if (this._layoutItems != null)
                {
                    // Entries without render data are dropped. LINQ orderby is a stable sort, so
                    // items with equal weights draw in list order.
                    IEnumerable<RenderData> orderedRenderData = from item in this._layoutItems select item.RenderData into data where data != null orderby data.Weight select data;
                    foreach (var renderDataItem in orderedRenderData)
                    {
                        renderDataItem.Render(forWho, this, context, _totalSize);
                    }
                }
            }
            catch (InvalidOperationException exception)
            {
                Log.LogError(3744140547, exception, exception.Message);
            }
        }

        #region Static Utility Methods

        /// <summary>
        /// Gets the resolved position for a guideline given the
        /// the total size, opposite dimension position, and opposite
        /// dimension size.
        /// </summary>
        /// <param name="tabPosition">Relative guideline position.</param>
        /// <param name="startMargin">Starting guideline margin.</param>
        /// <param name="endMargin">Ending guideline margin.</param>
        /// <param name="totalSize">Total size to draw in at scale 1.0</param>
        /// <param name="oppositeDimensionPosition">Resolved opposite dimension position.</param>
        /// <param name="oppositeDimensionSize">Resolved opposite dimension size.</param>
        /// <returns>The actual position of the guideline.</returns>
        public static double GetResolvedPosition(double tabPosition, double startMargin, double endMargin, double totalSize, double oppositeDimensionPosition, double oppositeDimensionSize)
        {
            // Maps a relative position in [0,1] to an absolute one between the margins, then adds
            // an offset proportional to the opposite dimension. Example: tab 0.5, start 10, end
            // 20, total 230 gives an interior of 200 and w = 110. An opposite position of 0.1 with
            // an opposite size of 400 then adds 40, giving 150.
            double w = 0;
            if (tabPosition == 0.0)
            {
                w = startMargin;
            }
            else if (tabPosition == 1.0)
            {
                // At position 1 the guideline sits endMargin before the end, but never below zero
                // when the margin exceeds the total size.
                if (totalSize > endMargin)
                    w = totalSize - endMargin;
                else
                    w = 0;
            }
            else
            {
                var interior = totalSize - (startMargin + endMargin);
                // When the margins consume the whole size, the guideline falls back to the end
                // edge minus its margin, or to the total size itself if that is not positive.
                if (interior <= 0)
                {
                    if (totalSize - endMargin > 0)
                        w = totalSize - endMargin;
                    else
                        w = totalSize;
                }
                else
                    w = startMargin + interior * tabPosition;
            }
            // An unbounded or NaN opposite dimension contributes no offset.
            if (!Double.IsInfinity(oppositeDimensionSize) && !Double.IsNaN(oppositeDimensionSize))
                w = w + oppositeDimensionPosition * oppositeDimensionSize;
            return w;
        }

        /// <summary>
        /// Obtains the layout rectangle given an already layed-out panel item.
        /// This method can be called post-arrange in a plot subclass to determine
        /// where elements were arranged.
        /// </summary>
        public SMRect Resolve(FrameworkElement visual)
        {
            // Throws instead of returning a default rectangle, unlike TryResolve.
            if (_layoutItems == null)
                throw new InvalidOperationException("No visual data");
            // The lookup uses object.Equals, so the first item wrapping this element is used.
            var layoutItem = _layoutItems.FirstOrDefault(x => object.Equals(x.Element, visual));
            // When no item matches, FirstOrDefault yields null and IndexOf reports -1, which
            // raises the exception.
            if (_layoutItems.IndexOf(layoutItem) == -1)
                throw new InvalidOperationException("Invalid visual");
            return Resolve(layoutItem);
        }

        /// <summary>
        /// Tries to get the layout rectangle given an already layed-out panel item
        /// which contains the given renderData.  This method can be called post-arrange
        /// in a plot subclass to determine where elements were arranged.
        /// </summary>
        /// <param name="renderData">Data used for custom rendering.</param>
        /// <param name="arrangementRect">Output arrangement rectangle for the given render data.
        /// Returns a default rectangle when TryResolve fails.</param>
        /// <returns>False when the given renderData doesn't exist in the GuidelineLayout,
        /// otherwise true.</returns>
        public bool TryResolve(RenderData renderData, out SMRect arrangementRect)
        {
            // Returns the first item whose render data matches, and reports failure through the
            // return value with a default rectangle instead of throwing.
            var layoutItem = _layoutItems.FirstOrDefault(x => x.RenderData == renderData);
            if (layoutItem == null)
            {
                arrangementRect = default(SMRect);
                return false;
            }
            arrangementRect = Resolve(layoutItem);
            return true;
        }

        /// <summary>
        /// Tries to obtains the layout rectangle given an already layed-out panel item which contains
        /// the given framework element.  This method can be called post-arrange in a plot subclass to
        /// determine where elements were arranged.
        /// </summary>
        /// <param name="visual">A framework element in the same layout as this GuidelineLayout.</param>
        /// <param name="arrangementRect">Output arrangement rectangle for the given framework element.
        /// Returns a default rectangle when TryResolve fails.</param>
        /// <returns>False when the given visual doesn't exist in the GuidelineLayout,
        /// otherwise true.</returns>
        public bool TryResolve(FrameworkElement visual, out SMRect arrangementRect)
        {
            // The element is compared after conversion to the platform visual type, the same type
            // the items store.
            var layoutItem = _layoutItems.FirstOrDefault(x => x.Element == (PlatformVisual)visual);
            if (layoutItem == null)
            {
                arrangementRect = default(SMRect);
                return false;
            }
            arrangementRect = Resolve(layoutItem);
            return true;
        }

        /// <summary>
        /// Obtains the layout rectangle given an already layed-out panel item.
        /// This method can be called post-arrange in a plot subclass to determine
        /// where elements were arranged.
        /// </summary>
        public SMRect Resolve(RenderData renderData)
        {
            // Throws when the render data is not in this layout; TryResolve is the non-throwing
            // form.
            var layoutItem = _layoutItems.FirstOrDefault(x => x.RenderData == renderData);
            if (layoutItem == null)
                throw new InvalidOperationException("No render data");
            return Resolve(layoutItem);
        }

        /// <summary>
        /// Returns true if this Guideline Layout has any guidelines defined for it.
        /// </summary>
        public bool HasGuidelines
        {
            get
            {
                // The && operators bind tighter than ||, so this is true when either set is
                // non-null and non-empty.
                return _horizontalGuidelines != null && _horizontalGuidelines.Any() ||
                       _verticalGuidelines != null && _verticalGuidelines.Any();
            }
        }

        /// <summary>
        /// Resolves at the layout's own total size, through the shared cache.
        /// </summary>
        public SMRect Resolve(GuidelineLayoutItemInfo layoutItem)
        {
            return Resolve(layoutItem, _totalSize);
        }

        /// <summary>
        /// Builds an item's rectangle from its guidelines. It starts as the full area, then sets
        /// left and top from their guidelines and width and height from the far guidelines minus
        /// the near edges. Lookups here match by Id only, so unlike GetHorizontalGuideline a
        /// missing id neither throws nor falls back to a default edge; it just leaves that side
        /// unchanged.
        /// </summary>
        public SMRect Resolve(GuidelineLayoutItemInfo layoutItem, SMSize totalSize)
        {
            SMRect rect = new SMRect(0, 0, totalSize.Width, totalSize.Height);

            // Calculate X and Width
            if (_horizontalGuidelines != null)
            {
                var left = _horizontalGuidelines.Where(t => t.Id == layoutItem.LeftGuideline).FirstOrDefault();
                if (left != null)
                {
                    // Horizontal guidelines resolve against the width, with the height as their
                    // opposite dimension.
                    rect.X = (float)GetResolvedPosition(left, true, totalSize.Width, totalSize.Height);
                    // A centered item straddles its guideline. Example: a guideline at 200 and a
                    // desired width of 60 put the left edge at 170.
                    if (layoutItem.LeftPositionMode == GuidelineItemPositionMode.PositionCenterOnGuideline)
                        rect.X = rect.X - (layoutItem.DesiredSize.Width / 2);
                }
            }
            if(_verticalGuidelines != null)
            {
                var top = _verticalGuidelines.Where(t => t.Id == layoutItem.TopGuideline).FirstOrDefault();
                if (top != null)
                {
                    rect.Y = (float)GetResolvedPosition(top, false, totalSize.Height, totalSize.Width);
                    if (layoutItem.TopPositionMode == GuidelineItemPositionMode.PositionCenterOnGuideline)
                        rect.Y = rect.Y - (layoutItem.DesiredSize.Height / 2);
                }
            }

            if (_horizontalGuidelines != null)
            {
                // if left is using center on guideline, we want to use the desired size.
                var right = _horizontalGuidelines.Where(t => t.Id == layoutItem.RightGuideline).FirstOrDefault();
                if (right != null && layoutItem.LeftPositionMode != GuidelineItemPositionMode.PositionCenterOnGuideline)
                {
                    // Example: left at 50 and a right guideline at 300 give a width of 250.
                    // Guidelines that cross give 0 instead of a negative width.
                    rect.Width = (float)Math.Max(0, GetResolvedPosition(right, true, totalSize.Width, totalSize.Height) - rect.Left);
                }
                else
                {
                    // A centered item, or one with no matching right guideline, keeps its desired
                    // width so the centering offset above stays consistent.
                    rect.Width = layoutItem.DesiredSize.Width;
                }
            }
            if (_verticalGuidelines != null)
            {
                var bottom = _verticalGuidelines.Where(t => t.Id == layoutItem.BottomGuideline).FirstOrDefault();
                if (bottom != null && layoutItem.TopPositionMode != GuidelineItemPositionMode.PositionCenterOnGuideline)
                {
                    // Same as the width: bottom minus top, floored at zero, unless the item is
                    // centered vertically or has no bottom guideline.
                    rect.Height = (float)Math.Max(0, GetResolvedPosition(bottom, false, totalSize.Height, totalSize.Width) - rect.Top);
                }
                else
                {
                    rect.Height = layoutItem.DesiredSize.Height;
                }
            }

            return rect;
        }

        /// <summary>
        /// True when one of the element's two guidelines is placed RelativeTo the other with a NaN
        /// percentage. Such a guideline's position comes from the attached widths, so the element
        /// must be measured unconstrained to report its natural width.
        /// </summary>
        private bool IsWidthAutoSized(UIElement child)
        {
            IGuideline leftGuideline = GetHorizontalGuideline(GuidelinePanel.GetResolvedLeftGuideline(child));
            IGuideline rightGuideline = GetHorizontalGuideline(GuidelinePanel.GetResolvedRightGuideline(child));
            if (leftGuideline != null && rightGuideline != null)
            {
                // RelativeTo is looked up directly in the set, without the default-edge fallback.
                var leftRelativeTo = GetGuideline(_horizontalGuidelines, leftGuideline.RelativeTo);
                var rightRelativeTo = GetGuideline(_horizontalGuidelines, rightGuideline.RelativeTo);

                if ((rightRelativeTo != null && rightRelativeTo.Id == leftGuideline.Id) && Double.IsNaN(rightGuideline.Percentage) ||
                    (leftRelativeTo != null && leftRelativeTo.Id == rightGuideline.Id) && Double.IsNaN(leftGuideline.Percentage))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsHeightAutoSized(UIElement child)
        {
            IGuideline topGuideline = GetVerticalGuideline(GuidelinePanel.GetResolvedTopGuideline(child));
            IGuideline bottomGuideline = GetVerticalGuideline(GuidelinePanel.GetResolvedBottomGuideline(child));
            if (topGuideline != null && bottomGuideline != null)
            {
                var topRelativeTo = GetGuideline(_verticalGuidelines, topGuideline.RelativeTo);
                var bottomRelativeTo = GetGuideline(_verticalGuidelines, bottomGuideline.RelativeTo);

                // Unlike the width check, this compares the guideline objects themselves rather
                // than their Ids.
                if ((Double.IsNaN(topGuideline.Percentage) && topRelativeTo == bottomGuideline) ||
                    (Double.IsNaN(bottomGuideline.Percentage) && bottomRelativeTo == topGuideline))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null only for an empty id. Otherwise it returns the matching guideline, one of
        /// the default left or right edges for those edge names, or throws, so callers' null checks
        /// cover only items without a guideline.
        /// </summary>
        private IGuideline GetHorizontalGuideline(string guidelineId)
        {
            if (string.IsNullOrEmpty(guidelineId))
                return null;
            IGuideline guideline = this.GetGuideline(this._horizontalGuidelines, guidelineId);
            //13.0 compatibility: check missing guideline case
            if (guideline == null && (guidelineId == "LeftEdge" || guidelineId == "Left"))
            {
                guideline = DefaultLeftEdge;
            }
            if (guideline == null && (guidelineId == "RightEdge" || guidelineId == "Right"))
            {
                guideline = DefaultRightEdge;
            }
            //13.0 compatibility end
            if (guideline == null)
            {
                throw new InvalidOperationException("Missing horizontal guideline: " + guidelineId);
            }
            return guideline;
        }

        /// <summary>
        /// Vertical counterpart with the top and bottom edge fallbacks. An unknown id throws, which
        /// makes a measure fail and a validation return false.
        /// </summary>
        private IGuideline GetVerticalGuideline(string guidelineId)
        {
            if (string.IsNullOrEmpty(guidelineId))
                return null;
            IGuideline guideline = this.GetGuideline(this._verticalGuidelines, guidelineId);
            //13.0 compatibility: check missing guideline case
            if (guideline == null && (guidelineId == "TopEdge" || guidelineId == "Top"))
            {
                return DefaultTopEdge;
            }
            if (guideline == null && (guidelineId == "BottomEdge" || guidelineId == "Bottom"))
            {
                return DefaultBottomEdge;
            }
            //13.0 compatibility end
            if (guideline == null)
            {
                throw new InvalidOperationException("Missing vertical guideline: " + guidelineId);
            }
            return guideline;
        }

        /// <summary>
        /// Linear scan that returns the first guideline with the given Id, or null when there is
        /// none or the set is null.
        /// </summary>
        private IGuideline GetGuideline(IEnumerable<IGuideline> guidelines, string guidelineId)
        {
            if (guidelines == null)
                return null;

            IGuideline result = null;
            foreach (IGuideline guideline in guidelines)
            {
                if (guideline.Id == guidelineId)
                {
                    result = guideline;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns how far a guideline moves between an initial and a final size pair, or 0 when
        /// the id is not found in the chosen set. Both resolutions go through the shared position
        /// cache.
        /// </summary>
        private double GetGuidelineDelta(string guidelineId, double finalSize, double oppositeFinalSize, double initialSize, double oppositeInitialSize, bool isHorizontal)
        {
            IGuideline guideline = GetGuideline(isHorizontal ? _horizontalGuidelines : _verticalGuidelines, guidelineId);
            if (guideline != null)
            {
                var initialLocation = this.GetResolvedPosition(guideline, isHorizontal, initialSize, oppositeInitialSize);
                return this.GetResolvedPosition(guideline, isHorizontal, finalSize, oppositeFinalSize) - initialLocation;
            }
            return 0.0;
        }

        /// <summary>
        /// Computes an element's left edge from its attached Left value according to its left
        /// position mode. Example: Left 100 with scale 1.5 gives 150 in percent mode, and with
        /// delta 200 gives 300 in move-with-panel mode. Normal mode keeps 100 as it is.
        /// </summary>
        private double GetLeftPosition(UIElement child, double deltaX, double scaleX, double finalPanelWidth, double finalPanelHeight)
        {
            double x = GuidelinePanel.GetLeft(child);
            var guidelineWidth = GuidelinePanel.GetDesiredWidth(child);
            var guidelinePositionMode = GuidelinePanel.GetResolvedLeftPositionMode(child);
            switch (guidelinePositionMode)
            {
                case GuidelineItemPositionMode.PositionPercent:
                    x = x * scaleX;
                    break;

                case GuidelineItemPositionMode.PositionMoveWithPanel:
                    x = x + deltaX;
                    break;

                case GuidelineItemPositionMode.PositionOnGuideline:
                case GuidelineItemPositionMode.PositionCenterOnGuideline:
                    // The guideline is null only when the element names no left guideline; an
                    // unknown name throws instead.
                    IGuideline guideline = GetHorizontalGuideline(GuidelinePanel.GetResolvedLeftGuideline(child));
                    if (guideline != null)
                    {
                        x = this.GetResolvedPosition(guideline, true, finalPanelWidth, finalPanelHeight);
                    }
                    else
                    {
                        x = 0;
                    }
                    // Centering subtracts half the desired width only when that width is a finite
                    // number; an auto width leaves the element starting at the guideline.
                    if (guidelinePositionMode == GuidelineItemPositionMode.PositionCenterOnGuideline &&
                       !Double.IsNaN(guidelineWidth) && !Double.IsInfinity(guidelineWidth))
                    {
                        x -= guidelineWidth / 2;
                    }
                    break;

                case GuidelineItemPositionMode.PositionNormal:
                    break;
            }
            return x;
        }

        /// <summary>
        /// Vertical mirror of GetLeftPosition, using the attached Top value, the vertical delta and
        /// scale, and the top guideline.
        /// </summary>
        private double GetTopPosition(UIElement child, double deltaY, double scaleY, double finalPanelHeight, double finalPanelWidth)
        {
            double y = GuidelinePanel.GetTop(child);
            var guidelineHeight = GuidelinePanel.GetDesiredHeight(child);
            var guidelinePositionMode = GuidelinePanel.GetResolvedTopPositionMode(child);
            switch (guidelinePositionMode)
            {
                case GuidelineItemPositionMode.PositionPercent:
                    y = y * scaleY;
                    break;

                case GuidelineItemPositionMode.PositionMoveWithPanel:
                    y = y + deltaY;
                    break;

                case GuidelineItemPositionMode.PositionOnGuideline:
                case GuidelineItemPositionMode.PositionCenterOnGuideline:
                    IGuideline guideline = GetVerticalGuideline(GuidelinePanel.GetResolvedTopGuideline(child));
                    if (guideline != null)
                    {
                        y = this.GetResolvedPosition(guideline, false, finalPanelHeight, finalPanelWidth);
                    }
                    else
                    {
                        y = 0;
                    }
                    if (guidelinePositionMode == GuidelineItemPositionMode.PositionCenterOnGuideline &&
                        !Double.IsNaN(guidelineHeight) && !Double.IsInfinity(guidelineHeight))
                    {
                        y -= guidelineHeight / 2;
                    }
                    break;

                case GuidelineItemPositionMode.PositionNormal:
                    break;
            }
            return y;
        }

        /// <summary>
        /// Computes an element's width from its desired width according to its width size mode.
        /// finalLeft is the left edge already computed for the same element, so the guideline and
        /// opposite modes measure from it. NaN results are handled by the callers.
        /// </summary>
        private double GetWidth(UIElement child, double deltaX, double ScaleX, double finalLeft, double finalWidth, double finalHeight)
        {
            double width = GuidelinePanel.GetDesiredWidth(child);
            var guidelineMode = GuidelinePanel.GetResolvedWidthSizeMode(child);
            switch (guidelineMode)
            {
                case GuidelineItemSizeMode.SizedFixed:
                    return width;

                case GuidelineItemSizeMode.GrowPixels:
                    return width + deltaX;

                case GuidelineItemSizeMode.GrowPercent:
                    return (width * ScaleX);

                case GuidelineItemSizeMode.SizeToGuideline:
                    // Without a right guideline the element stretches to the panel's right edge.
                    double right = finalWidth;
                    IGuideline rightGuideline = GetHorizontalGuideline(GuidelinePanel.GetResolvedRightGuideline(child));
                    if (rightGuideline != null)
                        right = GetResolvedPosition(rightGuideline, true, finalWidth, finalHeight);

                    // An unbounded right edge in an unbounded panel makes the width unconstrained
                    // rather than infinity minus left.
                    if (Double.IsInfinity(right) && Double.IsInfinity(finalWidth))
                        return Double.PositiveInfinity;
                    return Math.Max(right - finalLeft, 0);

                case GuidelineItemSizeMode.GrowOppositePixels:
                    // Keeps the gap to the right edge fixed in pixels. Example: default width 400,
                    // Left 50 and width 100 leave a gap of 250. A final width of 600 and a final
                    // left of 75 then give 600 - 250 - 75 = 275.
                    var initalRight = GuidelinePanel.GetLeft(child) + width;
                    var rightDelta = _defaultSize.Width - initalRight;
                    return Math.Max(finalWidth - rightDelta - finalLeft, 0);

                case GuidelineItemSizeMode.GrowOppositePercent:
                    // Keeps the right edge at a fixed fraction of the panel width. Example: right
                    // 150 in a default of 400 is 0.375, so a final width of 600 puts the right
                    // edge at 225, and a final left of 75 leaves 150.
                    var right2 = GuidelinePanel.GetLeft(child) + width;
                    var s1 = right2 / _defaultSize.Width;
                    // final right minus final left
                    return Math.Max((finalWidth * s1) - finalLeft, 0);

                default:
                    return width;
            }
        }

        /// <summary>
        /// Vertical mirror of GetWidth, using the desired height, the vertical delta and scale, and
        /// the bottom guideline.
        /// </summary>
        private double GetHeight(UIElement child, double deltaY, double ScaleY, double finalTop, double finalHeight, double finalWidth)
        {
            double height = GuidelinePanel.GetDesiredHeight(child);
            var guidelineMode = GuidelinePanel.GetResolvedHeightSizeMode(child);
            switch (guidelineMode)
            {
                case GuidelineItemSizeMode.SizedFixed:
                    return height;

                case GuidelineItemSizeMode.GrowPixels:
                    return height + deltaY;

                case GuidelineItemSizeMode.GrowPercent:
                    return (height * ScaleY);

                case GuidelineItemSizeMode.SizeToGuideline:
                    double bottom = finalHeight;
                    IGuideline bottomGuideline = GetVerticalGuideline(GuidelinePanel.GetResolvedBottomGuideline(child));
                    if (bottomGuideline != null)
                        bottom = GetResolvedPosition(bottomGuideline, false, finalHeight, finalWidth);

                    if (Double.IsInfinity(bottom) && Double.IsInfinity(finalHeight))
                        return Double.PositiveInfinity;
                    return Math.Max(bottom - finalTop, 0);

                case GuidelineItemSizeMode.GrowOppositePixels:
                    // Keeps the gap to the bottom edge fixed. Example: default height 200, Top 20
                    // and height 50 leave a gap of 130, so a final height of 300 and a final top
                    // of 30 give 140.
                    var initialBottom = GuidelinePanel.GetTop(child) + height;
                    var bottomDelta = _defaultSize.Height - initialBottom;
                    return Math.Max(finalHeight - bottomDelta - finalTop, 0);

                case GuidelineItemSizeMode.GrowOppositePercent:
                    // Keeps the bottom edge at a fixed fraction of the panel height. Example:
                    // bottom 70 of 200 is 0.35, so a final height of 300 and a final top of 30
                    // give 75.
                    var bottom2 = GuidelinePanel.GetTop(child) + height;
                    var s2 = bottom2 / _defaultSize.Height;
                    // final bottom minus final top
                    return Math.Max((finalHeight * s2) - finalTop, 0);

                default:
                    return height;
            }
        }

        /// <summary>
        /// Public entry point. A cached position is returned whatever sizes are passed; otherwise
        /// resolution starts with an empty set of guideline ids that tracks the current dependency
        /// chain.
        /// </summary>
        public double GetResolvedPosition(IGuideline guideline, bool isHorizontal,
                                                 double totalSize, double oppositeDimensionSize)
        {
            double result = 0.0;
            if (_resolvedPositions.TryGetValue(guideline, out result))
                return result;
            return this.GetResolvedPosition(guideline, isHorizontal, totalSize, oppositeDimensionSize,
                                            new HashSet<string>());
        }

        /// <summary>
        /// Resolves one guideline in order of precedence. First comes auto-collapse onto another
        /// guideline, then RelativeTo and inside-out dependencies, then a percentage between
        /// RelativeStart and RelativeEnd, then the infinite inside-out placeholder, and finally the
        /// guideline's own formula. Every path except auto-collapse caches its result.
        /// </summary>
        private double GetResolvedPosition(IGuideline guideline, bool isHorizontal, double totalSize,
                                                 double oppositeDimensionSize, HashSet<string> recursionCheck)
        {
            double result = 0.0;
            if (_resolvedPositions.TryGetValue(guideline, out result))
            {
                return result;
            }
            // The id set holds only the guidelines on the current recursion path. Meeting one
            // again means a cycle, reported as InvalidOperationException so validation returns
            // false.
            if (recursionCheck.Contains(guideline.Id))
                throw new InvalidOperationException("Recursive guideline dependencies");
            recursionCheck.Add(guideline.Id);

            IEnumerable<IGuideline> guidelines = isHorizontal ? _horizontalGuidelines : _verticalGuidelines;
            if (!string.IsNullOrEmpty(guideline.AutoCollapseTo))
            {
                IGuideline autoCollapseGuideline = GetGuideline(guidelines, guideline.AutoCollapseTo);
                if (autoCollapseGuideline != null)
                {
                    // Collapse only happens when no visible item spans between the two guidelines;
                    // an item that is itself collapsed does not block it.
                    var validForAutoCollapse = isHorizontal ? ShouldAutoCollapseHorizontally(guideline, autoCollapseGuideline) : ShouldAutoCollapseVertically(guideline, autoCollapseGuideline);
                    if (validForAutoCollapse)
                    {
                        // This is a guideline with a Percent which is valid to collapse from.
                        // Skip layout calculation entirely by resolving solely against the guideline
                        // it is to be collapsed in favor of.
                        var collapsedPosition = GetResolvedPosition(autoCollapseGuideline, isHorizontal, totalSize, oppositeDimensionSize,
                                                   recursionCheck);
                        // The collapsed result is not stored under this guideline, so later
                        // lookups repeat the collapse check against the current items.
                        recursionCheck.Remove(guideline.Id);
                        return collapsedPosition;
                    }
                }
            }

            // Collects the ids of every guideline this one must be placed after. The result is the
            // largest position that any of them gives.
            var relativeToGuidelines = new HashSet<string>();
            if (!string.IsNullOrEmpty(guideline.RelativeTo))
            {
                IGuideline relativeTo = GetGuideline(guidelines, guideline.RelativeTo);
                if (relativeTo == null)
                    throw new InvalidOperationException(LocalizationHelpers.NotLocalized("Missing RelativeTo guideline: ") + guideline.RelativeTo);
                // Forward relative guide points should never be used in an inside-out layout
                if (!_insideOut || !this.IsForwardRelativeTo(guideline, relativeTo))
                    relativeToGuidelines.Add(guideline.RelativeTo);
            }

            // In an inside out layout, attached controls and relative to guidelines
            // are taken into consideration
            if (_insideOut)
            {
                // During inside-out, guidelines at the far side of attached items also become
                // dependencies, so a right or bottom guideline is pushed past the items it closes.
                if (isHorizontal)
                    this.FindInsideOutRelativeToWidths(guideline, relativeToGuidelines);
                else
                    this.FindInsideOutRelativeToHeights(guideline, relativeToGuidelines);
            }


            // now work off the relative to formula
            if (relativeToGuidelines.Any())
            {
                foreach (string id in relativeToGuidelines)
                {
                    IGuideline relativeTo = GetGuideline(isHorizontal ? _horizontalGuidelines : _verticalGuidelines, id);
                    if (relativeTo == null)
                        throw new InvalidOperationException(LocalizationHelpers.NotLocalized("RelativeTo guideline is not a valid guideline: ") + guideline.RelativeTo);
                    double relativeToPosition = GetResolvedPosition(relativeTo, isHorizontal, totalSize,
                                                                    oppositeDimensionSize, recursionCheck);
                    // A NaN percentage, or any inside-out pass, places the guideline by content:
                    // the relative guideline's position plus the attached item sizes plus a
                    // margin. Example: relativeTo at 50, an attached width of 80 and a StartMargin
                    // of 5 give 135.
                    if (Double.IsNaN(guideline.Percentage) || this._insideOut)
                    {
                        double sizes = isHorizontal
                                           ? this.GetAttachedWidths(guideline, relativeTo)
                                           : this.GetAttachedHeights(guideline, relativeTo);
                        // Add or substract the sizes plus the start/end margin whether position is before or after
                        // this guideline
                        double position = sizes + relativeToPosition;
                        // GetAttachedWidths and GetAttachedHeights return a negative size when the
                        // item lies on the far side, so the position moves back and the EndMargin
                        // is subtracted instead.
                        if (sizes >= 0)
                        {
                            position += guideline.StartMargin;
                        }
                        else
                        {
                            position -= guideline.EndMargin;
                        }
                        // With position 0 and no end margin, the static overload returns the
                        // computed position unchanged, apart from a zero opposite-dimension
                        // offset.
                        var resolvedPosition = GetResolvedPosition(0, position, 0, totalSize, 0, oppositeDimensionSize);
                        if (!Double.IsInfinity(resolvedPosition))
                        {
                            // Taking the maximum over all dependencies means the guideline clears
                            // every one of them, and because result starts at 0, a negative
                            // position is floored at 0.
                            result = Math.Max(result, resolvedPosition);
                        }
                        else if (Double.IsInfinity(totalSize))
                        {
                            // An unbounded dependency makes this guideline unbounded only when the
                            // panel itself is unbounded; otherwise that dependency is ignored.
                            result = Double.PositiveInfinity;
                        }
                    }
                    else
                    {
                        // With a percentage, the guideline sits that fraction of the way from the
                        // relative position to the end. Example: relativeTo at 100, no
                        // StartMargin, total 500 and 0.5 give 100 + 400 × 0.5 = 300.
                        var resolvedPosition = GetResolvedPosition(guideline.Percentage,
                            guideline.StartMargin + relativeToPosition, 0,
                            totalSize, oppositeDimensionSize, 0);
                        if (!Double.IsInfinity(resolvedPosition))
                        {
                            result = Math.Max(result, resolvedPosition);
                        }
                    }
                }
            }
            else if (!string.IsNullOrEmpty(guideline.RelativeStart) && !string.IsNullOrEmpty(guideline.RelativeEnd) &&
                     !Double.IsInfinity(guideline.Percentage) && !Double.IsNaN(guideline.Percentage))
            {
                IGuideline relativeStart = GetGuideline(isHorizontal ? _horizontalGuidelines : _verticalGuidelines,
                                                        guideline.RelativeStart);
                IGuideline relativeEnd = GetGuideline(isHorizontal ? _horizontalGuidelines : _verticalGuidelines,
                                                      guideline.RelativeEnd);
                if (relativeStart == null || relativeEnd == null)
                    throw new InvalidOperationException(LocalizationHelpers.NotLocalized("Missing RelativeStart or RelativeEnd guideline: ") + guideline.Id);
                var startPosition = GetResolvedPosition(relativeStart, isHorizontal, totalSize,
                                                        oppositeDimensionSize, recursionCheck);
                double endPosition = GetResolvedPosition(relativeEnd, isHorizontal, totalSize,
                                                         oppositeDimensionSize, recursionCheck);

                // Interpolates between two other guidelines. Example: start 100, end 300 and a
                // percentage of 0.25 give 150.
                result = (endPosition - startPosition) * guideline.Percentage + startPosition;
            }
            else if (_insideOut && guideline.Percentage != 0)
            {
                // An inside-out pass cannot place a non-zero percentage without content to
                // measure, so it marks the guideline unbounded. CalculateDesiredWidth and
                // CalculateDesiredHeight then fall back to desired sizes.
                result = Double.PositiveInfinity;
            }
            else
            {
                // The guideline's own formula at the given sizes, floored at 0 because result
                // starts at 0.
                result = Math.Max(result, guideline.GetResolvedPosition(totalSize, oppositeDimensionSize));
            }

            // Caching only here, after all dependencies resolved, keeps a partly computed value
            // from ever being read.
            _resolvedPositions.Add(guideline, result);
            recursionCheck.Remove(guideline.Id);
            return result;
        }

        /// <summary>
        /// Returns false as soon as a visible item, or an item without an element, has one of the
        /// two guidelines as its left and the other as its right in either order. Otherwise the two
        /// guidelines may merge.
        /// </summary>
        private bool ShouldAutoCollapseHorizontally(IGuideline guideline, IGuideline autoCollapseGuideline)
        {
            foreach (var indexItem in _layoutItems)
            {
                if ((indexItem.LeftGuideline == guideline.Id && indexItem.RightGuideline == autoCollapseGuideline.Id) ||
                    (indexItem.LeftGuideline == autoCollapseGuideline.Id && indexItem.RightGuideline == guideline.Id))
                {
                    if (indexItem.Element != null && indexItem.Element.Visibility == PlatformVisibility.Collapsed)
                        continue;

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Vertical counterpart, checking top and bottom pairs in either order.
        /// </summary>
        private bool ShouldAutoCollapseVertically(IGuideline guideline, IGuideline autoCollapseGuideline)
        {
            foreach (var indexItem in _layoutItems)
            {
                if ((indexItem.TopGuideline == guideline.Id && indexItem.BottomGuideline == autoCollapseGuideline.Id) ||
                    (indexItem.TopGuideline == autoCollapseGuideline.Id && indexItem.BottomGuideline == guideline.Id))
                {
                    if (indexItem.Element != null && indexItem.Element.Visibility == PlatformVisibility.Collapsed)
                        continue;

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For a guideline with a nonzero percentage, adds the left guideline of each visible item
        /// whose right edge is on this guideline. The only exception is a left guideline already
        /// tied to it by RelativeStart, RelativeEnd or AutoCollapseTo, which would create a cycle
        /// or a double dependency.
        /// </summary>
        private void FindInsideOutRelativeToWidths(IGuideline guideline,
                                                         HashSet<string> relativeToIds)
        {
            // Guidelines at percentage 0 stay anchored at the start edge and take no content
            // dependencies.
            if (guideline.Percentage == 0)
                return;

            foreach (var indexItem in _layoutItems)
            {
                if (indexItem.Element != PlatformVisual.NullVisual && indexItem.Element.Visibility == PlatformVisibility.Collapsed)
                    continue;

                if (indexItem.RightGuideline == guideline.Id && !string.IsNullOrEmpty(indexItem.LeftGuideline))
                {
                    IGuideline leftGuideline = GetHorizontalGuideline(indexItem.LeftGuideline);
                    if (leftGuideline != null && leftGuideline.RelativeEnd != guideline.Id &&
                        leftGuideline.RelativeStart != guideline.Id &&
                        leftGuideline.AutoCollapseTo != guideline.Id)
                    {
                        relativeToIds.Add(indexItem.LeftGuideline);
                    }
                }
            }
        }

        /// <summary>
        /// Vertical counterpart: each visible item ending at this guideline contributes its top
        /// guideline as a dependency.
        /// </summary>
        private void FindInsideOutRelativeToHeights(IGuideline guideline,
                                                         HashSet<string> relativeToIds)
        {
            if (guideline.Percentage == 0)
                return;

            foreach (var indexItem in _layoutItems)
            {
                if (indexItem.Element != PlatformVisual.NullVisual && indexItem.Element.Visibility == PlatformVisibility.Collapsed)
                    continue;

                if (indexItem.BottomGuideline == guideline.Id && !string.IsNullOrEmpty(indexItem.TopGuideline))
                {
                    IGuideline topGuideline = GetVerticalGuideline(indexItem.TopGuideline);
                    if (topGuideline != null && topGuideline.RelativeEnd != guideline.Id &&
                       topGuideline.RelativeStart != guideline.Id && topGuideline.AutoCollapseTo != guideline.Id)
                    {
                        relativeToIds.Add(indexItem.TopGuideline);
                    }
                }
            }
        }

        /// <summary>
        /// True when some item spans from this guideline to its RelativeTo guideline, meaning the
        /// relative guideline lies ahead of it. Left/right and top/bottom pairs are both checked,
        /// whatever the orientation of the guidelines.
        /// </summary>
        private bool IsForwardRelativeTo(IGuideline guideline, IGuideline relativeTo)
        {
            foreach (var attachedItem in _layoutItems)
            {
                if ((attachedItem.LeftGuideline == guideline.Id && attachedItem.RightGuideline == relativeTo.Id) ||
                    (attachedItem.TopGuideline == guideline.Id && attachedItem.BottomGuideline == relativeTo.Id))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the widest desired width among items that touch both guidelines. The value is
        /// negated when any such item starts at this guideline, which means it lies between this
        /// guideline and relativeTo. Example: items 80 and 60 wide, one of them with its left edge
        /// on this guideline, give -80.
        /// </summary>
        private double GetAttachedWidths(IGuideline guideline, IGuideline relativeTo)
        {
            double width = 0;
            var startsFromRelativeTo = false;
            foreach (var item in this._layoutItems)
            {
                if (item.LeftGuideline == guideline.Id || item.RightGuideline == guideline.Id)
                {
                    if (item.LeftGuideline == relativeTo.Id || item.RightGuideline == relativeTo.Id)
                    {
                        if (item.LeftGuideline == guideline.Id)
                        {
                            startsFromRelativeTo = true;
                        }
                        // Content-based placement needs a finite width; NaN or infinity aborts the
                        // pass, so the measure fails or validation returns false.
                        if (Double.IsNaN(item.DesiredSize.Width) || Double.IsInfinity(item.DesiredSize.Width))
                            throw new InvalidOperationException("Desired width must be a valid number when auto sizing");

                        // If left is PositionCenterOnGuideline, we need to radjust the desired size
                        if (item.LeftPositionMode == GuidelineItemPositionMode.PositionCenterOnGuideline)
                            width = Math.Max(width, item.DesiredSize.Width / 2);
                        else
                            width = Math.Max(width, item.DesiredSize.Width);
                    }
                }
            }
            if (startsFromRelativeTo)
                width = -width;

            return width;
        }

        /// <summary>
        /// Vertical counterpart of GetAttachedWidths: the tallest attached item, negated when any
        /// matching item's top is on this guideline.
        /// </summary>
        private double GetAttachedHeights(IGuideline guideline, IGuideline relativeTo)
        {
            double height = 0;
            var startsFromRelativeTo = false;
            foreach (var item in this._layoutItems)
            {
                if (item.TopGuideline == guideline.Id || item.BottomGuideline == guideline.Id)
                {
                    if (item.TopGuideline == relativeTo.Id || item.BottomGuideline == relativeTo.Id)
                    {
                        if (item.TopGuideline == guideline.Id)
                        {
                            startsFromRelativeTo = true;
                        }
                        // A NaN or infinite desired height aborts the pass in the same way.
                        if (Double.IsNaN(item.DesiredSize.Height) || Double.IsInfinity(item.DesiredSize.Height))
                            throw new InvalidOperationException("Desired height must be a valid number when auto sizing");

                        // If top is PositionCenterOnGuideline, we need to radjust the desired size
                        if (item.TopPositionMode == GuidelineItemPositionMode.PositionCenterOnGuideline)
                            height = Math.Max(height, item.DesiredSize.Height / 2);
                        else
                            height = Math.Max(height, item.DesiredSize.Height);
                    }
                }
            }
            if (startsFromRelativeTo)
                height = -height;

            return height;
        }

        #endregion Static Utility Methods

        #endregion Public Methods
    }
}
