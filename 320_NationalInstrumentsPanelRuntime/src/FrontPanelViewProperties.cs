using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class holds custom properties used to configure the Front
    /// Panel view from outside the runtime framework.
    /// </summary>
    public static class FrontPanelViewProperties
    {
        /// <summary>
        /// The value that indicates an invalid RuntimeIdentifier.
        /// Views that don't have their RuntimeIdentifier property overridden get
        /// this value.
        /// </summary>
        public const uint InvalidRuntimeIdentifier = 0u;

        /// <summary>
        /// The <see cref="DependencyProperty"/> instance used to store
        /// the value of the RuntimeIdentifier property. Use this field
        /// to set up a binding.
        /// </summary>
        public static readonly DependencyProperty RuntimeIdentifierProperty =
            DependencyProperty.RegisterAttached(RuntimeIdentifierPropertyName, typeof(uint), typeof(DependencyObject),
                new PropertyMetadata(InvalidRuntimeIdentifier));

        /// <summary>
        /// The name of the RuntimeIdentifier property. Use this name in a TypeDescriptor
        /// object to associate this property with a particular Front Panel view
        /// (such as an embedded page).  
        /// </summary>
        public const string RuntimeIdentifierPropertyName = "RuntimeIdentifier";

        /// <summary>
        /// The name of the RuntimeIdentifier property, with its complete parent hierarchy.
        /// </summary>
        public const string FullRuntimeIdentifierPropertyName = nameof(FrontPanelViewProperties) + "." + RuntimeIdentifierPropertyName;

        /// <summary>
        /// Returns the RuntimeIdentifier of the specified attached dependency object.
        /// </summary>
        /// <param name="view">The dependency object with the attached FP view.</param>
        public static uint GetRuntimeIdentifier(DependencyObject view)
        {
            // The attached property is registered with type uint and a default of
            // InvalidRuntimeIdentifier, so the unboxing cast holds for any DependencyObject,
            // including one that was never assigned an identifier.
            return (uint) view.GetValue(RuntimeIdentifierProperty);
        }

        /// <summary>
        /// Sets the RuntimeIdentifier for an attached dependency object.
        /// </summary>
        /// <param name="view">The dependency object with the attached FP view.</param>
        /// <param name="value">The value of the runtime ID.</param>
        public static void SetRuntimeIdentifier(DependencyObject view, uint value)
        {
            // The value is boxed as uint, which matches the registered property type; storing a
            // boxed int here would be rejected by the property system.
            view.SetValue(RuntimeIdentifierProperty, value);
        }

        /// <summary>
        /// The <see cref="DependencyProperty"/> instance used to store the identifier (a string) of the model that a
        /// Front Panel view shows; the views inside a control read it from their nearest ancestor that holds it.
        /// </summary>
        public static readonly DependencyProperty ModelIdentifierProperty =
            DependencyProperty.RegisterAttached("ModelIdentifier", typeof(string), typeof(DependencyObject),
                new PropertyMetadata(null));

        /// <summary>
        /// The <see cref="DependencyProperty"/> instance used to store the value of the IsReadOnly property.
        /// Use this field to set up a binding.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.RegisterAttached(IsReadOnlyPropertyName, typeof(bool), typeof(DependencyObject),
                new PropertyMetadata(false));

        /// <summary>
        /// The name of the IsReadOnly property. Use this name in a TypeDescriptor
        /// object to associate this property with a particular Front Panel view
        /// (such as an embedded VI Control). This property represents read only property of FPViewModel.
        /// </summary>
        public const string IsReadOnlyPropertyName = "IsReadOnly";

        /// <summary>
        /// Returns whether the control or subpanel represented by the front panel view associated with the
        /// specified attached dependency object is read only.
        /// </summary>
        /// <param name="view">The dependency object with the attached FP view.</param>
        public static bool GetIsReadOnly(DependencyObject view)
        {
            // The property defaults to false, so views that never had IsReadOnly set read as
            // writable rather than failing the unboxing cast.
            return (bool) view.GetValue(IsReadOnlyProperty);
        }

        /// <summary>
        /// Sets the IsReadOnly property for the control or subpanel represented by the front panel view of the
        /// attached dependency object.
        /// </summary>
        /// <param name="view">The dependency object with the attached FP view.</param>
        /// <param name="value">The value of the read only property.</param>
        public static void SetIsReadOnly(DependencyObject view, bool value)
        {
            // A local value set here takes precedence over styles and the default, but an active
            // binding on IsReadOnlyProperty is replaced by it.
            view.SetValue(IsReadOnlyProperty, value);
        }
    }
}
