using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Panel that sizes and places its children from named guidelines and per-child attached
    /// properties, with values falling back to linked RenderData; any attached property change on a
    /// child invalidates this panel's measure and arrange.
    /// </summary>
    public class GuidelinePanel : Panel
    {
        public GuidelinePanel()
            : base()
        {
        }

        /// <summary>
        /// Identifies the the <see cref="DefaultWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultWidthProperty = DependencyProperty.Register(
            "DefaultWidth",
            typeof(double),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(Double.NaN));

        /// <summary>
        /// Width to be used if the infinite space is passed in.
        /// Default is NaN (no-op).
        /// </summary>
        public double DefaultWidth
        {
            // NaN means no override; MeasureOverride only uses the defaults when both DefaultWidth
            // and DefaultHeight are set to non-NaN values.
            get { return (double)GetValue(DefaultWidthProperty); }
            set { SetValue(DefaultWidthProperty, value); }
        }

        /// <summary>
        /// Identifies the the <see cref="DefaultHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultHeightProperty = DependencyProperty.Register(
            "DefaultHeight",
            typeof(double),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(Double.NaN));

        /// <summary>
        /// Height to be used if the infinite space is passed in.
        /// Default is NaN (no-op).
        /// </summary>
        public double DefaultHeight
        {
            get { return (double)GetValue(DefaultHeightProperty); }
            set { SetValue(DefaultHeightProperty, value); }
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Left position.
        /// </summary>
        public static readonly DependencyProperty LeftProperty =
            DependencyProperty.RegisterAttached(
            "Left",
            typeof(double),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    Double.NaN,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="LeftProperty"/>.
        /// </summary>
        public static void SetLeft(DependencyObject canvasChild, Double left)
        {
            canvasChild.SetValue(LeftProperty, left);
        }

        /// <summary>
        /// Reads the attached property <see cref="LeftProperty"/>.
        /// </summary>
        public static double GetLeft(DependencyObject canvasChild)
        {
            // The property is registered as double, so this cast only yields null if the value is
            // of another type; the default stored value is NaN, not 0, so an unset Left reads as
            // NaN.
            Double? left = canvasChild.GetValue(LeftProperty) as Double?;
            if (left != null)
                return (double)left;
            return 0;
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Top position.
        /// </summary>
        public static readonly DependencyProperty TopProperty =
            DependencyProperty.RegisterAttached(
            "Top",
            typeof(double),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    Double.NaN,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="TopProperty"/>.
        /// </summary>
        public static void SetTop(DependencyObject canvasChild, Double top)
        {
            canvasChild.SetValue(TopProperty, top);
        }

        /// <summary>
        /// Reads the attached property <see cref="TopProperty"/>.
        /// </summary>
        public static double GetTop(DependencyObject canvasChild)
        {
            // As with Left, an unset Top reads as NaN rather than 0, because the registered
            // default is NaN and the null branch is not reached for a double value.
            Double? top = canvasChild.GetValue(TopProperty) as Double?;
            if (top != null)
                return (double)top;
            return 0;
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Guideline-Item Desired Width.
        /// </summary>
        public static readonly DependencyProperty DesiredWidthProperty =
            DependencyProperty.RegisterAttached(
            "DesiredWidth",
            typeof(double),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    Double.NaN,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="DesiredWidthProperty"/>.
        /// </summary>
        public static void SetDesiredWidth(DependencyObject canvasChild, Double width)
        {
            canvasChild.SetValue(DesiredWidthProperty, width);
        }

        /// <summary>
        /// Reads the attached property <see cref="DesiredWidthProperty"/>.
        /// </summary>
        public static double GetDesiredWidth(DependencyObject canvasChild)
        {
            // Resolution order: an explicit non-NaN DesiredWidth wins, then the layout source's
            // desired width, then the stored value (which is NaN at this point), so the element's
            // own Width is reached only when GetValue returns something other than a double.
            Double? width = canvasChild.GetValue(DesiredWidthProperty) as Double?;
            if (width != null && !Double.IsNaN((double)width))
                return (double)width;

            // If we have a layout source, we use that as the measured size.
            RenderData layoutSource = GetLayoutSourceData(canvasChild);
            // Checked after the explicit value so a locally set width overrides the linked layout
            // data.
            if (layoutSource != null)
                return layoutSource.DesiredSize.Width;

            // Reached with NaN when no layout source exists, so callers must treat NaN as "no
            // desired width".
            if (width != null)
                return (double)width;

            // If the element doesn't have a desired size, we fall back to the actual size.
            return ((FrameworkElement)canvasChild).Width;
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Guideline-Item Desired Height.
        /// </summary>
        public static readonly DependencyProperty DesiredHeightProperty =
            DependencyProperty.RegisterAttached(
            "DesiredHeight",
            typeof(double),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    Double.NaN,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="DesiredHeightProperty"/>.
        /// </summary>
        public static void SetDesiredHeight(DependencyObject canvasChild, Double height)
        {
            canvasChild.SetValue(DesiredHeightProperty, height);
        }

        /// <summary>
        /// Reads the attached property <see cref="DesiredHeightProperty"/>.
        /// </summary>
        public static double GetDesiredHeight(DependencyObject canvasChild)
        {
            // Same resolution order as GetDesiredWidth: explicit non-NaN value, then layout
            // source, then the stored NaN.
            Double? height = canvasChild.GetValue(DesiredHeightProperty) as Double?;
            if (height != null && !Double.IsNaN((double)height))
                return (double)height;

            // If we have a layout source, we use that as the measured size.
            RenderData layoutSource = GetLayoutSourceData(canvasChild);
            // The layout source is consulted only when no explicit non-NaN height is set.
            if (layoutSource != null)
                return layoutSource.DesiredSize.Height;

            if (height != null)
                return (double)height;

            // If the element doesn't have a desired size, we fall back to the actual size.
            return ((FrameworkElement)canvasChild).Height;
        }
        /// <summary>
        /// Identifies the dependency property used to specify the Guideline-Item Width Size Mode.
        /// </summary>
        public static readonly DependencyProperty WidthSizeModeProperty =
            DependencyProperty.RegisterAttached(
            "WidthSizeMode",
            typeof(GuidelineItemSizeMode),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    GuidelineItemSizeMode.SizedFixed,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="WidthSizeModeProperty"/>.
        /// </summary>
        public static void SetWidthSizeMode(DependencyObject canvasChild, GuidelineItemSizeMode mode)
        {
            canvasChild.SetValue(WidthSizeModeProperty, mode);
        }

        /// <summary>
        /// Reads the attached property <see cref="WidthSizeModeProperty"/>.
        /// </summary>
        public static GuidelineItemSizeMode GetWidthSizeMode(DependencyObject canvasChild)
        {
            GuidelineItemSizeMode? mode = canvasChild.GetValue(WidthSizeModeProperty) as GuidelineItemSizeMode?;
            if (mode != null)
                return (GuidelineItemSizeMode)mode;
            return GuidelineItemSizeMode.SizedFixed;
        }

        /// <summary>
        /// Get WidthSizeMode property if explicitly set or from RenderData if set.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static GuidelineItemSizeMode GetResolvedWidthSizeMode(DependencyObject child)
        {
            // ReadLocalValue is used instead of GetValue so that only an explicitly set mode
            // overrides the layout source; the registered default SizedFixed would otherwise
            // always mask RenderData.
            object localValue = child.ReadLocalValue(WidthSizeModeProperty);
            if (localValue != DependencyProperty.UnsetValue)
                return (GuidelineItemSizeMode)localValue;

            RenderData layoutSource = GetLayoutSourceData(child);
            // With no local value and no layout source, this falls through to the registered
            // default via GetWidthSizeMode.
            if (layoutSource != null)
                return layoutSource.WidthSizeMode;

            return GetWidthSizeMode(child);
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Guideline-Item Height Size Mode.
        /// </summary>
        public static readonly DependencyProperty HeightSizeModeProperty =
            DependencyProperty.RegisterAttached(
            "HeightSizeMode",
            typeof(GuidelineItemSizeMode),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    GuidelineItemSizeMode.SizedFixed,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="HeightSizeModeProperty"/>.
        /// </summary>
        public static void SetHeightSizeMode(DependencyObject canvasChild, GuidelineItemSizeMode mode)
        {
            canvasChild.SetValue(HeightSizeModeProperty, mode);
        }

        /// <summary>
        /// Reads the attached property <see cref="HeightSizeModeProperty"/>.
        /// </summary>
        public static GuidelineItemSizeMode GetHeightSizeMode(DependencyObject canvasChild)
        {
            GuidelineItemSizeMode? mode = canvasChild.GetValue(HeightSizeModeProperty) as GuidelineItemSizeMode?;
            if (mode != null)
                return (GuidelineItemSizeMode)mode;
            return GuidelineItemSizeMode.SizedFixed;
        }

        /// <summary>
        /// Get the Height Size Mode property if explicitly set or from RenderData if set.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static GuidelineItemSizeMode GetResolvedHeightSizeMode(DependencyObject child)
        {
            // Local value first, then layout source, then the registered default, matching the
            // width resolution.
            object localValue = child.ReadLocalValue(HeightSizeModeProperty);
            if (localValue != DependencyProperty.UnsetValue)
                return (GuidelineItemSizeMode)localValue;

            RenderData layoutSource = GetLayoutSourceData(child);
            if (layoutSource != null)
                return layoutSource.HeightSizeMode;

            return GetHeightSizeMode(child);
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Guideline-Item Left Position Mode.
        /// </summary>
        public static readonly DependencyProperty LeftPositionModeProperty =
            DependencyProperty.RegisterAttached(
            "LeftPositionMode",
            typeof(GuidelineItemPositionMode),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    GuidelineItemPositionMode.PositionNormal,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="LeftPositionModeProperty"/>.
        /// </summary>
        public static void SetLeftPositionMode(DependencyObject canvasChild, GuidelineItemPositionMode mode)
        {
            canvasChild.SetValue(LeftPositionModeProperty, mode);
        }

        /// <summary>
        /// Reads the attached property <see cref="LeftPositionModeProperty"/>.
        /// </summary>
        public static GuidelineItemPositionMode GetLeftPositionMode(DependencyObject canvasChild)
        {
            GuidelineItemPositionMode? mode = canvasChild.GetValue(LeftPositionModeProperty) as GuidelineItemPositionMode?;
            if (mode != null)
                return (GuidelineItemPositionMode)mode;
            return GuidelineItemPositionMode.PositionNormal;
        }

        /// <summary>
        /// Get the Left Position Mode property if explicitly set or from RenderData if set.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static GuidelineItemPositionMode GetResolvedLeftPositionMode(DependencyObject child)
        {
            // Only an explicitly set local value overrides the layout source's LeftPositionMode; a
            // styled or inherited value does not.
            object localValue = child.ReadLocalValue(LeftPositionModeProperty);
            if (localValue != DependencyProperty.UnsetValue)
                return (GuidelineItemPositionMode)localValue;

            RenderData layoutSource = GetLayoutSourceData(child);
            if (layoutSource != null)
                return layoutSource.LeftPositionMode;

            return GetLeftPositionMode(child);
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Guideline-Item Top Position Mode.
        /// </summary>
        public static readonly DependencyProperty TopPositionModeProperty =
            DependencyProperty.RegisterAttached(
            "TopPositionMode",
            typeof(GuidelineItemPositionMode),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    GuidelineItemPositionMode.PositionNormal,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="TopPositionModeProperty"/>.
        /// </summary>
        public static void SetTopPositionMode(DependencyObject canvasChild, GuidelineItemPositionMode mode)
        {
            canvasChild.SetValue(TopPositionModeProperty, mode);
        }

        /// <summary>
        /// Reads the attached property <see cref="TopPositionModeProperty"/>.
        /// </summary>
        public static GuidelineItemPositionMode GetTopPositionMode(DependencyObject canvasChild)
        {
            GuidelineItemPositionMode? mode = canvasChild.GetValue(TopPositionModeProperty) as GuidelineItemPositionMode?;
            if (mode != null)
                return (GuidelineItemPositionMode)mode;
            return GuidelineItemPositionMode.PositionNormal;
        }

        /// <summary>
        /// Get the Top Position Mode property if explicitly set or from RenderData if set.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static GuidelineItemPositionMode GetResolvedTopPositionMode(DependencyObject child)
        {
            // Same precedence as the other resolved getters: local value, then RenderData, then
            // PositionNormal.
            object localValue = child.ReadLocalValue(TopPositionModeProperty);
            if (localValue != DependencyProperty.UnsetValue)
                return (GuidelineItemPositionMode)localValue;

            RenderData layoutSource = GetLayoutSourceData(child);
            if (layoutSource != null)
                return layoutSource.TopPositionMode;

            return GetTopPositionMode(child);
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Left Guideline.
        /// </summary>
        public static readonly DependencyProperty LeftGuidelineProperty =
            DependencyProperty.RegisterAttached(
            "LeftGuideline",
            typeof(string),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    String.Empty,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="LeftGuidelineProperty"/>.
        /// </summary>
        public static void SetLeftGuideline(DependencyObject canvasChild, string guideline)
        {
            canvasChild.SetValue(LeftGuidelineProperty, guideline);
        }

        /// <summary>
        /// Reads the attached property <see cref="LeftGuidelineProperty"/>.
        /// </summary>
        public static string GetLeftGuideline(DependencyObject canvasChild)
        {
            string guideline = canvasChild.GetValue(LeftGuidelineProperty) as string;
            if (guideline != null)
                return guideline;
            return String.Empty;
        }

        /// <summary>
        /// Get the Left Guideline property if explicitly set or from RenderData if set.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static string GetResolvedLeftGuideline(DependencyObject child)
        {
            // A locally set null string is returned as null here, unlike GetLeftGuideline which
            // maps null to an empty string.
            object localValue = child.ReadLocalValue(LeftGuidelineProperty);
            if (localValue != DependencyProperty.UnsetValue)
                return (string)localValue;

            // Without a local value the layout source's guideline is returned as is, which may be
            // null.
            RenderData layoutSource = GetLayoutSourceData(child);
            if (layoutSource != null)
                return layoutSource.LeftGuideline;

            return GetLeftGuideline(child);
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Top Guideline.
        /// </summary>
        public static readonly DependencyProperty TopGuidelineProperty =
            DependencyProperty.RegisterAttached(
            "TopGuideline",
            typeof(string),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    String.Empty,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="TopGuidelineProperty"/>.
        /// </summary>
        public static void SetTopGuideline(DependencyObject canvasChild, string guideline)
        {
            canvasChild.SetValue(TopGuidelineProperty, guideline);
        }

        /// <summary>
        /// Reads the attached property <see cref="TopGuidelineProperty"/>.
        /// </summary>
        public static string GetTopGuideline(DependencyObject canvasChild)
        {
            string guideline = canvasChild.GetValue(TopGuidelineProperty) as string;
            if (guideline != null)
                return guideline;
            return String.Empty;
        }

        /// <summary>
        /// Get the Top Guideline property if explicitly set or from RenderData if set.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static string GetResolvedTopGuideline(DependencyObject child)
        {
            // Local value, then layout source, then the empty-string default; the first two paths
            // can return null.
            object localValue = child.ReadLocalValue(TopGuidelineProperty);
            if (localValue != DependencyProperty.UnsetValue)
                return (string)localValue;

            RenderData layoutSource = GetLayoutSourceData(child);
            if (layoutSource != null)
                return layoutSource.TopGuideline;

            return GetTopGuideline(child);
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Right Guideline.
        /// </summary>
        public static readonly DependencyProperty RightGuidelineProperty =
            DependencyProperty.RegisterAttached(
            "RightGuideline",
            typeof(string),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    String.Empty,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="RightGuidelineProperty"/>.
        /// </summary>
        public static void SetRightGuideline(DependencyObject canvasChild, string guideline)
        {
            canvasChild.SetValue(RightGuidelineProperty, guideline);
        }

        /// <summary>
        /// Reads the attached property <see cref="RightGuidelineProperty"/>.
        /// </summary>
        public static string GetRightGuideline(DependencyObject canvasChild)
        {
            string guideline = canvasChild.GetValue(RightGuidelineProperty) as string;
            if (guideline != null)
                return guideline;
            return String.Empty;
        }

        /// <summary>
        /// Get the Right Guideline property if explicitly set or from RenderData if set.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static string GetResolvedRightGuideline(DependencyObject child)
        {
            // Precedence matches the other guidelines: local value, then RenderData, then an empty
            // string.
            object localValue = child.ReadLocalValue(RightGuidelineProperty);
            if (localValue != DependencyProperty.UnsetValue)
                return (string)localValue;

            RenderData layoutSource = GetLayoutSourceData(child);
            if (layoutSource != null)
                return layoutSource.RightGuideline;

            return GetRightGuideline(child);
        }

        /// <summary>
        /// Identifies the dependency property used to specify the Bottom Guideline.
        /// </summary>
        public static readonly DependencyProperty BottomGuidelineProperty =
            DependencyProperty.RegisterAttached(
            "BottomGuideline",
            typeof(string),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    String.Empty,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="BottomGuidelineProperty"/>.
        /// </summary>
        public static void SetBottomGuideline(DependencyObject canvasChild, string guideline)
        {
            canvasChild.SetValue(BottomGuidelineProperty, guideline);
        }

        /// <summary>
        /// Reads the attached property <see cref="BottomGuidelineProperty"/>.
        /// </summary>
        public static string GetBottomGuideline(DependencyObject canvasChild)
        {
            string guideline = canvasChild.GetValue(BottomGuidelineProperty) as string;
            if (guideline != null)
                return guideline;
            return String.Empty;
        }

        /// <summary>
        /// Get the Bottom Guideline property if explicitly set or from RenderData if set.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static string GetResolvedBottomGuideline(DependencyObject child)
        {
            // The local value and the RenderData value are returned unchanged, so null is possible
            // on both paths.
            object localValue = child.ReadLocalValue(BottomGuidelineProperty);
            if (localValue != DependencyProperty.UnsetValue)
                return (string)localValue;

            RenderData layoutSource = GetLayoutSourceData(child);
            if (layoutSource != null)
                return layoutSource.BottomGuideline;

            return GetBottomGuideline(child);
        }
        /// <summary>
        /// Identifies the dependency property used to specify the Layout Source.
        /// </summary>
        public static readonly DependencyProperty LayoutSourceProperty =
            DependencyProperty.RegisterAttached(
            "LayoutSource",
            typeof(object),
            typeof(GuidelinePanel),
            new FrameworkPropertyMetadata(
                    null,
                    new PropertyChangedCallback(HandleChildLayoutChanged)));

        /// <summary>
        /// Writes the attached property <see cref="LayoutSourceProperty"/>.
        /// </summary>
        public static void SetLayoutSource(DependencyObject child, object source)
        {
            // Accepts either a single RenderData or a RenderDataCollection; GetLayoutSourceData
            // handles both, and any other type resolves to no layout source.
            child.SetValue(LayoutSourceProperty, source);
        }

        /// <summary>
        /// Reads the attached property <see cref="LayoutSourceProperty"/>.
        /// </summary>
        public static object GetLayoutSource(DependencyObject child)
        {
            return child.GetValue(LayoutSourceProperty);
        }

        /// <summary>
        /// Get the Layout Source property. If a collection, returns the first non-null instance.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static RenderData GetLayoutSourceData(DependencyObject child)
        {
            // A collection source yields its first non-null entry, or null if it is empty or all
            // null; a non-RenderData object also yields null.
            object layoutSource = GetLayoutSource(child);
            RenderDataCollection layoutSourceCollection = layoutSource as RenderDataCollection;
            if (layoutSourceCollection != null)
            {
                return layoutSourceCollection.FirstOrDefault((RenderData d) => d != null);
            }
            return layoutSource as RenderData;
        }

        /// <summary>
        /// Shared change callback for every attached property; it only reaches a GuidelinePanel
        /// that is the direct visual parent, so changes on a child before it is parented cause no
        /// relayout here.
        /// </summary>
        private static void HandleChildLayoutChanged(DependencyObject canvasChild, DependencyPropertyChangedEventArgs e)
        {
            if (canvasChild != null)
            {
                GuidelinePanel canvas = VisualTreeHelper.GetParent(canvasChild) as GuidelinePanel;
                if (canvas != null)
                {
                    // Both are invalidated because a changed size mode or guideline can move a
                    // child without changing the panel's desired size.
                    canvas.InvalidateMeasure();
                    canvas.InvalidateArrange();
                }
            }
        }

        /// <summary>
        /// Measurement computes [x, y] coordinates.
        /// </summary>
        /// <param name="availableSize">Available space allocated to this panel.</param>
        /// <returns>The desired size for the panel.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // The defaults replace the available size only when both are set; setting just one has
            // no effect.
            bool hasDefaultOverride = false;
            Size pendingSize = availableSize;
            if (!Double.IsNaN(DefaultWidth) && !Double.IsNaN(DefaultHeight))
            {
                hasDefaultOverride = true;
                pendingSize = new Size(DefaultWidth, DefaultHeight);
            }

            // The layout is measured against the real available size even when defaults apply; the
            // flag passed to MeasureAll is false when the defaults are in use.
            Size actualSize = GuidelineLayout.BeginLayout(
                InternalChildren,
                GuidelineCollection.GetHorizontalGuidelines(this),
                GuidelineCollection.GetVerticalGuidelines(this),
                availableSize,
                DesiredSize).MeasureAll(!hasDefaultOverride);

            // Defaults never exceed the available space; for example DefaultWidth 500 with 300
            // available gives 300.
            if (availableSize.Width < pendingSize.Width)
                pendingSize.Width = availableSize.Width;
            if (availableSize.Height < pendingSize.Height)
                pendingSize.Height = availableSize.Height;

            // Without defaults, the panel shrinks to the content size where it is smaller than the
            // available space, so infinite space becomes a finite desired size; for example
            // content 200 wide with infinite width available gives 200.
            if (!hasDefaultOverride)
            {
                // This happens in the infinite space scenario.
                if (actualSize.Width < availableSize.Width)
                    pendingSize.Width = actualSize.Width;
                // This happens in the infinite space scenario.
                if (actualSize.Height < availableSize.Height)
                    pendingSize.Height = actualSize.Height;
            }
            // With defaults set and infinite space available, this returns the defaults unchanged.
            return pendingSize;
        }

        private IEnumerable<RenderData> _renderData;

        public IEnumerable<RenderData> RenderData
        {
            get
            {
                // Never returns null, so the arrange pass can enumerate without a check.
                return _renderData ?? Enumerable.Empty<RenderData>();
            }
            set
            {
                _renderData = value;
            }
        }

        /// <summary>
        /// Arrangement places the item in its computed position, using its desired size.
        /// </summary>
        /// <param name="finalSize">The final area allocated to this panel.</param>
        /// <returns>The actual size used.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Arrange, unlike measure, also passes the RenderData set on the panel, and uses the
            // last DesiredSize from measure.
            GuidelineLayout.BeginLayout(
                RenderData,
                InternalChildren,
                GuidelineCollection.GetHorizontalGuidelines(this),
                GuidelineCollection.GetVerticalGuidelines(this),
                finalSize,
                DesiredSize).ArrangeAll();

            // The panel always claims the full final size regardless of where children are placed.
            return finalSize;
        }
    }
}
