using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Simulation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation
{
    /// <summary>
    /// The simulation options of a multirate diagram: a component of its model (the model adds one, and one read from its
    /// file takes its place), saved with it. Written from its callers: the model, the simulation manager and document, and
    /// the state machine that hands the options to the simulation support library.
    /// </summary>
    public class SimulationOptions : Element, ISimulationOptions
    {
        private const string ElementName = "SimulationOptions";
        private const int DefaultIterationCount = 1;

        /// <summary>
        /// Creates the options with their defaults.
        /// </summary>
        public SimulationOptions()
        {
            IterationCount = DefaultIterationCount;
        }

        /// <summary>
        /// Reads the options from the diagram's file.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static SimulationOptions Create(IElementCreateInfo elementCreateInfo)
        {
            var options = new SimulationOptions();
            options.Init(elementCreateInfo);
            return options;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);

        /// <inheritdoc />
        public SimulationContext Context { get; set; }

        /// <inheritdoc />
        public SimulationMode SimulationMode { get; set; }

        /// <inheritdoc />
        public int IterationCount { get; set; }

        /// <summary>
        /// The absolute qualified name of the diagram these options belong to (the name its simulation manager is found by).
        /// </summary>
        public string QualifiedName => (Owner as IDspDiagramModel)?.ReferencingEnvoy?.MakeAbsoluteQualifiedName().ToString();

        /// <summary>
        /// The connector pane of the diagram these options belong to.
        /// </summary>
        public ConnectorPane ConnectorPane => (Owner as IDspDiagramModel)?.ConnectorPane;

        /// <inheritdoc />
        public Element AsElement => this;

        public static readonly PropertySymbol SimulationModePropertySymbol = ExposeStaticProperty(
            "SimulationMode",
            (SimulationOptions obj) => obj.SimulationMode,
            (obj, value) => obj.SimulationMode = (SimulationMode)value,
            PropertySerializers.CreateEnumSerializer<SimulationMode>(),
            SimulationMode.Iterations);

        public static readonly PropertySymbol IterationCountPropertySymbol = ExposeStaticProperty(
            "IterationCount",
            (SimulationOptions obj) => obj.IterationCount,
            (obj, value) => obj.IterationCount = (int)value,
            PropertySerializers.IntegerSerializer,
            DefaultIterationCount);
    }
}
