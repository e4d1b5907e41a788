using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using ResourceStrings = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// Represents the PolarAngularAxis source for runtime serialization.
	/// </summary>
	public class PolarAngularAxisModel : AxisModel
	{
		/// <summary>
		/// Creates a PolarAngularAxisXamlHelper for serializing this model to xaml.
		/// </summary>
		public override XamlGenerationHelper XamlGenerationHelper
		{
			get
			{
				// A new helper is created on every read, so each generation starts without shared
				// state.
				return new PolarAngularAxisXamlHelper();
			}
		}

		/// <summary>
		/// The name of the PolarAngularAxis element in xml.
		/// </summary>
		public const string PolarAngularAxisName = "PolarAngularAxis";

		/// <summary>
		/// The name to use for <see cref="ScaleKindSymbol"/> in serialization.
		/// </summary>
		public const string ScaleKindName = "ScaleKind";

		/// <summary>
		/// The symbol for the <see cref="ScaleKind"/> property.
		/// </summary>
		public static readonly PropertySymbol ScaleKindSymbol = ExposePropertySymbol<PolarAngularAxisModel>(ScaleKindName, AngularScaleKind.Degrees);

		/// <summary>
		/// Gets or sets the kind of scale to use for this axis. This will control
		/// the number of divisions and the string used to represent each division.
		/// Default is degrees.
		/// </summary>
		public AngularScaleKind ScaleKind
		{
			get
			{
				// With no stored value this reads the symbol's default, degrees.
				return this.ImmediateValueOrDefault<AngularScaleKind>(ScaleKindSymbol);
			}
			set
			{
				this.SetOrReplaceImmediateValue(ScaleKindSymbol, value);
			}
		}

		/// <summary>
		/// Gets the xml element name for the model.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(PolarAngularAxisName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>
		/// Create factory method for PolarAngularAxisModel.
		/// </summary>
		/// <param name="info"><see cref="IElementCreateInfo"/> of model.</param>
		/// <returns><see cref="PolarAngularAxisModel"/>.</returns>
		[XmlParserFactoryMethod(PolarAngularAxisName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public static PolarAngularAxisModel Create(IElementCreateInfo info)
		{
			var result = new PolarAngularAxisModel();
			result.Init(info);

			return result;
		}

		/// <summary>
		/// Call CreateMajorDivisions and set the needed properties on the new model.
		/// </summary>
		/// <param name="info">The element create info for the new component.</param>
		/// <returns>The new element.</returns>
		protected override RangeLabeledDivisionsModel CreateMajorDivisions(IElementCreateInfo info)
		{
			RangeLabeledDivisionsModel result = base.CreateMajorDivisions(info);
			// Divisions must be angular so labels are formatted per the scale kind rather than as
			// plain numbers.
			result.DivisionsType = typeof(AngularRangeLabeledDivisions);
			return result;
		}

		/// <summary>
		/// Add the element to the correct component collection.
		/// </summary>
		/// <param name="component">The element to add.</param>
		protected override void AddParsedComponent(Element component)
		{
			RangeLabeledDivisionsModel rangeLabeledDivisionsModel = component as RangeLabeledDivisionsModel;
			if (rangeLabeledDivisionsModel != null)
			{
				// Divisions read from the file are set to the angular type too, so parsed and
				// newly created axes behave alike.
				rangeLabeledDivisionsModel.DivisionsType = typeof(AngularRangeLabeledDivisions);
			}
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Gets the type of a property on this component.
		/// </summary>
		/// <param name="identifier">The identifier to lookup.</param>
		/// <returns>The type.</returns>
		public override Type GetPropertyType(PropertySymbol identifier)
		{
			switch (identifier.Name)
			{
				case ScaleKindName:
					// ScaleKind is declared here because the base does not know this property.
					return typeof(AngularScaleKind);
			}

			return base.GetPropertyType(identifier);
		}

		/// <summary>
		/// Retrieves the default value for a property.
		/// </summary>
		/// <param name="identifier">The symbol whose default value to retrieve.</param>
		/// <returns>The default value associated with identifier.</returns>
		public override object DefaultValue(PropertySymbol identifier)
		{
			switch (identifier.Name)
			{
				case "Label":
					// The default label is a localized string, so it depends on the current UI
					// culture.
					return ResourceStrings.PolarAngularAxisLabel_DisplayName;
			}

			return base.DefaultValue(identifier);
		}

		/// <summary>
		/// Call <see cref="EnsureMajorDivisions(IElementCreateInfo)"/> with a null <see cref="IElementCreateInfo"/>.
		/// This indicates to the implementation that we need to create an extra ValuePresenter that will display
		/// the current value.
		/// </summary>
		protected override void EnsureMajorDivisionsWithValuePresenter()
		{
			// A null create info requests the extra value presenter that shows the current value.
			EnsureMajorDivisions(null);
		}

		/// <summary>
		/// Gets the padding used for the angular value formatter.
		/// </summary>
		public static Thickness AngularValueFormatterPadding
		{
			get
			{
				// A new value is returned on every read, so callers cannot change the shared
				// padding.
				return new Thickness()
				{
					Left = 3,
					Right = 3
				};
			}
		}

		public override string ToString()
		{
			return "Angular";
		}

		#region XamlHelper
		/// <summary>
		/// Use KnownType to store KeyedResource on PolarAngularAxis.
		/// </summary>
		private class PolarAngularAxisXamlHelper : AxisXamlHelper
		{
			/// <summary>
			/// Gets the string name of the underlying control associated with the model.
			/// </summary>
			public override System.Type ControlType
			{
				get { return typeof(PolarAngularAxis); }
			}

			/// <summary>
			/// Generates the xaml style/binding for additional values. We need
			/// to do this for the attached font properties and so the VS designer
			/// will pick them up
			/// </summary>
			/// <param name="model">The UI model type</param>
			/// <param name="uiElement">The xaml element</param>
			/// <param name="context">The xaml generation context</param>
			public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				base.GenerateAdditionalData(model, uiElement, context);

				var axisModel = (ScaleModel)model;
				// Match what LabVIEW is currently doing for PolarAngularAxis
				if (axisModel.Label == (string)axisModel.DefaultValue(UIComponentModel.LabelSymbol))
				{
					var labelName = AttributeName(model, UIComponentModel.LabelSymbol);
					uiElement.AttributePropertyValues.Add(labelName, axisModel.DefaultValue(UIComponentModel.LabelSymbol));
				}

				var visibilityName = AttributeName(model, UIComponentModel.LabelVisibilitySymbol);
				// The label is always written as collapsed, whatever the model's own label
				// visibility is.
				uiElement.AttributePropertyValues.Add(visibilityName, Runtime.SMVisibilityConverter.ToVisibility(SMVisibility.Collapsed));
			}

			/// <summary>
			/// Determines the <see cref="NameWithNamespace"/> to use for serializing a particular model property.
			/// </summary>
			/// <param name="model">The <see cref="UIModel"/> whose property is being generated.</param>
			/// <param name="propertyName">The <see cref="Symbol"/> of the property.</param>
			/// <returns>The <see cref="NameWithNamespace"/> to use for the property.</returns>
			public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
			{
				switch (propertyName.Name)
				{
					case PolarAngularAxisModel.ScaleKindName:
						// ScaleKind uses the default attribute name instead of the model's
						// namespace.
						return DefaultAttributeName(propertyName);
				}

				// Default is the model name space
				return base.AttributeName(model, propertyName);
			}

			/// <summary>
			/// Visits a model's property and places its criticalAttribures in the XamlElement
			/// </summary>
			/// <param name="model">UIModel to serialize</param>
			/// <param name="propertySymbol">Property symbol being generated</param>
			/// <param name="propertyValue">Property value being generated</param>
			/// <param name="uiElement">Xaml element that we write into</param>
			/// <param name="context">Utility with access to shared properties</param>
			public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				switch (propertySymbol.Name)
				{
					case PolarAngularAxisModel.ScaleKindName:
						NameWithNamespace propertyName = AttributeName(model, propertySymbol);
						// ScaleKind is written directly as its current value, bypassing the base
						// visit.
						uiElement.AttributePropertyValues.Add(propertyName, propertyValue.CurrentValue);
						break;
					default:
						base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
						break;
				}
			}

			/// <summary>
			/// Visits a component within a <see cref="UIModel"/>.
			/// </summary>
			/// <param name="model"><see cref="UIModel"/> to serialize.</param>
			/// <param name="component">Component of <see cref="UIModel"/> being generated.</param>
			/// <param name="uiElement">Xaml element that we write into.</param>
			/// <param name="context">Helper with access to shared properties such as name creator and parent element stack.</param>
			public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				if (component is RangeLabeledDivisionsModel)
				{
					var generatedComponent = GenerateXamlForModel(component, context);
					// The formatter is attached in the namespace of the generated divisions
					// element, not the axis.
					var valueFormatterProperty = new NameWithNamespace("AngularRangeLabeledDivisions.LabelPresenter", generatedComponent.ParsedType.Namespace);
					var formatter = GenerateAngularValueFormatter((UIComponentModel)model);
					generatedComponent.ElementPropertyValues.Add(valueFormatterProperty, formatter);

					NameWithNamespace element = new NameWithNamespace("MajorDivisions", uiElement.ParsedType.Namespace);
					// Only the first divisions component becomes MajorDivisions; later ones are
					// generated but dropped.
					if (!uiElement.ElementPropertyValues.ContainsKey(element))
					{
						uiElement.ElementPropertyValues.Add(element, generatedComponent);
					}

					// PolarGraph's AngularAxis uses ScaleColor and ScaleThickness to set the tick and label brushes.  It's required to
					// serialize those properties into the AngularRangeLabeledDivisions so the tick and label brushes can inherit the
					// values.  Setting them to Auto won't work because the styling doesn't honor the Auto color AT_ColorAuto.  So 
					// just set the color manually.
					var castModel = (PolarAngularAxisModel)model;
					// The cast means this helper may only be used with PolarAngularAxisModel.
					generatedComponent.AttributePropertyValues.Add(new NameWithNamespace("TickBrush", string.Empty), (Color)castModel.ScaleColor);
					generatedComponent.AttributePropertyValues.Add(new NameWithNamespace("LabelBrush", string.Empty), (Color)castModel.ScaleColor);
				}
				else
				{
					base.VisitComponent(model, component, uiElement, context);
				}
			}

			private static TypelessXamlElement GenerateAngularValueFormatter(UIComponentModel modelWithFont)
			{
				// The formatter takes its font from the axis content font, so axis font changes
				// reach the angular labels.
				TypelessXamlElement formatter = XamlGenerationHelper.CreateTypelessElementForType(typeof(NationalInstruments.Controls.Primitives.AngularValueFormatter));

				var paddingName = new NameWithNamespace("Padding", string.Empty);
				formatter.AttributePropertyValues.Add(paddingName, PolarAngularAxisModel.AngularValueFormatterPadding);
				XamlGenerationHelper.AddFontAttributesToXaml(formatter, modelWithFont.ContentFont);

				return formatter;
			}
		}
		#endregion // XamlHelper
	}
}
