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
    /// Represents a power of ten operation.
    /// </summary>
    public class PowerOf10 : Primitive
    {
        #region SourceModel

        private const string ElementName = nameof(PowerOf10);

        #region Private Members

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #endregion

        #region Constructors

        private PowerOf10()
        {
            var output = new NodeTerminal(Direction.Output, SolvaNia.Double, "10^x");
            var input = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            
            _terminals = ReadOnlyList.Create<NodeTerminal>(
                output,//0
                input//1
                );
            SetIconViewGeometry();
        }       

        #endregion

        #region Public Properties
        /// <summary>
        /// The result terminal.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// The exponent terminal.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];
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
        /// XML parse factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PowerOf10 Create(IElementCreateInfo elementCreateInfo)
        {
            var powerOf10 = new PowerOf10();
            powerOf10.Initialize(elementCreateInfo);
            return powerOf10;
        }

        /// <summary>
        /// See Element.AcceptVisitor() documentation.
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var candVisitor = visitor as IVirtualInstrumentVisitor;
            if (candVisitor != null)
                candVisitor.VisitPowerOf10(this);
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
            arr[0].Hotspot = new SMPoint(30, 5);
            arr[1].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        #endregion
    }
}
