/*
 * Logical OR node with a Boolean output, a 25-wide, 20-high minimum box and 10-high Classic
 * terminals. The XML parser creates it through Create, and VI visitors get VisitLogicalOr around
 * the base traversal as set by BaseCalling. SpecificKind adds ".Not" when the output is inverted.
 * Unlike the base, it places its first two inputs with a 2.0 offset, both when chunks are created
 * and when the Classic template rebuilds input hotspots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls;

using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public sealed class LogicalOr : GrowableArithmeticNode
    {
        public const string ElementName = "LogicalOr";

        public LogicalOr() : base(25.0f, 20.0f, 10.0f, PFTypes.Boolean)
        {
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static LogicalOr Create(IElementCreateInfo elementCreateInfo)
        {
            LogicalOr result = new LogicalOr();
            result.Init(elementCreateInfo);
            return result;
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // When BaseCalling is neither Before nor After, only VisitLogicalOr runs.
                if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }
                virtualInstrumentVisitor.VisitLogicalOr(this);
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
                // An inverted output turns the kind into DomainName + ":LogicalOr.Not", which
                // TerminalSpecificKind then extends.
                return InvertibleOutputTerminal.Inverted ? parentResult + ".Not" : parentResult;
            }
        }

        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            var verticalOffset = 0.0f;
            // While VerticalChunkCount is still below 2 at the time of the call, the new input's
            // point gets 2.0 as its first coordinate; later inputs get 0.
            if (VerticalChunkCount < 2)
            {
                verticalOffset = 2.0f;
            }

            return new List<WireableTerminal>
            {
                new ConfigurableTerminal(
                    Direction.Input,
                    OutputTerminals.First().DataType,
                    InputTerminalDescription,
                    new SMPoint(verticalOffset, 0))
            };
        }

        #region IView Overrides

        public override void EnsureView(EnsureViewHints hints)
        {
            // The base runs first and sets width, the output hotspot and height; this then
            // replaces the input hotspots for Classic.
            base.EnsureView(hints);
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Classic)
                {
                    uint i = 0;
                    // Terminal size is derived from the Classic terminal height of 10.
                    TerminalSize terminalSize = TerminalHotspots.TerminalSizeFromHeight(TerminalHeight);
                    foreach (var terminal in InvertibleInputTerminals)
                    {
                        float verticalOffset = 0.0f;
                        // The counter starts at 0, so only the first two inputs (i = 0 and 1) get
                        // the 2.0 offset; the third input, at i = 2, gets 0.
                        if (i < 2)
                        {
                            verticalOffset = 2.0f;
                        }
                        terminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(terminalSize, i, verticalOffset);
                        ++i;
                    }
                }
            }
        }

        #endregion

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Any non-input terminal maps to ".logical OR".
            return terminal.Direction == Direction.Input ? ".input" : ".logical OR";
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }
    }
}
