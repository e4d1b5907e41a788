using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides the ability to define the position of an NationalInstruments.Controls.Primitives.ContentRegion
    /// relative to an NationalInstruments.Controls.ArrayEditor primitive.
    /// </summary>
    public sealed class ContentRegion : HostedRegion
    {
        /// <summary>
        /// All eight attached properties are registered in the type constructor, ahead of the first
        /// read of any field below.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static ContentRegion()
        {
            // Each ContentRegion attached property is typed object with a null default, so an
            // unset element reads back as null.
            RelativeWidthProperty
                 = DependencyProperty.RegisterAttached("RelativeWidth", typeof(object), typeof(ContentRegion), new PropertyMetadata(null));

            RelativeHeightProperty
                = DependencyProperty.RegisterAttached("RelativeHeight", typeof(object), typeof(ContentRegion), new PropertyMetadata(null));

            // Top, left, right and bottom are four separate properties; nothing here stops
            // opposing sides from being set together, and resolving them is left to the layout
            // code.
            RelativeTopPositionProperty
                = DependencyProperty.RegisterAttached("RelativeTopPosition", typeof(object), typeof(ContentRegion), new PropertyMetadata(null));

            RelativeLeftPositionProperty
                = DependencyProperty.RegisterAttached("RelativeLeftPosition", typeof(object), typeof(ContentRegion), new PropertyMetadata(null));

            RelativeRightPositionProperty
                = DependencyProperty.RegisterAttached("RelativeRightPosition", typeof(object), typeof(ContentRegion), new PropertyMetadata(null));

            RelativeBottomPositionProperty
                = DependencyProperty.RegisterAttached("RelativeBottomPosition", typeof(object), typeof(ContentRegion), new PropertyMetadata(null));

            // The two center properties are stored independently of width and height; no value is
            // derived from the others here.
            RelativeWidthCenterProperty
                = DependencyProperty.RegisterAttached("RelativeWidthCenter", typeof(object), typeof(ContentRegion), new PropertyMetadata(null));

            RelativeHeightCenterProperty
                = DependencyProperty.RegisterAttached("RelativeHeightCenter", typeof(object), typeof(ContentRegion), new PropertyMetadata(null));
        }

        /// <summary>
        /// Identifies the RelativeWidth dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeWidthProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.ContentRegion.
        /// RelativeWidth attached property for a specified System.Windows.FrameworkElement.
        /// </summary>
        public static object GetRelativeWidth(UIElement element)
        {
            // The getter takes a UIElement even though its summary names FrameworkElement; the
            // same applies to every accessor in this class.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeWidthProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.ContentRegion.RelativeWidth
        /// attached property to a provided value on a specified System.Windows.FrameworkElement.
        /// </summary>
        public static void SetRelativeWidth(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeWidthProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeHeight dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeHeightProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.ContentRegion.
        /// RelativeHeight attached property for a specified System.Windows.FrameworkElement.
        /// </summary>
        public static object GetRelativeHeight(UIElement element)
        {
            // The null guard throws on a null element before the property store is touched; each
            // getter and setter in this class repeats it.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeHeightProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.ContentRegion.RelativeHeight
        /// attached property to a provided value on a specified System.Windows.FrameworkElement.
        /// </summary>
        public static void SetRelativeHeight(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeHeightProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeTopPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeTopPositionProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.ContentRegion.
        /// RelativeTopPosition attached property for a specified System.Windows.FrameworkElement.
        /// </summary>
        public static object GetRelativeTopPosition(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeTopPositionProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.ContentRegion.RelativeTopPosition
        /// attached property to a provided value on a specified System.Windows.FrameworkElement.
        /// </summary>
        public static void SetRelativeTopPosition(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeTopPositionProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeLeftPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeLeftPositionProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.ContentRegion.
        /// RelativeLeftPosition attached property for a specified System.Windows.FrameworkElement.
        /// </summary>
        public static object GetRelativeLeftPosition(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeLeftPositionProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.ContentRegion.RelativeLeftPosition
        /// attached property to a provided value on a specified System.Windows.FrameworkElement.
        /// </summary>
        public static void SetRelativeLeftPosition(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeLeftPositionProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeRightPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeRightPositionProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.ContentRegion.
        /// RelativeRightPosition attached property for a specified System.Windows.FrameworkElement.
        /// </summary>
        public static object GetRelativeRightPosition(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeRightPositionProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.ContentRegion.RelativeRightPosition attached
        /// property to a provided value on a specified System.Windows.FrameworkElement.
        /// </summary>
        public static void SetRelativeRightPosition(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeRightPositionProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeBottomPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeBottomPositionProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.ContentRegion.
        /// RelativeBottomPosition attached property for a specified System.Windows.FrameworkElement.
        /// </summary>
        public static object GetRelativeBottomPosition(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeBottomPositionProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.ContentRegion.RelativeBottomPosition
        /// attached property to a provided value on a specified System.Windows.FrameworkElement.
        /// </summary>
        public static void SetRelativeBottomPosition(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeBottomPositionProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeWidthCenter dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeWidthCenterProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.ContentRegion.
        /// RelativeWidthCenter attached property for a specified System.Windows.FrameworkElement.
        /// </summary>
        public static object GetRelativeWidthCenter(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeWidthCenterProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.ContentRegion.RelativeWidthCenter
        /// attached property to a provided value on a specified System.Windows.FrameworkElement.
        /// </summary>
        public static void SetRelativeWidthCenter(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeWidthCenterProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeHeightCenter dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeHeightCenterProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.ContentRegion.
        /// RelativeHeightCenter attached property for a specified System.Windows.FrameworkElement.
        /// </summary>
        public static object GetRelativeHeightCenter(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeHeightCenterProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.ContentRegion.RelativeHeightCenter
        /// attached property to a provided value on a specified System.Windows.FrameworkElement.
        /// </summary>
        public static void SetRelativeHeightCenter(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeHeightCenterProperty, value);
        }
    }
}
