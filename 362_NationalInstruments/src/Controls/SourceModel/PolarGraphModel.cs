using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ResourceStrings = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// Represents the PolarGraph source for runtime serialization.
	/// </summary>
	public class PolarGraphModel : GraphBaseModel, IRenderableGraphModel, ICursorGraphModel
	{
		/// <summary>
		/// The name of the PolarGraph element in xml.
		/// </summary>
		private const string PolarGraphName = "PolarGraph";

		/// <summary>
		/// The angular axis on this graph.
		/// </summary>
		private readonly OwnerComponentSubsetCollection<PolarAngularAxisModel> _angularAxes;

		/// <summary>
		/// The radial axis on this graph.
		/// </summary>
		private readonly OwnerComponentSubsetCollection<PolarRadiusAxisModel> _radiusAxes;

		/// <summary>
		/// Holds cursor names so new cursors get unique labels; it is filled from the cursors
		/// existing at construction.
		/// </summary>
		private readonly UniqueNameProvider _cursorNameProvider;

		/// <summary>
		/// Delivers a XamlHelper for serialization to XAML
		/// </summary>
		public override XamlGenerationHelper XamlGenerationHelper
		{
			get
			{
				return new PolarGraphXamlHelper();
			}
		}

		#region Fonts Stuff
		/// <summary>
		/// Set the font size for all parts of the control.
		/// </summary>
		/// <param name="fontSize">The new font size</param>
		public override void SetFontSize(float fontSize)
		{
			base.SetFontSize(fontSize);

			// Cursors get both their content font and their UI component font; the axes get only
			// their content font.
			foreach (var cursor in Cursors)
			{
				cursor.SetContentFontSize(fontSize);
				cursor.SetFontSizeToUIComponentModel(false, fontSize);
			}

			AngularAxis.SetContentFontSize(fontSize);
			RadiusAxis.SetContentFontSize(fontSize);
		}

		/// <summary>
		/// Set the font family for all parts of the control.
		/// </summary>
		/// <param name="fontFamily">The new font family</param>
		public override void SetFontFamily(string fontFamily)
		{
			base.SetFontFamily(fontFamily);

			foreach (var cursor in Cursors)
			{
				cursor.SetContentFontFamily(fontFamily);
				cursor.SetFontFamilyToUIComponentModel(false, fontFamily);
			}

			AngularAxis.SetContentFontFamily(fontFamily);
			RadiusAxis.SetContentFontFamily(fontFamily);
		}

		/// <summary>
		/// Set the font style for all parts of the control.
		/// </summary>
		/// <param name="fontStyle">The font style</param>
		/// <param name="mergeUnderlineAndStrikeout">True if underline and strikethrough styles are to be merged together</param>
		public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
		{
			base.SetFontStyle(fontStyle, mergeUnderlineAndStrikeout);

			foreach (var cursor in Cursors)
			{
				cursor.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
				// Cursor UI font styles always merge underline and strikeout, whatever the caller
				// passed.
				cursor.SetFontStyleToUIComponentModel(false, fontStyle, true);
			}

			AngularAxis.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
			RadiusAxis.SetContentFontStyle(fontStyle, mergeUnderlineAndStrikeout);
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the PolarGraphModel class
		/// </summary>
		public PolarGraphModel()
		{
			// These must match the 100 returned by DefaultValue, or the constructor's values would
			// persist as non-defaults.
			MinWidth = 100;
			MinHeight = 100;

			_angularAxes = new OwnerComponentSubsetCollection<PolarAngularAxisModel>(this);
			_radiusAxes = new OwnerComponentSubsetCollection<PolarRadiusAxisModel>(this);
			Cursors = new OwnerComponentSubsetCollection<CursorModel>(this);
			Renderers = new OwnerComponentSubsetCollection<PlotRendererModel>(this);
			_cursorNameProvider = new UniqueNameProvider();
			// The cursor collection is still empty here, so this adds no names.
			_cursorNameProvider.AddNames(from m in Cursors select m.Label);
		}

		/// <summary>
		/// Gets or sets the plot that currently has the focus in this graph.
		/// </summary>
		public PolarPlotModel SelectedPlot { get; set; }

		/// <summary>
		/// Gets or sets the cursor that currently has the focus in this graph.
		/// </summary>
		public CursorModel SelectedCursor { get; set; }

		/// <summary>
		/// The angular axis on this graph.
		/// </summary>
		public PolarAngularAxisModel AngularAxis
		{
			get
			{
				// Throws until an angular axis has been added, by parsing or InitializeNewModel.
				return _angularAxes[0];
			}
		}

		/// <summary>
		/// The radial axis on this graph.
		/// </summary>
		public PolarRadiusAxisModel RadiusAxis
		{
			get
			{
				// Throws until a radius axis has been added, by parsing or InitializeNewModel.
				return _radiusAxes[0];
			}
		}

		/// <summary>
		/// Gets the collection of cursors in the graph.
		/// </summary>
		public OwnerComponentSubsetCollection<CursorModel> Cursors { get; }

		/// <summary>
		/// Gets the renderers in the polar graph, in Z order (0 is the bottom).
		/// The <see cref="SelectedPlot"/> is not in this collection; it's always rendered on top.
		/// </summary>
		public OwnerComponentSubsetCollection<PlotRendererModel> Renderers { get; }

		/// <summary>
		/// Gets or sets the current active plot index.
		/// </summary>
		public int ActivePlot { get; set; } = 0;

		/// <summary>
		/// Gets or sets the current active Cursor index.
		/// </summary>
		public int ActiveCursor { get; set; } = 0;

		/// <summary>
		/// Retrieves the default value for a property.
		/// </summary>
		/// <param name="identifier">The symbol whose default value to retrieve.</param>
		/// <returns>The default value associated with identifier.</returns>
		public override object DefaultValue(PropertySymbol identifier)
		{
			switch (identifier.Name)
			{
				case "MinWidth":
				case "MinHeight":
					return 100f;
			}

			return base.DefaultValue(identifier);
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
				case GraphBaseModel.DataSourceName:
					// Polar data is an array of complex values rather than the base data type.
					return typeof(NationalInstruments.ComplexDouble[]);
			}

			return base.GetPropertyType(identifier);
		}

		IList<CursorModel> ICursorGraphModel.Cursors
		{
			get { return this.Cursors; }
		}

		RenderablePlotModel IRenderableGraphModel.SelectedPlot
		{
			get { return SelectedPlot; }
			// Setting a plot that is not a PolarPlotModel throws an invalid cast.
			set { SelectedPlot = (PolarPlotModel)value; }
		}

		IList<PlotRendererModel> IRenderableGraphModel.Renderers
		{
			get { return this.Renderers; }
		}

		/// <summary>
		/// Gets the xml element name for the model.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(PolarGraphName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>
		/// Create factory method for PolarGraphModel.
		/// </summary>
		/// <param name="info"><see cref="IElementCreateInfo"/> of model.</param>
		/// <returns><see cref="PolarGraphModel"/>.</returns>
		[XmlParserFactoryMethod(PolarGraphName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public static PolarGraphModel Create(IElementCreateInfo info)
		{
			var result = new PolarGraphModel();
			result.Init(info);

			// Parsing restores plots, axes and renderers from the file, so defaults are made only
			// for brand-new graphs.
			if (!info.ForParse)
			{
				result.InitializeNewModel(info);
			}

			return result;
		}

		/// <summary>
		/// Initialize a new polar graph.
		/// </summary>
		private void InitializeNewModel(IElementCreateInfo info)
		{
			// The default plot ignores the supplied info and always uses the new-element create
			// info.
			var defaultPlot = CreatePlot(ElementCreateInfo.ForNew);
			defaultPlot.Label = ResourceStrings.GraphDefault_PlotName;
			Plots.Add(defaultPlot);

			var radiusAxis = PolarRadiusAxisModel.Create(info);
			_radiusAxes.Add(radiusAxis);

			var angularAxis = PolarAngularAxisModel.Create(info);
			_angularAxes.Add(angularAxis);
			// Divisions are ensured only after the axis is in the graph's collection.
			angularAxis.EnsureMajorDivisions(info);

			// One renderer per default plot colour, each drawing a solid line in that colour.
			foreach (var renderer in from color in this.GetDefaultPlotColors() select new PlotRendererModel() { LineStroke = new SMSolidColorBrush(color) })
			{
				this.Renderers.Add(renderer);
			}
		}

		/// <summary>
		/// The string used to describe the specific kind of control.  When null we will use the name of the
		/// concrete type of the UIModel.
		/// </summary>
		public override string SpecificKind
		{
			get
			{
				// Only the first renderer decides the kind; checks run in order, so point-only
				// wins over line-and-point, and that over area.
				if (Renderers.Count > 0)
				{
					var strokeModel = Renderers[0];
					if (strokeModel.PointFill != null && strokeModel.LineStroke == null)
					{
						return "ComplexPolarGraph";
					}

					if (strokeModel.LineStroke != null && strokeModel.PointFill != null)
					{
						return "LineAndPointPolarGraph";
					}
					if (strokeModel.AreaFill != null)
					{
						return "AreaPolarGraph";
					}
				}

				return base.SpecificKind;
			}
		}

		/// <summary>
		/// Called by <see cref="UIModel.TryGetComponentOnChange(Symbol, Element, out UIModel, Symbol, out int)"/>
		/// to check for matching a specific component to a change. TryGetComponentOnChange will call this method with the model it is
		/// about to return, and will not return it if the method is false.
		/// </summary>
		/// <param name="component">The component matched by TryGetComponentOnChange.</param>
		/// <returns>True to return component, false to not match.</returns>
		public override bool FilterComponent(Element component)
		{
			{
				var plot = component as RenderablePlotModel;
				if (plot != null)
				{
					// Matching a plot clears its renderers as a side effect, even though the plot
					// itself is never returned.
					plot.ClearRenderers();
				}
			}
			return component is PlotRendererModel;
		}

		/// <summary>
		/// Create a <see cref="PlotBaseModel"/>.
		/// </summary>
		/// <param name="info"><see cref="IElementCreateInfo"/> of model to be created.</param>
		/// <returns>The created plot.</returns>
		public RenderablePlotModel CreatePlot(IElementCreateInfo info)
		{
			return PolarPlotModel.Create(info);
		}

		/// <summary>
		/// Assign a new cursor a name that is unique.
		/// </summary>
		/// <param name="cursor">The newly created cursor model.</param>
		public void AssignCursorUniqueName(CursorModel cursor)
		{
			// The cursor's own label is left out so renaming it does not clash with its own name.
			var cursorNames = from a in this.Cursors.Except(cursor.ToEnumerable()) select a.Label;
			string newName = _cursorNameProvider.GetName(ResourceStrings.GraphDefault_CursorName, cursorNames);
			cursor.Label = newName;
		}

		/// <summary>
		/// Create a new cursor.
		/// </summary>
		/// <param name="info">The create info for the element.</param>
		/// <returns>The new cursor.</returns>
		public virtual CursorModel CreateCursor(IElementCreateInfo info)
		{
			return CursorModel.Create(info);
		}

		/// <summary>
		/// Creates a <see cref="PropertyTypeModerator"/>.
		/// </summary>
		/// <returns>A <see cref="PropertyTypeModerator"/>.</returns>
		public override PropertyTypeModerator CreateModerator()
		{
			return PolarGraphPropertyTypeModerator.CreatePolarGraphTypeModerator(this);
		}

		#region XamlHelper
		/// <summary>
		/// Helper class for persisting PolarGraph in xaml.
		/// </summary>
		private class PolarGraphXamlHelper : GraphBaseXamlHelper
		{
			/// <summary>
			/// The collection of plot element to serialize.
			/// </summary>
			private readonly ICollection<TypelessXamlElement> _plots = new System.Collections.ObjectModel.Collection<TypelessXamlElement>();

			/// <summary>
			/// Gets the string name of the underlying control associated with the model.
			/// </summary>
			public override Type ControlType
			{
				get { return typeof(PolarGraph); }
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
				string propertyName;
				ICollection<TypelessXamlElement> collector;
				if (component is PolarRadiusAxisModel)
				{
					propertyName = "RadiusAxis";
					collector = null;
				}
				else if (component is PolarAngularAxisModel)
				{
					propertyName = "AngularAxis";
					collector = null;
				}
				else if (component is PolarPlotModel)
				{
					propertyName = "Plots";
					// Only plots are gathered into a collection; the two axes are written as
					// single properties.
					collector = _plots;
				}
				else
				{
					propertyName = null;
					collector = null;
				}

				if (propertyName != null)
				{
					var generatedComponent = GenerateXamlForModel(component, context);
					uiElement.AddSimpleComponent(
						generatedComponent,
						propertyName,
						collector
					);
				}
				else
				{
					base.VisitComponent(model, component, uiElement, context);
				}
			}

			/// <summary>
			/// Generates ActiveGraphElement properties onto the element.
			/// </summary>
			/// <param name="model">Graph model</param>
			/// <param name="xaml">Xaml element</param>
			protected override void GenerateActiveGraphElementProperties(GraphBaseModel model, TypelessXamlElement xaml)
			{
				base.GenerateActiveGraphElementProperties(model, xaml);

				PolarGraphModel traceGraph = (PolarGraphModel)model;
				string propertyNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(NationalInstruments.Controls.Runtime.RuntimeAttachedProperties));

				string activePlotPropertyName = "RuntimeAttachedProperties.ActivePlot";
				// Active plot and cursor indices are written as runtime attached properties, not
				// as PolarGraph properties.
				xaml.AttributePropertyValues.Add(new NameWithNamespace(activePlotPropertyName, propertyNamespace), traceGraph.ActivePlot);

				string activeCursorPropertyName = "RuntimeAttachedProperties.ActiveCursor";
				xaml.AttributePropertyValues.Add(new NameWithNamespace(activeCursorPropertyName, propertyNamespace), traceGraph.ActiveCursor);
			}
		}
		#endregion
	}
}
