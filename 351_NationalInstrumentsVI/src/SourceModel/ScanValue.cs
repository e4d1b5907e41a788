/*
 * Defines the ScanValue diagram node's fixed set of terminals and how they are laid out; no
 * scanning happens here. The constructor creates five terminals, two outputs and then three
 * inputs, keeps each one in its own field and registers it through OnComponentInserted.
 * Components, the public accessors and the icon geometry all read those same fields, so the
 * constructor fixes the terminal order. EnsureView switches between the 40-by-40 icon layout and
 * the list layout according to the hints it receives. AcceptVisitor sends visitors that implement
 * IVirtualInstrumentVisitor to VisitScanValue.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This VI node scans a string to read a value using the current formatting rule.
    /// This node returns both the scanned data and the remainder of the string that this node did not read.
    /// If this node does not detect any data in the input string, it returns default data and the input string.
    /// This node can read value as a number in both a boolean format or a floating-point format.
    /// </summary>
    public class ScanValue : Node
    {
        /// <summary>
        /// Each terminal field is assigned once in the constructor and never replaced, so the
        /// accessors, Components and SetIconViewGeometry all refer to the same five instances.
        /// </summary>
        private NationalInstruments.SourceModel.NodeTerminal _valueOutTerminal;

        private NationalInstruments.SourceModel.NodeTerminal _remainingStringTerminal;

        private NationalInstruments.SourceModel.NodeTerminal _defaultValueTerminal;

        private NationalInstruments.SourceModel.NodeTerminal _formatStringTerminal;

        private NationalInstruments.SourceModel.NodeTerminal _stringInTerminal;

        private const string ElementName = "ScanValue";

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ScanValue.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        [XmlParserFactoryMethod(ScanValue.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ScanValue Create(IElementCreateInfo elementCreateInfo)
        {
            ScanValue element = new ScanValue();
            element.Initialize(elementCreateInfo);
            return element;
        }

        protected ScanValue()
        {
            // Outputs are created before inputs, which is also the order Components yields them
            // in. The default-value input and the value output are both typed SolvaNia.Double.
            this.OnComponentInserted(_valueOutTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, SolvaNia.Double, "value"));
            this.OnComponentInserted(_remainingStringTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, SolvaNia.String, "output string"));
            this.OnComponentInserted(_defaultValueTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.Double, "default (0 dbl)"));
            this.OnComponentInserted(_formatStringTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.String, "format string"));
            this.OnComponentInserted(_stringInTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.String, "string"));

            // Geometry is applied only after all five fields are assigned, because
            // SetIconViewGeometry dereferences every one of them and would throw on a field that
            // is still null.
            this.SetIconViewGeometry();
        }

        private void SetIconViewGeometry()
        {
            // Bounds is assigned before the hotspots, which read Width for the right-edge outputs.
            // The outputs use slots 2 and 0, leaving slot 1 free on the right edge, while the
            // inputs fill slots 2, 1 and 0 on the left.
            Bounds = new SMRect(Left, Top, 40f, 40f);
            _valueOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2);
            _remainingStringTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);

            _defaultValueTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _formatStringTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _stringInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
        }

        public override IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get
            {
                // As an iterator, each enumeration yields the five fields afresh in constructor
                // order, outputs first.
                yield return _valueOutTerminal;
                yield return _remainingStringTerminal;
                yield return _defaultValueTerminal;
                yield return _formatStringTerminal;
                yield return _stringInTerminal;
            }
        }

        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint lays out the whole node again: the icon template restores the fixed
            // 40-by-40 geometry, and any other template uses the list arrangement. A bounds hint
            // on its own only rearranges the outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == NationalInstruments.SourceModel.ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Accepts a source model visitor.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that do not implement IVirtualInstrumentVisitor fall through to the base
            // Node handling.
            var vivisitor = visitor as IVirtualInstrumentVisitor;

            if (vivisitor != null)
            {
                vivisitor.VisitScanValue(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public NodeTerminal ValueOutTerminal
        {
            get
            {
                return _valueOutTerminal;
            }
        }

        public NodeTerminal RemainingStringTerminal
        {
            get
            {
                return _remainingStringTerminal;
            }
        }

        public NodeTerminal DefaultValueTerminal
        {
            get
            {
                return _defaultValueTerminal;
            }
        }

        public NodeTerminal FormatStringTerminal
        {
            get
            {
                return _formatStringTerminal;
            }
        }

        public NodeTerminal StringInTerminal
        {
            get
            {
                return _stringInTerminal;
            }
        }

        /// <summary>
        /// Registered through ExposeFixedNodeTerminalsProperty for this type with the connected
        /// fixed-reference serializer, matching the node's constant set of five terminals.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol
            NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ScanValue>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
