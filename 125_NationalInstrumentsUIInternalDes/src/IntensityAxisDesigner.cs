using System.ComponentModel;
using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides custom designer behavior for the <see cref="IntensityAxis"/> control.
    /// </summary>
    internal class IntensityAxisDesigner : ControlEntityDesigner
    {
        /// <summary>
        /// Property names must match the IntensityAxis members exactly, because they are used as
        /// lookup keys.
        /// </summary>
        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNameMode = "Mode";

        /// <summary>
        /// This is reported to the property grid as the default for Mode, so a mode equal to it is
        /// shown unbolded and is treated as not changed.
        /// </summary>
        private const IntensityAxisMode DefaultIntensityAxisMode = IntensityAxisMode.EvenlySpacedDivisions;
        private IntensityAxisMode _defaultMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityAxisDesigner"/> class.
        /// </summary>
        public IntensityAxisDesigner()
        {
            // Adds a design-surface menu entry that opens the modal editor for CustomDivisions.
            Verbs.Add(new DesignerVerb("Edit Custom Divisions ...", OnEditCustomDivisionsClicked));
        }

        /// <inheritdoc />
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            _defaultMode = DefaultIntensityAxisMode;
            // The shadow property must be seeded from the component here, because the Mode getter
            // unboxes the shadow value and would fail if nothing had been stored yet.
            Mode = GetCurrentMode(component);
        }

        /// <summary>
        /// When overridden in derived classes, gets the current mode of the intensity axis.
        /// </summary>
        /// <param name="component"> Component to get the currently selected mode from.</param>
        /// <returns>A <see cref="IntensityAxisMode"/> enum item which contains the current mode.</returns>
        protected virtual IntensityAxisMode GetCurrentMode(IComponent component)
        {
            IntensityAxis intensityAxis = (IntensityAxis)component;
            return intensityAxis.Mode;
        }

        private IntensityAxisMode DefaultMode
        {
            get
            {
                return _defaultMode;
            }
        }

        /// <summary>
        /// Gets/sets the current display mode of the intensity axis.
        /// </summary>
        /// <value>
        /// An <see cref="IntensityAxisMode"/> <b>enum</b> value.
        /// </value>
        public IntensityAxisMode Mode
        {
            get
            {
                // Reads the designer's shadow copy rather than the component. Setting this
                // property therefore stores the value only in the shadow and leaves the axis
                // untouched.
                return (IntensityAxisMode)ShadowProperties[PropertyNameMode];
            }

            set
            {
                ShadowProperties[PropertyNameMode] = value;
            }
        }

        /// <inheritdoc />
        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            PropertyDescriptor modeDescriptor = properties[PropertyNameMode] as PropertyDescriptor;
            if (modeDescriptor != null)
            {
                // The Mode descriptor is rebuilt on the designer type, so the grid reads and
                // writes through this designer's Mode. The new descriptor carries a DefaultValue
                // equal to DefaultMode.
                properties[PropertyNameMode] = TypeDescriptor.CreateProperty(typeof(IntensityAxisDesigner),
                    modeDescriptor,
                    new DefaultValueAttribute(DefaultMode));
            }

            // Base filtering runs after the replacement, so it sees the rebuilt Mode descriptor.
            base.PostFilterProperties(properties);
        }

        private void OnEditCustomDivisionsClicked(object sender, System.EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCustomDivisions);
        }
    }
}
