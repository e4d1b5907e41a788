using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using System;
using System.Xml.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// A DataPort model element.
    /// </summary>
    public class DataPort : PortBase, INumericProfileNode
    {
        /// <summary>
        /// DataPort Help ID constants.
        /// </summary>
        private const string BooleanKind = "Boolean";
        private const string NumericKind = "Numeric";
        private const string ArrayKind = "Array";
        private const string PortKind = "Port";

        /// <summary>
        /// Name of the XML element associated with this model element
        /// </summary>
        public const string ElementName = "DataPort";

        /// <summary>
        /// This factory method will be used to re-create a element instance from XML
        /// on file open.  Any custom file upgrade logic should be added here.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>A new DataPort element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DspDiagram")]
        public static DataPort Create(IElementCreateInfo elementCreateInfo)
        {
            DataPort element = new DataPort();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// This factory method creates a DataPort element with the given data type and direction.
        /// </summary>
        public static DataPort Create(ValriTor type, Direction direction)
        {
            DataPort dProbe = Create(ElementCreateInfo.ForNew);
            dProbe.DataType = type;
            dProbe.Direction = direction;
            return dProbe;
        }

        /// <summary>
        /// Gets the xml element name.
        /// This must match the schema.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DspDiagram"); }
        }

        /// <inheritdoc />
        public override string SpecificKind
        {
            get
            {
                // Help ID from parts. Only the element type decides Boolean versus Numeric, and
                // "Array" is added for arrays. A Boolean array gives "BooleanArrayPort" and a
                // scalar double gives "NumericPort".
                var portSubkind = PFTypes.GetElementTypeIfArrayUsingEphemeral(Terminal.DataType).IsBoolean() ? BooleanKind : NumericKind;
                var arraySubkind = this.Terminal.DataType.IsArray() ? ArrayKind : String.Empty;
                return BaseNode.ConstructHelpIdWithHelpKind(this, portSubkind + arraySubkind  + PortKind);
            }
        }
        
        /// <summary>
        /// Gets the name listed in the context menu when changing the node type.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                // The label is the opposite of the terminal direction. A port whose terminal is an
                // Output gets the input-port label, and an Input terminal gets the output-port
                // label.
                return (Terminal.Direction == Direction.Output)
                           ? LocalizedStrings.DspDiagramControl_InputPort_Label
                           : LocalizedStrings.DspDiagramControl_OutputPort_Label;
            }
        }

        /// <inheritdoc />
        public NationalInstruments.Design.ElementViewModel CreateViewModelForTerminal(Terminal terminal)
        {
            return new DataPortViewModel(this);
        }

        /// <summary>
        /// Gets whether the port has a constant value.  DataPorts are
        /// never constants even if their data type is numeric.
        /// </summary>
        public bool IsConstant
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the default data type of the port.
        /// </summary>
        public static ValriTor DefaultDataType
        {
            get
            {
                return PFTypes.Double;
            }
        }

        /// <summary>
        /// Gets around the lack of a stable interface on literals and streamconstants by
        /// using explicit types instead.
        /// </summary>
        public static void ChangeNodeToDataPort<T>(T node, Direction direction)
            where T : Node, IDataTypeReferenceOwner
        {
            // Every step runs in one transaction, so the replacement undoes and redoes as one
            // edit. Nothing is kept unless Commit is reached.
            using (IActiveTransaction transaction = node.TransactionManager.BeginTransaction("Change to Other Node"))
            {
                DataPort newDataPort = Create(node.GetOwnedDataType(null), direction);
                // The new port must be in the root diagram before the label position and terminal
                // are moved onto it.
                node.GetFirstAncestorOfType<DspDiagramModel>().RootDiagram.AddNode(newDataPort);
                newDataPort.DataType = node.GetOwnedDataType(null);
                // Literals get fresh defaults sized from the data type, and stream constants keep
                // their own data. Any other node type leaves the initialization as created.
                if (node is NationalInstruments.MocCommon.SourceModel.Literal)
                {
                    CreateDefaultValuesForDataInitialization(newDataPort.DataInitialization);
                }
                else if (node is StreamConstant)
                {
                    CopyDataInitialization((node as StreamConstant).DataInitialization, newDataPort.DataInitialization);
                }

                // This deletes the original node, so it must come after every read from node.
                PortBase.CopyLabelPositionAndSwapTerminalAndDelete(node, newDataPort);
                // The name follows the label text just copied from the replaced node.
                newDataPort.Name = newDataPort.Label.Text;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Creates a stream constant from a dataport.
        /// </summary>
        public static void ChangeDataPortToStreamConstant(DataPort dataPort)
        {
            using (IActiveTransaction transaction = dataPort.TransactionManager.BeginTransaction("Change to Stream Constant"))
            {
                var newStreamConstant = StreamConstant.Create(ElementCreateInfo.ForNew);
                dataPort.GetFirstAncestorOfType<DspDiagramModel>().RootDiagram.AddNode(newStreamConstant);
                newStreamConstant.DataType = dataPort.DataType;
                // Runs after DataType is set on the new constant, with the same order and label
                // swap as ChangeNodeToDataPort.
                CopyDataInitialization(dataPort.DataInitialization, newStreamConstant.DataInitialization);

                PortBase.CopyLabelPositionAndSwapTerminalAndDelete(dataPort, newStreamConstant);
                transaction.Commit();
            }
        }

        private static void CopyDataInitialization(IDataInitialization source, IDataInitialization destination)
        {
            // DataType is copied first so that the default branch below sizes its values from the
            // source type.
            destination.DataType = source.DataType;
            switch (source.DataSource)
            {
                // Manual data carries both the values and their count, while a data file carries
                // only the file reference. Any other source falls back to manual defaults.
                case DataSourceType.Manual:
                    destination.DataSource = DataSourceType.Manual;
                    destination.Data = source.Data;
                    destination.NumberOfElements = source.NumberOfElements;
                    break;
                case DataSourceType.DataFile:
                    destination.DataSource = DataSourceType.DataFile;
                    destination.DataFile = source.DataFile;
                    break;
                default:
                    CreateDefaultValuesForDataInitialization(destination);
                    break;
            }
        }

        private static void CreateDefaultValuesForDataInitialization(IDataInitialization dataInitialization)
        {
            // This reads DataType, so callers must set it before calling.
            dataInitialization.DataSource = DataSourceType.Manual;
            // Fixed-size arrays get one value per element and anything else gets one value.
            // Example: fixed size 4 gives four values joined by DataDelimiter and NumberOfElements
            // 4.
            uint fixedSize = (uint)(dataInitialization.DataType.IsFixedSizeArray()
                ? dataInitialization.DataType.GetOneDimFixedSize()
                : 1);
            var newDataString = new System.Collections.Generic.List<string>();
            for (int i = 0; i < fixedSize; i++)
            {
                // Each value is FalseValue when the element type is Boolean, otherwise ZeroValue.
                newDataString.Add(PFTypes.GetElementTypeIfArrayUsingEphemeral(dataInitialization.DataType).IsBoolean()
                    ? SharedConstants.FalseValue
                    : SharedConstants.ZeroValue);
            }
            dataInitialization.Data = string.Join(SharedConstants.DataDelimiter, newDataString);
            dataInitialization.NumberOfElements = (int)fixedSize;
        }
    }
}
