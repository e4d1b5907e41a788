using System;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Wraps a chart so that it can be edited from the Design framework.
    /// </summary>
    public class ChartViewModel : CartesianGraphViewModel
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public ChartViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the Uri of the graphics corresponding to the foreground of this control.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(ChartViewModel), "Resources/FrontPanel/NeutralChart");

        /// <summary>
        /// Adds the commands for this chart to the configuration pane.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // Chart history length is entered as an Int32 between 0 and int.MaxValue, so
                    // negative values cannot be typed in.
                    context.Add(NationalInstruments.Controls.Design.GraphCommands.BindChartHistoryCommand,
                        new NumericTextBoxFactory(PFTypes.Int32, NationalInstruments.Controls.Range.Create<int>(0, int.MaxValue)));
                    context.Add(CommandHelpers.SeparatorItem);
                }
            }
        }

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <returns>The entirety of this ViewModel's visual representation.</returns>
        public override object CreateView()
        {
            // Background processing is switched off on the chart's LayeredGraph. Code that swaps
            // in another view type would break this cast.
            object view = base.CreateView();
            GraphConfiguration.SetUseBackgroundProcessing((LayeredGraph)view, false);

            return view;
        }

        /// <summary>
        /// Charts never offer the ignore-timestamp option.
        /// </summary>
        protected override bool SupportsIgnoreTimestamp
        {
            get { return false; }
        }
    }
}
