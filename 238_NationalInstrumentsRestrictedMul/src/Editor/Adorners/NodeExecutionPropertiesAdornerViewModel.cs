using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// An adorner ViewModel that provides properties pertaining to the execution of a node.
    /// </summary>
    public class NodeExecutionPropertiesAdornerViewModel : NodeAdornerViewModel<Node>
    {
        private readonly List<AdornerDependentProperty> _dependentProperties = new List<AdornerDependentProperty>();

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeExecutionPropertiesAdornerViewModel"/> class.
        /// </summary>
        /// <param name="node">The node for which this adorner conveys information.</param>
        public NodeExecutionPropertiesAdornerViewModel(Node node)
            : base(node)
        {
            // Firing count is shown and refreshed on every target. The cycle-based items below
            // exist only on FPGA targets.
            _dependentProperties.Add(new AdornerDependentProperty(SharedPropertyNames.FiringCountPropertyName));

            AdornerItems.Add(
                new InformationAdornerComponentViewModel(
                    () => FiringCount,
                    this,
                    SharedPropertyNames.FiringCountPropertyName,
                    LocalizedStrings.NodeExecutionPropertiesAdornerViewModel_ExecutionsPerDiagramIteration_ToolTip,
                    false));

            // Execution time and initiation interval are in cycles, so they are added only for
            // FPGA targets. Both draw a separator.
            if (IsFpgaTarget)
            {
                AdornerItems.Add(
                    new InformationAdornerComponentViewModel(
                        () => ExecutionTime,
                        this,
                        SharedPropertyNames.NodesExecutionTimePropertyName,
                        LocalizedStrings.NodeExecutionPropertiesAdornerViewModel_ExecutionTimeInCycles_ToolTip,
                        true));

                AdornerItems.Add(
                    new InformationAdornerComponentViewModel(
                        () => InitiationInterval,
                        this,
                        SharedPropertyNames.NodesInitiationIntervalPropertyName,
                        LocalizedStrings.NodeExecutionPropertiesAdornerViewModel_InitiationIntervalInCycles_ToolTip,
                        true));

                // These two dependencies cover direct changes to each cycle value.
                _dependentProperties.Add(new AdornerDependentProperty(SharedPropertyNames.NodesExecutionTimePropertyName));

                _dependentProperties.Add(new AdornerDependentProperty(SharedPropertyNames.NodesInitiationIntervalPropertyName));

                // When analysis completes, both cycle values and Visibility are re-raised. The
                // labels then pick up the new results and visibility is evaluated again.
                _dependentProperties.Add(
                    new ForwardedAdornerDependentProperty(
                        SharedPropertyNames.AnalysisCompletePropertyName,
                        new List<string>
                        {
                            SharedPropertyNames.NodesExecutionTimePropertyName,
                            SharedPropertyNames.NodesInitiationIntervalPropertyName,
                            SharedPropertyNames.VisibilityPropertyName
                        }));
            }
        }

        /// <summary>
        /// Gets the visibility of the adorner, which may be affected by compilation mode.
        /// </summary>
        public override Visibility Visibility
        {
            get
            {
                // A node compiled as a constant always hides this adorner, whatever the base
                // visibility is.
                if (ModelHelpers.IsCompiledAsConstant(Node))
                {
                    return Visibility.Collapsed;
                }

                return base.Visibility;
            }
        }

        /// <summary>
        /// Gets a string representing the firing count of this node.
        /// </summary>
        /// <returns>String representing the firing count of this node, or an unknown value.</returns>
        public string FiringCount
        {
            get
            {
                // The model is looked up on every read, and a null model shows the unknown
                // placeholder.
                var model = Node.GetModel();

                if (model == null)
                {
                    return SharedConstants.UnknownValue;
                }

                int firingCount = model.GetFiringCount(Node);

                return FormatPropertyValue(SharedPropertyNames.FiringCountPropertyName, firingCount);
            }
        }

        /// <summary>
        /// Gets the execution time of the node.
        /// </summary>
        /// <returns>The execution time of the node, or an unknown value.</returns>
        public string ExecutionTime
        {
            get
            {
                // Same null-model rule as FiringCount.
                var model = Node.GetModel();

                if (model == null)
                {
                    return SharedConstants.UnknownValue;
                }

                return FormatPropertyValue(SharedPropertyNames.NodesExecutionTimePropertyName, model.GetNodeExecutionTime(Node));
            }
        }

        /// <summary>
        /// Gets the initiation interval of the node.
        /// </summary>
        /// <returns>The initiation interval of the node, or an unknown value.</returns>
        public string InitiationInterval
        {
            get
            {
                // Same null-model rule as FiringCount.
                var model = Node.GetModel();

                if (model == null)
                {
                    return SharedConstants.UnknownValue;
                }

                return FormatPropertyValue(SharedPropertyNames.NodesInitiationIntervalPropertyName, model.GetNodeInitiationInterval(Node));
            }
        }

        /// <summary>
        /// Gets the list of properties on which the adorner depends.
        /// </summary>
        /// <returns>The list of properties on which the adorner depends.</returns>
        protected override IEnumerable<AdornerDependentProperty> DependentProperties
        {
            get { return _dependentProperties; }
        }
    }
}
