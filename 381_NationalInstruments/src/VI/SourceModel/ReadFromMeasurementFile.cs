/*
 * Defines a diagram node that reads signals from a measurement file, with a fixed set of ten typed
 * terminals and four persisted configuration settings. The constructor creates the terminals in a
 * set order, and the icon layout and the list views place them from that order. Each setting is
 * exposed as a property symbol with a serializer and a default. Its setter enlists the change in
 * the current transaction. When the diagram is compiled, BuildDfirNode hands the current setting
 * values to a separate Dfir node of the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    public class ReadFromMeasurementFile : Node, IDfirBuilderNodeProvider
    {
        public const string ElementName = "ReadFromMeasurementFile";

        /// <summary>
        /// Registers the terminal collection as a fixed set, serialized with the serializer for
        /// connected fixed references, so wires reattach to the same terminals after loading.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ReadFromMeasurementFile>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The last argument is the registered default for the property; here it is the string
        /// "test.TDMS".
        /// </summary>
        public static readonly PropertySymbol StaticFilePathProperty = ExposeStaticProperty<ReadFromMeasurementFile>("StaticFilePath",
            obj => obj.StaticFilePath,
            (obj, value) => obj.StaticFilePath = (string)value,
            PropertySerializers.StringSerializer, "test.TDMS");

        public static readonly PropertySymbol AllowChooseFileProperty = ExposeStaticProperty<ReadFromMeasurementFile>("AllowChooseFile",
            obj => obj.AllowChooseFile,
            (obj, value) => obj.AllowChooseFile = (bool)value,
            PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// The registered default of 100 matches the initializer of _samplesToRead, so a new node
        /// and a default-valued saved node agree.
        /// </summary>
        public static readonly PropertySymbol SamplesToReadProperty = ExposeStaticProperty<ReadFromMeasurementFile>("SamplesToRead",
            obj => obj.SamplesToRead,
            (obj, value) => obj.SamplesToRead = (int)value,
            PropertySerializers.IntegerSerializer, 100);

        public static readonly PropertySymbol OverrideSamplesProperty = ExposeStaticProperty<ReadFromMeasurementFile>("OverrideSamples",
            obj => obj.OverrideSamples,
            (obj, value) => obj.OverrideSamples = (bool)value,
            PropertySerializers.BooleanSerializer, false);

        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Instances come from Create, which runs Init after this constructor; the terminals must
        /// already exist by then.
        /// </summary>
        protected ReadFromMeasurementFile()
        {
            _terminals = new OwnerComponentCollection(this);

            // Inputs take indices 0 to 3; SetIconViewGeometry addresses terminals by index, so
            // reordering or inserting here moves their hotspots.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, Dfir.ReadFromMeasurementFile.ResetTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, Dfir.ReadFromMeasurementFile.EnableTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Path, Dfir.ReadFromMeasurementFile.FileNameTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, Dfir.ReadFromMeasurementFile.ErrorInTerminalName));

            // Outputs take indices 4 to 9 in this order.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Path, Dfir.ReadFromMeasurementFile.FileNameOutTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, Dfir.ReadFromMeasurementFile.ErrorOutTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, Dfir.ReadFromMeasurementFile.EndTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, Dfir.ReadFromMeasurementFile.DescriptionTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, Dfir.ReadFromMeasurementFile.CommentTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, Dfir.ReadFromMeasurementFile.SignalsTerminalName));

            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// The element name and namespace must match XmlElementName so that saved nodes load back
        /// as this type.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ReadFromMeasurementFile Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ReadFromMeasurementFile();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// A template hint takes precedence over a bounds hint. The Icon template rebuilds the
        /// fixed geometry and any other template uses the list layout. A bounds-only change
        /// rearranges just the list outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint()) {
                if (Template == ViewElementTemplate.Icon) {
                    SetIconViewGeometry();
                } else {
                    ArrangeListView();
                }
            } else if (hints.HasBoundsHint()) {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets a 40 by 40 box at the current Left and Top. Inputs 0 to 3 sit on the left edge (x
        /// 0) at y 5, 15, 25 and 35. Terminals 4 to 7 sit at the same heights on the right edge (x
        /// 40). Terminals 8 and 9 sit on the bottom edge (y 40) at x 15 and 25. Fewer than ten
        /// terminals would throw an index exception.
        /// </summary>
        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 15);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 35);
            terminals[4].Hotspot = new SMPoint(40, 5);
            terminals[5].Hotspot = new SMPoint(40, 15);
            terminals[6].Hotspot = new SMPoint(40, 25);
            terminals[7].Hotspot = new SMPoint(40, 35);
            terminals[8].Hotspot = new SMPoint(15, 40);
            terminals[9].Hotspot = new SMPoint(25, 40);

        }

        /// <summary>
        /// Ignores both arguments and passes null first, followed by the four settings as they are
        /// at build time.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new Dfir.ReadFromMeasurementFile(null, StaticFilePath, AllowChooseFile, SamplesToRead, OverrideSamples);
        }

        public string StaticFilePath
        {
            get { return _staticFilePath; }
            set
            {
                // The new value is stored first. The transaction then gets both old and new values
                // plus a callback that writes whichever value it is given back to the field, so
                // the change can be reverted and reapplied.
                var oldValue = _staticFilePath;
                _staticFilePath = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(StaticFilePath), oldValue, _staticFilePath, (c, _) => _staticFilePath = c, TransactionHints.Semantic);
            }
        }

        public bool AllowChooseFile
        {
            get { return _allowChooseFile; }
            set
            {
                var oldValue = _allowChooseFile;
                _allowChooseFile = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(AllowChooseFile), oldValue, _allowChooseFile, (c, _) => _allowChooseFile = c, TransactionHints.Semantic);
            }
        }

        public int SamplesToRead
        {
            get { return _samplesToRead; }
            set
            {
                var oldValue = _samplesToRead;
                _samplesToRead = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(SamplesToRead), oldValue, _samplesToRead, (c, _) => _samplesToRead = c, TransactionHints.Semantic);
            }
        }

        public bool OverrideSamples
        {
            get { return _overrideSamples; }
            set
            {
                var oldValue = _overrideSamples;
                _overrideSamples = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(OverrideSamples), oldValue, _overrideSamples, (c, _) => _overrideSamples = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Backing fields for the settings; only _samplesToRead has a non-default initializer.
        /// </summary>
        private string _staticFilePath;
        private bool _allowChooseFile;
        private int _samplesToRead = 100;
        private bool _overrideSamples;
    }
}
