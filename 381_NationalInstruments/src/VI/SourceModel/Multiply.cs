/*
 * Defines a multiplication node with a Double output, a 30-wide, 30-high minimum box and 15-high
 * Classic terminals. The XML parser builds it through Create, which calls Init on the constructed
 * node. VI visitors get VisitMultiply, placed before or after the base traversal by BaseCalling.
 * Only the output terminal reports real-multiply capabilities; inputs stay invertible through the
 * base.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    [ExportOverloadInformation("NI:Multiply")]
    public sealed class Multiply : GrowableArithmeticNode
    {
        public const string ElementName = "Multiply";

        public Multiply() : base(30, 30, 15, PFTypes.Double)
        {
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static Multiply Create(IElementCreateInfo elementCreateInfo)
        {
            Multiply result = new Multiply();
            // Init runs after the constructor, so the output and two default inputs already exist.
            result.Init(elementCreateInfo);
            return result;
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // When BaseCalling is neither Before nor After, only VisitMultiply runs.
                if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }
                virtualInstrumentVisitor.VisitMultiply(this);
                if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // The output gets multiply capabilities; input terminals fall through to the base,
            // which returns Invertible.
            if (terminal.Direction == Direction.Output)
            {
                return MultiplyCapabilities;
            }
            return base.GetConfigurableTerminalCapabilities(terminal);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Any non-input terminal maps to ".product", appended to the kind returned by
            // SpecificKind.
            return terminal.Direction == Direction.Input ? ".input" : ".product";
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Shared by every Multiply instance; unlike Add, it passes separate fixed-point output
        /// formulas for real and complex multiplication.
        /// </summary>
        private static readonly ConfigurableTerminalCapabilities MultiplyCapabilities = ConfigurableTerminalCapabilities.CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.RealMultiply, FixedPointOutputFormula.RealMultiplyFormula, FixedPointOutputFormula.ComplexMultiplyFormula, true, true);
    }
}
