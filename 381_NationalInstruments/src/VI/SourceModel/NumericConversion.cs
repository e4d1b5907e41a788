/*
 * Defines diagram primitives that turn a Double input into a fixed numeric output type: 16, 32 and
 * 64 bit signed integers, 8, 16 and 32 bit unsigned integers, and single and double floats. It
 * also defines one node that splits a Double into mantissa and exponent outputs. Each class builds
 * its terminals in a protected constructor and is created through a static Create method
 * registered for XML parsing, which constructs the object and then calls Init. The terminals sit
 * in a fixed-size enumerable that doubles as Components. EnsureView switches between the icon
 * geometry from SetIconViewGeometry and the inherited list-view arrangement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Ni = NationalInstruments.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    #region General Numeric Conversions

    #region Integer conversions

    // CNS to Integer
    [Ni.ExportOverloadInformation("NI:ToWordInteger")]
    public class ToWordInteger : Primitive
    {        
        /// <summary>
        /// Used both by the parser registration on Create and by XmlElementName, so the element
        /// name read and the one reported stay identical. Renaming it changes the persisted XML
        /// name.
        /// </summary>
        public const string ElementName = "ToWordInteger";

        #region Constructor
        /// <summary>
        /// Protected, so code outside the type hierarchy must go through Create. The _terminals
        /// field initializer has already run, so both slots can be filled here. Geometry comes last
        /// because SetIconViewGeometry reads the terminals back.
        /// </summary>
        protected ToWordInteger()
        {
            // Item0 is the Int16 output and Item1 the Double input. SetIconViewGeometry addresses
            // them by position, so swapping these lines moves the hotspots.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int16, "16bit integer");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");
            SetIconViewGeometry();
        }
        #endregion

        #region Factory method
        /// <summary>
        /// The attribute ties this method to the same name and namespace pair that XmlElementName
        /// returns. The new modifier hides the inherited static Create, so parsing yields this
        /// derived type.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new ToWordInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var toWordInteger = new ToWordInteger();
            // Init runs after construction, so the terminals and initial icon geometry already
            // exist when the create info is applied.
            toWordInteger.Init(elementCreateInfo);
            return toWordInteger;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the terminal container itself, not a copy. Enumerating Components therefore
        /// visits the same two terminals the layout code positions.
        /// </summary>
        public override IEnumerable<Element> Components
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

        /// <summary>
        /// Kind identifies this conversion by enum value, independent of the class and element
        /// names.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.ToWordInteger; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// The template hint is checked first, so when both hints are present only the template
        /// branch runs. With neither hint the view is left unchanged.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // No template means icon view: the fixed icon size and hotspots are reapplied. Any
                // other template uses the inherited list layout.
                if (Template == ViewElementTemplate.None)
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
                // A bounds-only change re-lays out just the list-view outputs and does not
                // recompute the icon geometry.
                ArrangeListViewOutputs();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Resets the size to one icon while keeping Left and Top, so the node resizes in place
        /// rather than moving.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set bounds
            Bounds = new SMRect(Left, Top, IconWidth, IconHeight);

            // Set the (x,y) coordinate w.r.t icon for each terminal[i].
            var sortedTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // With IconWidth 40 and IconHeight 32, the output hotspot lands at (40,16) on the
            // right edge and the input at (4,16), a tenth of the width in. Index 0 is the output
            // and index 1 the input only if the enumerable yields Item0 before Item1.
            sortedTerminals[0].Hotspot = new SMPoint(IconWidth, IconHeight / 2);
            sortedTerminals[1].Hotspot = new SMPoint(IconWidth / 10, IconHeight / 2);
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Readonly with exactly two slots: Item0 holds the output terminal and Item1 the input.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();
        #endregion      
    }
    /// <summary>
    /// Convert a number to a long integer. The output is of type 32bit integer.
    /// </summary>
    [Ni.ExportOverloadInformation("NI:ToLongInteger")]
    public class ToLongInteger : Primitive
    {
        /// <summary>
        /// Must match the name registered on Create and returned by XmlElementName. Both read this
        /// constant.
        /// </summary>
        public const string ElementName = "ToLongInteger";

        #region Constructor
        /// <summary>
        /// Same construction order as the other two-terminal conversions: fill the slots, then
        /// compute the icon geometry from them.
        /// </summary>
        protected ToLongInteger()
        {
            // The output carries Int32. The input stays Double, as for every conversion in this
            // region.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int32, "32bit integer");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");
            SetIconViewGeometry();
        }
        #endregion

        #region Factory method
        /// <summary>
        /// Registers this factory under ElementName in the LabVIEW.VI namespace. The new modifier
        /// hides the base Create.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new ToLongInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var toLongInteger = new ToLongInteger();
            // Init follows the constructor, so the create info is applied to a node whose
            // terminals already exist.
            toLongInteger.Init(elementCreateInfo);
            return toLongInteger;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Exposes the live two-slot container as the node's components.
        /// </summary>
        public override IEnumerable<Element> Components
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

        /// <summary>
        /// The enum value is what separates this node from the sibling conversions, which share
        /// identical layout code.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.ToLongInteger; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Template hint takes precedence over bounds hint. Template None selects icon geometry,
        /// otherwise the list view is arranged.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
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
                // Reached only without a template hint: repositions list-view outputs after a
                // bounds change.
                ArrangeListViewOutputs();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets one icon's width and height at the current Left and Top, then places the two
        /// hotspots.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set bounds
            Bounds = new SMRect(Left, Top, IconWidth, IconHeight);

            // Set the (x,y) coordinate w.r.t icon for each terminal[i].
            var sortedTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Index 0 gets the right edge at half height and index 1 a tenth of the width in. This
            // matches output-then-input only if enumeration follows slot order.
            sortedTerminals[0].Hotspot = new SMPoint(IconWidth, IconHeight / 2);
            sortedTerminals[1].Hotspot = new SMPoint(IconWidth / 10, IconHeight / 2);
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Two fixed slots, filled once in the constructor. Being readonly, the container reference
        /// never changes.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();
        #endregion      
    }
    /// <summary>
    /// Convert a number to an unsigned byte. The output is of type unsigned 8bit integer.
    /// </summary>
    [Ni.ExportOverloadInformation("NI:ToUnsignedByteInteger")]
    public class ToUnsignedByteInteger : Primitive
    {
        /// <summary>
        /// Shared by the parser registration and XmlElementName, so the two cannot diverge.
        /// </summary>
        public const string ElementName = "ToUnsignedByteInteger";

        #region Constructor
        protected ToUnsignedByteInteger()
        {
            // UInt8 output in Item0 and Double input in Item1. The positional order is relied on
            // by SetIconViewGeometry.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.UInt8, "unsigned 8bit integer");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");            
            SetIconViewGeometry();
        }
        #endregion

        #region Factory method
        /// <summary>
        /// Parser entry point for this element. The protected constructor leaves this as the
        /// creation route for outside code.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new ToUnsignedByteInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var toUnsignedByteInteger = new ToUnsignedByteInteger();
            toUnsignedByteInteger.Init(elementCreateInfo);
            return toUnsignedByteInteger;
        }
        #endregion

        #region Public Properties
        public override IEnumerable<Element> Components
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

        public override PrimitiveKind Kind { get { return PrimitiveKind.ToUnsignedByteInteger; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// With a template hint, Template None means icon view and any other template means list
        /// view. A bounds hint alone only rearranges outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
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
        #endregion

        #region Private Methods
        /// <summary>
        /// Keeps position, resets size to one icon, and assigns hotspots by terminal index.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set bounds
            Bounds = new SMRect(Left, Top, IconWidth, IconHeight);

            // Set the (x,y) coordinate w.r.t icon for each terminal[i].
            var sortedTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // For example, IconWidth 50 and IconHeight 20 give the output (50,10) and the input
            // (5,10).
            sortedTerminals[0].Hotspot = new SMPoint(IconWidth, IconHeight / 2);
            sortedTerminals[1].Hotspot = new SMPoint(IconWidth / 10, IconHeight / 2);
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Holds the output in Item0 and the input in Item1.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();
        #endregion      
    }
    /// <summary>
    /// Convert a number to an unsigned integer. The output is of type unsigned 16bit integer.
    /// </summary>
    [Ni.ExportOverloadInformation("NI:ToUnsignedWordInteger")]
    public class ToUnsignedWordInteger : Primitive
    {
        public const string ElementName = "ToUnsignedWordInteger";

        #region Constructor
        /// <summary>
        /// Same pattern: terminals first, geometry second, because the geometry step reads the
        /// terminals.
        /// </summary>
        protected ToUnsignedWordInteger()
        {
            // UInt16 output, with a Double number as input.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.UInt16, "unsigned 16bit integer");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");            
            SetIconViewGeometry();
        }
        #endregion

        #region Factory method
        /// <summary>
        /// The name and namespace here must equal those returned by XmlElementName.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new ToUnsignedWordInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var toUnsignedWordInteger = new ToUnsignedWordInteger();
            toUnsignedWordInteger.Init(elementCreateInfo);
            return toUnsignedWordInteger;
        }
        #endregion

        #region Public Properties
        public override IEnumerable<Element> Components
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

        public override PrimitiveKind Kind { get { return PrimitiveKind.ToUnsignedWordInteger; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Selects icon geometry, list view, or output-only rearrangement based on which hint is
        /// present, template first.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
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
        #endregion

        #region Private Methods
        /// <summary>
        /// Icon-sized bounds at the existing position, with hotspots on the vertical midline.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set bounds
            Bounds = new SMRect(Left, Top, IconWidth, IconHeight);

            // Set the (x,y) coordinate w.r.t icon for each terminal[i].
            var sortedTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at half height, and the input a tenth of the width
            // from the left at the same height.
            sortedTerminals[0].Hotspot = new SMPoint(IconWidth, IconHeight / 2);
            sortedTerminals[1].Hotspot = new SMPoint(IconWidth / 10, IconHeight / 2);
        }
        #endregion

        #region Private Variables
        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();
        #endregion      
    }
    /// <summary>
    /// Convert a number to an unsigned long. The output is of type unsigned 32bit integer.
    /// </summary>
    [Ni.ExportOverloadInformation("NI:ToUnsignedLongInteger")]
    public class ToUnsignedLongInteger : Primitive
    {
        public const string ElementName = "ToUnsignedLongInteger";

        #region Constructor
        /// <summary>
        /// Builds the UInt32 output and Double input, then computes icon geometry.
        /// </summary>
        protected ToUnsignedLongInteger()
        {
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.UInt32, "unsigned 32bit integer");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");            
            SetIconViewGeometry();
        }
        #endregion

        #region Factory method
        /// <summary>
        /// Factory used by the XML parser. Init runs only after the terminals exist.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new ToUnsignedLongInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var toUnsignedLongInteger = new ToUnsignedLongInteger();
            toUnsignedLongInteger.Init(elementCreateInfo);
            return toUnsignedLongInteger;
        }
        #endregion

        #region Public Properties
        public override IEnumerable<Element> Components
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

        public override PrimitiveKind Kind { get { return PrimitiveKind.ToUnsignedLongInteger; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// A template hint wins over a bounds hint, and with neither hint nothing is recomputed.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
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
        #endregion

        #region Private Methods
        /// <summary>
        /// Keeps Left and Top, sets icon size, and positions the two terminal hotspots.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set bounds
            Bounds = new SMRect(Left, Top, IconWidth, IconHeight);

            // Set the (x,y) coordinate w.r.t icon for each terminal[i].
            var sortedTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            sortedTerminals[0].Hotspot = new SMPoint(IconWidth, IconHeight / 2);
            sortedTerminals[1].Hotspot = new SMPoint(IconWidth / 10, IconHeight / 2);
        }
        #endregion

        #region Private Variables
        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();
        #endregion      
    }

    /// <summary>
    /// Convert a number to a single precision float. The output is of single precision floating point type.
    /// </summary>
    [Ni.ExportOverloadInformation("NI:ToSinglePrecisionFloat")]
    public class ToSinglePrecisionFloat : Primitive
    {
        public const string ElementName = "ToSinglePrecisionFloat";

        #region Constructor
        /// <summary>
        /// Single output, Double input. Same construction order as the integer conversions.
        /// </summary>
        protected ToSinglePrecisionFloat()
        {
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Single, "single precision float");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");            
            SetIconViewGeometry();
        }
        #endregion

        #region Factory method
        /// <summary>
        /// Registered with the element name and namespace that XmlElementName also returns.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new ToSinglePrecisionFloat Create(IElementCreateInfo elementCreateInfo)
        {
            var toSinglePrecisionFloat = new ToSinglePrecisionFloat();
            toSinglePrecisionFloat.Init(elementCreateInfo);
            return toSinglePrecisionFloat;
        }
        #endregion

        #region Public Properties
        public override IEnumerable<Element> Components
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

        public override PrimitiveKind Kind { get { return PrimitiveKind.ToSinglePrecisionFloat; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// With template None the icon geometry is rebuilt, otherwise the list view. A bounds hint
        /// alone rearranges outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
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
        #endregion

        #region Private Methods
        /// <summary>
        /// Resizes to one icon in place and sets the hotspots by index.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set bounds
            Bounds = new SMRect(Left, Top, IconWidth, IconHeight);

            // Set the (x,y) coordinate w.r.t icon for each terminal[i].
            var sortedTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            sortedTerminals[0].Hotspot = new SMPoint(IconWidth, IconHeight / 2);
            sortedTerminals[1].Hotspot = new SMPoint(IconWidth / 10, IconHeight / 2);
        }
        #endregion

        #region Private Variables
        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();
        #endregion      
    }

    /// <summary>
    /// Convert a number to a double precision float. The output is of double precision floating point type.
    /// </summary>
    [Ni.ExportOverloadInformation("NI:ToDoublePrecisionFloat")]
    public class ToDoublePrecisionFloat : Primitive
    {
        public const string ElementName = "ToDoublePrecisionFloat";

        #region Constructor
        /// <summary>
        /// Both terminals carry Double here, so the output type matches the input. Positions still
        /// follow the output-first slot order.
        /// </summary>
        protected ToDoublePrecisionFloat()
        {
            // Output in Item0, unlike MantissaAndExponent, where the input comes first.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "double precision float");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");            
            SetIconViewGeometry();
        }
        #endregion

        #region Factory method
        /// <summary>
        /// Parser factory for this element. The protected constructor routes outside creation
        /// through here.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new ToDoublePrecisionFloat Create(IElementCreateInfo elementCreateInfo)
        {
            var toDoublePrecisionFloat = new ToDoublePrecisionFloat();
            toDoublePrecisionFloat.Init(elementCreateInfo);
            return toDoublePrecisionFloat;
        }
        #endregion

        #region Public Properties
        public override IEnumerable<Element> Components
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

        public override PrimitiveKind Kind { get { return PrimitiveKind.ToDoublePrecisionFloat; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Same hint handling as the sibling conversions: template hint first, then bounds hint.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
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
        #endregion

        #region Private Methods
        /// <summary>
        /// Icon-sized bounds at the current position and midline hotspots for the two terminals.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set bounds
            Bounds = new SMRect(Left, Top, IconWidth, IconHeight);

            // Set the (x,y) coordinate w.r.t icon for each terminal[i].
            var sortedTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            sortedTerminals[0].Hotspot = new SMPoint(IconWidth, IconHeight / 2);
            sortedTerminals[1].Hotspot = new SMPoint(IconWidth / 10, IconHeight / 2);
        }
        #endregion

        #region Private Variables
        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();
        #endregion      
    }
    #endregion
    #endregion

    #region Advanced conversions
    /// <summary>
    /// Three-terminal node with one Double input and two Double outputs, mantissa and exponent. Its
    /// slot order puts the input first, and its icon is taller and wider than the two-terminal
    /// conversions.
    /// </summary>
    public class MantissaAndExponent : Primitive
    {
        /// <summary>
        /// Used by both the parser registration on Create and XmlElementName.
        /// </summary>
        public const string ElementName = "MantissaAndExponent";

        #region Constructor
        /// <summary>
        /// Fills all three slots before SetIconViewGeometry, which indexes up to position 2.
        /// </summary>
        protected MantissaAndExponent()
        {
            // The input is Item0 here, the reverse of the two-terminal conversions. Index 0 in
            // SetIconViewGeometry therefore gets the left-edge hotspot.
            _terminals.Item0 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Double, "mantissa");
            _terminals.Item2 = new NodeTerminal(Direction.Output, PFTypes.Double, "exponent");
            SetIconViewGeometry();
        }
        #endregion

        #region Factory method
        /// <summary>
        /// Parser factory: constructs the node with its three terminals, then calls Init.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new MantissaAndExponent Create(IElementCreateInfo elementCreateInfo)
        {
            var mantissaAndExponent = new MantissaAndExponent();
            mantissaAndExponent.Init(elementCreateInfo);
            return mantissaAndExponent;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the three-slot container itself as the node's components.
        /// </summary>
        public override IEnumerable<Element> Components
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

        public override PrimitiveKind Kind { get { return PrimitiveKind.MantissaAndExponent; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Template None rebuilds the enlarged icon geometry, any other template arranges the list
        /// view. A bounds hint alone rearranges outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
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
        #endregion

        #region Private Methods
        /// <summary>
        /// Bounds are a third wider than one icon and three icons tall. With IconWidth 30 and
        /// IconHeight 20 that gives a 40 by 60 rectangle at the current Left and Top.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set bounds
            Bounds = new SMRect(Left, Top, IconWidth + (IconWidth/3) , IconHeight * 3);

            // Set the (x,y) coordinate w.r.t icon for each terminal[i].
            var sortedTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The input sits on the left edge at half an icon's height. With IconHeight 20 that is
            // (0,10).
            sortedTerminals[0].Hotspot = new SMPoint(0, IconHeight / 2);
            // The mantissa output sits on the enlarged right edge at the same height as the input:
            // (40,10) with IconWidth 30.
            sortedTerminals[1].Hotspot = new SMPoint(IconWidth + (IconWidth/3), IconHeight / 2);
            // The exponent output sits on the right edge two icon heights down: (40,40) with
            // IconHeight 20. It stays inside the three-icon-tall bounds.
            sortedTerminals[2].Hotspot = new SMPoint(IconWidth + (IconWidth/3), IconHeight * 2);
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Three fixed slots: input, mantissa, exponent, in that order.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals = new ThreeItemEnumerable<Element>();
        #endregion      
    }
    /// <summary>
    /// Convert a number to a quad integer. The output is of 64 bit signed integer type.
    /// </summary>
    [Ni.ExportOverloadInformation("NI:ToQuadInteger")]
    public class ToQuadInteger : Primitive
    {
        /// <summary>
        /// Read by the Create registration and by XmlElementName, keeping both names identical.
        /// </summary>
        public const string ElementName = "ToQuadInteger";

        #region Constructor
        /// <summary>
        /// Builds the Int64 output and Double input, then computes the icon geometry that reads
        /// them.
        /// </summary>
        protected ToQuadInteger()
        {
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int64, "64bit integer");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "number");
            SetIconViewGeometry();
        }
        #endregion

        #region Factory method
        /// <summary>
        /// Parser entry point for this element. Init runs after construction.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new ToQuadInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var toQuadInteger = new ToQuadInteger();
            toQuadInteger.Init(elementCreateInfo);
            return toQuadInteger;
        }
        #endregion

        #region Public Properties
        public override IEnumerable<Element> Components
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

        public override PrimitiveKind Kind { get { return PrimitiveKind.ToQuadInteger; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// A template hint picks icon geometry or list view, and a bounds hint alone only
        /// rearranges outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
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
        #endregion

        #region Private Methods
        /// <summary>
        /// One icon's size at the current position, with the output hotspot on the right edge and
        /// the input a tenth in from the left.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Set bounds
            Bounds = new SMRect(Left, Top, IconWidth, IconHeight);

            // Set the (x,y) coordinate w.r.t icon for each terminal[i].
            var sortedTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            sortedTerminals[0].Hotspot = new SMPoint(IconWidth, IconHeight / 2);
            sortedTerminals[1].Hotspot = new SMPoint(IconWidth / 10, IconHeight / 2);
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Item0 holds the output and Item1 the input, matching the indices used for hotspots.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals = new TwoItemEnumerable<Element>();
        #endregion      
    }
    #endregion
}
