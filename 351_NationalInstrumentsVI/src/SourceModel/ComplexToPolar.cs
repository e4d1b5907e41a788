/*
 * Models a primitive that takes one complex input and gives two configurable double outputs, "r"
 * and "theta". During parsing, AddParsedComponent replaces whichever default output has the same
 * identifier as a parsed ConfigurableTerminal. GetConfigurableTerminalCapabilities maps "r" to
 * Magnitude and "theta" to InverseTangentXY, and throws for any other terminal.
 * ConfigureTerminalsIndependently is true here, while the base class default is false. The complex
 * input gets its own specific kind with a ".z" suffix.
 */
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    
    [NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:ComplexToPolar")]
    public class ComplexToPolar : ConfigurablePrimitive
    {
        
        internal const string ElementName = "ComplexToPolar";
        /// <summary>
        /// The complex input is at index 0, r at 1 and theta at 2. The accessors,
        /// AddParsedComponent and SetIconViewGeometry all rely on this order. The list is replaced
        /// as a whole during parsing, so it is not readonly.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<NationalInstruments.SourceModel.NodeTerminal> _terminals;
        
        private ComplexToPolar() : 
                base()
        {
            NationalInstruments.SourceModel.NodeTerminal rhoThetaArrow = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.ComplexDouble, "r * e^(i*theta)");
            NationalInstruments.SourceModel.ConfigurableTerminal rho = new NationalInstruments.SourceModel.ConfigurableTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.Double, "r");
            NationalInstruments.SourceModel.ConfigurableTerminal theta = new NationalInstruments.SourceModel.ConfigurableTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.Double, "theta");
            _terminals = NationalInstruments.Core.ReadOnlyList.Create<NationalInstruments.SourceModel.NodeTerminal>(rhoThetaArrow, rho, theta);
            SetIconViewGeometry();
        }
        
        public NationalInstruments.SourceModel.NodeTerminal ComplexInTerminal
        {
			get
            {
				return _terminals[0];
			}
		}
        
        public NationalInstruments.SourceModel.NodeTerminal RhoTerminal
        {
			get
            {
				return _terminals[1];
			}
		}
        
        public NationalInstruments.SourceModel.NodeTerminal ThetaTerminal
        {
			get
            {
				return _terminals[2];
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
                // Each check compares against the current list. A parsed terminal that matches r
                // replaces index 1 and one that matches theta replaces index 2, and the other two
                // entries are carried over. The complex input at index 0 is never replaced.
                if ((_terminals[1].TerminalIdentifier == configurableTerminal.TerminalIdentifier))
                {
                    _terminals = NationalInstruments.Core.ReadOnlyList.Create<NationalInstruments.SourceModel.NodeTerminal>(_terminals[0], configurableTerminal, _terminals[2]);
                    OnComponentInserted(configurableTerminal);
                }
                if ((_terminals[2].TerminalIdentifier == configurableTerminal.TerminalIdentifier))
                {
                    _terminals = NationalInstruments.Core.ReadOnlyList.Create<NationalInstruments.SourceModel.NodeTerminal>(_terminals[0], _terminals[1], configurableTerminal);
                    OnComponentInserted(configurableTerminal);
                }
            }
        }
        
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("ComplexToPolar", "http://www.ni.com/LabVIEW.VI")]
        public static ComplexToPolar Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            ComplexToPolar result = new ComplexToPolar();
            result.Initialize(elementCreateInfo);
            return result;
        }
        
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor? concreteVisitor = visitor as IVirtualInstrumentVisitor;
            if ((concreteVisitor != default(IVirtualInstrumentVisitor)))
            {
                concreteVisitor.VisitComplexToPolar(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        
        public override NationalInstruments.SourceModel.ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(NationalInstruments.SourceModel.ConfigurableTerminal terminal)
        {
            // Dispatch uses the identifier strings given in the constructor. If a terminal is
            // renamed there, these literals must change too, or the call throws
            // InvalidStateException for that terminal.
            if ((terminal.TerminalIdentifier == "r"))
            {
                return NationalInstruments.SourceModel.ConfigurableTerminalCapabilities.Magnitude;
            }
            else if ((terminal.TerminalIdentifier == "theta"))
            {
                return NationalInstruments.SourceModel.ConfigurableTerminalCapabilities.InverseTangentXY;
            }
            else
            {
                throw new InvalidStateException(string.Concat(terminal.TerminalIdentifier, " terminal not know for this node (ComplexToPlar)"));
            }
        }
        
        public override bool ConfigureTerminalsIndependently
        {
            get
            {
                // Overrides the base class default of false.
                return true;
            }
        }
        
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Only the complex input gets a distinct kind. For example, a SpecificKind of K gives
            // K.z. Every other terminal uses the base result.
            if ((terminal.TerminalIdentifier == "r * e^(i*theta)"))
            {
                return string.Concat(this.SpecificKind, ".z");
            }
            return base.TerminalSpecificKind(terminal);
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
            // The input sits halfway down the left edge at (0, 15). On the right edge, r at (30,
            // 5) sits above theta at (30, 20).
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30f, 30f);
            NationalInstruments.SourceModel.NodeTerminal[] terminals = _terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(0f, 15f);
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(30f, 5f);
            terminals[2].Hotspot = new NationalInstruments.Core.SMPoint(30f, 20f);
        }
    }
}
