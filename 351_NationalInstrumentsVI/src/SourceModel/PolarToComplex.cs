using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel.Persistence;
#if VI_IN_CSHARP
using NationalInstruments.VI;
#endif

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a polar to complex conversion function. The output terminal shows the complex number
    /// built from the radius and angle inputs.
    /// </summary>
    public class PolarToComplex : ConfigurablePrimitive
    {
        #region SourceModel

        private const string ElementName = nameof(PolarToComplex);

        #region Private Members

        private IReadOnlyList<NodeTerminal> _terminals;

        #endregion

        #region Constructors

        private PolarToComplex()
        {
            var complexOut = new ConfigurableTerminal(Direction.Output, SolvaNia.ComplexDouble, "r * e^(i*theta)");
            var theta = new NodeTerminal(Direction.Input, SolvaNia.Double, "theta");
            var r = new NodeTerminal(Direction.Input, SolvaNia.Double, "r");
            
            _terminals = ReadOnlyList.Create<NodeTerminal>(
                complexOut,//0
                theta,//1
                r//2
                );
            SetIconViewGeometry();
        }       

        #endregion

        #region Public Properties
        /// <summary>
        /// The complex output terminal.
        /// </summary>
        public NodeTerminal ComplexOutTerminal => _terminals[0];

        /// <summary>
        /// The angle value terminal.
        /// </summary>
        public NodeTerminal ThetaTerminal => _terminals[1];

        /// <summary>
        /// The radius value terminal.
        /// </summary>
        public NodeTerminal RhoTerminal => _terminals[2];

        #endregion

        #region Element members

        /// <summary>
        /// See <see cref="Element.Components"/> documentation.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// The name of the XML element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// See Element.AddParsedComponent() documentation.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var terminal = component as ConfigurableTerminal;
            if (terminal != null && _terminals[0].TerminalIdentifier == terminal.TerminalIdentifier)
            {
                _terminals = ReadOnlyList.Create<NodeTerminal>(
                    terminal,
                    _terminals[1],
                    _terminals[2]
                    );
                OnComponentInserted(terminal);
            }
        }

        /// <summary>
        /// XML parse factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PolarToComplex Create(IElementCreateInfo elementCreateInfo)
        {
            var polarToComplex = new PolarToComplex();
            polarToComplex.Initialize(elementCreateInfo);
            return polarToComplex;
        }

        /// <summary>
        /// See Element.AcceptVisitor() documentation.
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var candVisitor = visitor as IVirtualInstrumentVisitor;
            if (candVisitor != null)
                candVisitor.VisitPolarToComplex(this);
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// A way to dynamically change the name of the terminal.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            if (terminal.TerminalIdentifier == "r * e^(i*theta)")
            {
                return SpecificKind + ".z"; 
            }
            else
                return base.TerminalSpecificKind(terminal);
        }

        /// <summary>
        /// Arranges the terminals either as an icon or as a stacked list, depending on the template.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.None)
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
        /// Visually arrange the terminals on the left (for inputs) and all terminals together; default function size.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var arr = _terminals.OfType<NodeTerminal>().ToArray();
            arr[0].Hotspot = new SMPoint(30, 15);
            arr[1].Hotspot = new SMPoint(0, 20);
            arr[2].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Gets the types of conversions allowed based on the selected terminal being passed in.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            return ConfigurableTerminalCapabilities.PolarToComplex;
        }
        
        /// <summary>
        /// Returns the input terminals related to the output, in the order r, theta.
        /// </summary>
        public override IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            return "r,theta".Split(',').Select(name => InputTerminals.FirstOrDefault(x => x.TerminalIdentifier.Equals(name)));
        }
        
        #endregion

        #endregion
    }
}
