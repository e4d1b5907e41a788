/*
 * Shows and edits the visibility of the graph tool palettes linked to a selected graph, rather
 * than the graph's own visibility. The creator takes the first graph in the selection and scans
 * its whole front panel. It collects each element whose Graph property is a markup-extension
 * expression with ElementName equal to the graph's XamlName. The data model then reads and writes
 * the Visibility property on those elements, and null elements are left alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design
{
	/// <summary>
	/// The <see cref="PropertyValueEntry"/> for graph tool palette visibility.
	/// </summary>
	public class GraphToolPaletteVisibilityPropertyValueEntry : PropertyInfoAndModelValueEntry
	{
		/// <summary>
		/// The display name of the property.
		/// </summary>
		private const string DisplayName = "Graph Tools";

		/// <overloads>
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="GraphToolPaletteVisibilityPropertyValueEntry"/> class.
		/// </summary>
		/// </overloads>
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="GraphToolPaletteVisibilityPropertyValueEntry"/> class.
		/// </summary>
		public GraphToolPaletteVisibilityPropertyValueEntry()
			: base(VisibilityPropIdentifier, DisplayName, typeof(Visibility))
		{
			// This creator replaces the default one, so the property browser's model works on the
			// linked palette elements and not on the graph.
			ModelCreator = GraphToolPaletteVisibilityDataModel.GetCreator();
		}

		/// <summary>
		/// The visibility <see cref="PropertyIdentifier"/>.
		/// </summary>
		public static readonly PropertyIdentifier VisibilityPropIdentifier = new PropertyIdentifier("Visibility");

		private sealed class GraphToolPaletteVisibilityDataModel
			: PropertyIdentifierDataModel
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="GraphToolPaletteVisibilityDataModel"/> class.
			/// </summary>
			/// <param name="models">The xaml element models</param>
			public GraphToolPaletteVisibilityDataModel(IEnumerable<XamlElement> models)
				: base(models, VisibilityPropIdentifier, typeof(Visibility), DisplayName)
			{
			}

			/// <inheritdoc />
			protected override object GetValueOnOneElement(XamlElement model)
			{
				// A null model reports Visible; otherwise the stored value is cast straight to
				// Visibility, which requires it to be one.
				return model != null ? (Visibility)model.GetValueProperty(GraphToolPaletteVisibilityPropertyValueEntry.VisibilityPropIdentifier) : Visibility.Visible;
			}

			/// <inheritdoc />
			protected override void SetValueOnOneElement(XamlElement model, object value)
			{
				// Writes to a null model are dropped without error.
				if (model != null)
				{
					model.SetValueProperty(GraphToolPaletteVisibilityPropertyValueEntry.VisibilityPropIdentifier, value);
				}
			}

			#region Data model creator
			/// <summary>
			/// A single static creator serves every instance of this entry.
			/// </summary>
			private static readonly PropertyIdentifierDataModelCreator _creator =
				new GraphToolPaletteVisibilityDataModelCreator();

			private class GraphToolPaletteVisibilityDataModelCreator
				: PropertyIdentifierDataModelCreator
			{
				/// <summary>
				/// The property, propertyType and startTransaction arguments go unused; the model
				/// is always built for VisibilityPropIdentifier and typeof(Visibility).
				/// </summary>
				protected override PropertyIdentifierDataModel ConstructDataModel(
					IEnumerable<XamlElement> models,
					PropertyIdentifier property,
					Type propertyType,
					bool startTransaction)
				{
					// Only the first graph found is used; if the selection holds no graph, the
					// returned model wraps an empty list.
					var graph = models.OfType<GraphModelElement>().FirstOrDefault();
					var legendModels = new List<XamlElement>();
					if (graph != null)
					{
						var vi = VirtualInstrument.GetVirtualInstrument(graph);
						var fp = vi.FrontPanel;
						// Breadth-first traversal of all descendants finds palettes however deeply
						// they are nested in the panel.
						foreach (var child in fp.GetDescendantsBreadthFirst())
						{
							var xamlChild = child as XamlElement;
							if (xamlChild != null)
							{
								// Only elements whose Graph property holds a markup-extension
								// expression qualify; literal values come back as null and are
								// skipped.
								var graphProp = xamlChild.GetPropertyExpression(
									new PropertyIdentifier("Graph"))
									as MarkupExtensionExpression;
								if (graphProp != null)
								{
									var markupExtension = graphProp.Expression;
									// For example, a palette whose Graph expression has
									// ElementName "graph1" is collected when the graph's XamlName
									// is "graph1".
									if ((string)(markupExtension.Properties["ElementName"]) == graph.XamlName)
									{
										legendModels.Add(xamlChild);
									}
								}
							}
						}
					}

					return new GraphToolPaletteVisibilityDataModel(legendModels);
				}
			}
			#endregion

			/// <summary>
			/// Gets the <see cref="PropertyIdentifierDataModelCreator"/> for visibility.
			/// </summary>
			public static PropertyIdentifierDataModelCreator GetCreator()
			{
				return _creator;
			}
		}
	}
}
