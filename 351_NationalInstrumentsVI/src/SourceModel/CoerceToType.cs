/*
 * Models a fixed primitive node with two inputs, "x" and "type", and one output, "x as type". The
 * private constructor builds the three terminals and they are the node's only components. The XML
 * parser reaches the node through the static Create factory, which builds the terminals and their
 * layout before calling Initialize. EnsureView chooses between the fixed icon layout and the
 * inherited list layouts according to which hint it receives.
 */
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    
    public class CoerceToType : Primitive
    {
        private const string ElementName = "CoerceToType";
        
        /// <summary>
        /// Terminal order is fixed: index 0 is x, 1 is type and 2 is x as type. The three accessor
        /// properties and SetIconViewGeometry index by position, so any change to the order in the
        /// constructor has to be made in all of them.
        /// </summary>
        private readonly System.Collections.Generic.IReadOnlyList<NationalInstruments.SourceModel.NodeTerminal> _terminals;
        
        private CoerceToType() : 
                base()
        {
            NationalInstruments.SourceModel.NodeTerminal iX = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.Double, "x");
            NationalInstruments.SourceModel.NodeTerminal iType = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.Double, "type");
            NationalInstruments.SourceModel.NodeTerminal iXasType = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.Double, "x as type");
            _terminals = NationalInstruments.Core.ReadOnlyList.Create<NationalInstruments.SourceModel.NodeTerminal>(iX, iType, iXasType);
            // The layout is applied here so that a new node already has its bounds and hotspots
            // before Initialize runs.
            SetIconViewGeometry();
        }
        
        public NationalInstruments.SourceModel.NodeTerminal ValueInTerminal
        {
			get
            {
				return _terminals[0];
			}
		}
        
        public NationalInstruments.SourceModel.NodeTerminal TypeTerminal
        {
			get
            {
				return _terminals[1];
			}
		}
        
        public NationalInstruments.SourceModel.NodeTerminal ValueOutTerminal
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
                // The list is returned as it is, so the components are exactly these three
                // terminals.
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
        
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("CoerceToType", "http://www.ni.com/LabVIEW.VI")]
        public static CoerceToType Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            CoerceToType result = new CoerceToType();
            result.Initialize(elementCreateInfo);
            return result;
        }
        
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            // A visitor that implements IVirtualInstrumentVisitor gets the type-specific callback.
            // Any other visitor falls back to the base dispatch.
            IVirtualInstrumentVisitor concreteVisitor = visitor as IVirtualInstrumentVisitor;
            if ((concreteVisitor != null))
            {
                concreteVisitor.VisitCoerceToType(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint takes priority over a bounds hint. The default template restores the
            // icon geometry, any other template uses the list layout, and a bounds-only hint
            // rearranges only the list outputs. With neither hint, nothing changes.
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
            // Keeps Left and Top and resets the size to 30 by 10. Hotspots are offsets inside that
            // box: x at (3, 5) is near the left edge halfway down, type at (15, 0) is at the top
            // centre, and the output at (30, 5) is on the right edge.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30f, 10f);
            NationalInstruments.SourceModel.NodeTerminal[] terminals = _terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(3f, 5f);
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(15f, 0f);
            terminals[2].Hotspot = new NationalInstruments.Core.SMPoint(30f, 5f);
        }
    }
}
