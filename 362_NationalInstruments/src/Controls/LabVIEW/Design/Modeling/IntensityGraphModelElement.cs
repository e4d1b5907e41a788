/*
 * Designer model element for the intensity graph. It supplies binding behavior through a new
 * IntensityGraphPropertyTypeModerator on each call, reports its own reflected type for every
 * property and hides the default binding editor. Setting ColorDataScale does not pass the value to
 * the base. Instead it builds a fresh color scale model element from the value and copies the
 * colors, range, adjuster and marker values and colors onto it. It keeps the selected marker
 * position from the current scale and then stores the new element. Every other property goes
 * through the base setter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportXamlElement("NationalInstruments.Controls.IntensityGraph")]
    public class IntensityGraphModelElement : FrontPanelModelElement, IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// The identifiers are static, so each SetPropertyValue call reuses them instead of
        /// creating new ones.
        /// </summary>
        private static PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier("Adjuster");
        private static PropertyIdentifier _colorScaleMarkersPropIdentifier = new PropertyIdentifier("Markers");
        private static PropertyIdentifier _rangePropertyIdentifier = new PropertyIdentifier("Range");
        private static PropertyIdentifier _highColorPropIdentifier = new PropertyIdentifier("HighColor");
        private static PropertyIdentifier _lowColorPropIdentifier = new PropertyIdentifier("LowColor");
        private static PropertyIdentifier _valuePropIdentifier = new PropertyIdentifier("Value");
        private static PropertyIdentifier _colorPropIdentifier = new PropertyIdentifier("Color");
        private static PropertyIdentifier _colorDataScalePropIdentifier = new PropertyIdentifier("ColorDataScale");

        public IPropertyTypeModerator CreateModerator()
        {
            return new IntensityGraphPropertyTypeModerator();
        }

        public Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
        {
            // Ignores both arguments and returns this element's reflected type for every property.
            return this.ReflectedType;
        }

        public override bool ShowDefaultBindingEditor
        {
            get
            {
                return false;
            }
        }

        public override void SetPropertyValue(PropertyEntry prop, object val)
        {
            if (prop.PropertyName == "ColorDataScale")
            {
                XamlElementFactory elementFactory = Host.GetExportedValue<XamlElementFactory>();
                // Sets the ColorDataScale
                ColorScaleModelElement colorDataScale = GetReferenceProperty(_colorDataScalePropIdentifier, true) as ColorScaleModelElement;
                // The new model element is built from the incoming value through the exported
                // XamlElementFactory; the current scale read above is used only to find the
                // selected marker.
                ColorScaleModelElement colorDataScale2 = elementFactory.CreateModelElement(val) as ColorScaleModelElement;

                NationalInstruments.Controls.Data.ColorDataScale ColorScale = val as NationalInstruments.Controls.Data.ColorDataScale;

                // Set Marker List Property
                ListModelElement markerCollection2 = colorDataScale2.GetReferenceProperty(_colorScaleMarkersPropIdentifier, true) as ListModelElement;
                colorDataScale2.SetValueProperty(_highColorPropIdentifier, ColorScale.HighColor);
                colorDataScale2.SetValueProperty(_lowColorPropIdentifier, ColorScale.LowColor);
                // Range and Adjuster are read through the Axis<double> view of the incoming scale.
                colorDataScale2.SetValueProperty(_rangePropertyIdentifier, ((Axis<double>)ColorScale).Range);
                colorDataScale2.SetValueProperty(_adjusterPropIdentifier, ((Axis<double>)ColorScale).Adjuster);

                // Find Index of selected Marker so that we can update it with the new list
                ListModelElement markerCollection = colorDataScale.GetReferenceProperty(_colorScaleMarkersPropIdentifier, true) as ListModelElement;
                double selectedValue = (double)colorDataScale.SelectedMarker.GetValueProperty(_valuePropIdentifier);
                // Defaults to the first marker when no marker matches. Matching uses exact double
                // equality, and a later match overwrites an earlier one; for example, values 0, 50
                // and 100 with a selected value of 50 give index 1.
                int selectedIndex = 0;
                for (int i = 0; i < markerCollection.Count; i++)
                {
                    if (selectedValue == (double)markerCollection[i].GetValueProperty(_valuePropIdentifier))
                        selectedIndex = i;
                }

                // Adds the Marker List to ModelElement 'colorDataScale2'
                for (int i = 0; i < markerCollection2.Count; i++)
                {
                    // Marker i of the new element takes the value and color of marker i in the
                    // incoming scale, and the marker at selectedIndex becomes the selected one.
                    markerCollection2[i].SetValueProperty(_valuePropIdentifier, ColorScale.Markers[i].Value);
                    markerCollection2[i].SetValueProperty(_colorPropIdentifier, ColorScale.Markers[i].Color);

                    if (i == selectedIndex)
                    { colorDataScale2.SelectedMarker = markerCollection2[i]; }
                }

                // The whole color scale element is replaced rather than edited in place.
                SetValueProperty(_colorDataScalePropIdentifier, colorDataScale2);
            }

            else
                base.SetPropertyValue(prop, val);
        }
    }
}
