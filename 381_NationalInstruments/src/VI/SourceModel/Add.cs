/*
 * Defines an addition node on top of the growable arithmetic base. It starts with a Double output,
 * a 30-wide, 30-high minimum box and 15-high Classic terminals. The XML parser builds it through
 * Create, which constructs the node and then calls Init with the parsed element info. Visitors
 * that implement IVirtualInstrumentVisitor get VisitAdd, with the base traversal placed before or
 * after it by the visitor's BaseCalling; any other visitor only gets the base traversal. Only the
 * output terminal reports exact addition capabilities; inputs keep the base's invertible
 * capabilities.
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
    [ExportOverloadInformation("NI:Add")]
    public sealed class Add : GrowableArithmeticNode
    {
        public const string ElementName = "Add";

        public Add() : base(30, 30, 15, PFTypes.Double)
        {
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static Add Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new Add();
            // Init runs on an already constructed node, so the output terminal and the two default
            // input terminals added by the base constructor exist before it is called.
            result.Init(elementCreateInfo);
            return result;
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // When BaseCalling is neither Before nor After, only VisitAdd runs and the base
                // traversal is skipped.
                if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }
                virtualInstrumentVisitor.VisitAdd(this);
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
            // Only the output carries the addition operator capabilities; input terminals fall
            // through to the base, which returns Invertible.
            if (terminal.Direction == Direction.Output)
            {
                return AddCapabilities;
            }
            return base.GetConfigurableTerminalCapabilities(terminal);
        }

        public override string SpecificKind
        {
            get { return DomainName + ":" + ElementName; }
        }


        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Any non-input terminal maps to ".sum", so TerminalSpecificKind yields DomainName +
            // ":Add.sum" for the output and DomainName + ":Add.input" for every input.
            return terminal.Direction == Direction.Input ? ".input" : ".sum";
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Built once in a static field and shared by every Add instance, so it must not be changed
        /// per node.
        /// </summary>
        private static readonly ConfigurableTerminalCapabilities AddCapabilities = ConfigurableTerminalCapabilities.CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Addition, FixedPointOutputFormula.AddFormula, true, true);
    }
}
