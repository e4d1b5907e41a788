using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using DfirReadFromMeasurementFile = NationalInstruments.VI.Dfir.ReadFromMeasurementFile;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Reads signals from a measurement file.
    /// </summary>
    public class ReadFromMeasurementFile : Node, IDfirBuilderNodeProvider
    {
       
        /// <summary>
        /// The element name and namespace are the XML identity this node is saved under and parsed
        /// back by; changing either stops existing files from loading into this class.
        /// </summary>
        private const string ElementName = "ReadFromMeasurementFile";
        private const string ElementNamespace = "http://www.ni.com/LabVIEW.VI";
        private readonly OwnerComponentCollection _terminals;
        
        private string _staticFilePath;
        private bool _allowChooseFile;
        private bool _overrideSamples;
        /// <summary>
        /// The field starts at 100, the default that SamplesToReadProperty declares.
        /// </summary>
        private int _samplesToRead=100;

        #region Constructor

        private ReadFromMeasurementFile()
        {
            // Terminal order is positional: SetIconViewGeometry places hotspots by index, so the
            // four inputs must stay first and the signals output last, or hotspots land on the
            // wrong terminals.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, DfirReadFromMeasurementFile.ResetTerminalName),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, DfirReadFromMeasurementFile.EnableTerminalName),
                new NodeTerminal(Direction.Input, SolvaNia.Path, DfirReadFromMeasurementFile.FileNameTerminalName),
                new NodeTerminal(Direction.Input, SolvaNia.Error, DfirReadFromMeasurementFile.ErrorInTerminalName),
                new NodeTerminal(Direction.Output, SolvaNia.Path, DfirReadFromMeasurementFile.FileNameOutTerminalName),
                new NodeTerminal(Direction.Output, SolvaNia.Error, DfirReadFromMeasurementFile.ErrorOutTerminalName),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, DfirReadFromMeasurementFile.EndTerminalName),
                new NodeTerminal(Direction.Output, SolvaNia.String, DfirReadFromMeasurementFile.DescriptionTerminalName),
                new NodeTerminal(Direction.Output, SolvaNia.String, DfirReadFromMeasurementFile.CommentTerminalName),
                new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveformArray1D, DfirReadFromMeasurementFile.SignalsTerminalName)
            };

            // Hotspots are set at construction so a node has a usable icon layout before any view
            // hint arrives.
            SetIconViewGeometry();
        }

        #endregion

        #region Element Members

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);

        /// <summary>
        /// Initializes a new instance of a element from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>The created instance</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static ReadFromMeasurementFile Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ReadFromMeasurementFile();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #endregion

        #region Element Overrides

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change relays out the whole node for the icon or list view; a bounds-only
            // change just rearranges the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Icon is 40x40
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);
            // Indices 0 to 3 are the inputs on the left edge, 4 to 7 the first four outputs on the
            // right edge, and 8 and 9 the description... comment outputs on the bottom edge, each
            // 10 units apart starting at 5 so they sit inside the 40-unit icon.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerminals[0].Hotspot = new SMPoint(0, 5);
            nodeTerminals[1].Hotspot = new SMPoint(0, 15);
            nodeTerminals[2].Hotspot = new SMPoint(0, 25);
            nodeTerminals[3].Hotspot = new SMPoint(0, 35);
            nodeTerminals[4].Hotspot = new SMPoint(40, 5);
            nodeTerminals[5].Hotspot = new SMPoint(40, 15);
            nodeTerminals[6].Hotspot = new SMPoint(40, 25);
            nodeTerminals[7].Hotspot = new SMPoint(40, 35);
            nodeTerminals[8].Hotspot = new SMPoint(15, 40);
            nodeTerminals[9].Hotspot = new SMPoint(25, 40);
        }
        #endregion

        /// <summary>
        /// The runtime node receives a snapshot of the four configuration properties taken when the
        /// graph is built; later property changes need a rebuild to take effect.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)=> new DfirReadFromMeasurementFile(null,StaticFilePath,AllowChooseFile,SamplesToRead, OverrideSamples);
				 

        #region Callbacks
        /// <summary>
        /// Gets and sets the StaticFilePath of this node.
        /// </summary>
        public string StaticFilePath
        {
            get => _staticFilePath;
            set
            {
                // The old value is captured before assignment so the transaction can restore it on
                // undo; the callback writes the field directly to avoid enlisting again.
                var oldValue = _staticFilePath;
                _staticFilePath = value;
                // At this point our predefined property has been set to the new value, and is ready to go.
                // Enlist in a transaction to support undo and redo.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(StaticFilePath), oldValue, _staticFilePath,
                    (newValue, _) => _staticFilePath = newValue, TransactionHints.Semantic);
            }
        }
        /// <summary>
        /// Gets and sets the AllowChooseFile of this node.
        /// </summary>
        public bool AllowChooseFile
        {
            get => _allowChooseFile;
            set
            {
                var oldValue = _allowChooseFile;
                _allowChooseFile = value;
                // At this point our predefined property has been set to the new value, and is ready to go.
                // Enlist in a transaction to support undo and redo.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(AllowChooseFile), oldValue, _allowChooseFile,
                    (newValue, _) => _allowChooseFile = newValue, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets and sets the SamplesToRead of this node.
        /// </summary>
        public int SamplesToRead
        {
            // No range check is made, so zero or negative counts pass straight through to the
            // runtime node.
            get => _samplesToRead;
            set
            {
                var oldValue = _samplesToRead;
                _samplesToRead = value;
                // At this point our predefined property has been set to the new value, and is ready to go.
                // Enlist in a transaction to support undo and redo.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(SamplesToRead), oldValue, _samplesToRead,
                    (newValue, _) => _samplesToRead = newValue, TransactionHints.Semantic);
            }
        }
        /// <summary>
        /// Whether SamplesToRead is applied in place of the reader's own count is decided by the
        /// runtime node that receives this flag.
        /// </summary>
        public bool OverrideSamples
        {
            get => _overrideSamples;
            set
            {
                var oldValue = _overrideSamples;
                _overrideSamples = value;
                // At this point our predefined property has been set to the new value, and is ready to go.
                // Enlist in a transaction to support undo and redo.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(OverrideSamples), oldValue, _overrideSamples,
                    (newValue, _) => _overrideSamples = newValue, TransactionHints.Semantic);
            }
        }
        /// <summary>
        /// Gets the NodeTerminals property symbol. This property contains the current collection of terminals on the node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ReadFromMeasurementFile>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Gets the StaticFilePath static property symbol.
        /// </summary>
        public static readonly PropertySymbol StaticFilePathProperty = ExposeStaticProperty<ReadFromMeasurementFile>
            (nameof(StaticFilePath), obj => obj.StaticFilePath, (obj, value) => obj.StaticFilePath = (string) value,
                PropertySerializers.StringSerializer, "test.TDMS");/// <summary>
        /// Gets the AllowChooseFile static property symbol.
        /// </summary>
        public static readonly PropertySymbol AllowChooseFileProperty = ExposeStaticProperty<ReadFromMeasurementFile>
            (nameof(AllowChooseFile), obj => obj.AllowChooseFile,
                (obj, value) => obj.AllowChooseFile = (bool) value,
                PropertySerializers.BooleanSerializer, false);
        /// <summary>
        /// Gets the SamplesToRead static property symbol.
        /// </summary>
        public static readonly PropertySymbol SamplesToReadProperty = ExposeStaticProperty<ReadFromMeasurementFile>
            (nameof(SamplesToRead), obj => obj.SamplesToRead, (obj, value) => obj.SamplesToRead = (int) value,
                PropertySerializers.IntegerSerializer, 100);
        /// <summary>
        /// Gets the OverrideSamples static property symbol.
        /// </summary>
        public static readonly PropertySymbol OverrideSamplesProperty = ExposeStaticProperty<ReadFromMeasurementFile>
            (nameof(OverrideSamples), obj => obj.OverrideSamples, (obj, value) => obj.OverrideSamples = (bool) value,
                PropertySerializers.BooleanSerializer,false);
        #endregion
    }
}
