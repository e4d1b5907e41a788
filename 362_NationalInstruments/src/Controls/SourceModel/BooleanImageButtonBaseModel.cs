using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// This class is the base for LabVIEW boolean buttons that consist of an image and a text.
	/// (e.g. Switch, RockerSwitch)
	/// </summary>
	public abstract class BooleanImageButtonBaseModel : BooleanControlModel
	{
		/// <summary>
		/// PropertySymbol for the FalseImage property
		/// </summary>
		public static readonly PropertySymbol FalseImageSymbol = ExposePropertySymbol<BooleanImageButtonBaseModel>(FalseImageName, null);

		/// <summary>
		/// PropertySymbol for the TrueImage property
		/// </summary>
		public static readonly PropertySymbol TrueImageSymbol = ExposePropertySymbol<BooleanImageButtonBaseModel>(TrueImageName, null);

		/// <summary>
		/// The name of the FalseImage property
		/// </summary>
		public const string FalseImageName = "FalseImage";

		/// <summary>
		/// The name of the TrueImage property
		/// </summary>
		public const string TrueImageName = "TrueImage";

		/// <summary>
		/// Initializes a new instance of the <see cref="BooleanImageButtonBaseModel"/> class.
		/// </summary>
		protected BooleanImageButtonBaseModel()
		{
		}

		#region Properties

		/// <summary>
		/// Gets or sets the image to display when the value is false.
		/// </summary>
		public ImageModel FalseImage
		{
			// Reads null when no expression is stored, which is the state the setter leaves after
			// being given null.
			get => (ImageModel)GetPropertyExpression(FalseImageSymbol)?.CurrentValue;
			set
			{
				// Null clears the property instead of storing an empty expression, so the symbol's
				// null default applies again and the getter reads null.
				if (value != null)
					SetPropertyExpression(FalseImageSymbol, new ModelExpression(value));
				else
					ClearProperty(FalseImageSymbol);
			}
		}

		/// <summary>
		/// Gets or sets the type of the image to display, when the value is true.
		/// </summary>
		public ImageModel TrueImage
		{
			get => (ImageModel)GetPropertyExpression(TrueImageSymbol)?.CurrentValue;
			set
			{
				// Same rule as FalseImage: null clears the stored expression rather than wrapping
				// null in one.
				if (value != null)
					SetPropertyExpression(TrueImageSymbol, new ModelExpression(value));
				else
					ClearProperty(TrueImageSymbol);
			}
		}

		#endregion

		/// <inheritdoc/>
		public override Type GetPropertyType(PropertySymbol identifier)
		{
			// Both image properties are typed explicitly as ImageModel; any other name falls
			// through to the base class.
			switch (identifier.Name)
			{
				case FalseImageName:
					return typeof(ImageModel);
				case TrueImageName:
					return typeof(ImageModel);
			}
			return base.GetPropertyType(identifier);
		}

		/// <inheritdoc />
		public override XamlGenerationHelper XamlGenerationHelper
		{
			get
			{
				// A new helper is built on every read, so callers should not rely on getting the
				// same instance twice.
				return new BooleanImageButtonXamlHelper();
			}
		}

		/// <summary>
		/// Base class for image button xaml helpers
		/// </summary>
		protected class BooleanImageButtonXamlHelper : BooleanControlXamlHelper
		{
			/// <summary>
			/// Computed once per type load; both the TrueContent and FalseContent attributes are
			/// written in this namespace.
			/// </summary>
			private static readonly string _booleanContentButtonNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(BooleanContentButton));

			/// <inheritdoc />
			public override Type ControlType => typeof(BooleanContentButton);

			/// <inheritdoc />
			public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
			{
				switch (propertyName.Name)
				{
					// The model names FalseImage and TrueImage are written to the control as
					// FalseContent and TrueContent.
					case BooleanImageButtonBaseModel.FalseImageName:
						return new NameWithNamespace("FalseContent", _booleanContentButtonNamespace);
					case BooleanImageButtonBaseModel.TrueImageName:
						return new NameWithNamespace("TrueContent", _booleanContentButtonNamespace);
					default:
						return base.AttributeName(model, propertyName);
				}
			}

			/// <inheritdoc />
			public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				switch (propertySymbol.Name)
				{
					// The background colors are not written as plain attributes; each is turned
					// into a theme color override under its own key, "true_dynamic" for the on
					// state and "brush08" for the off state.
					case "TrueBackground":
						{
							// The cast assumes the TrueBackground expression always holds an
							// SMBrush; any other value type throws here.
							PanelCommon.SourceModel.ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride("true_dynamic", (SMBrush) propertyValue.CurrentValue, uiElement, context);
							break;
						}
					case "FalseBackground":
						{
							PanelCommon.SourceModel.ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride("brush08", (SMBrush) propertyValue.CurrentValue, uiElement, context);
							break;
						}
					default:
						base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
						break;
				}
			}

			/// <inheritdoc />
			public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				// If the component is the False image or the True image, we don't want to generate the
				//  xaml for it because the FalseContent & TrueContent XAML tags are generated in VisitProperty
				if (component is ImageModel)
					return;

				// Otherwise, defer to the base class, as we have no other special handling
				base.VisitComponent(model, component, uiElement, context);
			}
		}
	}
}
