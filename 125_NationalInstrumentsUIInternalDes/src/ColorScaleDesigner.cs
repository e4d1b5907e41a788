/*
 * Design-time support for a color scale. It adds two context-menu verbs that open modal editors
 * for the CustomDivisions and ColorMap properties. It also keeps the Mode property in the
 * designer's shadow store instead of on the component. Initialize copies the component's current
 * mode into that store. PostFilterProperties then points the property grid's Mode entry at the
 * designer's Mode property, with Smooth as its default.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ColorScaleDesigner : ControlEntityDesigner
    {
        #region Properties
        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNameColorMap = "ColorMap";
        private const string PropertyNameMode = "Mode";
        private const ColorScaleMode DefaultColorScaleMode = ColorScaleMode.Smooth;
        
        private ColorScaleMode _defaultMode;
        #endregion

        #region Constructor
        public ColorScaleDesigner()
        {
            base.Verbs.Add(new DesignerVerb("Edit ColorMap ...", new EventHandler(this.OnEditColorMapClicked)));
            base.Verbs.Add(new DesignerVerb("Edit Custom Divisions ...", new EventHandler(this.OnEditCustomDivisionsClicked)));
        }
        #endregion
    	
        #region ComponentDesigner overrides

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // The default must be set before the component's mode is copied in, because
            // PostFilterProperties reads it to build the Mode descriptor's DefaultValue attribute.
            _defaultMode = DefaultColorScaleMode;
            this.Mode = GetCurrentMode(component);
        }

        /// <summary>
        /// This is a direct cast, so a component that is not a ColorScale throws here unless a
        /// derived designer overrides it.
        /// </summary>
        protected virtual ColorScaleMode GetCurrentMode(IComponent component)
        {
            ColorScale colorScale = (ColorScale)component;
            return colorScale.Mode;
        }

        private ColorScaleMode DefaultMode
        {
            get { return _defaultMode; }
        }
    	
        protected override void PostFilterProperties(IDictionary properties)
        {
            PropertyDescriptor modeProperty = properties[PropertyNameMode] as PropertyDescriptor;
           if( modeProperty != null)
            {
                // The property grid now reads and writes Mode through this designer. Because
                // Smooth is the declared default, only other values are serialized or shown as
                // changed.
                properties[PropertyNameMode] = TypeDescriptor.CreateProperty(typeof(ColorScaleDesigner), modeProperty, new DefaultValueAttribute(this.DefaultMode));
            }
            base.PostFilterProperties(properties);
        }
        #endregion

        #region Properties

        public ColorScaleMode Mode
        {
            get { return (ColorScaleMode)ShadowProperties[PropertyNameMode]; }
            // Assignments change only the shadowed value and never touch the component's own Mode.
            set { ShadowProperties[PropertyNameMode] = value; }
        }

        #endregion

        #region ComponentDesigner verb handlers

        private void OnEditCustomDivisionsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCustomDivisions);
        }

        private void OnEditColorMapClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameColorMap);
        }
        #endregion
    }
}
