using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.MocCommon;
using NationalInstruments.CommonModel;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{           
    #region Logarithm Base 10

    /// <summary>
    /// Computes the base 10 logarithm of the input.
    /// </summary>
    public class LogarithmBase10 : Primitive
    {
        private const string ElementName = "LogarithmBase10";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogarithmBase10"/> class.
        /// </summary>
        private LogarithmBase10()
        {
            // Setup the terminals.
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "log(x)");
            var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            // Index 0 is the output and 1 is the input; the properties and icon hotspots rely on
            // this order.
            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
            // Gives a new node its icon layout before any template hint arrives.
            SetIconViewGeometry();
        }

        #region public properties

        /// <summary>
        /// Returns the Output NodeTerminal.
        /// </summary>		
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Returns the Input NodeTerminal.
        /// </summary>		
        public NodeTerminal InputTerminal => _terminals[1];

        #endregion public properties

        #region overrides

        /// <summary>
        /// Gets the model elements owned by this node.
        /// </summary>		
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XmlElementName associated with this element
        /// </summary>		
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
        #endregion

        #region Creation methods

        /// <summary>
        /// Constructs a Model for the element part from the Xml.
        /// </summary>
        /// <remarks>
        /// The constructor doesn't support transactional or mergeable property setting which is
        /// why the parameters are implemented directly and not through the PrimitiveStrategyAttribute.
        /// </remarks>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns><see cref="LogarithmBase10"/> instance</returns>
        [XmlParserFactoryMethod("LogarithmBase10", "http://www.vendor.example/LabVIEW.VI")]
        public static LogarithmBase10 Create(IElementCreateInfo elementCreateInfo)
        {
            var newLogarithmBase10 = new LogarithmBase10();
            newLogarithmBase10.Initialize(elementCreateInfo);
            return newLogarithmBase10;
        }
        #endregion

        #region IElementVisitor Members

        /// <summary>
        /// Accepts the visitor specified
        /// </summary>        
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitLogarithmBase10(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        /// <summary>
        /// Ensures the view.
        /// </summary>        
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out for the new template; a bounds-only change only
            // re-arranges the list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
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
            // Keeps the current position and sets a 30 by 30 icon.
            Bounds = new SMRect(Left, Top, 30f, 30f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output at the right edge and input at the left edge, both 5 units from the top.
            terminals[0].Hotspot = new SMPoint(30f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 5f);
        }
    }
    #endregion

    #region Logarithm Base 2

    /// <summary>
    /// Computes the base 2 logarithm of the input.
    /// </summary>
    public class LogarithmBase2 : Primitive
    {
        private const string ElementName = "LogarithmBase2";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogarithmBase2"/> class.
        /// </summary>
        private LogarithmBase2()
        {
            // Setup the terminals.
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "log2(x)");
            var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            // Index 0 is the output and 1 is the input; the properties and icon hotspots rely on
            // this order.
            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
            // Gives a new node its icon layout before any template hint arrives.
            SetIconViewGeometry();
        }

        #region public properties

        /// <summary>
        /// Returns the Output NodeTerminal.
        /// </summary>		
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Returns the Input NodeTerminal.
        /// </summary>		
        public NodeTerminal InputTerminal => _terminals[1];

        #endregion public properties

        #region overrides

        /// <summary>
        /// Gets the model elements owned by this node.
        /// </summary>		
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XmlElementName associated with this element
        /// </summary>		
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
        #endregion

        #region Creation methods

        /// <summary>
        /// Constructs a Model for the element part from the Xml.
        /// </summary>
        /// <remarks>
        /// The constructor doesn't support transactional or mergeable property setting which is
        /// why the parameters are implemented directly and not through the PrimitiveStrategyAttribute.
        /// </remarks>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns><see cref="LogarithmBase2"/> instance</returns>
        [XmlParserFactoryMethod("LogarithmBase2", "http://www.vendor.example/LabVIEW.VI")]
        public static LogarithmBase2 Create(IElementCreateInfo elementCreateInfo)
        {
            var newLogarithmBase2 = new LogarithmBase2();
            newLogarithmBase2.Initialize(elementCreateInfo);
            return newLogarithmBase2;
        }
        #endregion

        #region IElementVisitor Members

        /// <summary>
        /// Accepts the visitor specified
        /// </summary>        
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitLogarithmBase2(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        /// <summary>
        /// Ensures the view.
        /// </summary>        
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out for the new template; a bounds-only change only
            // re-arranges the list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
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
            // Keeps the current position and sets a 30 by 30 icon, the same layout as the base 10
            // node.
            Bounds = new SMRect(Left, Top, 30f, 30f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output at the right edge and input at the left edge, both 5 units from the top.
            terminals[0].Hotspot = new SMPoint(30f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 5f);
        }
    }
    #endregion
}
