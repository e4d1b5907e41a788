/*
 * Shows and edits the visibility of the cursor legends tied to a graph, not the visibility of the
 * graph itself. When the property browser asks the creator for a model over the selection, the
 * creator takes the first selected graph and walks its front panel. It collects every element
 * whose CursorsSource is a markup-extension expression with ElementName equal to the graph's
 * XamlName. Reads and writes then go through each collected element's Visibility property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design
{
	/// <summary>
	/// The <see cref="PropertyValueEntry"/> for Cursor legend visibility.
	/// </summary>
	public class CursorLegendVisibilityPropertyValueEntry : PropertyInfoAndModelValueEntry
	{
		/// <overloads>
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="CursorLegendVisibilityPropertyValueEntry"/> class.
		/// </summary>
		/// </overloads>
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="CursorLegendVisibilityPropertyValueEntry"/> class.
		/// </summary>
		public CursorLegendVisibilityPropertyValueEntry()
			: base(VisibilityPropIdentifier, DisplayName, typeof(Visibility))
		{
			// Swapping in this creator makes the browser build the model over the matching legend
			// elements instead of over the selected graph.
			ModelCreator = CursorLegendVisibilityDataModel.GetCreator();
		}

		/// <summary>
		/// The visibility <see cref="PropertyIdentifier"/>.
		/// </summary>
		public static readonly PropertyIdentifier VisibilityPropIdentifier =
			new PropertyIdentifier("Visibility");

		/// <summary>
		/// Shared by the entry and by the data model's constructor, so both show the same label.
		/// </summary>
		private const string DisplayName = "Cursor Legend";

		private sealed class CursorLegendVisibilityDataModel
			: PropertyIdentifierDataModel
		{
			/// <summary>
			/// Initializes a new instance of the
			/// <see cref="CursorLegendVisibilityDataModel"/> class.
			/// </summary>
			/// <param name="models">The XAML element models</param>
			public CursorLegendVisibilityDataModel(IEnumerable<XamlElement> models)
				: base(models, VisibilityPropIdentifier, typeof(Visibility), DisplayName)
			{
			}

			/// <inheritdoc />
			protected override object GetValueOnOneElement(XamlElement model)
			{
				// A null model reads as Visible; any other stored value is cast directly, so it
				// has to be a Visibility.
				return model == null ? Visibility.Visible : (Visibility)
					model.GetValueProperty(VisibilityPropIdentifier);
			}

			/// <inheritdoc />
			protected override void SetValueOnOneElement(XamlElement model, object value)
			{
				// Null models are skipped, so a write to them does nothing.
				if (model != null)
				{
					model.SetValueProperty(VisibilityPropIdentifier, value);
				}
			}

			#region Data model creator
			/// <summary>
			/// One creator instance is shared by every entry of this type.
			/// </summary>
			private static readonly PropertyIdentifierDataModelCreator _creator =
				new CursorLegendVisibilityDataModelCreator();

			private class CursorLegendVisibilityDataModelCreator
				: PropertyIdentifierDataModelCreator
			{
				/// <summary>
				/// The property, propertyType and startTransaction arguments are ignored; the model
				/// always uses VisibilityPropIdentifier and typeof(Visibility).
				/// </summary>
				protected override PropertyIdentifierDataModel ConstructDataModel(
					IEnumerable<XamlElement> models,
					PropertyIdentifier property,
					Type propertyType,
					bool startTransaction)
				{
					// Only the first graph in the selection is used; with no graph the list stays
					// empty and the model covers no elements.
					var graph = models.OfType<GraphModelElement>().FirstOrDefault();
					var legendModels = new List<XamlElement>();
					if (graph != null)
					{
						var vi = VirtualInstrument.GetVirtualInstrument(graph);
						var fp = vi.FrontPanel;
						// A breadth-first walk over all front-panel descendants finds legends at
						// any nesting depth.
						foreach (var child in fp.GetDescendantsBreadthFirst())
						{
							var xamlChild = child as XamlElement;
							if (xamlChild != null)
							{
								// Only a markup-extension expression counts here; a literal
								// CursorsSource value yields null and is skipped.
								var cursorsSource = xamlChild.GetPropertyExpression(
									new PropertyIdentifier("CursorsSource"))
									as MarkupExtensionExpression;
								if (cursorsSource != null)
								{
									var markupExtension = cursorsSource.Expression;
									// For example, a legend whose CursorsSource expression has
									// ElementName "graph1" is matched when the graph's XamlName is
									// "graph1".
									if (((string)(markupExtension.Properties["ElementName"])) == graph.XamlName)
									{
										legendModels.Add(xamlChild);
									}
								}
							}
						}
					}

					return new CursorLegendVisibilityDataModel(legendModels);
				}
			}
			#endregion

			/// <summary>
			/// Gets the <see cref="PropertyIdentifierDataModelCreator"/>
			/// for visibility.
			/// </summary>
			public static PropertyIdentifierDataModelCreator GetCreator()
			{
				return _creator;
			}
		}
	}
}
