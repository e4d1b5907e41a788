using System;
using System.ComponentModel;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The LabVIEW DigitalAxis control provides the ability for the UI to display a digital axis that is customizable. The DigitalAxis control
    /// can display a mapping of ints to a set list of text strings. By default the display is list of numeric values that count up by one.
    /// </summary>
    public class DigitalAxisModel : ScaleBaseModel
    {
        #region Default Values
        /// <summary>
        /// The default value for the GroupHeight exposed property
        /// </summary>
        private const double DefaultGroupHeightValue = 24;
        #endregion

        #region UnctionMetadata property names
        /// <summary>
        /// Name of property exposed in digital axis control reference to show.
        /// </summary>
        public const string DigitalAxisName = "DigitalAxis";
        
        /// <summary>
        /// Name of property exposed in digital axis control reference that defines the height of each group in slider control.
        /// </summary>
        public const string GroupHeightValueName = "GroupHeightValue";

        /// <summary>
        /// Name of property exposed in digital axis control reference that defines the offset from the screen.
        /// </summary>
        public const string ScreenOffsetName = "ScreenOffset";
        #endregion

        #region Property Symbols
        /// <summary>
        /// Gets or sets the GroupHeight symbol.
        /// </summary>
        /// <value>The GroupHeight symbol.</value>
        public static readonly PropertySymbol GroupHeightValueSymbol =
            ExposePropertySymbol<DigitalAxisModel>(GroupHeightValueName, DefaultGroupHeightValue, null, PropertySymbolAttributes.IntrinsicMetaProperty);

        /// <summary>
        /// Gets or sets the ScreenOffset symbol.
        /// </summary>
        /// <value>The ScreenOffset symbol.</value>
        public static readonly PropertySymbol ScreenOffsetSymbol =
            ExposePropertySymbol<DigitalAxisModel>(ScreenOffsetName, 0.0);
        #endregion

        /// <summary>
        /// Gets or sets the height of the groups in the slider control.
        /// </summary>
        /// <value>A double representing the height of the groups.</value>
        public double GroupHeightValue
        {
            get { return ImmediateValueOrDefault<double>(GroupHeightValueSymbol); }
            set { SetOrReplaceImmediateValue(GroupHeightValueSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the offset of the Digital Axis's screen.
        /// </summary>
        /// <value>A double representing the offset of the screen.</value>
        public double ScreenOffset
        {
            get { return ImmediateValueOrDefault<double>(ScreenOffsetSymbol); }
            set { SetOrReplaceImmediateValue(ScreenOffsetSymbol, value); }
        }

        #region Serialization

        /// <summary>
        /// Gets the XName of the element as it would appear in xml
        /// </summary>
        /// <value></value>
        public override XName XmlElementName
        {
            get { return XName.Get(DigitalAxisName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method for deserialing the object.
        /// </summary>
        /// <param name="info">The info for this element parsing operation</param>
        /// <returns>A DigitalAxisModel</returns>
        [XmlParserFactoryMethod(DigitalAxisName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public new static DigitalAxisModel Create(IElementCreateInfo info)
        {
            DigitalAxisModel labVIEWDigitalAxisModel = new DigitalAxisModel();
            labVIEWDigitalAxisModel.Init(info);
            return labVIEWDigitalAxisModel;
        }
        #endregion

        /// <summary>
        /// Gets the type of data that the specified property holds.
        /// </summary>
        /// <param name="identifier">The identifier of the property we care about.</param>
        /// <returns>The type of the property.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string propertyName = identifier.Name;
            switch (propertyName)
            {
                // Both exposed axis properties are stored as doubles, so they report double
                // instead of the base lookup.
                case GroupHeightValueName:
                case ScreenOffsetName:
                    return typeof(double);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Gets the default value for this property.
        /// </summary>
        /// <param name="identifier">The identifier of the property we care about.</param>
        public override object DefaultValue(PropertySymbol identifier)
        {
            string propertyName = identifier.Name;
            switch (propertyName)
            {
                case "Label":                        
                        return LocalizedStrings.DigitalAxisLabel_DisplayName;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Gets the helper that generates the XAML representation of this element.
        /// </summary>
        /// <value></value>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return new DigitalAxisXamlHelper();
            }
        }

        /// <summary>
        /// Converts this type to a string.
        /// </summary>
        /// <returns>A string representation of this type.</returns>
        public override string ToString()
    {
        return "Digital";
    }

        /// <summary>
        /// Sets the font size.  This method sets the ContentFont size and the GroupHeight for the groups.
        /// </summary>
        /// <param name="chosenFontSize"></param>
        public override void SetContentFontSize(float chosenFontSize)
        {
            base.SetContentFontSize(chosenFontSize);
            // The point size is converted to device independent units before the group height is
            // derived from it, matching the WPF font size used when generating XAML.
            double fontHeight = SMFont.PointsToDeviceIndependentFactor * chosenFontSize;                  
            GroupHeightValue = GetGroupHeightFromFontSize(fontHeight);
        }

        /// <summary>
        /// Determines the height of the group based on the font size of the model.
        /// </summary>
        /// <param name="fontSize">The font size.</param>
        /// <returns>The height of the group in pixels.</returns>
        public static double GetGroupHeightFromFontSize(double fontSize)
        {
            // The multiplier of 1.5 comes from the VI Server skins that define GroupHeight.
            // We don't have access to things like font height in exposed context.
            // We just want the result to look reasonable based on font size.
            double fontMinHeight = fontSize * 1.5;

            // The offset of 6 is also from the VI Server skins.
            double groupMinHeight = fontMinHeight + 6;
            // Below the default of 24 the group grows with the font as font*1.5+6. Above it the 6
            // pixel padding is dropped but the result never falls below 24. For example 8 gives
            // 18, 12 gives 24, 16 gives max(24, 24) = 24, and 20 gives 30.
            if(groupMinHeight > DefaultGroupHeightValue)
            {
                return Math.Max(DefaultGroupHeightValue, fontMinHeight);
            }
            else
            {
                return groupMinHeight;
            }
        }

        #region XamlGenerationHelper
        /// <summary>
        /// A XamlGenerationHelper used to generate the digital axis control.
        /// </summary>
        private class DigitalAxisXamlHelper : ScaleBaseXamlHelper
        {
            /// <summary>
            /// Gets the control type.
            /// </summary>
            /// <value></value>
            public override Type ControlType => typeof (DigitalAxis);

            /// <summary>
            /// Generates additional Xaml that needs to be added to the element.
            /// </summary>
            /// <param name="model">IXamlGenerable to generate additional Xaml for.</param>
            /// <param name="uiElement">The uiElement that represents this model.</param>
            /// <param name="context">The current Xaml generation context.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                
                ScaleBaseModel digitalAxis = (ScaleBaseModel)model;

                // GroupHeight in the XAML is always recomputed from the current content font, not
                // read from the stored GroupHeightValue, so the runtime height always follows the
                // font.
                double groupHeight = GetGroupHeightFromFontSize(digitalAxis.ContentFont.AsWpfFontSize);

                NameWithNamespace heightAttributeName = new NameWithNamespace("GroupHeight", string.Empty);
                uiElement.AttributePropertyValues.Add(heightAttributeName, groupHeight);
               
                // When the user has not set a label, the localized default axis label is written
                // explicitly so the runtime control does not fall back to its own text.
                if (!digitalAxis.IsSet(LabelSymbol))
                {
                    NameWithNamespace labelAttributeName = AttributeName(model, UIComponentModel.LabelSymbol);
                    uiElement.AttributePropertyValues.Add(labelAttributeName, digitalAxis.DefaultValue(UIComponentModel.LabelSymbol));
                }
                // An unset label visibility is emitted as HideWhenEmpty, so an empty label takes
                // no space.
                if (!digitalAxis.IsSet(LabelVisibilitySymbol))
                {
                    var labelVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility(NationalInstruments.Core.SMVisibility.HideWhenEmpty);
                    NameWithNamespace labelVisibilityName = AttributeName(model, UIComponentModel.LabelVisibilitySymbol);
                    uiElement.AttributePropertyValues.Add(labelVisibilityName, labelVisibility);
                }

                //Add a default DataTemplate for the PlotLabelTemplate if it wasn't set by the skin so we remove the default Silverlight one.
                NameWithNamespace plotLabelName = new NameWithNamespace("DigitalAxis.PlotLabelTemplate", uiElement.ParsedType.Namespace);
                // A template already supplied by the skin is kept; a default is generated only
                // when none exists.
                if (!uiElement.ElementPropertyValues.ContainsKey(plotLabelName))
                {
                    TypelessXamlElement dataTemplateXamlElement = XamlGenerationHelper.CreateLabelDataTemplate(model);
                    if (dataTemplateXamlElement != null)
                    {
                        //Hard code to the scale color so that the default Silverlight value is overridden and the scale color is used instead.
                        ((TypelessXamlElement)dataTemplateXamlElement.ContentObjects[0]).AttributePropertyValues.Add(new NameWithNamespace("Foreground", string.Empty), (System.Windows.Media.Color)digitalAxis.ScaleColor);
                    
                        uiElement.ElementPropertyValues.Add(plotLabelName, dataTemplateXamlElement);
                    }
                }
            }

            /// <summary>
            /// Gets the name of the attribute for a specified property on a specified model.
            /// </summary>
            /// <param name="model">The model that the attribute name is being used in.</param>
            /// <param name="propertyName">The property name.</param>
            /// <returns>The name of the attribute for the property.</returns>
            public override NameWithNamespace AttributeName(NationalInstruments.SourceModel.UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case ScreenOffsetName:
                        return DefaultAttributeName(propertyName);
                    // On the runtime axis the scale colour drives the ExpanderStroke property, so
                    // both the attribute name and the value written in VisitProperty use that
                    // name.
                    case "ScaleColor":
                        return new NameWithNamespace("ExpanderStroke", String.Empty);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <summary>
            /// Visits the exposed properties on a model.
            /// </summary>
            /// <param name="model">The model the properties belong to.</param>
            /// <param name="propertySymbol">Identifier of the property being visited.</param>
            /// <param name="propertyValue">The property being visited.</param>
            /// <param name="uiElement">The uiElement that is being modified.</param>
            /// <param name="context">The context while generating these properties.</param>
            public override void VisitProperty(NationalInstruments.SourceModel.UIModel model, NationalInstruments.DynamicProperties.PropertySymbol propertySymbol, NationalInstruments.SourceModel.PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                string propertyName = propertySymbol.Name;
                switch (propertyName)
                {
                    case ScreenOffsetName:
                        NameWithNamespace screenOffsetAttributeName = AttributeName(model, propertySymbol);
                        // The screen offset is written with its current value under the default
                        // attribute name returned by AttributeName.
                        uiElement.AttributePropertyValues.Add(screenOffsetAttributeName, propertyValue.CurrentValue);
                        break;
                    case "ScaleColor":
                        var axis = (ScaleBaseModel)model;
                        var expanderStrokeAttributeName = AttributeName(model, propertySymbol);
                        // The uiElement generated for ScaleTickModels must support the ScaleColor.
                        uiElement.AttributePropertyValues.Add(expanderStrokeAttributeName, (System.Windows.Media.Color)axis.ScaleColor);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }
        #endregion
    }
}
