namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using NationalInstruments.DynamicProperties;
    using Dfir = NationalInstruments.Dfir;
    using NationalInstruments.DataTypes;
    using System.Xml.Linq;
    using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
using Constants = NationalInstruments.Restricted.MultirateDiagram.Constants;
using IElement = NationalInstruments.SourceModel.Element;
    /// <summary>
    /// Upsamples and left-justifies the input signal by the given sampling factor.
    /// </summary>
    public class Upsample : SampleBase, IMultipleRateNode
    {

    #region Declarations
       private const string ElementName = "Upsample";

       // Terminal Ids
       private const string StreamTerminalId = "stream";
       /// <summary>
       /// Terminal ids are matched against saved documents, so renaming them affects parsing.
       /// </summary>
       private const string SamplingFactorTerminalId = "sampling factor";
       private const string UpSampledStreamTerminalId = "upsampled stream";

       // Property Names
       private const string UpsampleWithZeroesPropertyName = "UpsampleWithZeroes";


       // Configurable properties
       public static readonly PropertySymbol UpsampleWithZeroesPropertySymbol =
           ExposeStaticProperty<Upsample>(UpsampleWithZeroesPropertyName,
           obj => obj.UpsampleWithZeroes,
           (obj, value) => obj.UpsampleWithZeroes = (bool)value,
           PropertySerializers.BooleanSerializer,
           DefaultUpsampleWithZeros);

        /// <summary>
        /// Saved under "UpsampleWithZeroes"; defaults to true.
        /// </summary>
        private readonly TransactedProperty<bool> _upsampleWithZeroes;


    /// <summary>
    /// The default upsample behaviour is to insert zeros in between the input samples.
    /// If this property is set to false upsampling appends a given sample for each non original sample.
    /// </summary>
    public const bool DefaultUpsampleWithZeros = true;

    #endregion

    #region Constructors

        /// <summary>
        /// Creates a new instance of Upsample.
        /// </summary>
        public Upsample()
        {
            StreamInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, StreamTerminalId);
            SamplingFactorParameterTerminal =
                new NodeTerminal(Direction.Input, PFTypes.Int32, SamplingFactorTerminalId);
            SampledStreamOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, UpSampledStreamTerminalId);
            // The initial value goes straight into the transacted property.
            this._upsampleWithZeroes = new TransactedProperty<bool>(this, UpsampleWithZeroesPropertyName, DefaultUpsampleWithZeros);
        }

    #endregion

    #region Xml Parse

        /// <summary>Element factory method for Upsample.</summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static Upsample Create(IElementCreateInfo elementCreateInfo)
        {
            Upsample upsampleElement = new Upsample();
            upsampleElement.Init(elementCreateInfo);
            return upsampleElement;
        }

    #endregion

    #region IElement

        /// <summary>
        /// Gets the XName of the IElement element to be serialized.
        /// </summary>
        /// <value>The XName of the element to be serialized.</value>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);
            }
        }

        /// <summary>
        /// These are assigned once in the constructor and override the SampleBase terminals.
        /// </summary>
        public override NodeTerminal StreamInputTerminal { get; }

        public override NodeTerminal SamplingFactorParameterTerminal { get; }

        public override NodeTerminal SampledStreamOutputTerminal { get; }
        #endregion

        #region Sample Base Interface

        protected override NodeTerminal TokenCountResultTerminal
        {
            get
            {
                // For upsampling, the output is the side whose token count follows the sampling
                // factor, matching TokenCountForTerminal.
                return this.SampledStreamOutputTerminal; 
            }
        }
        #endregion

        #region Upsample Properties

        /// <summary>
        /// Gets or sets whether or not zeros are appended to the stream by the sampling factor.
        /// </summary>
        public bool UpsampleWithZeroes
        {
            get
            {
                return this._upsampleWithZeroes.Value;
            }
            set
            {
                this._upsampleWithZeroes.Value = value;
            }
        }



    #endregion

    #region IDspNodeDfirGenerator

        public override Dfir.Node CreateDfir(Dfir.Diagram owningDiagram)
        {
            // Built from the configured sampling factor and the zero-fill flag, not the effective
            // factor used for token counts.
            UpsampleNode upsampleNode = UpsampleNode.Create(owningDiagram, ConfiguredSamplingFactor, UpsampleWithZeroes);
            DspDiagramDfirUtilities.InitializeActorAttributes(upsampleNode, this);
            return upsampleNode;
        }

#endregion

        #region IMultipleRateNode

        /// <summary>
        /// Returns the number of tokens which pass through the given terminal of
        /// this node.
        /// </summary>
        /// <param name="nodeTerminal">The terminal of this node.</param>
        /// <returns>The number of tokens associated with this node terminal.</returns>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // Every output gives EffectiveSamplingFactor tokens per firing, and every input,
            // including the sampling factor parameter, takes one; with a factor of 4, 1 goes in
            // and 4 come out.
            return (nodeTerminal.Direction == Direction.Output)
                ? EffectiveSamplingFactor
                : 1u;
        }
        #endregion
        }
}
