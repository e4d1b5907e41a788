using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides the ability to define the position of an NationalInstruments.Controls.Primitives.EdgeRegion
    /// relative to the NationalInstruments.Controls.Primitives.ContentRegion.
    /// </summary>
    public class EdgeRegion : HostedRegion
    {
        /// <summary>
        /// The five attached properties are registered here because the static readonly fields
        /// below are declared without initializers.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static EdgeRegion()
        {
            // Every attached property here is typed object with a null default, so an element with
            // nothing set returns null from its getter.
            GroupProperty
                = DependencyProperty.RegisterAttached("Group", typeof(object), typeof(EdgeRegion), new PropertyMetadata(null));

            RelativeOrientationProperty
                = DependencyProperty.RegisterAttached("RelativeOrientation", typeof(object), typeof(EdgeRegion), new PropertyMetadata(null));

            RelativePositionProperty
                = DependencyProperty.RegisterAttached("RelativePosition", typeof(object), typeof(EdgeRegion), new PropertyMetadata(null));

            RelativeStartPositionProperty
                = DependencyProperty.RegisterAttached("RelativeStartPosition", typeof(object), typeof(EdgeRegion), new PropertyMetadata(null));

            RelativeEndPositionProperty
                = DependencyProperty.RegisterAttached("RelativeEndPosition", typeof(object), typeof(EdgeRegion), new PropertyMetadata(null));
        }

        /// <summary>
        /// Gets or sets this Region's shape.
        /// </summary>
        public object EdgePath
        {
            // EdgePath and EdgeGeometry are plain CLR properties, separate from the inherited
            // Geometry, and raise no change notification.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets this Region's computed hit test geometry.
        /// </summary>
        public object EdgeGeometry
        {
            get;
            set;
        }

        /// <summary>
        /// Identifies the NationalInstruments.Controls.Primitives.EdgeRegion.Group attached property.
        /// </summary>
        public static readonly DependencyProperty GroupProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.EdgeRegion.Group attached property for a
        /// specified System.Windows.UIElement.
        /// </summary>
        public static object GetGroup(UIElement element)
        {
            // A null element is rejected here instead of causing a NullReferenceException at the
            // GetValue call. Every accessor below uses the same guard.
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(GroupProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.EdgeRegion.Group
        /// attached property to a provided value on a specified System.Windows.UIElement.
        /// </summary>
        public static void SetGroup(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            // SetValue accepts any object, including null, because the property type is object.
            element.SetValue(GroupProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeOrientation dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeOrientationProperty;

        /// <summary>
        /// Gets the value of the NationalInstruments.Controls.Primitives.EdgeRegion.RelativeOrientation
        /// attached property for a specified System.Windows.UIElement.
        /// </summary>
        public static object GetRelativeOrientation(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeOrientationProperty);
        }

        /// <summary>
        /// Sets the NationalInstruments.Controls.Primitives.EdgeRegion.RelativeOrientation
        /// attached property to a provided value on a specified System.Windows.UIElement.
        /// </summary>
        public static void SetRelativeOrientation(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeOrientationProperty, value);
        }

        /// <summary>
        /// Identifies the RelativePosition dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativePositionProperty;

        /// <summary>
        /// Gets the value of the RelativePosition attached property for a specified element.
        /// </summary>
        public static object GetRelativePosition(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativePositionProperty);
        }

        /// <summary>
        /// Sets the RelativePosition attached property to a provided value on a specified element.
        /// </summary>
        public static void SetRelativePosition(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativePositionProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeStartPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeStartPositionProperty;

        /// <summary>
        /// Gets the value of the RelativeStartPosition attached property for a specified element.
        /// </summary>
        public static object GetRelativeStartPosition(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeStartPositionProperty);
        }

        /// <summary>
        /// Sets the RelativeStartPosition attached property to a provided value on a specified element.
        /// </summary>
        public static void SetRelativeStartPosition(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeStartPositionProperty, value);
        }

        /// <summary>
        /// Identifies the RelativeEndPosition dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeEndPositionProperty;

        /// <summary>
        /// Gets the value of the RelativeEndPosition attached property for a specified element.
        /// </summary>
        public static object GetRelativeEndPosition(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return element.GetValue(RelativeEndPositionProperty);
        }

        /// <summary>
        /// Sets the RelativeEndPosition attached property to a provided value on a specified element.
        /// </summary>
        public static void SetRelativeEndPosition(UIElement element, object value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(RelativeEndPositionProperty, value);
        }
    }
}
