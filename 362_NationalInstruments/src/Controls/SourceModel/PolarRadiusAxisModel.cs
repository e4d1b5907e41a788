using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// This component specifies the attributes of a polar radius axis. The axis appears as a radial line.
	/// </summary>
	public class PolarRadiusAxisModel : AxisModel
	{
		#region PolarRadiusAxisName
		/// <summary>
		/// Element name shared by the XML parser factory attribute on Create and by XmlElementName,
		/// so both must change together or saved panels stop parsing.
		/// </summary>
		public const string PolarRadiusAxisName = "PolarRadiusAxis";
		#endregion

		#region AdjusterSymbol
        /// <summary>
        /// Specifies the adjustment to the graph scale range.
        /// </summary>
		public static readonly PropertySymbol AdjusterSymbol = ExposePropertySymbol<PolarRadiusAxisModel>("Adjuster", RangeAdjuster.FitLoosely, EnumObjectPropertySerializer.StaticInstance);
	    /// <summary>
	    /// Specifies the adjustment to the graph scale range.
	    /// </summary>
        public RangeAdjuster Adjuster
        {
            // Reads the locally stored value, falling back to the symbol default of FitLoosely
            // when none is set.
            get { return ImmediateValueOrDefault<RangeAdjuster>(AdjusterSymbol); }
            set { SetOrReplaceImmediateValue(AdjusterSymbol, value); }
        }
		#endregion

        #region RadiusSymbol
        /// <summary>
        /// Specifies the value of the radius axis.
        /// </summary>
		public static readonly PropertySymbol RadiusSymbol = ExposePropertySymbol<PolarRadiusAxisModel>(RadiusName, 10d);
	    /// <summary>
	    /// Specifies the value of the radius axis.
	    /// </summary>
        public double Radius
        {
            get { return ImmediateValueOrDefault<double>(RadiusSymbol); }
            set { SetOrReplaceImmediateValue(RadiusSymbol, value); }
        }
        #endregion
		#region RadiusName
		/// <summary>
		/// The radius property name.
		/// </summary>
		public const string RadiusName = "Radius";
		#endregion

		#region XmlElementName
		/// <summary>
		/// Gets the XName that identifies this element in the xml representation of a panel.
		/// </summary>
		public override XName XmlElementName
		{
			// The namespace string here must match the one in the XmlParserFactoryMethod attribute
			// on Create, or files written by this model will not be read back by it.
			get { return XName.Get(PolarRadiusAxisName, "http://www.ni.com/Controls.LabVIEW.Design"); }
		}
		#endregion

		#region Create
		/// <summary>
		/// Creates a new instance of the <see cref="PolarRadiusAxisModel"/> element.
		/// </summary>
		/// <param name="info">information about the element being created</param>
		/// <returns>the element</returns>
		[XmlParserFactoryMethod(PolarRadiusAxisName, "http://www.ni.com/Controls.LabVIEW.Design")]
		public static PolarRadiusAxisModel Create(IElementCreateInfo info)
		{
			var pc = new PolarRadiusAxisModel();
			pc.Init(info);
			return pc;
		}
		#endregion

		/// <summary>
		/// Ensures that every scale has an updated DivisionsType. This needs to be called
		/// every time a scale is added as a child and during serialization.
		/// </summary>
		protected override void AddParsedComponent(Element component)
		{
			// Divisions parsed from a file or added as children get their runtime type reset here,
			// so every scale on this axis uses RangeLabeledDivisions whatever the file recorded.
			if (component is RangeLabeledDivisionsModel divisions)
			{
				divisions.DivisionsType = typeof(RangeLabeledDivisions);
			}

			// The type is set before the base call so the component is already configured when the
			// base class attaches it.
			base.AddParsedComponent(component);
		}

		#region GetPropertyType
		/// <summary>
		/// This is the per symbol access to the property symbol type, so if any
		/// property symbol needs a specific type context associated with it, you
		/// can implement that here by checking the symbol identifier.
		/// </summary>
		/// <param name="identifier">The identifier symbol for the property.</param>
		public override Type GetPropertyType(PropertySymbol identifier)
		{
			var name = identifier.Name;
			// Radius is declared on this class, so the base lookup cannot know its type; it is
			// reported as double to match the 10d default.
			if (name == RadiusName)
			{
				return typeof(double);
			}

			return base.GetPropertyType(identifier);
		}
		#endregion
        #region DefaultValue
        /// <summary>
        /// This is the per symbol access to the property symbol default value,
        /// so if any symbol has a dynamic default value, you can implement that
        /// here by checking the symbol identifier.
        /// </summary>
        /// <param name="identifier">The identifier symbol for the property.</param>
        public override object DefaultValue(PropertySymbol identifier)
        {
            var name = identifier.Name;
            // The default label is a localized display name, so it varies with the UI culture
            // rather than being a fixed string.
            if (name == "Label")
            {
                return NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings.PolarRadialAxisLabel_DisplayName;
            }

            return base.DefaultValue(identifier);
        }
        #endregion

		#region XamlGenerationHelper
		/// <summary>
		/// Helper for XAML generation.
		/// </summary>
		public override XamlGenerationHelper XamlGenerationHelper
		{
			// A new helper is returned on each access; it holds no state between XAML generations.
			get { return new PolarRadiusAxisXamlHelper(); }
		}
		#endregion

        #region ToString Override
        /// <summary>
        /// Returns a human readable string describing the polar radial axis.
        /// </summary>
        /// <returns>Description string</returns>
        public override string ToString()
        {
            return RadiusName;
        }
        #endregion

		#region PolarRadiusAxisXamlHelper

        private class PolarRadiusAxisXamlHelper : AxisModel.AxisXamlHelper
        {
            #region ControlType
            /// <summary>
            /// This property returns the control type.
            /// </summary>
            public override Type ControlType
            {
                get { return typeof(PolarRadiusAxis); }
            }
            #endregion

            #region GenerateAdditionalData
            /// <summary>
            /// Generates the XAML for the Radius additional data.
            /// </summary>
            /// <param name="model">The parent container.</param>
            /// <param name="context">XAML generation context.</param>
            /// <param name="uiElement">XamlElement represented by the model</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                var scaleModel = model as ScaleModel;
                Debug.Assert(scaleModel != null, "scaleModel should not be null");
                // A label equal to the default is not visited as a changed property, so it is
                // written explicitly here; otherwise the generated axis would show the control's
                // own default label instead of the localized one.
                if (scaleModel.Label == (string)scaleModel.DefaultValue(UIComponentModel.LabelSymbol))
                {
                    var attrLabel = AttributeName(model, UIComponentModel.LabelSymbol);
                    uiElement.AttributePropertyValues.Add(attrLabel, scaleModel.DefaultValue(UIComponentModel.LabelSymbol));
                }

                // With no MajorDivisions model, a default RangeLabeledDivisions element is
                // generated so the axis still has labeled divisions; an existing MajorDivisions
                // entry is never overwritten.
                if (scaleModel.MajorDivisions == null)
                {
                    var divisionsModel = RangeLabeledDivisionsModel.Create(null);
                    var divisionsXaml = GenerateXamlForModel(divisionsModel, context);
                    var nameWithNamespace = new NameWithNamespace("MajorDivisions", uiElement.ParsedType.Namespace);
                    if (!uiElement.ElementPropertyValues.ContainsKey(nameWithNamespace))
                    {
                        uiElement.ElementPropertyValues.Add(nameWithNamespace, divisionsXaml);
                    }
                }

                // The adjuster is written only once. The attached ActualAdjuster property receives
                // the model value, and the axis Adjuster is bound to it on the same element, with
                // the model value as string fallback if the binding fails.
                if (!uiElement.AttributePropertyValues.ContainsKey(
                    new NameWithNamespace("ScaleLegendCommandHost.ActualAdjuster", "http://schemas.ni.com/controls/2009/xaml/presentation")))
                {
                    var attachedPropertyNameWithNamespace = ScaleLegendCommandHost.ActualAdjusterProperty.GetAttachedPropertyNameWithNamespace(XamlNamespaces.Presentation);
                    uiElement.AttributePropertyValues.Add(attachedPropertyNameWithNamespace, ((PolarRadiusAxisModel)model).Adjuster);
                    var binding = new MarkupExtension { Name = new NameWithNamespace("Binding", XamlNamespaces.WPFPresentation) };
                    binding.Properties.Add(new NameWithNamespace("ScaleLegendCommandHost.ActualAdjuster", "http://schemas.ni.com/controls/2009/xaml/presentation"), null);
                    var relativeSource = new MarkupExtension { Name = new NameWithNamespace("RelativeSource", XamlNamespaces.WPFPresentation) };
                    relativeSource.Properties.Add(new NameWithNamespace("Self", string.Empty), null);
                    binding.Properties.Add(new NameWithNamespace("RelativeSource", XamlNamespaces.WPFPresentation), relativeSource);
                    binding.Properties.Add(new NameWithNamespace("FallbackValue", XamlNamespaces.WPFPresentation), ((PolarRadiusAxisModel)model).Adjuster.ToString());
                    uiElement.AttributePropertyValues.Add(AttributeName(model, PolarRadiusAxisModel.AdjusterSymbol), binding);
                }

                // The radius axis label is always collapsed in the generated markup, whatever the
                // model's LabelVisibility holds.
                var labelVisibilityAttrib = AttributeName(model, LabelVisibilitySymbol);
                uiElement.AttributePropertyValues.Add(labelVisibilityAttrib, Runtime.SMVisibilityConverter.ToVisibility(SMVisibility.Collapsed));
            }
            #endregion

            #region AttributeName
            /// <summary>
            /// Determines the attribute name for given property identifier.
            /// </summary>
            /// <param name="model">The model being visited.</param>
            /// <param name="propertyName">Symbol for the property we are looking for.</param>
            /// <returns>The name that should be generated.</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                var name = propertyName.Name;
                // Radius and Adjuster use the plain property name rather than the base helper's
                // mapping, so derived models produce the same attribute names.
                if (name == RadiusName || name == AdjusterSymbol.Name)
                {
                    // Radius and Adjuster will be the same for all of the models that inherit this helper.
                    return DefaultAttributeName(propertyName);
                }

                return base.AttributeName(model, propertyName);
            }
            #endregion

            #region VisitProperty
            /// <summary>
            /// Visits a single property on a UIModel and updates the XAML
            /// per that property value.
            /// </summary>
            /// <param name="model">The model we are visiting</param>
            /// <param name="propertySymbol">The symbol for the property of the model we are visting.</param>
            /// <param name="propertyValue">Value for the symbol we are visiting.</param>
            /// <param name="uiElement">The XAML element being built up for the model we are visiting.</param>
            /// <param name="context">Any state needed throughout the visiting process</param>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
				// Adjuster is skipped here because GenerateAdditionalData writes it as a binding;
				// emitting it here as well would add the same attribute key twice.
				var name = propertySymbol.Name;
				switch (name)
				{
					case RadiusName:
						// Radius will be the same for all of the models that inherit this helper.
				        var radiusAttrib = AttributeName(model, propertySymbol);
                        uiElement.AttributePropertyValues.Add(radiusAttrib, propertyValue.CurrentValue);
						break;
					case "Adjuster":
						// Adjuster will be the same for all of the models that inherit this helper.
						// This value will be normally stored as an Adjuster PropertySymbol. During serialization we want
						// to ignore the Adjuster symbol and save the value during GenerateAdditionalData.
						break;
					default:
						base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
						break;
				}
			}
		    #endregion
        }
        #endregion
    }
}
