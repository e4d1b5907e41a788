/*
 * Logical AND node with a Boolean output, a 25-wide, 20-high minimum box and 10-high Classic
 * terminals. The XML parser creates it through Create, which calls Init on the new node, and VI
 * visitors get VisitLogicalAnd, placed before or after the base traversal by BaseCalling.
 * SpecificKind gains ".Not" when the output is inverted, and terminal kinds append ".input" or
 * ".logical AND" to that. It does not override capabilities, so every terminal, output included,
 * uses the base Invertible capability.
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
    public sealed class LogicalAnd : GrowableArithmeticNode
    {
        public const string ElementName = "LogicalAnd";

        public LogicalAnd() : base(25.0f, 20.0f, 10.0f,PFTypes.Boolean)
        {
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static LogicalAnd Create(IElementCreateInfo elementCreateInfo)
        {
            LogicalAnd result = new LogicalAnd();
            result.Init(elementCreateInfo);
            return result;
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // When BaseCalling is neither Before nor After, only VisitLogicalAnd runs.
                if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }
                virtualInstrumentVisitor.VisitLogicalAnd(this);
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

        public override string SpecificKind
        {
            get
            {
                var parentResult = DomainName + ":" + ElementName;
                // An inverted output gives DomainName + ":LogicalAnd.Not", and the output
                // terminal's kind then becomes DomainName + ":LogicalAnd.Not.logical AND".
                return InvertibleOutputTerminal.Inverted ? parentResult + ".Not" : parentResult;
            }
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Any non-input terminal, that is the output, maps to ".logical AND".
            return terminal.Direction == Direction.Input ? ".input" : ".logical AND";
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }
    }
}
