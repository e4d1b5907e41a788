/*
 * Models a non-configurable primitive that splits one complex input, "x + iy", into two double
 * outputs, "x" and "y". The terminals are fixed in a readonly list at construction and never
 * replaced, so unlike the configurable complex primitives it needs no AddParsedComponent override.
 * Create builds the node and then calls Initialize. IVirtualInstrumentVisitor visitors get a
 * dedicated callback, and EnsureView chooses the icon or list layout from the hints it receives.
 */
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    
    [NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:ComplexToRealAndImaginary")]
    public class ComplexToRealAndImaginary : Primitive
    {
        
        internal const string ElementName = "ComplexToRealAndImaginary";
        
        /// <summary>
        /// The complex input is at index 0, the real part at 1 and the imaginary part at 2. The
        /// accessors and SetIconViewGeometry index by these positions.
        /// </summary>
        private readonly System.Collections.Generic.IReadOnlyList<NationalInstruments.SourceModel.NodeTerminal> _terminals;
        
        private ComplexToRealAndImaginary() : 
                base()
        {
            NationalInstruments.SourceModel.NodeTerminal xPlusIY = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.SolvaNia.ComplexDouble, "x + iy");
            NationalInstruments.SourceModel.NodeTerminal x = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.Double, "x");
            NationalInstruments.SourceModel.NodeTerminal y = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.SolvaNia.Double, "y");
            _terminals = NationalInstruments.Core.ReadOnlyList.Create<NationalInstruments.SourceModel.NodeTerminal>(xPlusIY, x, y);
            // The layout is set before Initialize, so a parsed node starts with its icon bounds
            // and hotspots.
            SetIconViewGeometry();
        }
        
        public NationalInstruments.SourceModel.NodeTerminal ComplexInTerminal
        {
			get
            {
				return _terminals[0];
			}
		}
        
        public NationalInstruments.SourceModel.NodeTerminal RealTerminal
        {
			get
            {
				return _terminals[1];
			}
		}
        
        public NationalInstruments.SourceModel.NodeTerminal ImaginaryTerminal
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
                // Returns the list itself, so the components are only these three terminals.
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
        
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("ComplexToRealAndImaginary", "http://www.ni.com/LabVIEW.VI")]
        public static ComplexToRealAndImaginary Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            ComplexToRealAndImaginary result = new ComplexToRealAndImaginary();
            // Initialize runs after the constructor has built the terminals.
            result.Initialize(elementCreateInfo);
            return result;
        }
        
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            // A visitor without the IVirtualInstrumentVisitor interface gets the base dispatch.
            IVirtualInstrumentVisitor? concreteVisitor = visitor as IVirtualInstrumentVisitor;
            if ((concreteVisitor != default(IVirtualInstrumentVisitor)))
            {
                concreteVisitor.VisitComplexToRealAndImaginary(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint takes priority over a bounds hint. The default template gives the
            // icon layout and any other template the list layout. A bounds-only hint moves only
            // the list outputs, and with neither hint nothing changes.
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
            // Uses the same 30 by 30 footprint as ComplexToPolar: the input at (0, 15), the real
            // part at (30, 5) and the imaginary part at (30, 20).
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30f, 30f);
            NationalInstruments.SourceModel.NodeTerminal[] terminals = _terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(0f, 15f);
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(30f, 5f);
            terminals[2].Hotspot = new NationalInstruments.Core.SMPoint(30f, 20f);
        }
    }
}
