using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A control that toggles a bool value when clicked.
    /// </summary>
    public partial class Switch : BooleanContentButton
    {
        /// <summary>
        /// Identifies the <see cref="Orientation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty;

        /// <summary>
        /// Performs the license check for this type.
        /// </summary>
        internal override IProxyLicenser LicenseCheck()
        {
            // The licenser is keyed on the concrete Switch type, not the base button type.
            return new Controls.Internal.WpfStandardLicenser(typeof(Switch));
        }

        /// <summary>
        /// Both the style key override and the property registration need the static constructor,
        /// because the metadata override must run before any instance is built.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static Switch()
        {
            // Set the DefaultStyleKey for this control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Switch), new FrameworkPropertyMetadata(typeof(Switch)));
            // Orientation is validated as a defined enum member, so an out-of-range cast value
            // throws on set instead of reaching the template; it defaults to Horizontal.
            OrientationProperty = DependencyProperty.Register(
                "Orientation",
                typeof(System.Windows.Controls.Orientation),
                typeof(Switch),
                new PropertyMetadata(System.Windows.Controls.Orientation.Horizontal),
                new ValidateValueCallback(Internal.DependencyPropertyCallbacks.IsValidEnum<System.Windows.Controls.Orientation>));
            // A switch latches by default: IsMomentary is overridden to false for this type only,
            // so base-class callers still see their own default.
            IsMomentaryProperty.OverrideMetadata(typeof(Switch), new FrameworkPropertyMetadata(false));
        }

        /// <summary>
        /// Called after control's template is generated.
        /// </summary>
        /// <remarks>
        /// This method is called after OnPreApplyTemplate. When you override this method, be sure to call the implemenation in
        /// base class.
        /// </remarks>
        public override void OnApplyTemplate()
        {
            // Kept only as an override point; all template wiring happens in the base class.
            base.OnApplyTemplate();
        }
    
        /// <summary>
        /// Gets or sets the orientation for use in the layout of the boolean button.
        /// </summary>
        /// <value>
        /// The orientation for use in the layout of the boolean button.
        /// </value>
        public System.Windows.Controls.Orientation Orientation
        {
            // The cast is sound because the validate callback rejects any value that is not an
            // Orientation member.
            get { return (System.Windows.Controls.Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
    }
}
