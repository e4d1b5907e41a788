/*
 * Designer view model for one digital signal plot inside a DigitalPlot. It creates a
 * DigitalSignalPlot view and exposes its graph owner and plot monitor through
 * IGraphViewModelComponent. It also supplies an icon and builds configuration pane commands. It
 * adds no property handling of its own and turns off the standard selection adorner, label fonts
 * and content fonts. The parent DigitalPlotViewModel assigns GraphOwner and inserts PlotElement
 * into its SignalPlots collection.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Graph Child View Model for a Digital Signal Plot
    /// </summary>
    public class DigitalSignalPlotViewModel : PlotBaseViewModel, IGraphViewModelComponent
    {
        /// <summary>
        /// Constructor for DigitalSignalPlotViewModel
        /// </summary>
        /// <param name="model">DigitalSignalPlotModel</param>
        public DigitalSignalPlotViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Plot Model of the DigitalSignalPlotViewModel
        /// </summary>
        public DigitalSignalPlotModel PlotModel
        {
            get
            {
                return (DigitalSignalPlotModel)Model;
            }
        }

        /// <summary>
        /// Digital signal plot for the SignalPlotViewModel
        /// </summary>
        public DigitalSignalPlot PlotElement => (DigitalSignalPlot)ProxiedElement;

        /// <summary>
        /// Assigned by DigitalPlotViewModel.AddComponent from the parent plot's own graph owner.
        /// </summary>
        GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }

        /// <summary>
        /// Exposes the base plot monitor so the graph can reach this plot's view monitor through
        /// the interface.
        /// </summary>
        IViewMonitor IGraphViewModelComponent.ViewMonitor => this.PlotMonitor;

        /// <inheritdoc />
        protected override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Icon shown for this signal plot, loaded from a resource path relative to this
                // type.
                yield return new ViewModelIconData(this) { ImageUri = new ResourceUri(typeof(DigitalSignalPlotViewModel),
                    "Resources/FrontPanel/NeutralDigitalSignalPlot") };
            }
        }

        /// <inheritdoc />
        public override bool ShowStandardSelectionAdorner
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        protected override PlotBase CreatePlotView()
        {
            // Creates a fresh view; the parent plot recreates it through Entry when an existing
            // view already has a graph parent.
            return new DigitalSignalPlot();
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            string propertyName = identifier.Name;
            switch (propertyName)
            {
                // Every property is forwarded to the base; no signal-specific properties are
                // handled here.
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Offers the same visual style and layout groups as the parent plot, but no font
            // editor and no radix format group.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    GraphPlotCommands.AddLineOptionsContent(context, true);
                }

                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(GraphPlotCommands.SetDigitalPlotDisplayModeCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(GraphPlotCommands.SetDigitalTransitionLocationCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                }
            }
        }

        #region Fonts

        /// <inheritdoc />
        public override void SetLabelFontToView()
        {
            // No Labels
        }

        /// <inheritdoc />
        public override void SetContentFontToView()
        {
            // No Content to set font too. Redefine function to do nothing.
        }

        #endregion
    }
}
