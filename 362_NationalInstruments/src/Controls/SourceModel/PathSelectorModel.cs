using NationalInstruments.CommonModel;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// The model for the PathSelector control.<br></br>
	/// 
	/// PathSelector control's public facing XML is as follows:
	/// <example>
	/// <![CDATA[
	/// <PathSelector Name = "PathSelector">
	///      <FileDialogFilterPattern Extensions="*.vi;*.ctl">Lvobj Filter</FileDialogFilterPattern>
	/// </PathSelector>
	/// ]]>
	/// </example>
	/// </summary>
	public class PathSelectorModel : PanelControlModel, IDirectionalControl, IProvidePropertyBindingBehavior, IConfigurationPaneControl, ITextAlignmentModel
	{
		/// <summary>
		///  The name of the element.
		/// </summary>
		private const string PathSelectorName = "PathSelector";

		/// <summary>
		/// The name of the path symbol.
		/// </summary>
		public const string PathName = "Path";

		/// <summary>
		/// The name of the interaction mode symbol.
		/// </summary>
		public const string InteractionModeName = "InteractionMode";
		internal const string BrowseOptionName = "BrowseOption";
		internal const string FilterName = "Filter";
		internal const string FilterLabelName = "FilterLabel";
		internal const string InitialDirectoryName = "InitialDirectory";
		internal const string BrowseDialogTitleName = "BrowseDialogTitle";
		/// <summary>
		/// The symbol for the path property.
		/// </summary>
		public static readonly PropertySymbol PathSymbol = ExposePropertySymbol<PathSelectorModel>(PathName, null, NonValueExpressionSerializer.StaticInstance);

		/// <summary>
		/// The symbol for the browse option property.
		/// </summary>
		public static readonly PropertySymbol BrowseOptionSymbol = ExposePropertySymbol<PathSelectorModel>(BrowseOptionName, BrowseOption.ExistingFiles);

		/// <summary>
		/// The symbol for the filter property.
		/// </summary>
		public static readonly PropertySymbol FilterSymbol = ExposePropertySymbol<PathSelectorModel>(FilterName, null);

		/// <summary>
		///  The symbol for the filter label property.
		/// </summary>
		public static readonly PropertySymbol FilterLabelSymbol = ExposePropertySymbol<PathSelectorModel>(FilterLabelName, null);

		/// <summary>
		/// The symbol for the initial directory property.
		/// </summary>
		public static readonly PropertySymbol InitialDirectorySymbol = ExposePropertySymbol<PathSelectorModel>(InitialDirectoryName, null);

		/// <summary>
		/// The symbol for the path interaction mode.
		/// </summary>
		public static readonly PropertySymbol InteractionModeSymbol = ExposePropertySymbol<PathSelectorModel>(InteractionModeName, PathSelectorInteractionModes.EditBrowse);
		/// <summary>
		/// The symbol for the dialog title.
		/// </summary>
		public static readonly PropertySymbol BrowseDialogTitleSymbol = ElementLocalizationHelpers.AsLocalizablePropertyExpression(ExposePropertySymbol<PathSelectorModel>(BrowseDialogTitleName, null), typeof(PathSelectorModel));
		/// <summary>
		/// The symbol for the path text alignment property.
		/// </summary>
		public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<PathSelectorModel>(TextAlignmentName, SMTextAlignment.Left);

		/// <summary>
		/// The name of the path text alignment property.
		/// </summary>
		public const string TextAlignmentName = "TextAlignment";

		/// <summary>
		/// Initializes a new instance of the <see cref="PathSelectorModel"/> class.
		/// </summary>
		protected PathSelectorModel()
		{
		}

		/// <summary>
		/// Gets the element name.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(PathSelectorName, FrontPanelNamespaceSchema.ParsableNamespaceName);
			}
		}

		/// <summary>
		/// Create a new PathSelectorModel initialized from the given element.
		/// </summary>
		/// <param name="info">Information to initialize the created PathSelectorModel.</param>
		/// <returns>The new PathSelectorModel instance.</returns>
		[XmlParserFactoryMethod(PathSelectorName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public static PathSelectorModel Create(IElementCreateInfo info)
		{
			var pathSelectorModel = new PathSelectorModel();
			pathSelectorModel.Init(info);
			return pathSelectorModel;
		}

		/// <inheritdoc />
		public override Type GetPropertyType(PropertySymbol identifier)
		{
			switch (identifier.Name)
			{
				case PathName:
					return PFTypes.ValriTorToRuntimeType(PFTypes.Path);
				case BrowseOptionName:
					return typeof(BrowseOption);
				case FilterName:
					return typeof(string);
				case FilterLabelName:
					return typeof(string);
				case InitialDirectoryName:
					return typeof(string);
				case InteractionModeName:
					return typeof(PathSelectorInteractionModes);
				case BrowseDialogTitleName:
					return typeof(string);
				case TextAlignmentName:
					return typeof(SMTextAlignment);
				default:
					return base.GetPropertyType(identifier);
			}
		}

		/// <inheritdoc />
		public override object DefaultValue(PropertySymbol identifier)
		{
			switch (identifier.Name)
			{
				case PathName:
					return null;
				case BrowseOptionName:
					return BrowseOption.ExistingFiles;
				case FilterName:
					return null;
				case FilterLabelName:
					return null;
				case InitialDirectoryName:
					return null;
				case InteractionModeName:
					return PathSelectorInteractionModes.EditBrowse;
				case BrowseDialogTitleName:
					return null;
				default:
					return base.DefaultValue(identifier);
			}
		}

		/// <summary>
		/// Gets or sets the value of the path property.
		/// </summary>
		public NIPath Path
		{
			get
			{
				return ImmediateValueOrDefault<NIPath>(PathSymbol);
			}
			set
			{
				SetOrReplaceImmediateValue(PathSymbol, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the filter property.
		/// </summary>
		public string Filter
		{
			get
			{
				return ImmediateValueOrDefault<string>(FilterSymbol);
			}
			set
			{
				SetOrReplaceImmediateValue(FilterSymbol, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the filter label property.
		/// </summary>
		public string FilterLabel
		{
			get
			{
				return ImmediateValueOrDefault<string>(FilterLabelSymbol);
			}
			set
			{
				SetOrReplaceImmediateValue(FilterLabelSymbol, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the initial directory property.
		/// </summary>
		public string InitialDirectory
		{
			get
			{
				return ImmediateValueOrDefault<string>(InitialDirectorySymbol);
			}
			set
			{
				SetOrReplaceImmediateValue(InitialDirectorySymbol, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the Browse button property.
		/// </summary>
		public BrowseOption BrowseOptions
		{
			get
			{
				return ImmediateValueOrDefault<BrowseOption>(BrowseOptionSymbol);
			}
			set
			{
				SetOrReplaceImmediateValue(BrowseOptionSymbol, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the path interaction mode property.
		/// </summary>
		public PathSelectorInteractionModes InteractionMode
		{
			get
			{
				return ImmediateValueOrDefault<PathSelectorInteractionModes>(InteractionModeSymbol);
			}
			set
			{
				// The directionality is read before and after the change so the property-changed
				// notice is enlisted only when the mode actually crosses the Indicator boundary,
				// for example EditBrowse to Indicator, and not for EditBrowse to Editable.
				var oldDirectionality = Directionality;
				SetOrReplaceImmediateValue(InteractionModeSymbol, value);
				// We need to enlist the property change explicitly here because
				// calculation of the control's directionality is based on this property
				// and if we use a PropertyBindingBehavior, changing the InteractionMode
				// won't update the model's directionality.
				if (oldDirectionality != Directionality)
				{
					TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
				}
			}
		}

		/// <summary>
		/// Gets or sets the value of the dialog title property.
		/// </summary>
		public string BrowseDialogTitle
		{
			get
			{
				return ImmediateValueOrDefault<string>(BrowseDialogTitleSymbol);
			}
			set
			{
				SetOrReplaceImmediateValue(BrowseDialogTitleSymbol, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the path text alignment property.
		/// </summary>
		public SMTextAlignment TextAlignment
		{
			get
			{
				return ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol);
			}
			set
			{
				SetOrReplaceImmediateValue(TextAlignmentSymbol, value);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the path text alignment property is available.
		/// </summary>
		public bool SupportsTextAlignment
		{
			get { return true; }
		}

		/// <summary>
		/// Gets or sets the control's directionality.
		/// We determine it using the interaction mode since PathSelector control on .NET has no base type definition property 
		/// </summary>
		public Directionality Directionality
		{
			get
			{
				// Only the Indicator mode makes the control an indicator; every other interaction
				// mode counts as a control.
				return InteractionMode == PathSelectorInteractionModes.Indicator ? Directionality.Indicator : Directionality.Control;
			}
			set
			{
				// On LabVIEW, the base type definition property is defined only on Classic and HighPerformance controls.
				// On the other hand, we already expose the base type definition property on .NET PathSelector control by using
				// the interaction mode. Therefore, to retain compatibility across LabVIEW and .NET controls, we set the interaction
				// mode based on the directionality.
				if (value == Directionality.Indicator)
				{
					// Setting through InteractionMode rather than the symbol keeps the
					// directionality notice in one place.
					InteractionMode = PathSelectorInteractionModes.Indicator;
				}
				else if (value == Directionality.Control)
				{
					// Control always maps back to EditBrowse, so a mode such as Editable is not
					// preserved by a round trip through Indicator; values other than Control and
					// Indicator leave the mode unchanged.
					InteractionMode = PathSelectorInteractionModes.EditBrowse;
				}
			}
		}

		/// <summary>
		/// Creates the moderator to be used to decide if data bindings can be set on the control.
		/// </summary>
		/// <returns>A new PropertyTypeModerator.</returns>
		public PropertyTypeModerator CreateModerator()
		{
			return new PathModerator(this);
		}

		/// <summary>
		/// Returns the type of the control to be bound to the given property.
		/// For the PathSelector, this type is PathSelector for all properties.
		/// </summary>
		/// <param name="propertyName">The symbol for the property being bound.</param>
		/// <param name="propertyType">The type of the property being bound.</param>
		/// <returns>The type of control that will be bound to the target.</returns>
		public Type GetControlTypeInCategory(PropertySymbol propertyName, ValriTor propertyType)
		{
			return typeof(PathSelector);
		}

		/// <inheritdoc />
		public override string SpecificKind
		{
			get
			{
				switch (Directionality)
				{
					case Directionality.Control:
						return DomainName + @":PathControl";

					case Directionality.Indicator:
						return DomainName + @":PathIndicator";

					default:
						// Directionality only yields Control or Indicator, so this branch is not
						// reached by the shown getter.
						return string.Empty;
				}
			}
		}

		/// <inheritdoc />
		public override QueryResult<T> QueryService<T>()
		{
			if (typeof(T) == typeof(ISearchable))
			{
				// An existing searchable service is reused when the base provides one; otherwise a
				// default one is created for this model.
				var searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);

				// set the search type
				searchable.SearchType = searchable.SearchType ?? DomainName + @":PathControl";

				return new QueryResult<T>(searchable as T);
			}
			return base.QueryService<T>();
		}

		/// <inheritdoc />
		protected override IList<IDiagramEvent> SetupDiagramEvents()
		{
			var diagramEvents = base.SetupDiagramEvents();
			diagramEvents.Add(new ValueChangedDiagramEvent(this));
			return diagramEvents;
		}

		/// <summary>
		/// Parses out extensions from a string
		/// 
		/// Parsing Examples:
		/// viExtensions.vi;*.vit;*.vim
		/// => viextensions.vi, vit, vim
		/// 
		/// *.vi;*.vit;*.vim
		/// => vi, vit, vim
		/// 
		/// *viextensions.vi;*.vit;*.vim
		/// => *viextensions.vi, vit, vim
		/// </summary>
		/// <param name="inputStr">The input extension string.</param>
		/// <returns>The list of file extensions.</returns>
		internal static IEnumerable<string> ParseFilterExtensions(string inputStr)
		{
			// Entries are separated by semicolons only; blank entries such as the one after a
			// trailing semicolon are dropped.
			var filters = inputStr.Split(';');
			var result = new Collection<string>();
			foreach (var filter in filters)
			{
				if (!string.IsNullOrWhiteSpace(filter))
				{
					var extension = filter.Trim();
					// Only a leading "*." is removed, so "*.vi" gives "vi" while
					// "*viextensions.vi" stays whole; the match is ordinal and case is kept.
					if (extension.StartsWith("*.", StringComparison.Ordinal))
					{
						// After the Trim, " *.vit " also gives "vit". Duplicates are kept in input
						// order.
						result.Add(extension.Substring(2));
					}
					else
					{
						result.Add(extension);
					}	
				}
			}
			return result;
		}

		/// <summary>
		/// Gets an enumeration of all of the parts that can have design time styles applied for this control.
		/// </summary>
		public override IEnumerable<PartInformation> ControlDesignParts
		{
			get
			{
				return new[]
				{
					new PartInformation(StringRenderProperties.TextBoxBackgroundImageProperty, LocalizedStrings.StringRenderProperties_TextBoxBackgroundImageName),
					new PartInformation(StringRenderProperties.NotAPathButtonBackgroundImageProperty, LocalizedStrings.StringRenderProperties_NoAPathButtonBackgroundImageNam),
					new PartInformation(StringRenderProperties.BrowseButtonBackgroundImageProperty, LocalizedStrings.StringRenderProperties_BrowseButtonBackgroundImageName),
					new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.SkinEditorConfigurable | PartBehaviors.UseControlDefault),
				};
			}
		}

		/// <inheritdoc />
		public override XamlGenerationHelper XamlGenerationHelper
		{
			get
			{
				return new PathSelectorXamlHelper();
			}
		}

		/// <summary>
		/// Generates PathSelector specific XAML.
		/// </summary>
		protected internal class PathSelectorXamlHelper : PanelControlXamlGenerationHelper
		{
			/// <summary>
			/// The filter attributes carry no namespace, unlike the filter element itself, which
			/// takes the control's namespace.
			/// </summary>
			private static readonly NameWithNamespace _labelName = new NameWithNamespace("Label", string.Empty);
			private static readonly NameWithNamespace _extensionsName = new NameWithNamespace("Extensions", string.Empty);

			/// <summary>
			/// One filter element is shared by the label and the extensions, so both attributes
			/// land on the same FileDialogFilter; a new helper is created on each
			/// XamlGenerationHelper access, so this does not carry across generations.
			/// </summary>
			private TypelessXamlElement _filter;
			private const string FileDialogFilterName = "FileDialogFilter";

			/// <inheritdoc />
			public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
			{
				switch (propertyName.Name)
				{
					case PathName:
					case BrowseOptionName:
					case InitialDirectoryName:
					case InteractionModeName:
					case FilterLabelName:
					case FilterName:
					case TextAlignmentName:
						return DefaultAttributeName(propertyName);
					case BrowseDialogTitleName:
						return new NameWithNamespace("Prompt", string.Empty);
				}
				return base.AttributeName(model, propertyName);
			}

			/// <inheritdoc />
			public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				var symbol = propertySymbol.Name;
				switch (symbol)
				{
					case FilterLabelName:
						// Empty or null labels emit nothing, so no empty filter element is created
						// for a default model.
						if (!string.IsNullOrEmpty(propertyValue.CurrentValue as string))
						{
							EnsureFilter(uiElement);
							_filter.AttributePropertyValues.Add(_labelName, propertyValue.CurrentValue);
						}
						return;

					case FilterName:
						if (!string.IsNullOrEmpty(propertyValue.CurrentValue as string))
						{
							var parsedExtensions = ParseFilterExtensions(propertyValue.CurrentValue as string);
							// The extensions are rejoined with the invariant culture's list
							// separator, for example "*.vi;*.vit" becomes "vi,vit".
							var concatenatedExtensions = string.Join(CultureInfo.InvariantCulture.TextInfo.ListSeparator, parsedExtensions);
							EnsureFilter(uiElement);
							_filter.AttributePropertyValues.Add(_extensionsName, concatenatedExtensions);
						}
						return;

					case InteractionModeName:
						var s = (PathSelectorInteractionModes)propertyValue.CurrentValue;
						// In skin-editor design an indicator is emitted as Editable plus
						// RenderIndicator, so the editable parts stay available for skinning while
						// it still looks like an indicator.
						if (context.Hints == XamlGeneratingHints.SkinEditorDesign && s == PathSelectorInteractionModes.Indicator)
						{
							uiElement.AttributePropertyValues.Add(DefaultAttributeName(propertySymbol), PathSelectorInteractionModes.Editable);
							// If the path selector has the Indicator mode selected for skin editing,
							// we need to change that mode to Editable, but also ensure that it displays
							// as though it is in the Indicator mode. To do that, we add the RenderIndicator
							// property to the ViewAppearance associated with the path selector.
							uiElement.AttributePropertyValues.Add(new NameWithNamespace("ViewAppearance.RenderIndicator", typeof(ViewAppearance).GetXmlnsFromType()), true);
						}
						else
						{
							base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
						}

						break;

					default:
						base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
						break;
				}
			}

			/// <inheritdoc />
			public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				base.GenerateAdditionalData(model, uiElement, context);
        		// The path parser follows the target's display format and is written as an
        		// attribute on every generated element, after the base data.
        		var targetDisplayFormatter = PathTargetHelper.GetTargetDisplayFormatter(model);
				var parser = PathParserFactory.CreateOrGetPathParser(targetDisplayFormatter);
				
				var converter = new PathParserConverter();
				// The invariant culture keeps the serialized parser text the same on every
				// machine.
				var formattedString = ((System.ComponentModel.TypeConverter)converter).ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, parser);
				uiElement.AttributePropertyValues.Add(new NameWithNamespace("PathParser", string.Empty), formattedString);
				
			}

			/// <inheritdoc />
			public override Type ControlType
			{
				get { return typeof(PathSelector); }
			}

			private void EnsureFilter(TypelessXamlElement xaml)
			{
				if (_filter == null)
				{
					// The filter element is created once per helper and reused by later
					// properties.
					_filter = new TypelessXamlElement(new NameWithNamespace(FileDialogFilterName, xaml.ParsedType.Namespace));
				}
				var fName = new NameWithNamespace("Filters", xaml.ParsedType.Namespace);
				// The check keeps a second property from adding the Filters entry twice, which a
				// dictionary Add would reject.
				if (!xaml.ElementPropertyValues.ContainsKey(fName))
				{
					xaml.ElementPropertyValues.Add(fName, _filter);
				}
			}
		}

		private class PathModerator : PropertyTypeModerator
		{
			public PathModerator(PathSelectorModel pathSelectorModel)
				: base(pathSelectorModel)
			{
			}

			/// <inheritdoc />
			public override string DefaultProperty
			{
				get { return PathName; }
			}

			/// <inheritdoc />
			protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
			{
				// Binding defaults to the path data type for the Path property.
				get { return new PropertyBindingBehavior(PFTypes.Path, false); }
			}

			/// <inheritdoc />
			protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
			{
				// We could have either saved the data value or the string representation of the path.
				if (propertyName == DefaultProperty)
				{
					return new PropertyTypeCompatibilityResult(
						PFTypes.IsPath(newBehavior.DataType) ? PropertyTypeCompatibility.Ok : PropertyTypeCompatibility.Incompatible);
				}
				return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Other);
			}
		}
	}
}
