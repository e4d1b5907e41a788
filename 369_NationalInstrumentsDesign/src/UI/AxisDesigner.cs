using System;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Summary description for AxisDesigner.
    /// </summary>
    internal class AxisDesigner : ScaleDesigner
    {
        #region Private constants
        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNameMode = "Mode";
        #endregion
        #region Private fields
        private AxisMode _defaultMode;
        #endregion
        #region Public constructors
		/// <summary>
		/// Initializes a new instance of <see cref="AxisDesigner"/> class.
		/// </summary>
		public AxisDesigner()
		{
			// The verb opens the modal editor of the CustomDivisions property from the designer's
			// context menu.
			Verbs.Add(new DesignerVerb("Edit Custom Divisions ...", new EventHandler(OnEditCustomDivisionsClicked)));
		}
        #endregion
        #region Public methods
        /// <summary>
        /// Initializes with the given component.
        /// </summary>
        /// <param name="component">Component to initialize</param>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // The default mode must be set before any property filtering so the
            // DefaultValueAttribute reports AutoScaleLoose.
            _defaultMode = AxisMode.AutoScaleLoose;
            // The component's current mode is copied into the shadow properties so later designer
            // reads and writes go through Mode here.
            Mode = GetCurrentMode(component);
        }
        #endregion
        #region Protected methods
        /// <summary>
        /// Gets the current value of the <see cref="Axis.Mode"/> property from the given component.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        protected virtual AxisMode GetCurrentMode(IComponent component)
        {
            // The cast throws for components that are not Axis; derived designers handling other
            // types override this method.
            Axis axis = (Axis)component;
            return axis.Mode;
        }

        private AxisMode DefaultMode
        {
            get { return _defaultMode; }
        }
        #endregion
        #region Public properties
        /// <summary>
        /// Gets or sets the mode of the axis.
        /// </summary>
        public AxisMode Mode
        {
            // Mode is read from the shadow store, which throws on an unboxing cast if the value
            // was never set.
            get { return (AxisMode)ShadowProperties[PropertyNameMode]; }
            set { ShadowProperties[PropertyNameMode] = value; }
        }
        #endregion
        #region Protected overrides
        /// <summary>
        /// Overridden to perform designer-time filtering.
        /// </summary>
        /// <param name="properties">A dictionary containing the current properties passed to the IComponent.</param>
        protected override void PostFilterProperties(IDictionary properties)
        {
            PropertyDescriptor modeProperty = properties[PropertyNameMode] as PropertyDescriptor;
            if (modeProperty != null)
            {
                //Replace mode property with version that has new DefaultValueAttribute
                properties[PropertyNameMode] = TypeDescriptor.CreateProperty(typeof(AxisDesigner),
                    modeProperty,
                    new DefaultValueAttribute(DefaultMode));
            }
            base.PostFilterProperties (properties);
        }

        #endregion
        #region Event handlers
        /// <summary>
        /// Event handler for designer verb invocation that triggers custom divisions editor launch.
        /// </summary>
        /// <param name="sender">Sender parameter</param>
        /// <param name="e">Event argument object</param>
        private void OnEditCustomDivisionsClicked(object sender, EventArgs e)
        {
			LaunchModalPropertyEditor(PropertyNameCustomDivisions);
        }
        #endregion
    }

}
