using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// A ViewModel that models an adorner that displays various execution-related properties on data ports.
    /// </summary>
    public class DataPortExecutionPropertiesAdornerViewModel : NodeAdornerViewModel<PortBase>
    {
        /// <summary>
        /// These names are the keys the throughput components listen for, and the BufferDepth
        /// forwarding below raises changes under the same keys. They equal the property names
        /// DesignThroughput and CalculatedThroughput, so each raised change and its listener match.
        /// </summary>
        private static readonly string _designThroughputPropertyName = LocalizationHelpers.NotLocalized("DesignThroughput");
        private static readonly string _calculatedThroughputPropertyName = LocalizationHelpers.NotLocalized("CalculatedThroughput");

        private readonly List<AdornerDependentProperty> _dependentProperties = new List<AdornerDependentProperty>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPortExecutionPropertiesAdornerViewModel"/> class.
        /// </summary>
        /// <param name="portBase">The port for which this adorner conveys information.</param>
        public DataPortExecutionPropertiesAdornerViewModel(PortBase portBase)
            : base(portBase)
        {
            // Firing count is shown on every target. The throughput items and their dependency are
            // added only on FPGA targets.
            _dependentProperties.Add(new AdornerDependentProperty(SharedPropertyNames.FiringCountPropertyName));

            AdornerItems.Add(
                new InformationAdornerComponentViewModel(
                    () => FiringCount,
                    this,
                    SharedPropertyNames.FiringCountPropertyName,
                    LocalizedStrings.DataPortExecutionPropertiesAdornerViewModel_ExecutionsPerDiagramIteration_ToolTip,
                    false));

            // Items display in the order they are added, so firing count always comes first. Both
            // throughput items draw a separator.
            if (IsFpgaTarget)
            {
                AdornerItems.Add(
                    new InformationAdornerComponentViewModel(
                        () => DesignThroughput,
                        this,
                        _designThroughputPropertyName,
                        LocalizedStrings.DataPortExecutionPropertiesAdornerViewModel_DesignThroughput_ToolTip,
                        true));

                AdornerItems.Add(
                    new InformationAdornerComponentViewModel(
                        () => CalculatedThroughput,
                        this,
                        _calculatedThroughputPropertyName,
                        LocalizedStrings.DataPortExecutionPropertiesAdornerViewModel_CalculatedThroughput_ToolTip,
                        true));

                // A BufferDepth change is re-raised as changes to both throughput properties, so
                // both labels are refreshed when buffer depth changes.
                _dependentProperties.Add(
                    new ForwardedAdornerDependentProperty(
                        SharedPropertyNames.BufferDepthPropertyName,
                        new List<string>
                        {
                            _designThroughputPropertyName,
                            _calculatedThroughputPropertyName
                        }));
            }
        }

        /// <summary>
        /// Gets a string representing the firing count of this port.
        /// </summary>
        /// <returns>String representing the firing count of this port, or an unknown value.</returns>
        public string FiringCount
        {
            get
            {
                // With no model, the unknown placeholder is shown instead of a count.
                var model = Node.GetModel();

                if (model == null)
                {
                    return SharedConstants.UnknownValue;
                }
                else
                {
                    return FormatPropertyValue(SharedPropertyNames.FiringCountPropertyName, model.GetFiringCount(Node));
                }
            }
        }

        /// <summary>
        /// Zero is treated as unknown. Otherwise the value is shown in millions of samples per
        /// second with at most five significant digits. For example, 2,500,000 becomes 2.5 and
        /// 12,345,678 becomes 12.346.
        /// </summary>
        private string FormatThroughput(string propertyName, int throughputInSamplesPerSecond)
        {
            if (throughputInSamplesPerSecond == 0)
            {
                return SharedConstants.UnknownValue;
            }
            else
            {
                // Dividing by a double keeps the fraction. Integer division would turn 2,500,000
                // into 2.
                double throughputInMsps = throughputInSamplesPerSecond / (1000.0 * 1000.0);
                return FormatPropertyValue(propertyName, throughputInMsps, LocalizationHelpers.NotLocalized("G5"));
            }
        }

        /// <summary>
        /// Gets a string representing the design throughput of this port.
        /// </summary>
        /// <returns>String representing the design throughput of this port.</returns>
        public string DesignThroughput
        {
            get
            {
                // Reads the port's own design throughput, so an unset value of zero shows as
                // unknown.
                return FormatThroughput(_designThroughputPropertyName, Node.ThroughputInSamplesPerSecond);
            }
        }

        /// <summary>
        /// Gets a string representing the calculated throughput of this port.
        /// </summary>
        /// <returns>String representing the calculated throughput of this port.</returns>
        public string CalculatedThroughput
        {
            get
            {
                // With no diagram model there is nothing to calculate from, so unknown is shown.
                var diagram = Node.DspDiagramModel;

                if (diagram == null)
                {
                    return SharedConstants.UnknownValue;
                }
                else
                {
                    return FormatThroughput(_calculatedThroughputPropertyName, diagram.GetCalculatedThroughput(Node));
                }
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
