using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// One base of a <see cref="RelativePanel"/>.
    /// </summary>
    public abstract class RelativeHostPanel : RelativePanel
    {
        #region Attached Properties

        /// <summary>
        /// Identifies the
        /// <see cref="GetMaximumStackSize(UIElement)"/>
        /// attached property.
        /// </summary>
        public static readonly DependencyProperty MaximumStackSizeProperty =
            DependencyProperty.RegisterAttached("MaximumStackSize", typeof(double), typeof(RelativeHostPanel),
                new PropertyMetadata(double.NaN, OnAttachedLayoutInformationChanged),
                DependencyPropertyCallbacks.IsNotNegativeOrInfinite<double>);

        /// <summary>
        /// Identifies the
        /// <see cref="GetNearOverhang(UIElement)"/>
        /// attached property.
        /// </summary>
        public static readonly DependencyProperty NearOverhangProperty =
            DependencyProperty.RegisterAttached("NearOverhang", typeof(double), typeof(RelativeHostPanel),
                new PropertyMetadata(0.0, OnAttachedLayoutInformationChanged),
                DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>);

        /// <summary>
        /// Identifies the
        /// <see cref="GetFarOverhang(UIElement)"/>
        /// attached property.
        /// </summary>
        public static readonly DependencyProperty FarOverhangProperty =
            DependencyProperty.RegisterAttached("FarOverhang", typeof(double), typeof(RelativeHostPanel),
                new PropertyMetadata(0.0, OnAttachedLayoutInformationChanged),
                DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>);

        /// <summary>
        /// Identifies the
        /// <see cref="GetLayoutWhenHidden(UIElement)"/>
        /// attached property.
        /// </summary>
        public static readonly DependencyProperty LayoutWhenHiddenProperty =
            DependencyProperty.RegisterAttached("LayoutWhenHidden", typeof(bool), typeof(RelativeHostPanel),
                new PropertyMetadata(false, OnAttachedLayoutInformationChanged));

        #endregion

        #region Attached Properties Implementation

        /// <summary>
        /// Minimum size used when laying out a child. A nested RelativePanel reports its measured
        /// DesiredSize, so its own children's minimums carry up the tree. Any other element reports
        /// only its MinWidth and MinHeight, which default to 0 when unset.
        /// </summary>
        internal static Size GetMinimumSize(UIElement child)
        {
            // The check is on the runtime type, so a RelativeHostPanel child also takes this
            // branch. DesiredSize is only meaningful after that child has been measured in the
            // current pass.
            if (child is RelativePanel)
            {
                return child.DesiredSize;
            }
            // GetValue returns object; AssertType checks that the boxed value is a double before
            // it is used.
            var minWidth = child.GetValue(MinWidthProperty).AssertType<double>();
            var minHeight = child.GetValue(MinHeightProperty).AssertType<double>();
            return new Size(minWidth, minHeight);
        }

        /// <summary>
        /// Shared change callback for all four attached properties. The properties are attached, so
        /// the object that raised the change is the child, not the panel. The parent has to be
        /// found before anything can be redone.
        /// </summary>
        private static void OnAttachedLayoutInformationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement child;
            RelativeHostPanel parent;
            // Ignore the change unless d is a UIElement hosted by a RelativeHostPanel. Values set
            // on a detached element, or on one inside another kind of panel, stay stored but cause
            // no layout work here.
            if (!GetPanelChild(d, out child, out parent)) return;
            // Log before the reset so the log entry is written ahead of any layout it leads to.
            parent.LogPropertyChange(child, e);
            // A cached layout would still reflect the old value, so the whole layout state is
            // dropped rather than only re-measuring the one child.
            parent.ResetLayoutState();
        }

        #endregion

        #region Attached Property Accessors

        /// <summary>
        /// Maximum pixels to stack a <see cref="RelativePanel"/> in the orientation of the stack.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to get <see cref="MaximumStackSizeProperty"/> from.</param>
        /// <returns>Maximum pixels to stack a <see cref="RelativePanel"/> in the orientation of the stack.</returns>
        public static double GetMaximumStackSize(UIElement element)
        {
            // Fails fast on a null element instead of letting GetValue throw a
            // NullReferenceException. The same guard is used by every accessor below.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Unset returns NaN, the registered default. Callers have to treat NaN as "no
            // maximum"; comparing against NaN is always false.
            return (double)element.GetValue(MaximumStackSizeProperty);
        }

        /// <summary>
        /// Sets the maximum stack size of the provided element.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to set <see cref="MaximumStackSizeProperty"/> on.</param>
        /// <param name="value">The maximum pixels to stack a <see cref="RelativePanel"/> 
        /// in the orientation of the stack.</param>
        public static void SetMaximumStackSize(UIElement element, double value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // The validate callback rejects negative and infinite values, so SetValue throws
            // ArgumentException for them. NaN is left open because it is the default.
            element.SetValue(MaximumStackSizeProperty, value);
        }

        /// <summary>
        /// Gets the 'OverHang' height below/width right <see cref="RelativePanel"/> should be (above/left for right/bottom base.)
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to get <see cref="NearOverhangProperty"/> from.</param>
        public static double GetNearOverhang(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (double)element.GetValue(NearOverhangProperty);
        }

        /// <summary>
        /// Sets the height below/width right the provided element should be (above/left for right/bottom base.)
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to set <see cref="NearOverhangProperty"/> on.</param>
        /// <param name="value">The 'OverHang' height below/width right <see cref="RelativePanel"/> should be (above/left for right/bottom base.)</param>
        public static void SetNearOverhang(UIElement element, double value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Negative values and values the IsNotNegativeOrSpecialValue check treats as special
            // are rejected at SetValue. The default is 0, meaning no overhang.
            element.SetValue(NearOverhangProperty, value);
        }

        /// <summary>
        /// Gets the 'OverHang' height above/width left <see cref="RelativePanel"/> should be (below/right for right/bottom base.)
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to get <see cref="FarOverhangProperty"/> from.</param>
        public static double GetFarOverhang(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (double)element.GetValue(FarOverhangProperty);
        }

        /// <summary>
        /// Sets the height above/width left the provided element should be (below/right for right/bottom base.)
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to set <see cref="FarOverhangProperty"/> on.</param>
        /// <param name="value">The 'OverHang' height above/width left <see cref="RelativePanel"/> should be (below/right for right/bottom base.)</param>
        public static void SetFarOverhang(UIElement element, double value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Has the same validation and the same 0 default as NearOverhang. Near and far swap
            // sides for a right or bottom base.
            element.SetValue(FarOverhangProperty, value);
        }

        /// <summary>
        /// Gets whether or not the provided element's layout box should be layed out 
        /// even when the element is hidden.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to get <see cref="LayoutWhenHiddenProperty"/> from.</param>
        /// <returns><c>true</c> when panel should layout element even when the element is hidden, otherwise <c>false</c>.</returns>
        public static bool GetLayoutWhenHidden(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (bool)element.GetValue(LayoutWhenHiddenProperty);
        }

        /// <summary>
        /// Sets the whether the <see cref="RelativePanel"/> should layout the provided element when it is hidden.
        /// </summary>
        /// <param name="element"><see cref="UIElement"/> to set <see cref="LayoutWhenHiddenProperty"/> on.</param>
        /// <param name="value"><c>true</c> when panel should layout element even when the element is hidden, otherwise <c>false</c>.</param>
        public static void SetLayoutWhenHidden(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            // Has no validate callback, since any bool is valid. A change still goes through the
            // shared callback and resets the parent's layout.
            element.SetValue(LayoutWhenHiddenProperty, value);
        }

        #endregion
    }
}
