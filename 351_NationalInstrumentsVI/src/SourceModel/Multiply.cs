using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using ConfigurableTerminalOperatorClass = NationalInstruments.Dfir.ConfigurableTerminalOperatorClass;
using NationalInstruments.VI.SourceModel;
using CommonModelDirection = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Wraps Multiply (*) as a VI structure member. The associated XElement name is Multiply.
    /// </summary>
    [ExportOverloadInformation("NI:Multiply")]
    public sealed class Multiply : GrowableArithmeticNode
    {
        /// <summary>
        /// The name of the source model element.
        /// </summary>
        private const string ElementName = "Multiply";
        
        /// <summary>
        /// Shared by every Multiply node and only handed out for the output terminal; inputs keep
        /// the base capabilities.
        /// </summary>
        private static readonly ConfigurableTerminalCapabilities _multiplyCapabilities =
            ConfigurableTerminalCapabilities.CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Multiply,
                FixedPointOutputFormula.RealMultiplyFormula, FixedPointOutputFormula.ComplexMultiplyFormula, true, true, false);

        /// <summary>
        /// Initializes Multiply with the specified non-growable dimension, growable dimension, radius and datatype.
        /// </summary>
        public Multiply() :
            base(30f,
                30f,
                15f,
                SolvaNia.Double)
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        /// <summary>
        /// Parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Object containing create information about this model element.</param>
        /// <returns>The newly created model element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Multiply Create(IElementCreateInfo elementCreateInfo)
        {
            Multiply node = new Multiply();
            node.Initialize(elementCreateInfo);
            return node;
        }
        
        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // IVirtualInstrumentVisitor gets the specific VisitMultiply call; any other visitor
            // gets the generic base dispatch, never both.
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitMultiply(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Returns the capabilities of a terminal in the node.
        /// </summary>
        /// <param name="terminal">The terminal whose <see cref="ConfigurableTerminalCapabilities"/> are to be
        /// retrieved.</param>
        /// <returns>A set of terminal capabilities.</returns> 
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(
            ConfigurableTerminal terminal)
        {
            if (terminal.Direction == CommonModelDirection.Output)
            {
                return _multiplyCapabilities;
            }
            return base.GetConfigurableTerminalCapabilities(terminal);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Every input shares one help identifier; only the output is told apart, so "X" yields
            // "X.input" or "X.product".
            return terminal.Direction == CommonModelDirection.Input
                ? ".input"
                : ".product";
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }
    }
}
