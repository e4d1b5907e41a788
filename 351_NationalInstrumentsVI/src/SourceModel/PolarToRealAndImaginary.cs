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
    /// Represents a polar to cartesian conversion function. The output terminals show the x and y
    /// coordinates built from the radius and angle inputs.
    /// </summary>
    public class PolarToRealAndImaginary : ConfigurablePrimitive
    {
        #region SourceModel

        private const string ElementName = nameof(PolarToRealAndImaginary);

        #region Private Members

        private IReadOnlyList<NodeTerminal> _terminals;

        #endregion

        #region Constructors

        private PolarToRealAndImaginary()
        {
            var y = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "y");
            var x = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "x");
            var theta = new NodeTerminal(Direction.Input, SolvaNia.Double, "theta");
            var r = new NodeTerminal(Direction.Input, SolvaNia.Double, "r");
            
            _terminals = ReadOnlyList.Create<NodeTerminal>(
                y,//0
                x,//1
                theta,//2
                r//3
                );
            SetIconViewGeometry();
        }       

        #endregion

        #region Public Properties
        /// <summary>
        /// Current imaginary coordinate terminal.
        /// </summary>
        public NodeTerminal ImaginaryTerminal => _terminals[0];

        /// <summary>
        /// Current real coordinate terminal.
        /// </summary>
        public NodeTerminal RealTerminal => _terminals[1];

        /// <summary>
        /// The angle value terminal.
        /// </summary>
        public NodeTerminal ThetaTerminal => _terminals[2];

        /// <summary>
        /// The radius value terminal.
        /// </summary>
        public NodeTerminal RhoTerminal => _terminals[3];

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
            if (terminal != null)
            {
                if (_terminals[0].TerminalIdentifier == terminal.TerminalIdentifier)
                {
                    _terminals = ReadOnlyList.Create<NodeTerminal>(
                        terminal,
                        _terminals[1],
                        _terminals[2],
                        _terminals[3]
                        );
                    OnComponentInserted(terminal);
                }
                if (_terminals[1].TerminalIdentifier == terminal.TerminalIdentifier)
                {
                    _terminals = ReadOnlyList.Create<NodeTerminal>(
                        _terminals[0],
                        terminal,
                        _terminals[2],
                        _terminals[3]
                        );
                    OnComponentInserted(terminal);
                }
            }
        }

        /// <summary>
        /// XML parse factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PolarToRealAndImaginary Create(IElementCreateInfo elementCreateInfo)
        {
            var polarToRealAndImaginary = new PolarToRealAndImaginary();
            polarToRealAndImaginary.Initialize(elementCreateInfo);
            return polarToRealAndImaginary;
        }

        /// <summary>
        /// See Element.AcceptVisitor() documentation.
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var candVisitor = visitor as IVirtualInstrumentVisitor;
            if (candVisitor != null)
                candVisitor.VisitPolarToRealAndImaginary(this);
            else
            {
                base.AcceptVisitor(visitor);
            }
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
            arr[0].Hotspot = new SMPoint(30, 20);   
            arr[1].Hotspot = new SMPoint(30, 5);
            arr[2].Hotspot = new SMPoint(0, 20);
            arr[3].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Gets the types of conversions allowed based on the selected terminal being passed in.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            return ConfigurableTerminalCapabilities.ScaledSine;
        }
        
        /// <summary>
        /// Returns the input terminals related to the outputs, in the order r, theta.
        /// </summary>
        public override IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            return "r,theta".Split(',').Select(name => InputTerminals.FirstOrDefault(x => x.TerminalIdentifier.Equals(name)));
        }
        
        #endregion

        #endregion
    }
}
