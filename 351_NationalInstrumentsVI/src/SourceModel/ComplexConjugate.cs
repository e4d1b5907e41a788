/*
 * Models a primitive with one complex input, "x + iy", and one complex output, "x - iy". Only the
 * output is a ConfigurableTerminal. During parsing, AddParsedComponent swaps a parsed configurable
 * terminal in for the constructor's default when their identifiers match. The reported capability
 * is Negate, and the layout follows the same template and bounds hints as the other primitives.
 */
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    
    [NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:ComplexConjugate")]
    public class ComplexConjugate : ConfigurablePrimitive
    {
        
        internal const string ElementName = "ComplexConjugate";
        /// <summary>
        /// This field is not readonly because AddParsedComponent replaces the whole list. The
        /// output is at index 0 and the input at index 1, and both the accessors and
        /// SetIconViewGeometry depend on that order.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<NationalInstruments.SourceModel.NodeTerminal> _terminals;
        
        private ComplexConjugate() : 
                base()
        {
            NationalInstruments.SourceModel.ConfigurableTerminal xMinusIY = new NationalInstruments.SourceModel.ConfigurableTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.ComplexDouble, "x - iy");
            NationalInstruments.SourceModel.NodeTerminal xPlusIY = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.ComplexDouble, "x + iy");
            _terminals = NationalInstruments.Core.ReadOnlyList.Create<NationalInstruments.SourceModel.NodeTerminal>(xMinusIY, xPlusIY);
            // Hotspots are set on the default terminals here. A terminal swapped in later by
            // parsing gets hotspots only when EnsureView lays out the icon again.
            SetIconViewGeometry();
        }
        
        public NationalInstruments.SourceModel.NodeTerminal OutputTerminal
        {
			get
            {
				return _terminals[0];
			}
		}
        
        public NationalInstruments.SourceModel.NodeTerminal InputTerminal
        {
			get
            {
				return _terminals[1];
			}
		}
        
        public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get
            {
                return _terminals;
            }
        }
        
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            NationalInstruments.SourceModel.ConfigurableTerminal? configurableTerminal = component as NationalInstruments.SourceModel.ConfigurableTerminal;
            if ((configurableTerminal != default(NationalInstruments.SourceModel.ConfigurableTerminal)))
            {
                // Only index 0 is configurable, so only that identifier is compared. A
                // configurable terminal with any other identifier is dropped without being
                // inserted.
                if ((_terminals[0].TerminalIdentifier == configurableTerminal.TerminalIdentifier))
                {
                    // A new list is built, not mutated. It keeps the existing input at index 1,
                    // and OnComponentInserted then registers the parsed terminal.
                    _terminals = NationalInstruments.Core.ReadOnlyList.Create<NationalInstruments.SourceModel.NodeTerminal>(configurableTerminal, _terminals[1]);
                    OnComponentInserted(configurableTerminal);
                }
            }
        }
        
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("ComplexConjugate", "http://www.ni.com/LabVIEW.VI")]
        public static ComplexConjugate Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            ComplexConjugate result = new ComplexConjugate();
            result.Initialize(elementCreateInfo);
            return result;
        }
        
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor? concreteVisitor = visitor as IVirtualInstrumentVisitor;
            if ((concreteVisitor != default(IVirtualInstrumentVisitor)))
            {
                concreteVisitor.VisitComplexConjugate(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if ((Template == NationalInstruments.SourceModel.ViewElementTemplate.Default))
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
            // The box is 30 by 30, with the output at the middle of the right edge (30, 15) and
            // the input at the middle of the left edge (0, 15).
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30f, 30f);
            NationalInstruments.SourceModel.NodeTerminal[] terminals = _terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(30f, 15f);
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(0f, 15f);
        }
        
        public override NationalInstruments.SourceModel.ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(NationalInstruments.SourceModel.ConfigurableTerminal terminal)
        {
            // Every terminal passed in gets Negate, without any check of which terminal it is.
            return NationalInstruments.SourceModel.ConfigurableTerminalCapabilities.Negate;
        }
    }
}
