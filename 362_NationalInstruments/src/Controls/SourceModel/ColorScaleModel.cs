using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Windows.Media;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// Model class that represents LV Colorscale.
	/// Exposes Adjuster, ScaleKind, IsInverted, HighColor, LowColor
	/// and Markers settings.
	/// </summary>
	public class ColorScaleModel : ScaleModel, IXamlGenerable, IScaleInvertible
	{
		/// <summary>
		/// The constant ColorScaleName
		/// </summary>
		public const string ColorScaleName = "ColorScale";

		/// <summary>
		/// The constant ScaleKindName
		/// </summary>
		public const string ScaleKindName = "ScaleKind";

		/// <summary>
		/// The constant IsInvertedName
		/// </summary>
		public const string IsInvertedName = "IsInverted";

		/// <summary>
		/// The constant HighColorName
		/// </summary>
		public const string HighColorName = "HighColor";

		/// <summary>
		/// The constant LowColorName
		/// </summary>
		public const string LowColorName = "LowColor";

		/// <summary>
		/// The constant MarkersName
		/// </summary>
		public const string MarkersName = "Markers";

		/// <summary>
		/// Gets the XamlGenerationHelper
		/// </summary>
		public override XamlGenerationHelper XamlGenerationHelper
		{
			// A new helper instance is returned on each access.
			get { return new ColorScaleXamlHelper(); }
		}

#pragma warning disable CA1708
		/// <summary>
		/// Represents the adjuster mode of the color scale.
		/// </summary>
		public RangeAdjuster Adjuster
		{
			get { return ImmediateValueOrDefault<RangeAdjuster>(AdjusterSymbol); }
			set { SetOrReplaceImmediateValue(AdjusterSymbol, value); }
		}
#pragma warning restore CA1708

		/// <summary>
		/// Gets or sets the ScaleKind
		/// </summary>
		public RangeScaleKind ScaleKind
		{
			get { return ImmediateValueOrDefault<RangeScaleKind>(ScaleKindSymbol); }
			set { SetOrReplaceImmediateValue(ScaleKindSymbol, value); }
		}

		/// <summary>
		/// Gets or sets whether or not the scale is inverted 
		/// </summary>
		public bool IsInverted
		{
			get { return ImmediateValueOrDefault<bool>(IsInvertedSymbol); }
			set { SetOrReplaceImmediateValue(IsInvertedSymbol, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the scale supports inversion.
		/// </summary>
		public virtual bool CanInvert
		{
			get { return true; }
		}

		/// <summary>
		/// Gets or sets the color used for representing an item with a higher value on the color scale.
		/// </summary>
		public SMColor HighColor
		{
			get { return ImmediateValueOrDefault<SMColor>(HighColorSymbol); }
			set { SetOrReplaceImmediateValue(HighColorSymbol, value); }
		}

		/// <summary>
		/// Gets or sets the color used for representing an item with a lower value on the color scale.
		/// </summary>
		public SMColor LowColor
		{
			get { return ImmediateValueOrDefault<SMColor>(LowColorSymbol); }
			set { SetOrReplaceImmediateValue(LowColorSymbol, value); }
		}

		/// <summary>
		/// Gets or sets a brush containing a set of gradient stops, each of which sets an intermediate color used for a specific offset on the color scale.
		/// </summary>
		public SMLinearGradientBrush Markers
		{
			get { return ImmediateValueOrDefault<SMLinearGradientBrush>(MarkersSymbol); }
			set { SetOrReplaceImmediateValue(MarkersSymbol, value); }
		}

		/// <summary>
		/// Gets the XmlElementName
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ColorScaleName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>
		/// The create
		/// </summary>
		/// <param name="info">The info<see cref="IElementCreateInfo"/></param>
		/// <returns>The <see cref="ColorScaleModel"/></returns>
		[XmlParserFactoryMethod(ColorScaleName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public static ColorScaleModel Create(IElementCreateInfo info)
		{
			ColorScaleModel colorScale = new ColorScaleModel();
			colorScale.Init(info);
			return colorScale;
		}

		/// <summary>
		/// Returns the default value for the specified symbol.
		/// </summary>
		/// <param name="identifier">The symbol for which the default value should be returned.</param>
		/// <returns>The default value for the symbol.</returns>
		public override object DefaultValue(PropertySymbol identifier)
		{
			string symbolName = identifier.Name;

			switch (symbolName)
			{
				case "Label":
					// The default label is the localized display name, not the label default
					// inherited from the base model.
					return LocalizedStrings.ColorScale_DisplayName;
			} 
			return base.DefaultValue(identifier);
		}

		/// <inheritdoc cref="PropertyContainer.GetPropertyType"/>
		public override Type GetPropertyType(PropertySymbol identifier)
		{
			// Only the properties this class exposes are typed here; Adjuster and all other
			// symbols fall through to the base.
			switch (identifier.Name)
			{
				case ScaleKindName:
					return typeof(RangeScaleKind);
				case IsInvertedName:
					return typeof(bool);
				case HighColorName: //fall-through
				case LowColorName:
					return typeof(SMColor);
				case MarkersName:
					return typeof(SMLinearGradientBrush);
			}

			return base.GetPropertyType(identifier);
		}

		/// <summary>
		/// Makes sure that the MajorDivisions exists with a value presenter for the color scale.
		/// The default LabelPresenter uses the formats "0.#####" and "0.00E0".
		/// </summary>
		protected override void EnsureMajorDivisionsWithValuePresenter()
		{
			EnsureMajorDivisions(null);
			// An existing non-default label presenter is kept; only a missing or default one is
			// replaced with the color scale formats.
			if (MajorDivisions.LabelPresenter.IsNullOrDefault())
			{
				MajorDivisions.LabelPresenter = SMValueFormatter.GetFormatterFromInvariantString(new GeneralValueFormatter(@"0.#####", @"0.00E0").ToString());
			}
		}

		/// <summary>
		/// The color scale exposes the Adjuster property on a ColorScale source model object.
		/// </summary>
		public static readonly PropertySymbol AdjusterSymbol = ExposePropertySymbol<ColorScaleModel>(nameof(Adjuster), RangeAdjuster.None, EnumObjectPropertySerializer.StaticInstance);

		/// <summary>
		/// The color scale exposes the ScaleKind property on a ColorScale source model object.
		/// </summary>
		public static readonly PropertySymbol ScaleKindSymbol = ExposePropertySymbol<ColorScaleModel>(ScaleKindName, RangeScaleKind.Linear);

		/// <summary>
		/// The color scale exposes the IsInverted property to allow setting the inversion state of the color scale.
		/// </summary>
		public static readonly PropertySymbol IsInvertedSymbol = ExposePropertySymbol<ColorScaleModel>(IsInvertedName, false);

		/// <summary>
		/// The color scale exposes the high color property to allow customizing the color used for higher values on the color scale.
		/// </summary>
		public static readonly PropertySymbol HighColorSymbol = ExposePropertySymbol<ColorScaleModel>(HighColorName, SMColors.White);

		/// <summary>
		/// The color scale exposes the low color property to allow customizing the color used for lower values on the color scale.
		/// </summary>
		public static readonly PropertySymbol LowColorSymbol = ExposePropertySymbol<ColorScaleModel>(LowColorName, SMColors.Black);

		/// <summary>
		/// The color scale exposes the markers property to allow customizing the colors used at different points on the color scale.
		/// </summary>
		public static readonly PropertySymbol MarkersSymbol = ExposePropertySymbol<ColorScaleModel>(MarkersName, new SMLinearGradientBrush(Array.Empty<SMGradientStop>()), SMBrushPropertyExpressionSerializer.StaticInstance);

		/// <summary>
		/// Defines the <see cref="ColorScaleXamlHelper" />
		/// </summary>
		private class ColorScaleXamlHelper : ScaleXamlHelper
		{
			/// <summary>
			/// The namespace of the color scale
			/// </summary>
			private static readonly string _colorScaleNamespace = typeof(ColorScaleMarker).GetXmlnsFromType();
			
			/// <summary>
			/// The name for the color scale marker element i.e. Markers.ColorScaleMarker
			/// </summary>
			private static readonly NameWithNamespace _colorScaleMarkerName = new NameWithNamespace(nameof(ColorScaleMarker), _colorScaleNamespace);
			
			/// <summary>
			/// The color
			/// </summary>
			private static readonly NameWithNamespace _colorName = new NameWithNamespace("Color", string.Empty);
			
			/// <summary>
			/// The value
			/// </summary>
			private static readonly NameWithNamespace _valueName = new NameWithNamespace("Value", string.Empty);

			/// <summary>
			/// Initializes a new instance of the <see cref="ColorScaleXamlHelper" /> class.
			/// </summary>
			public ColorScaleXamlHelper()
			{
			}

			/// <summary>
			/// Gets the associated control's Type
			/// </summary>
			/// <value>The control type.</value>
			public override Type ControlType
			{
				// Generated XAML targets ColorScaleDouble, not the model type.
				get { return typeof(ColorScaleDouble); }
			}

			/// <inheritdoc />
			public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				base.GenerateAdditionalData(model, uiElement, context);
				var myModel = (ColorScaleModel)model;
				// The label is written explicitly when it equals the default, because a default
				// value would otherwise not appear in the XAML.
				if (myModel.Label == (string)myModel.DefaultValue(UIComponentModel.LabelSymbol))
				{
					var labelProp = AttributeName(model, UIComponentModel.LabelSymbol);
					uiElement.AttributePropertyValues.Add(labelProp, myModel.DefaultValue(UIComponentModel.LabelSymbol));
				}
				// The adjuster attribute and its binding are added only once; running this again
				// for the same element would otherwise cause duplicate dictionary keys.
				if (!uiElement.AttributePropertyValues.ContainsKey(new NameWithNamespace("ScaleLegendCommandHost.ActualAdjuster", "http://schemas.ni.com/controls/2009/xaml/presentation")))
				{
					var adjusterProp = ScaleLegendCommandHost.ActualAdjusterProperty.GetAttachedPropertyNameWithNamespace(
						"http://schemas.ni.com/controls/2009/xaml/presentation");
					// The attached ActualAdjuster is first set to the model's adjuster value.
					uiElement.AttributePropertyValues.Add(adjusterProp, ((ColorScaleModel)model).Adjuster);
					var bindingExpression = new MarkupExtension()
					{
						Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
					};
					// Adding the path with a null value makes it the binding's positional path,
					// giving Binding ScaleLegendCommandHost.ActualAdjuster with RelativeSource
					// Self.
					bindingExpression.Properties.Add(new NameWithNamespace("ScaleLegendCommandHost.ActualAdjuster", "http://schemas.ni.com/controls/2009/xaml/presentation"), null);
					var relativeSource = new MarkupExtension()
					{
						Name = new NameWithNamespace("RelativeSource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
					};
					relativeSource.Properties.Add(new NameWithNamespace("Self", string.Empty), null);
					bindingExpression.Properties.Add(new NameWithNamespace("RelativeSource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), relativeSource);
					// The fallback uses the enum's name string so the adjuster is still set when
					// the binding cannot resolve.
					bindingExpression.Properties.Add(new NameWithNamespace("FallbackValue", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), ((ColorScaleModel)model).Adjuster.ToString());
					// Adjuster is bound to the element's own attached ActualAdjuster, which is why
					// VisitProperty skips it.
					uiElement.AttributePropertyValues.Add(AttributeName(model, ColorScaleModel.AdjusterSymbol), bindingExpression);
				}
				ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<CartesianAxisProxyTypeResolver>(uiElement, context, "ScaleProxy_Range", 
					typeof(RuntimeAttachedProperties), RuntimeAttachedProperties.RangePropertyName, "RangeProxyTypeDescriptor");
			}

			/// <inheritdoc />
			public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
			{
				switch (propertyName.Name)
				{
					case ColorScaleModel.ScaleKindName:
					case ColorScaleModel.HighColorName:
					case ColorScaleModel.LowColorName:
					case ColorScaleModel.IsInvertedName:
					// A literal string is used here because the class has no name constant for
					// Adjuster.
					case "Adjuster":
						return DefaultAttributeName(propertyName);
					case ColorScaleModel.MarkersName:
						// Markers are placed in the color scale control's XML namespace, not the
						// default one.
						return new NameWithNamespace(ColorScaleModel.MarkersName, _colorScaleNamespace);
				}
				return base.AttributeName(model, propertyName);
			}

			/// <inheritdoc />
			public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				var symbolName = propertySymbol.Name;
				switch (symbolName)
				{
					case ColorScaleModel.HighColorName:
					case ColorScaleModel.LowColorName:
						// Colors are converted to WPF Color so they serialize as XAML color
						// values.
						var smColor = (SMColor)propertyValue.CurrentValue;
						NameWithNamespace smColorName = AttributeName(model, propertySymbol);
						uiElement.AttributePropertyValues.Add(smColorName, (Color)smColor);
						break;
					case ColorScaleModel.MarkersName:
						// Markers are emitted as child elements, since a collection cannot be
						// written as an attribute.
						var markers = BrushToMarkers((SMLinearGradientBrush)propertyValue.CurrentValue);
						uiElement.ElementPropertyValues.Add(AttributeName(model, propertySymbol), markers);
						break;
					case "Adjuster":
						// Handled as an inline attribute in GenerateAdditionalData
						break;
					default:
						base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
						break;
				}
			}

			/// <summary>
			/// Converts the gradient stops on a linear gradient brush into the equivalent marker elements.
			/// </summary>
			/// <param name="brush">The brush whose gradient stops are converted.</param>
			/// <returns>The marker elements, one per gradient stop.</returns>
			private static Collection<TypelessXamlElement> BrushToMarkers(SMLinearGradientBrush brush)
			{
				System.Collections.ObjectModel.Collection<TypelessXamlElement> markers = new();
				// One ColorScaleMarker is made per gradient stop, in stop order; each stop's
				// offset becomes the marker's Value.
				foreach (var gradientStop in brush.GradientStops)
				{
					var smColorScaleMarker = new TypelessXamlElement(_colorScaleMarkerName);
					smColorScaleMarker.AttributePropertyValues.Add(_colorName, (Color)gradientStop.Color);
					smColorScaleMarker.AttributePropertyValues.Add(_valueName, gradientStop.Offset);
					markers.Add(smColorScaleMarker);
				}
				return markers;
			}
		}
	}
}
