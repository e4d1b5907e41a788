/*
 * Provides shared behavior for plot elements that belong to a graph. It supplies one static
 * localizable-content service, keyed by each plot's position in its owner's Plots list. It turns
 * off searching for the plot, names the documentation after the label, and accepts the front panel
 * namespace at version zero. Subclasses provide the XAML helper. The nested helper base writes
 * label and visibility only when they hold a value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// This class is the base class for WaveformPlotModel and XYPlotModel.
	/// </summary>
	public abstract class PlotBaseModel : UIComponentModel, IXamlGenerable
	{
		/// <summary>
		/// One instance is shared by every plot. Its keys come from MakeDictionaryKeyName, so a
		/// plot's key depends on its current index and changes if the plots are reordered.
		/// </summary>
		private static readonly ElementLocalizableContentService _localizableContentService =
			new ElementLocalizableContentService(MakeDictionaryKeyName);
		
		/// <inheritdoc />
		public abstract XamlGenerationHelper XamlGenerationHelper { get; }
		
		/// <inheritdoc />
		public override QueryResult<T> QueryService<T>() 
		{
			if (typeof(T) == typeof(ILocalizableContentService))
			{
				return new QueryResult<T>(_localizableContentService as T);
			}

			if (typeof(T) == typeof(ISearchable))
			{
				// Reuses a searchable service from the base if one exists and creates a default
				// one otherwise. In both cases searching is then disabled for this plot.
				var searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);

				// The plot data and plot properties are not searchable
				// The plot data multiple parts such as numeric data, dts data etc that should not be individually searched.
				searchable.Searchable = false;

				return new QueryResult<T>(searchable as T);
			}

			return base.QueryService<T>();
		}

		/// <inheritdoc />
		protected override IDocumentation CreateDocumentation()
		{
			return new Documentation(base.CreateDocumentation()) { InstanceName = Label };
		}

		private static string MakeDictionaryKeyName(Element element)
		{
			var plot = (PlotBaseModel)element;
			// Requires the element's owner to be an IGraphModel. For example, the third plot in
			// the list (index 2) gets the key "2".
			return ((IGraphModel)element.Owner).Plots.IndexOf(plot).ToString(CultureInfo.InvariantCulture);
		}

		/// <inheritdoc />
		public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
		{
			get
			{
				// Keeps every compatibility entry the base reports and appends this one.
				return base.ParsableNamespaceVersionCompatibility.Concat(new[]
				{
					new ParsableNamespaceVersionCompatibility(FrontPanelNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero),
				});
			}
		}

		/// <summary>
		/// Basic generation of XAML, only label and visibility are used at in .gcomponent currently
		/// </summary>
		protected abstract class PlotBaseXamlHelper : PanelControlXamlGenerationHelper
		{
			/// <inheritdoc />
			public override bool HasSkins 
			{
				get { return false; }
			}

			/// <inheritdoc />
			public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
			{
				switch (propertyName.Name)
				{
					case UIComponentModel.LabelName:
					case UIComponentModel.VisibilityName:
						return DefaultAttributeName(propertyName);
				}

				return base.AttributeName(model, propertyName);
			}

			/// <inheritdoc />
			public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				switch (propertySymbol.Name)
				{
					case UIComponentModel.LabelName:
					case UIComponentModel.VisibilityName:
						// A null label or visibility is skipped, so no attribute is written for
						// it. Other properties always go to the base.
						if (propertyValue.CurrentValue != null)
							base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
						break;
					default:
						base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
						break;
				}
			}
		}
	}
}
