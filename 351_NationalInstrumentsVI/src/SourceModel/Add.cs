using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using ConfigurableTerminalOperatorClass = NationalInstruments.Dfir.ConfigurableTerminalOperatorClass;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Add arithmetic node
    /// </summary>
    [ExportOverloadInformation("NI:Add")]
    public sealed class Add : GrowableArithmeticNode
    {
        private const string ElementName = "Add";

        /// <summary>
        /// Constructs an Add element with double-typed terminals.
        /// </summary>
        public Add() : base(30, 30, 15, SolvaNia.Double)
        {
        }

        #region ConfigurableTerminal Implementation
        /// <summary>
        /// Shared by every Add node; only output terminals get the exact add operator capabilities,
        /// and the fixed-point output follows the add formula.
        /// </summary>
        private static readonly ConfigurableTerminalCapabilities _addCapabilities =
            ConfigurableTerminalCapabilities.CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Add, FixedPointOutputFormula.AddFormula, true, true);

        /// <inheritdoc/>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Inputs use the base class capabilities.
            return (terminal.Direction == Direction.Output) ? _addCapabilities : base.GetConfigurableTerminalCapabilities(terminal);
        }
        #endregion

        #region Element overrides

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
            }
        }

        /// <returns>Initialized element instance</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static Add Create(IElementCreateInfo elementCreateInfo)
        {
            var addNode = new Add();
            addNode.Initialize(elementCreateInfo);
            return addNode;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitAdd(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        /// <summary>
        /// Gets the specific kind of the node.
        /// </summary>
        public override string SpecificKind
        {
            // Combined with a direction suffix in TerminalSpecificKind to form per-terminal help
            // ids, e.g. DomainName + ":Add.sum" for the output.
            get { return DomainName + ":Add"; }
        }

        /// <summary>
        /// Every input shares one help id, since a growable node may have any number of inputs.
        /// </summary>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // If an input, we consider this to be the 'input' help id. If an output, it's considered to be the 'sum' help id.
            return (terminal.Direction == Direction.Input) ? ".input" : ".sum";
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Compute the help ID from the terminal direction.
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }
    }
}
