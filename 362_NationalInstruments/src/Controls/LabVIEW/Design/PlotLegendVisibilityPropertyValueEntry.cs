using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Controls the plot legend visibility in graphs.
    /// </summary>
    public class PlotLegendVisibilityPropertyValueEntry : PropertyInfoAndModelValueEntry
    {
        #region Fields and Constants

        /// <summary>
        /// The display name.
        /// </summary>
        private const string DisplayName = "Plot Legend";

        /// <summary>
        /// The visibility property identifier.
        /// </summary>
        public static readonly PropertyIdentifier VisibilityPropIdentifier = new PropertyIdentifier("Visibility");

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotLegendVisibilityPropertyValueEntry"/> class.
        /// </summary>
        public PlotLegendVisibilityPropertyValueEntry()
            : base(VisibilityPropIdentifier, DisplayName, typeof(Visibility))
        {
            // All entries share one creator instance, which builds the data model over legend
            // elements rather than over the selected graph itself.
            ModelCreator = PlotLegendVisibilityDataModel.GetCreator();
        }

        /// <summary>
        /// Property data model class that allows PlotLegend Visibility to be set through
        /// the PlotLegendVisibilityPropertyValueEntry.
        /// </summary>
        private sealed class PlotLegendVisibilityDataModel : PropertyIdentifierDataModel
        {
            /// <summary>
            /// Initializes a new instance of the PlotLegendVisibilityDataModel class.
            /// </summary>
            /// <param name="models">The enumerable list of models.</param>
            public PlotLegendVisibilityDataModel(IEnumerable<XamlElement> models)
                : base(models, VisibilityPropIdentifier, typeof(Visibility), DisplayName)
            {
            }

            /// <summary>
            /// Gets the value of a model.
            /// </summary>
            /// <param name="model">The model.</param>
            protected override object GetValueOnOneElement(XamlElement model)
            {
                if (model != null)
                {
                    // The stored value is cast straight to Visibility, so the legend element must
                    // hold a Visibility value here.
                    return (Visibility)model.GetValueProperty(VisibilityPropIdentifier);
                }
                else
                {
                    // A missing model reads as Visible, matching the default of a shown legend.
                    return Visibility.Visible;
                }
            }

            /// <summary>
            /// Sets the value on one element.
            /// </summary>
            /// <param name="model">The model to set the value on.</param>
            /// <param name="value">The value to be set on the model.</param>
            protected override void SetValueOnOneElement(XamlElement model, object value)
            {
                // A null model is skipped, so a set on an empty slot does nothing.
                if (model != null)
                {
                    model.SetValueProperty(VisibilityPropIdentifier, value);
                }
            }

            /// <summary>
            /// Gets the Creator.
            /// </summary>
            /// <returns>A PropertyIdentifierDataModelCreator, Creator.</returns>
            public static PropertyIdentifierDataModelCreator GetCreator()
            {
                return _creator;
            }

            private static readonly PropertyIdentifierDataModelCreator _creator = new PlotLegendVisibilityDataModelCreator();

            private class PlotLegendVisibilityDataModelCreator : PropertyIdentifierDataModelCreator
            {
                protected override PropertyIdentifierDataModel ConstructDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, Type propertyType, bool startTransaction)
                {
                    // Only the first graph in the selection is used; further selected graphs are
                    // ignored.
                    GraphModelElement graphElement = models.OfType<GraphModelElement>().FirstOrDefault();
                    // With no graph selected the model is built over this empty list, so the entry
                    // has nothing to read or write.
                    List<XamlElement> newModels = new List<XamlElement>();

                    if (graphElement != null)
                    {
                        VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(graphElement);
                        FrontPanel fp = vi.FrontPanel;
                        // The legends are found by walking the whole front panel, since a legend
                        // is a separate element tied to its graph only through its ItemsSource
                        // binding.
                        foreach (var element in fp.GetDescendantsBreadthFirst())
                        {
                            if (element as XamlElement != null)
                            {
                                MarkupExtensionExpression contents = ((XamlElement)element).GetPropertyExpression(new PropertyIdentifier("ItemsSource")) as MarkupExtensionExpression;
                                if (contents != null)
                                {
                                    MarkupExtension me = contents.Expression;
                                    // A legend belongs to this graph when its ItemsSource binding
                                    // names the graph by ElementName; other markup extensions or
                                    // names are passed over.
                                    if ((string)me.Properties["ElementName"] == graphElement.XamlName)
                                    {
                                        newModels.Add((XamlElement)element);
                                    }
                                }
                            }
                        }
                    }

                    return new PlotLegendVisibilityDataModel(newModels);
                }

                protected override Type IdentifyPropertyTypeOnAllModels(IEnumerable<XamlElement> models, PropertyIdentifier property)
                {
                    // The type is always Visibility, whatever the models hold, because the data
                    // model works on legends and not on the graph element.
                    Type type = typeof(Visibility);
                    return type;
                }
            }
        }
    }
}
