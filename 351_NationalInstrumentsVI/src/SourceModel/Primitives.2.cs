/*
 * Defines source-model nodes for a subtract, a 16-bit byte swap, a 32-bit word swap and a tangent
 * primitive. Each builds a fixed terminal list in its private constructor, with the output at
 * index 0 and the inputs after it, and returns that list as its Components. Each is created from
 * XML only through a static Create that constructs the node and then calls Initialize. EnsureView
 * chooses between a fixed icon geometry and list arrangement, and AcceptVisitor gives VI-specific
 * visitors a per-type callback. Only Subtract has a configurable output terminal, which parsing
 * may replace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using SD = System.Drawing;
using NationalInstruments.Shell;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using System.Xml.Linq;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Subtract node (x-y).
    /// </summary>
    [ExportOverloadInformation("NI:Subtract")]
    public class Subtract : ConfigurablePrimitive
    {
        /// <summary>
        /// Gets the output terminal, which gets the result of x-y.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get
            {
                // Index 0 is the output because the constructor and AddParsedComponent both put it
                // first; AddParsedComponent may later swap in a parsed instance here.
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the y terminal.
        /// </summary>
        public NodeTerminal YTerminal
        {
            get
            {
                // Index 1 holds y and index 2 holds x, so the order is output, y, x and not x, y;
                // the terminal accessors and the icon hotspots depend on this order.
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the X terminal.
        /// </summary>
        public NodeTerminal XTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="Subtract"/> from XML. This method
        /// is invoked by reflection from the compiler plug-in model.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Subtract Create(IElementCreateInfo elementCreateInfo)
        {
            Subtract newSubtract = new Subtract();
            // Initialize runs on a node whose terminals already exist, so any terminal that
            // parsing delivers reaches AddParsedComponent while the constructor's list is in
            // place.
            newSubtract.Initialize(elementCreateInfo);

            return newSubtract;
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Components is the live terminal list, so after AddParsedComponent replaces the
                // output terminal, enumeration yields the parsed terminal instead of the
                // constructed one.
                return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Only ConfigurableTerminal components are considered; any other parsed component,
            // including plain NodeTerminals, leaves the list unchanged here.
            ConfigurableTerminal newTerminal = component as ConfigurableTerminal;
            if (newTerminal != null)
            {
                // Terminal 0 is the connector we created - sort of like a dummy terminal.
                // This is to ensure that we create our terminals in the correct order.
                if (_terminals[0].TerminalIdentifier == newTerminal.TerminalIdentifier)
                {
                    // Replace the list of terminals with the one that was actually parsed.
                    // The ordering of the NodeTerminalsDefn guarantees that it will be
                    // [terminal, ySource, xSource]
                    _terminals = ReadOnlyList.Create(newTerminal, _terminals[1], _terminals[2]);
                    // Raises the insertion notification for the terminal that now stands in the
                    // list, so listeners see the parsed output and not the constructed one.
                    OnComponentInserted(newTerminal);
                }
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that are not IVirtualInstrumentVisitor fall back to the base behavior; VI
            // visitors get VisitSubtract instead, and the base is not called for them.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitSubtract(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence: when both a template and a bounds hint are
            // present, only the template branch runs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Any template other than Icon, for example a list template, uses the
                    // inherited list arrangement instead of the fixed hotspots.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change without a template change only re-arranges the list outputs, and
                // the icon geometry is left as it is.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and forces a 30 by 30 size, so any resizing of the
            // icon is reset.
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);
            // The array follows _terminals order, so index 0 is the output, 1 is y and 2 is x.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // With the 30 by 30 bounds, the output sits at the right edge, halfway down.
            terminals[0].Hotspot = new SMPoint(30.0f, 15.0f);
            // y is placed lower on the left edge, at 20, and x higher, at 5, so x appears above y
            // even though y comes first in the list.
            terminals[1].Hotspot = new SMPoint(0.0f, 20.0f);
            terminals[2].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        private Subtract()
        {
            // Only the output is a ConfigurableTerminal, which is what lets AddParsedComponent
            // recognize it as the one to replace.
            ConfigurableTerminal outputTerminal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "x-y");
            NodeTerminal yTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
            NodeTerminal xTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");

            // The explicit NodeTerminal type argument lets the ConfigurableTerminal sit in a list
            // of NodeTerminal.
            _terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, yTerminal, xTerminal);

            // Hotspots are set at construction so a newly created node has icon geometry before
            // any EnsureView call.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // The same capability set is returned for every terminal passed in, without looking at
            // the argument.
            return ConfigurableTerminalCapabilities.Subtract;
        }

        private const string ElementName = "Subtract";
        /// <summary>
        /// Not readonly, because AddParsedComponent replaces the whole list when the parsed output
        /// terminal arrives.
        /// </summary>
        private IReadOnlyList<NodeTerminal> _terminals;
    }

    /// <summary>
    /// SwapBytes node.
    /// </summary>
    public class SwapBytes : Primitive
    {
        /// <summary>
        /// Gets the output terminal, which gets the result of byte swapping the value.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="SwapBytes"/> from XML. This method
        /// is invoked by reflection from the compiler plug-in model.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SwapBytes Create(IElementCreateInfo elementCreateInfo)
        {
            // As with Subtract, construction builds the terminals and Initialize then applies the
            // parsed creation info.
            SwapBytes newSwapBytes = new SwapBytes();
            newSwapBytes.Initialize(elementCreateInfo);

            return newSwapBytes;
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // VI-specific visitors receive VisitSwapBytes; every other visitor gets the base
            // behavior.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitSwapBytes(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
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
            // Uses a 30 by 20 icon, shorter than the 30 by 30 Subtract icon, since there is only
            // one input.
            Bounds = new SMRect(Left, Top, 30.0f, 20.0f);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output is at the right edge and the input at the left edge, both at height 10,
            // which is the vertical middle of the 20-unit icon.
            terminals[0].Hotspot = new SMPoint(30.0f, 10.0f);
            terminals[1].Hotspot = new SMPoint(0.0f, 10.0f);
        }

        private SwapBytes()
        {
            // Input and output are both UInt16, so the node has no configurable type and overrides
            // no AddParsedComponent.
            NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.UInt16, "byte swapped");
            NodeTerminal inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt16, "data");
            
            // The order is output then input, matching the indices used by OutputTerminal,
            // InputTerminal and the hotspot array.
            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);

            SetIconViewGeometry();
        }

        private const string ElementName = "SwapBytes";
        /// <summary>
        /// Readonly because nothing replaces the terminals after construction, unlike Subtract.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
    }

    /// <summary>
    /// SwapWords node.
    /// </summary>
    public class SwapWords : Primitive
    {
        /// <summary>
        /// Gets the output terminal, which gets the result of word swapping the value.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="SwapWords"/> from XML. This method
        /// is invoked by reflection from the compiler plug-in model.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SwapWords Create(IElementCreateInfo elementCreateInfo)
        {
            SwapWords newSwapWords = new SwapWords();
            newSwapWords.Initialize(elementCreateInfo);

            return newSwapWords;
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }        

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // VI-specific visitors receive VisitSwapWords; every other visitor gets the base
                // behavior.
                virtualInstrumentVisitor.VisitSwapWords(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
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
            // The icon is 30 by 20 like SwapBytes, with both hotspots set on the middle line at
            // height 10.
            Bounds = new SMRect(Left, Top, 30.0f, 20.0f);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30.0f, 10.0f);
            terminals[1].Hotspot = new SMPoint(0.0f, 10.0f);
        }

        private SwapWords()
        {
            // The output and the data input are both UInt32, twice the width of the SwapBytes
            // terminals.
            NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.UInt32, "word swapped");
            NodeTerminal inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt32, "data");
            
            // The order is output then input, matching the indices used by the accessors and by
            // SetIconViewGeometry.
            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);

            SetIconViewGeometry();
        }

        private const string ElementName = "SwapWords";
        
        private readonly IReadOnlyList<NodeTerminal> _terminals;
    }

    /// <summary>
    /// Tangent primitive.
    /// </summary>
    public class Tangent : Primitive
    {
        /// <summary>
        /// Gets the output terminal, which gets the result of tan(x) where x is the value of the input terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the input X terminal whose tangent will be outputed.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="Tangent"/> from XML. This method
        /// is invoked by reflection from the compiler plug-in model.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Tangent Create(IElementCreateInfo elementCreateInfo)
        {
            Tangent newTangent = new Tangent();
            newTangent.Initialize(elementCreateInfo);

            return newTangent;
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // VI-specific visitors receive VisitTangent; every other visitor gets the base
                // behavior.
                virtualInstrumentVisitor.VisitTangent(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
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
            // The icon is 30 by 30 like Subtract, but with a single input.
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Both hotspots sit at height 5, near the top of the icon, with the output on the
            // right edge and the input on the left, instead of at mid-height.
            terminals[0].Hotspot = new SMPoint(30.0f, 5.0f);
            terminals[1].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        private Tangent()
        {
            // Both terminals are typed Double, and nothing in this node changes their type later.
            NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "tan(x)");
            NodeTerminal inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");

            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);

            SetIconViewGeometry();
        }

        private const string ElementName = "Tangent";
        /// <summary>
        /// Readonly because the tangent terminals are fixed at construction and never replaced.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
    }
}
