using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Programmatically represents the 'Preserve RunTime Class' function and provides an interface to some of its specific properties and methods.
    /// </summary>
    public class PreserveRunTimeClass: Primitive
    {
        private const string ElementName = "PreserveRunTimeClass";

        private PreserveRunTimeClass()
        {
            // Index order here (object out, error out, target object, object in, error in) is what
            // the public getters and icon hotspots rely on; reordering breaks both.
            NodeTerminal objectOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Void, "object out");
            NodeTerminal errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            NodeTerminal typeTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "target object");
            NodeTerminal objectInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "object in");
            NodeTerminal errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            // Outputs are listed before inputs, so index 0 is an output here, unlike
            // PreviewQueueElement where inputs come first.
            _terminals = ReadOnlyList.Create<NodeTerminal>(objectOutTerminal, errorOutTerminal, typeTerminal, objectInTerminal, errorInTerminal);
            SetIconViewGeometry();
        }

        
        /// <summary>
        /// Gets the terminal that represents the type copy of the input value
        /// </summary>
        public NodeTerminal ObjectOutTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Gets the terminal that represents the error output.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// Gets the terminal that represents the target object.
        /// </summary>
        public NodeTerminal TypeTerminal
        {
            get { return _terminals[2]; }
        }

        /// <summary>
        /// Gets the terminal that represents the input value to be copied to the output.
        /// </summary>
        public NodeTerminal ObjectInTerminal
        {
            get { return _terminals[3]; }
        }

        /// <summary>
        /// Gets the terminal that represents the error input.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return _terminals[4]; }
        }
        /// <summary>
        ///  Gets the child components of this element. 
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets The name of the Xml element that represents this element in the vi file source.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        //--------------------------------
        // Standard Create static function.
        //
        
        /// <summary>
        /// Creates an instance of PreserveRunTimeClass for parsing.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static PreserveRunTimeClass Create(IElementCreateInfo elementCreateInfo)
        {
            PreserveRunTimeClass preserveRunTimeClass = new PreserveRunTimeClass();
            preserveRunTimeClass.Initialize(elementCreateInfo);
            return preserveRunTimeClass;
        }
        /// <summary>
        /// Overridden function to accept visitor for visiting element.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // VI-aware visitors receive VisitPreserveRunTimeClass rather than the generic
            // VisitPrimitive from the base class.
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (null != vivisitor)
            {
                vivisitor.VisitPreserveRunTimeClass(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        /// <summary>
        /// Overridden to for View geometry setting.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout; a bounds hint alone only re-arranges
            // list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
        /// <summary>
        /// Sets the Bounds and Terminal Hotspots for this visible element.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is a fixed 40 by 40 square, larger than PowerOfX's 30 by 30 to fit five
            // terminals.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Outputs are on the right edge (x = 40) at heights 10 and 20, the target object input
            // is centred on the top edge at (20, 0), and object in and error in are on the left
            // edge at heights 10 and 20 facing their outputs.
            nodeTerminals[0].Hotspot = new SMPoint(40, 10);
            nodeTerminals[1].Hotspot = new SMPoint(40, 20);
            nodeTerminals[2].Hotspot = new SMPoint(20, 0);
            nodeTerminals[3].Hotspot = new SMPoint(0, 10);
            nodeTerminals[4].Hotspot = new SMPoint(0, 20);
        }

        private readonly IReadOnlyList<NodeTerminal> _terminals;

    }
}
