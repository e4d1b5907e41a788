using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    using Resources = NationalInstruments.Controls.LabVIEW.Design.Resources;
	/// <summary>
	/// Defines a switch model which simulates the behavior of a LabVIEW switch control.
	/// </summary>
	[global::Foundation.Preserve(AllMembers = true)]
	public class BooleanSwitchModel : BooleanContentButtonModel
	{
		private const string SwitchName = "Switch";
		private const string LabVIEWDesignNamespace = FrontPanelNamespaceSchema.ParsableNamespaceName;
		/// <summary>
		/// Minimum sizes for slider switches. The vertical slider's minimum thickness (12) is
		/// larger than the horizontal one's (8), and both share a minimum length of 24.
		/// </summary>
		internal const double HorizontalSliderSwitchMinimumThickness = 8;
		internal const double VerticalSliderSwitchMinimumThickness = 12;
		internal const double SliderSwitchMinimumLength = 24;
		internal const int VerticalSliderSwitchContentLeftMargin = 5;

		/// <summary>
		/// PropertySymbol for Shape property
		/// </summary>
		public static readonly PropertySymbol ShapeSymbol = ExposePropertySymbol<BooleanSwitchModel>(ShapeName, SwitchShape.Slider);

		/// <summary>
		/// PropertySymbol for Orientation property
		/// </summary>
		public static readonly PropertySymbol OrientationSymbol = ExposePropertySymbol<BooleanSwitchModel>(OrientationName, SMOrientation.Horizontal);

		/// <summary>
		/// PropertySymbol for the FalseContentVisibility property.
		/// </summary>
		public static readonly PropertySymbol FalseContentVisibilitySymbol = ExposePropertySymbol<BooleanSwitchModel>(FalseContentVisibilityName, Visibility.Visible);

		/// <summary>
		/// The name of the Shape property
		/// </summary>
		public const string ShapeName = "Shape";

		/// <summary>
		/// The name of the Orientation property
		/// </summary>
		public const string OrientationName = "Orientation";

		/// <summary>
		/// Gets the name of the FalseContentVisibility property.
		/// </summary>
		public const string FalseContentVisibilityName = "FalseContentVisibility";

		/// <inheritdoc />
		protected override string ControlDesignSpecialization
		{
			get
			{
				// Round shape adds nothing, so a horizontal round switch gives an empty
				// specialization and a vertical one gives just "Vertical". Examples: Slider +
				// Vertical gives "SliderVertical", Power + Horizontal gives "Power".
				string shape = string.Empty;
				switch (Shape)
				{
					case SwitchShape.Power:
						shape = "Power";
						break;
					case SwitchShape.Slider:
						shape = "Slider";
						break;
				}

				// Orientation is appended for every shape here, unlike SpecificKind, which adds it
				// only for sliders.
				if (Orientation == SMOrientation.Vertical)
				{
					shape += "Vertical";
				}

				return shape;
			}
		}

		/// <inheritdoc />
		public override IEnumerable<PartInformation> ControlDesignParts
		{
			get
			{
				// Only sliders have separate track, thumb and content parts for each orientation.
				// Round and Power switches expose just a true image and a false image, whatever
				// their orientation.
				if (Shape == SwitchShape.Slider)
				{
					if (Orientation == SMOrientation.Vertical)
					{
						// Content placeholders are shown as images in the designer but left out of
						// image export.
						return new PartInformation[]
						{
							new PartInformation(BooleanRenderProperties.VerticalTrueTrackImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_VerticalTrueTrackImageName),
							new PartInformation(BooleanRenderProperties.VerticalFalseTrackImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_VerticalFalseTrackImageName),
							new PartInformation(BooleanRenderProperties.VerticalFalseThumbImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_VerticalFalseThumbImageName),
							new PartInformation(BooleanRenderProperties.VerticalTrueThumbImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_VerticalTrueThumbImageName),
							new PartInformation(BooleanRenderProperties.VerticalTrueContentPlaceholderImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_VerticalTrueContentImageName, PartBehaviors.ExcludeFromExportAsImage | PartBehaviors.DisplayAsImage),
							new PartInformation(BooleanRenderProperties.VerticalFalseContentPlaceholderImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_VerticalFalseContentImageName, PartBehaviors.ExcludeFromExportAsImage | PartBehaviors.DisplayAsImage)
						};
					}
					else
					{
						return new PartInformation[]
						{
							new PartInformation(BooleanRenderProperties.HorizontalTrueTrackImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_HorizontalTrueTrackImageName),
							new PartInformation(BooleanRenderProperties.HorizontalFalseTrackImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_HorizontalFalseTrackImageName),
							new PartInformation(BooleanRenderProperties.HorizontalTrueThumbImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_HorizontalTrueThumbImageNamE),
							new PartInformation(BooleanRenderProperties.HorizontalFalseThumbImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_HorizontalFalseThumbImageName),
							new PartInformation(BooleanRenderProperties.HorizontalTrueContentPlaceholderImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_HorizontalTrueContentImageName, PartBehaviors.ExcludeFromExportAsImage | PartBehaviors.DisplayAsImage),
							new PartInformation(BooleanRenderProperties.HorizontalFalseContentPlaceholderImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_HorizontalFalseContentImageName, PartBehaviors.ExcludeFromExportAsImage | PartBehaviors.DisplayAsImage)
						};
					}
				}
				return new PartInformation[]
					{
						new PartInformation(BooleanRenderProperties.TrueImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_TrueImageName),
						new PartInformation(BooleanRenderProperties.FalseImageProperty, Resources.LocalizedStrings.BooleanRenderProperties_FalseImageName),
					};
			}
		}

		/// <inheritdoc />
		public override XamlGenerationHelper XamlGenerationHelper => new BooleanSwitchXamlHelper(Shape);

		/// <summary>
		/// Initializes a new instance of the <see cref="BooleanSwitchModel"/> class.
		/// </summary>
		protected BooleanSwitchModel()
		{
		}

		/// <inheritdoc />
		public override string SpecificKind
		{
			get
			{
				// Example: if the base kind is "Switch", a vertical slider gives
				// "SwitchSliderVertical" and a round switch gives "SwitchRound".
				string shape = base.SpecificKind + Shape.ToString();
				if (Shape == SwitchShape.Slider)
					shape += Orientation.ToString();
				return shape;
			}
		}

		/// <summary>
		/// Gets or sets if the false content should be visible or not.
		/// </summary>
		public Visibility FalseContentVisibility
		{
			// Falls back to Visible, the default given in FalseContentVisibilitySymbol, when no
			// value is stored.
			get => ImmediateValueOrDefault<Visibility>(FalseContentVisibilitySymbol);
			set => SetOrReplaceImmediateValue(FalseContentVisibilitySymbol, value);
		}

		/// <summary>
		/// Gets or sets the shape of the LabVIEW switch.
		/// </summary>
		public SwitchShape Shape
		{
			get => ImmediateValueOrDefault<SwitchShape>(ShapeSymbol);
			set => SetOrReplaceImmediateValue(ShapeSymbol, value);
		}

		/// <summary>
		/// Gets or sets the orientation of the LabVIEW switch.
		/// </summary>
		public SMOrientation Orientation
		{
			get => ImmediateValueOrDefault<SMOrientation>(OrientationSymbol);
			set => SetOrReplaceImmediateValue(OrientationSymbol, value);
		}

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(SwitchName, LabVIEWDesignNamespace);

		/// <summary>
		/// Creates an instance of this class from the given <see cref="IElementCreateInfo"/>.
		/// </summary>
		/// <param name="info">an information about the element to create.</param>
		/// <returns>The fully-created model object.</returns>
		[XmlParserFactoryMethod(SwitchName, LabVIEWDesignNamespace)]
		public static BooleanSwitchModel Create(IElementCreateInfo info)
		{
			var model = new BooleanSwitchModel();
			// Init must run before the model is returned so it is filled from the parsed element.
			model.Init(info);
			return model;
		}

		/// <inheritdoc/>
		public override Type GetPropertyType(PropertySymbol identifier)
		{
			switch (identifier.Name)
			{
				case ShapeName:
					return typeof(SwitchShape);
				case OrientationName:
					return typeof(SMOrientation);
			}
			return base.GetPropertyType(identifier);
		}

		/// <summary>
		/// Returns the type of the switch control that is used by the switch model
		/// </summary>
		/// <param name="shape">The shape of the control</param>
		/// <returns>The type of the control being used</returns>
		public static Type GetControlType(SwitchShape shape)
		{
			switch (shape)
			{
				case SwitchShape.Slider:
					return typeof(SliderSwitch);
				case SwitchShape.Round:
					return typeof(RoundSwitch);
				case SwitchShape.Power:
					return typeof(PowerButton);
				default:
					// Any unlisted shape value maps to a slider, matching the slider default of
					// ShapeSymbol.
					return typeof(SliderSwitch);
			}
		}

		/// <inheritdoc />
		public override bool SupportsTextAlignment
		{
			// Power switches report no text alignment support; Slider and Round do.
			get => Shape != SwitchShape.Power;
		}

		/// <summary>
		/// Defines the XAML generation helper for a boolean switch.
		/// </summary>
		private class BooleanSwitchXamlHelper : BooleanContentButtonXamlHelper
		{
			private readonly SwitchShape _shape;

			/// <summary>
			/// Initializes a new instance of the <see cref="BooleanSwitchXamlHelper"/> class.
			/// </summary>
			/// <param name="shape">The switch shape.</param>
			public BooleanSwitchXamlHelper(SwitchShape shape)
			{
				// The shape is captured when the helper is built, so changing Shape afterward does
				// not affect this helper; a fresh one is created on each read of
				// XamlGenerationHelper.
				_shape = shape;
			}

			/// <inheritdoc />
			public override Type ControlType => GetControlType(_shape);

			/// <inheritdoc />
			public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
			{
				// Orientation is written under its plain name for Slider and Round. For Power it
				// goes to the base class mapping instead.
				if (_shape != SwitchShape.Power && propertyName.Name == OrientationName)
					return DefaultAttributeName(propertyName);

				switch (propertyName.Name)
				{
					// FalseContentVisibility is always written under its plain name, whatever the
					// shape.
					case FalseContentVisibilityName:
						return DefaultAttributeName(propertyName);
				}

				return base.AttributeName(model, propertyName);
			}
		}
	}
}
