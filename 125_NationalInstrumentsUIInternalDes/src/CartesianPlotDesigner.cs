using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Designer that shadows CanScaleXAxis and CanScaleYAxis and gives them defaults equal to the
    /// plot's values when the designer starts.
    /// </summary>
    internal class CartesianPlotDesigner : PlotDesigner
    {
        const string PropertyNameCanScaleXAxis = "CanScaleXAxis";
        const string PropertyNameCanScaleYAxis = "CanScaleYAxis";
        /// <summary>
        /// Captured once in Initialize; PostFilterProperties uses them as DefaultValue, so later
        /// changes count as differing from default.
        /// </summary>
        private bool _defaultCanScaleXAxis;
        private bool _defaultCanScaleYAxis;


        /// <summary>
        /// Initializes the designer and records the plot's current axis scaling settings as defaults.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            // Base initialization must run first so Component and ShadowProperties are ready
            // before the shadow values are written.
            base.Initialize(component);

            // A component that is not a CartesianPlot gives null here, and the getters below then
            // throw.
            CartesianPlot cartesianPlot = component as CartesianPlot;
            _defaultCanScaleXAxis = GetCurrentCanScaleXAxis(cartesianPlot);
            // The shadow value is seeded before any read, because the getter casts the stored
            // entry straight to bool.
            this.CanScaleXAxis = _defaultCanScaleXAxis;
            _defaultCanScaleYAxis = GetCurrentCanScaleYAxis(cartesianPlot);
            this.CanScaleYAxis = _defaultCanScaleYAxis;
        }


        #region Plot Properties

        /// <summary>
        /// gets the current CanScaleXAxis property for the plot
        /// </summary>
        /// <param name="plot">plot to get the property from</param>
        /// <returns>Current CanScaleXAxis property for the plot</returns>
        protected bool GetCurrentCanScaleXAxis(CartesianPlot plot)
        {
            return plot.CanScaleXAxis;
        }

        /// <summary>
        /// gets the current CanScaleYAxis property for the plot
        /// </summary>
        /// <param name="plot">plot to get the property from</param>
        /// <returns>Current CanScaleYAxis property for the plot</returns>
        protected bool GetCurrentCanScaleYAxis(CartesianPlot plot)
        {
            return plot.CanScaleYAxis;
        }

        /// <summary>
        /// Gets or sets whether the plot will autoscale it's X axis
        /// </summary>
        public bool CanScaleXAxis
        {
            // The value lives in ShadowProperties, so the designer's copy is what the property
            // grid reads and writes.
            get { return (bool)ShadowProperties[PropertyNameCanScaleXAxis]; }
            set { ShadowProperties[PropertyNameCanScaleXAxis] = value; }
        }

        /// <summary>
        /// Gets or sets whether the plot will autoscale it's Y axis
        /// </summary>
        public bool CanScaleYAxis
        {
            get { return (bool)ShadowProperties[PropertyNameCanScaleYAxis]; }
            set { ShadowProperties[PropertyNameCanScaleYAxis] = value; }
        }

        #endregion

        /// <summary>
        /// Allows the Window Forms Designer to post-process the set of properties after calls to get
        /// PropertyDescriptors have gone through filters.
        /// This method allows classes to modify the properties that the component designer exposes.
        /// </summary>
        protected override void PostFilterProperties(IDictionary properties)
        {
            // Either property may be absent from the dictionary; each one is only replaced when
            // found.
            PropertyDescriptor canScaleXAxisProperty = properties[PropertyNameCanScaleXAxis] as PropertyDescriptor;
            PropertyDescriptor canScaleYAxisProperty = properties[PropertyNameCanScaleYAxis] as PropertyDescriptor;

            Attribute[] attributes;

            if (canScaleXAxisProperty != null)
            {
                // One extra slot is kept at the end for the DefaultValueAttribute appended below.
                attributes = new Attribute[canScaleXAxisProperty.Attributes.Count + 1];
                canScaleXAxisProperty.Attributes.CopyTo(attributes, 0);
                // Default is the value seen at initialization; if the property already carries a
                // DefaultValueAttribute, both are in the array.
                attributes[attributes.Length - 1] = new DefaultValueAttribute(_defaultCanScaleXAxis);

                // The descriptor is re-created on this designer type so the grid reads and writes
                // the shadowed value, not the plot's own.
                properties[PropertyNameCanScaleXAxis] = TypeDescriptor.CreateProperty(typeof(CartesianPlotDesigner), canScaleXAxisProperty, attributes);
            }

            if (canScaleYAxisProperty != null)
            {
                attributes = new Attribute[canScaleYAxisProperty.Attributes.Count + 1];
                canScaleYAxisProperty.Attributes.CopyTo(attributes, 0);
                attributes[attributes.Length - 1] = new DefaultValueAttribute(_defaultCanScaleYAxis);

                properties[PropertyNameCanScaleYAxis] = TypeDescriptor.CreateProperty(typeof(CartesianPlotDesigner), canScaleYAxisProperty, attributes);
            }

            // Replacements are made before the base call so it works on the already adjusted
            // descriptors.
            base.PostFilterProperties(properties);
        }


        /// <summary>
        /// Defines the default set of properties that are acceptable for reset/apply to plot and subplots
        /// </summary>
        protected override void GenerateAutoFormatProperties()
        {
            // Base and CartesianPlot appearance properties go in first; the fill and line-to-base
            // ones below are added after them.
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(CartesianPlot));

            // Descriptors are read from Component, so each aggregate targets the plot this
            // designer is attached to.
            PropertyDescriptorCollection propDescs = TypeDescriptor.GetProperties(Component);

            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propDescs, "FillMode"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propDescs, "FillToBaseColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propDescs, "FillToBaseStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propDescs, "LineToBaseColor"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propDescs, "LineToBaseStyle"), Component));
            _autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(ComponentBaseDesigner.GetPropertyDescriptor(propDescs, "LineToBaseWidth"), Component));
        }


    }
}
