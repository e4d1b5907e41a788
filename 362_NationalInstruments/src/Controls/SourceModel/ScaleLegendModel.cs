using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>Represents the model for a graph scale legend.</summary>
    public class ScaleLegendModel : GraphLegendModel, IScaleLegendModel, IGraphFollowerModel
    {
        #region Constants

        /// <summary>Represents the name of the element.</summary>
        public const string ScaleLegendName = "ScaleLegend";

        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="NationalInstruments.Controls.SourceModel.ScaleLegendModel" /> class.</summary>
        protected ScaleLegendModel()
        {
            // Matches the MinHeight default below, so a new legend and one reset to default both
            // report 50.
            MinHeight = 50f;
        }

        #endregion

        /// <summary>This is the per symbol access to the property symbol default value, so if any symbol has a dynamic default value, you can implement that here by checking the symbol identifier.</summary>
        /// <param name="identifier">The identifier symbol for the property.</param>
        public override object DefaultValue(PropertySymbol identifier)
        {
            string name = identifier.Name;
            if (name == MinHeightSymbol.Name)
            {
                // Kept equal to the constructor value, so MinHeight is never seen as changed from
                // default on a fresh legend.
                return 50f;
            }

            return base.DefaultValue(identifier);
        }

        #region XmlElementName

        /// <summary>Gets the XName that identifies this element in the xml representation of a panel.</summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ScaleLegendName, "http://www.ni.com/Controls.LabVIEW.Design");
            }
        }

        #endregion

        #region Create

        /// <summary>Creates a new instance of the ScaleLegendModel element.</summary>
        /// <param name="info">Information about the element being created.</param>
        [XmlParserFactoryMethod(ScaleLegendName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static ScaleLegendModel Create(IElementCreateInfo info)
        {
            ScaleLegendModel model = new ScaleLegendModel();
            model.Init(info);
            return model;
        }

        #endregion

        #region Height

        /// <summary>Gets or sets the Height of a Graph Legend.</summary>
        /// <value>The height of a graph legend.</value>
        public override float Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                // Every height the user sets is snapped to whole item rows and limited to the axis
                // count.
                base.Height = UpdateHeight(value, ItemHeight, AxisCount);
            }
        }

        #endregion

        /// <summary>Gets the axis count.</summary>
        /// <value>The axis count.</value>
        public int AxisCount
        {
            get
            {
                // Cartesian graphs reserve rows for at least the graph's minimum scale count, even
                // before those axes exist. Other graphs use that minimum, or 2 with no graph.
                ICartesianGraphModel cartesianGraph = Graph as ICartesianGraphModel;
                if (cartesianGraph != null)
                {
                    // Ensure we reserve space for any automatically added primary axes, whether they exist in the model yet or not.
                    // For fully specified axes, use what the graph tells us.
                    return Math.Max(cartesianGraph.Axes.Count, Graph.MinimumNumberOfScales);
                }
                else
                {
                    // For polar/radar, the graph either manages the scales (polar) or its scales are not the kind that are handled by
                    // GraphLegend (radar).
                    return Graph?.MinimumNumberOfScales ?? 2;
                }
            }
        }

        /// <summary>Updates the minimum height.</summary>
        protected override void UpdateMinimumHeight()
        {
            // Needs a Graph; with none this throws. For example, item height 20, minimum 2 scales
            // and border 10 give 50.
            MinHeight = (float)(ItemHeight * Graph.MinimumNumberOfScales + LegendBorderHeight);
        }

        /// <summary>Returns the applicable hint for a PropertySymbol. Base class returns default hint.</summary>
        /// <param name="identifier">The property changed.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>The appropriate TransactionHint.</returns>
        protected override TransactionHints TransactionHintsForSymbol(
            PropertySymbol identifier,
            object newValue)
        {
            // Size changes are marked visual-only for the transaction system.
            if (identifier.Name == HeightPropertyName ||
                identifier.Name == WidthPropertyName)
            {
                return TransactionHints.Visual;
            }

            return base.TransactionHintsForSymbol(identifier, newValue);
        }

        #region Private Methods
        private float UpdateHeight(double newHeight, double itemHeight, int axisCount)
        {
            var height = (float)newHeight;

            var originalHeight = GetActualCurrentHeight((float)itemHeight);
            // With zero or negative item height no snapping is done and the requested height is
            // kept as given.
            if (itemHeight > 0)
            {
                if (height <= originalHeight)
                {
                    // As a shrink operation; ensure that is the item height is removed, or that it is
                    // removed for a partial height, that width is decreased by item height.
                    height = Math.Max(originalHeight - (float)(Math.Ceiling((originalHeight - height + 1) / (float)itemHeight) * itemHeight) + (float)itemHeight, (float)itemHeight);
                }
                else
                {
                    // As a grow operation; ensure that is the item height is added, or that it is added
                    // for a partial height, that width is increased by item height. Limit the height of
                    // the legend to the number of axis scales in the graph.
                    var oldHeight = originalHeight + (float)(Math.Ceiling((height - originalHeight) / (float)itemHeight) * itemHeight);
                    var maxHeight = (float)(axisCount * itemHeight) + (float)LegendBorderHeight;
                    height = (oldHeight > maxHeight) ? maxHeight : oldHeight;
                }
            }

            return height;
        }
        #endregion

        /// <summary>
        /// Creates the PropertyDocumentation for the scale legend.
        /// </summary>
        protected override IDocumentation CreateDocumentation()
        {
            var doc = new Documentation(base.CreateDocumentation())
            {
                Name = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings.ScaleLegendModel_Name
            };
            return doc;
        }

        #region XamlGenerationHelper
        /// <summary>
        /// Visitor pattern class responsible for generating WPF XAML.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return new ScaleLegendXamlHelper(typeof (ScaleLegend), GraphFollowerModel.GraphSymbol, null);
            }
        }

        /// <summary>
        /// Helper for XAML generation for the scale legend.
        /// </summary>
        private class ScaleLegendXamlHelper : GraphFollowerModel.GraphFollowerXamlHelper
        {
            /// <summary>Initializes a new instance of the ScaleLegendXamlHelper class.</summary>
            /// <param name="controlType">The control type.</param>
            /// <param name="graphProperty">The graph symbol.</param>
            /// <param name="graphPropertyBindingPath">The graph binding path.</param>
            public ScaleLegendXamlHelper(Type controlType, PropertySymbol graphProperty, string graphPropertyBindingPath)
                : base(controlType, graphProperty, graphPropertyBindingPath)
            {
            }

            /// <summary>
            /// Creates additional XAML for the object.
            /// </summary>
            /// <param name="model">The model being visited.</param>
            /// <param name="uiElement">The XAML element being built up for the model we are visiting.</param>
            /// <param name="context">Any state needed throughout the visiting process.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                // When the graph exists in isolation, opt-in the scale legend commands to their chevron menu.
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("ScaleLegendCommandHost.AttachContextMenu", XamlNamespaces.Presentation), true);

                // Force hit testing to be off since a mouse hover inside the NICheckBox causes the hit test result to change and break the line renderer.
                var checkBoxHitTestAttr = new NameWithNamespace("IsLabelHitTestVisible", string.Empty);
                // Hit testing on the item labels is switched off; hovering inside the check box
                // changes the hit test result and breaks the line renderer.
                uiElement.AttributePropertyValues.Add(checkBoxHitTestAttr, false);
            }
        }
        #endregion

		#region ControlDesignParts
        /// <summary>
        /// Gets the list of parts.
        /// </summary>
        /// <value>
        /// The control design parts.
        /// </value>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // These are the named image parts the designer lets the user change for the scale
                // legend.
                var parts = new[]
                                {
                                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                                    new PartInformation(GraphRenderProperties.ScaleLegendAutoScaleImageProperty, NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings.GraphRenderProperties_ScaleLegendAutoScaleImagName),
                                                                            new PartInformation(GraphRenderProperties.ScaleLegendLockAutoScaleImageProperty, NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings.GraphRenderProperties_ScaleLegendLockAutoScaleImageName),
					new PartInformation(GraphRenderProperties.ScaleLegendUnlockAutoScaleImageProperty, NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings.GraphRenderProperties_ScaleLegendUnlockAutoScaleImageName)
                                };

                return parts;
            }
        }
		#endregion
    }
}
