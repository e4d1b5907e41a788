using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir.Plugin;
using Element = NationalInstruments.SourceModel.Element;
using Node = NationalInstruments.Dfir.Node;
using DataType = NationalInstruments.DataTypes.PFType;
using PFTypes = NationalInstruments.DataTypes.PFTypes;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents the Waveform::Boolean::Is Equal To 0? node
	/// </summary>
	[ExportOverloadInformation("NI:IsEqualTo0")]
    public class WaveformIsEqualTo0 : WaveformOverloadNode
    {
        /// <summary>
        /// Node Name
        /// </summary>
        public const string ElementName = "WaveformIsEqualTo0";
	
	    /// <summary>
	    /// Holds exactly two terminals, output first and input second. Components returns this
	    /// directly, so it is also the order the framework enumerates.
	    /// </summary>
	    private readonly TwoItemEnumerable<Element> _terminals; // Storage for all of our terminal instances.

		/// <summary>
		/// ctor
		/// </summary>
		protected WaveformIsEqualTo0()
		{
			//Create and initialize all the Terminals in this element
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x = 0?");
            // The input is a double analog waveform and the output a Boolean. The terminal names
            // double as identifiers.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "x");

            // Runs only after both terminals are assigned, because the geometry step indexes them
            // by position and expects two NodeTerminal entries.
            SetIconViewGeometry();
        }
     	
		#region Components

		/// <summary>
		/// Gets the terminals of this node.
		/// </summary>
		
		public override IEnumerable<Element> Components
		{
			get
			{
                // Exposes the terminals in their stored order, output before input.
                return _terminals;
			}
		}
		
		#endregion
		
		#region XML Persistence

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }

        /// <summary>
        /// Gets the root element name of this node's icon
        /// </summary>
        protected override string RootElementName
        {
            // Icon root name is the element name without the "Waveform" prefix. It is separate
            // from the XML element name used for saving.
            get { return "IsEqualTo0"; }
        }

        /// <summary>
        /// factory method used during parsing
        /// </summary>
        /// <param name="elementCreateInfo">element creation info</param>
        /// <returns>an instance of WaveformIsEqualTo0</returns>
		[XmlParserFactoryMethod(WaveformIsEqualTo0.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public new static WaveformIsEqualTo0 Create(IElementCreateInfo elementCreateInfo)
		{
            // Init must run on the fully constructed element, since the constructor has already
            // built the terminals and icon geometry that the element carries.
            WaveformIsEqualTo0 element = new WaveformIsEqualTo0();
			element.Init(elementCreateInfo);
			return element;
		}

		#endregion
		
		#region EnsureView implementation

        /// <summary>
		/// Called by the framework to inform the node to create a valid view for it's Geometry.
		/// </summary>
		/// <param name="hints">hints outlining what is most needed to be changed with this node at
		/// the time</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint wins over a bounds hint. When both are present, only the template
			// branch runs.
			if (hints.HasTemplateHint())
            {
                // Only the icon template gets the fixed geometry. Every other template falls back
                // to the base list layout.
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
                // On a bounds change without a template change, only the outputs are rearranged.
                // Input positions are left as they were.
                ArrangeListViewOutputs();
            }
		}
		
    	private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 30f, 30f);
            // Positions in this array follow Item0, Item1 as set in the constructor. Index 0 is
            // the output and index 1 is the input, so changing the constructor order moves the
            // hotspots to the wrong terminals.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at half height (30 / 2 = 15) of the 30 by 30 icon. The
            // input mirrors it on the left edge at x = 0.
            terminals[0].Hotspot = new SMPoint(30f, 15f);
            terminals[1].Hotspot = new SMPoint(0f, 15f);
		}
		#endregion
		
		#region IDfirBuilder Members
		
		/// <summary>
		/// This method builds the DFIR <see cref="Node" /> object for this element
		/// and returns it back to the caller.
		/// </summary>
		/// <param name="terminalInfo"><see cref="PluginNodeTerminalInfo" /> object supplying information on
		///		input and output terminals.</param>
		/// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper" /> object supplying useful methods
		///		used during the code path building and combination.</param>
		/// <returns>Newly created <see cref="Node" /> object.</returns>
		public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The terminal info and helper are not used. The plugin node is created from null, so
			// nothing from this diagram instance is passed to it.
			return WaveformIsEqualTo0PluginNode.Create(null);
		}
		#endregion
    }

    /// <summary>
	/// Represents the Waveform::Boolean::Is Greater Than or Equal To 0? node
	/// </summary>
	[ExportOverloadInformation("NI:IsGreaterOrEqualTo0")]
    public class WaveformIsGreaterOrEqualTo0 : WaveformOverloadNode
    {
        /// <summary>
        /// Node Name
        /// </summary>
        public const string ElementName = "WaveformIsGreaterOrEqualTo0";
	
	    private readonly TwoItemEnumerable<Element> _terminals; // Storage for all of our terminal instances.

		/// <summary>
		/// ctor
		/// </summary>
		protected WaveformIsGreaterOrEqualTo0()
		{
			//Create and initialize all the Terminals in this element
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x >= 0?");
            // Input after output keeps index 1 for the input in the icon geometry.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "x");

            // Needs both terminals assigned before positioning them.
            SetIconViewGeometry();
        }
     	
		#region Components

		/// <summary>
		/// Gets the terminals of this node.
		/// </summary>
		
		public override IEnumerable<Element> Components
		{
			get
			{
                return _terminals;
			}
		}
		
		#endregion
		
		#region XML Persistence

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }

        /// <summary>
        /// Gets the root element name of this node's icon
        /// </summary>
        protected override string RootElementName
        {
            get { return "IsGreaterOrEqualTo0"; }
        }

        /// <summary>
        /// factory method used during parsing
        /// </summary>
        /// <param name="elementCreateInfo">element creation info</param>
        /// <returns>an instance of WaveformIsGreaterOrEqualTo0</returns>
		[XmlParserFactoryMethod(WaveformIsGreaterOrEqualTo0.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public new static WaveformIsGreaterOrEqualTo0 Create(IElementCreateInfo elementCreateInfo)
		{
            // The parser factory, keyed by ElementName in the same namespace as XmlElementName, so
            // saved and loaded names must stay identical.
            WaveformIsGreaterOrEqualTo0 element = new WaveformIsGreaterOrEqualTo0();
			element.Init(elementCreateInfo);
			return element;
		}

		#endregion
		
		#region EnsureView implementation

        /// <summary>
		/// Called by the framework to inform the node to create a valid view for it's Geometry.
		/// </summary>
		/// <param name="hints">hints outlining what is most needed to be changed with this node at
		/// the time</param>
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
			Bounds = new SMRect(Left, Top, 30f, 30f);
            // Index 0 is the output and index 1 the input, following constructor order.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30f, 15f);
            terminals[1].Hotspot = new SMPoint(0f, 15f);
		}
		#endregion
		
		#region IDfirBuilder Members
		
		/// <summary>
		/// This method builds the DFIR <see cref="Node" /> object for this element
		/// and returns it back to the caller.
		/// </summary>
		/// <param name="terminalInfo"><see cref="PluginNodeTerminalInfo" /> object supplying information on
		///		input and output terminals.</param>
		/// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper" /> object supplying useful methods
		///		used during the code path building and combination.</param>
		/// <returns>Newly created <see cref="Node" /> object.</returns>
		public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return WaveformIsGreaterOrEqualTo0PluginNode.Create(null);
		}
		#endregion
    }

    /// <summary>
	/// Represents the Waveform::Boolean::Is Less Than or Equal To 0? node
	/// </summary>
	[ExportOverloadInformation("NI:IsLessOrEqualTo0")]
    public class WaveformIsLessOrEqualTo0 : WaveformOverloadNode
    {
        /// <summary>
        /// Node Name
        /// </summary>
        public const string ElementName = "WaveformIsLessOrEqualTo0";
	
	    private readonly TwoItemEnumerable<Element> _terminals; // Storage for all of our terminal instances.

		/// <summary>
		/// ctor
		/// </summary>
		protected WaveformIsLessOrEqualTo0()
		{
			//Create and initialize all the Terminals in this element
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x <= 0?");
            // Input after output keeps index 1 for the input in the icon geometry.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "x");

            SetIconViewGeometry();
        }
     	
		#region Components

		/// <summary>
		/// Gets the terminals of this node.
		/// </summary>
		
		public override IEnumerable<Element> Components
		{
			get
			{
                return _terminals;
			}
		}
		
		#endregion
		
		#region XML Persistence

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }

        /// <summary>
        /// Gets the root element name of this node's icon
        /// </summary>
        protected override string RootElementName
        {
            get { return "IsLessOrEqualTo0"; }
        }

        /// <summary>
        /// factory method used during parsing
        /// </summary>
        /// <param name="elementCreateInfo">element creation info</param>
        /// <returns>an instance of WaveformIsLessOrEqualTo0</returns>
		[XmlParserFactoryMethod(WaveformIsLessOrEqualTo0.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public new static WaveformIsLessOrEqualTo0 Create(IElementCreateInfo elementCreateInfo)
		{
            WaveformIsLessOrEqualTo0 element = new WaveformIsLessOrEqualTo0();
			element.Init(elementCreateInfo);
			return element;
		}

		#endregion
		
		#region EnsureView implementation

        /// <summary>
		/// Called by the framework to inform the node to create a valid view for it's Geometry.
		/// </summary>
		/// <param name="hints">hints outlining what is most needed to be changed with this node at
		/// the time</param>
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
			Bounds = new SMRect(Left, Top, 30f, 30f);
            // Index 0 is the output and index 1 the input, following constructor order.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30f, 15f);
            terminals[1].Hotspot = new SMPoint(0f, 15f);
		}
		#endregion
		
		#region IDfirBuilder Members
		
		/// <summary>
		/// This method builds the DFIR <see cref="Node" /> object for this element
		/// and returns it back to the caller.
		/// </summary>
		/// <param name="terminalInfo"><see cref="PluginNodeTerminalInfo" /> object supplying information on
		///		input and output terminals.</param>
		/// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper" /> object supplying useful methods
		///		used during the code path building and combination.</param>
		/// <returns>Newly created <see cref="Node" /> object.</returns>
		public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return WaveformIsLessOrEqualTo0PluginNode.Create(null);
		}
		#endregion
    }

    /// <summary>
	/// Represents the Waveform::Boolean::Is Not Equal To 0? node
	/// </summary>
	[ExportOverloadInformation("NI:IsNotEqualTo0")]
    public class WaveformIsNotEqualTo0 : WaveformOverloadNode
    {
        /// <summary>
        /// Node Name
        /// </summary>
        public const string ElementName = "WaveformIsNotEqualTo0";
	
	    private readonly TwoItemEnumerable<Element> _terminals; // Storage for all of our terminal instances.

		/// <summary>
		/// ctor
		/// </summary>
		protected WaveformIsNotEqualTo0()
		{
			//Create and initialize all the Terminals in this element
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x != 0?");
            // Input after output keeps index 1 for the input in the icon geometry.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "x");

            SetIconViewGeometry();
        }
     	
		#region Components

		/// <summary>
		/// Gets the terminals of this node.
		/// </summary>
		
		public override IEnumerable<Element> Components
		{
			get
			{
                return _terminals;
			}
		}
		
		#endregion
		
		#region XML Persistence

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }

        /// <summary>
        /// Gets the root element name of this node's icon
        /// </summary>
        protected override string RootElementName
        {
            get { return "IsNotEqualTo0"; }
        }

        /// <summary>
        /// factory method used during parsing
        /// </summary>
        /// <param name="elementCreateInfo">element creation info</param>
        /// <returns>an instance of WaveformIsNotEqualTo0</returns>
		[XmlParserFactoryMethod(WaveformIsNotEqualTo0.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public new static WaveformIsNotEqualTo0 Create(IElementCreateInfo elementCreateInfo)
		{
            WaveformIsNotEqualTo0 element = new WaveformIsNotEqualTo0();
			element.Init(elementCreateInfo);
			return element;
		}

		#endregion
		
		#region EnsureView implementation

        /// <summary>
		/// Called by the framework to inform the node to create a valid view for it's Geometry.
		/// </summary>
		/// <param name="hints">hints outlining what is most needed to be changed with this node at
		/// the time</param>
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
			Bounds = new SMRect(Left, Top, 30f, 30f);
            // Index 0 is the output and index 1 the input, following constructor order.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30f, 15f);
            terminals[1].Hotspot = new SMPoint(0f, 15f);
		}
		#endregion
		
		#region IDfirBuilder Members
		
		/// <summary>
		/// This method builds the DFIR <see cref="Node" /> object for this element
		/// and returns it back to the caller.
		/// </summary>
		/// <param name="terminalInfo"><see cref="PluginNodeTerminalInfo" /> object supplying information on
		///		input and output terminals.</param>
		/// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper" /> object supplying useful methods
		///		used during the code path building and combination.</param>
		/// <returns>Newly created <see cref="Node" /> object.</returns>
		public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return WaveformIsNotEqualTo0PluginNode.Create(null);
		}
		#endregion
    }

    /// <summary>
	/// Represents the Waveform::Boolean::Is Greater Than 0? node
	/// </summary>
	[ExportOverloadInformation("NI:IsGreaterThan0")]
    public class WaveformIsGreaterThan0 : WaveformOverloadNode
    {
        /// <summary>
        /// Node Name
        /// </summary>
        public const string ElementName = "WaveformIsGreaterThan0";
	
	    private readonly TwoItemEnumerable<Element> _terminals; // Storage for all of our terminal instances.

		/// <summary>
		/// ctor
		/// </summary>
		protected WaveformIsGreaterThan0()
		{
			//Create and initialize all the Terminals in this element
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x > 0?");
            // Input after output keeps index 1 for the input in the icon geometry.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "x");

            SetIconViewGeometry();
        }
     	
		#region Components

		/// <summary>
		/// Gets the terminals of this node.
		/// </summary>
		
		public override IEnumerable<Element> Components
		{
			get
			{
                return _terminals;
			}
		}
		
		#endregion
		
		#region XML Persistence

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }

        /// <summary>
        /// Gets the root element name of this node's icon
        /// </summary>
        protected override string RootElementName
        {
            get { return "IsGreaterThan0"; }
        }

        /// <summary>
        /// factory method used during parsing
        /// </summary>
        /// <param name="elementCreateInfo">element creation info</param>
        /// <returns>an instance of WaveformIsGreaterThan0</returns>
		[XmlParserFactoryMethod(WaveformIsGreaterThan0.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public new static WaveformIsGreaterThan0 Create(IElementCreateInfo elementCreateInfo)
		{
            WaveformIsGreaterThan0 element = new WaveformIsGreaterThan0();
			element.Init(elementCreateInfo);
			return element;
		}

		#endregion
		
		#region EnsureView implementation

        /// <summary>
		/// Called by the framework to inform the node to create a valid view for it's Geometry.
		/// </summary>
		/// <param name="hints">hints outlining what is most needed to be changed with this node at
		/// the time</param>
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
			Bounds = new SMRect(Left, Top, 30f, 30f);
            // Index 0 is the output and index 1 the input, following constructor order.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30f, 15f);
            terminals[1].Hotspot = new SMPoint(0f, 15f);
		}
		#endregion
		
		#region IDfirBuilder Members
		
		/// <summary>
		/// This method builds the DFIR <see cref="Node" /> object for this element
		/// and returns it back to the caller.
		/// </summary>
		/// <param name="terminalInfo"><see cref="PluginNodeTerminalInfo" /> object supplying information on
		///		input and output terminals.</param>
		/// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper" /> object supplying useful methods
		///		used during the code path building and combination.</param>
		/// <returns>Newly created <see cref="Node" /> object.</returns>
		public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return WaveformIsGreaterThan0PluginNode.Create(null);
		}
		#endregion
    }

    /// <summary>
	/// Represents the Waveform::Boolean::Is Less Than 0? node
	/// </summary>
	[ExportOverloadInformation("NI:IsLessThan0")]
    public class WaveformIsLessThan0 : WaveformOverloadNode
    {
        /// <summary>
        /// Node Name
        /// </summary>
        public const string ElementName = "WaveformIsLessThan0";
	
	    private readonly TwoItemEnumerable<Element> _terminals; // Storage for all of our terminal instances.

		/// <summary>
		/// ctor
		/// </summary>
		protected WaveformIsLessThan0()
		{
			//Create and initialize all the Terminals in this element
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x < 0?");
            // Input after output keeps index 1 for the input in the icon geometry.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "x");

            SetIconViewGeometry();
        }
     	
		#region Components

		/// <summary>
		/// Gets the terminals of this node.
		/// </summary>
		
		public override IEnumerable<Element> Components
		{
			get
			{
                return _terminals;
			}
		}
		
		#endregion
		
		#region XML Persistence

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }

        /// <summary>
        /// Gets the root element name of this node's icon
        /// </summary>
        protected override string RootElementName
        {
            get { return "IsLessThan0"; }
        }

        /// <summary>
        /// factory method used during parsing
        /// </summary>
        /// <param name="elementCreateInfo">element creation info</param>
        /// <returns>an instance of WaveformIsLessThan0</returns>
		[XmlParserFactoryMethod(WaveformIsLessThan0.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public new static WaveformIsLessThan0 Create(IElementCreateInfo elementCreateInfo)
		{
            WaveformIsLessThan0 element = new WaveformIsLessThan0();
			element.Init(elementCreateInfo);
			return element;
		}

		#endregion
		
		#region EnsureView implementation

        /// <summary>
		/// Called by the framework to inform the node to create a valid view for it's Geometry.
		/// </summary>
		/// <param name="hints">hints outlining what is most needed to be changed with this node at
		/// the time</param>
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
			Bounds = new SMRect(Left, Top, 30f, 30f);
            // Index 0 is the output and index 1 the input, following constructor order.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30f, 15f);
            terminals[1].Hotspot = new SMPoint(0f, 15f);
		}
		#endregion
		
		#region IDfirBuilder Members
		
		/// <summary>
		/// This method builds the DFIR <see cref="Node" /> object for this element
		/// and returns it back to the caller.
		/// </summary>
		/// <param name="terminalInfo"><see cref="PluginNodeTerminalInfo" /> object supplying information on
		///		input and output terminals.</param>
		/// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper" /> object supplying useful methods
		///		used during the code path building and combination.</param>
		/// <returns>Newly created <see cref="Node" /> object.</returns>
		public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return WaveformIsLessThan0PluginNode.Create(null);
		}
		#endregion
    }

    /// <summary>
	/// Represents the Waveform::Array Size node
	/// </summary>
	[ExportOverloadInformation("NI:ArraySize")]
    public class WaveformArraySize : WaveformOverloadNode
    {
        /// <summary>
        /// Node Name
        /// </summary>
        public const string ElementName = "WaveformArraySize";
	
	    private readonly TwoItemEnumerable<Element> _terminals; // Storage for all of our terminal instances.

		/// <summary>
		/// ctor
		/// </summary>
		protected WaveformArraySize()
		{
			//Create and initialize all the Terminals in this element
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int32, "size(s)");
            // The output is Int32 and the input a double analog waveform. The names "size(s)" and
            // "waveform" are also matched by CreateDocumentationForTerminal.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "waveform");

            // Called only after both terminals exist, because the geometry indexes them by
            // position.
            SetIconViewGeometry();
        }
     	
		#region Components

		/// <summary>
		/// Gets the terminals of this node.
		/// </summary>
		
		public override IEnumerable<Element> Components
		{
			get
			{
                return _terminals;
			}
		}
		
		#endregion
		
		#region XML Persistence

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }

        /// <summary>
        /// Gets the root element name of this node's icon
        /// </summary>
        protected override string RootElementName
        {
            get { return "ArraySize"; }
        }

        /// <summary>
        /// factory method used during parsing
        /// </summary>
        /// <param name="elementCreateInfo">element creation info</param>
        /// <returns>an instance of WaveformArraySize</returns>
		[XmlParserFactoryMethod(WaveformArraySize.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public new static WaveformArraySize Create(IElementCreateInfo elementCreateInfo)
		{
            // The parser factory, keyed by ElementName in the same namespace as XmlElementName, so
            // saved and loaded names must stay identical.
            WaveformArraySize element = new WaveformArraySize();
			element.Init(elementCreateInfo);
			return element;
		}

		#endregion
		
		#region EnsureView implementation

        /// <summary>
		/// Called by the framework to inform the node to create a valid view for it's Geometry.
		/// </summary>
		/// <param name="hints">hints outlining what is most needed to be changed with this node at
		/// the time</param>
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
			// Icon is 40 wide and 20 high, so the output at x = 40 sits on the right edge and the
			// input at x = 0 on the left. The output is placed lower (y = 15) than the input (y =
			// 5).
			Bounds = new SMRect(Left, Top, 40, 20);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Index 0 is the "size(s)" output and index 1 the "waveform" input, in the order the
            // constructor assigned them. Reordering the constructor swaps these hotspots.
            terminals[0].Hotspot = new SMPoint(40f, 15f);
            terminals[1].Hotspot = new SMPoint(0f, 5f);
		}
		#endregion
		
		#region IDfirBuilder Members
		
		/// <summary>
		/// This method builds the DFIR <see cref="Node" /> object for this element
		/// and returns it back to the caller.
		/// </summary>
		/// <param name="terminalInfo"><see cref="PluginNodeTerminalInfo" /> object supplying information on
		///		input and output terminals.</param>
		/// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper" /> object supplying useful methods
		///		used during the code path building and combination.</param>
		/// <returns>Newly created <see cref="Node" /> object.</returns>
		public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The terminal info and helper are not used, and the plugin node is created from null.
			return WaveformArraySizePluginNode.Create(null);
		}
		#endregion

		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			// These identifiers must match the terminal names given in the constructor exactly.
			// Renaming a terminal there silently drops its documentation to the null default.
			switch (terminal.TerminalIdentifier)
			{
				// The input uses a key shared under the "Waveform_" prefix rather than one built
				// from this node's name.
				case "waveform": return StaticDocumentation.Retrieve(this, "Waveform_waveform");
				// The key is built from this node's name plus the identifier, so it reads
				// "WaveformArraySize_size(s)".
				case "size(s)": return StaticDocumentation.Retrieve(this, "WaveformArraySize_" + terminal.TerminalIdentifier);

				// Any other terminal gets no documentation.
				default: return null;
			}
		}
    }

    /// <summary>
	/// Represents the Waveform::Max And Min node
	/// </summary>
	[ExportOverloadInformation("NI:MaxAndMin")]
    public class WaveformMaxAndMin : WaveformOverloadNode
    {
        /// <summary>
        /// Node Name
        /// </summary>
        public const string ElementName = "WaveformMaxAndMin";
	
	    /// <summary>
	    /// Holds exactly four terminals: the two outputs first, then the two inputs. Geometry
	    /// depends on this order.
	    /// </summary>
	    private readonly FourItemEnumerable<Element> _terminals; // Storage for all of our terminal instances.

		/// <summary>
		/// ctor
		/// </summary>
		protected WaveformMaxAndMin()
		{
			//Create and initialize all the Terminals in this element
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "min(x,y)");
            // Outputs occupy Item0 and Item1, and the inputs follow in Item2 and Item3.
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Double, "max(x,y)");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "y");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            // Called only after all four terminals are assigned, since the geometry indexes
            // positions 0 through 3.
            SetIconViewGeometry();
        }
     	
		#region Components

		/// <summary>
		/// Gets the terminals of this node.
		/// </summary>
		
		public override IEnumerable<Element> Components
		{
			get
			{
                return _terminals;
			}
		}
		
		#endregion
		
		#region XML Persistence

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }

        /// <summary>
        /// Gets the root element name of this node's icon
        /// </summary>
        protected override string RootElementName
        {
            get { return "MaxAndMin"; }
        }

        /// <summary>
        /// factory method used during parsing
        /// </summary>
        /// <param name="elementCreateInfo">element creation info</param>
        /// <returns>an instance of WaveformMaxAndMin</returns>
		[XmlParserFactoryMethod(WaveformMaxAndMin.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public new static WaveformMaxAndMin Create(IElementCreateInfo elementCreateInfo)
		{
            // The parser factory, keyed by ElementName in the same namespace as XmlElementName, so
            // saved and loaded names must stay identical.
            WaveformMaxAndMin element = new WaveformMaxAndMin();
			element.Init(elementCreateInfo);
			return element;
		}

		#endregion
		
		#region EnsureView implementation

        /// <summary>
		/// Called by the framework to inform the node to create a valid view for it's Geometry.
		/// </summary>
		/// <param name="hints">hints outlining what is most needed to be changed with this node at
		/// the time</param>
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
			// Four terminals share the 30 by 30 icon. Outputs go on the right edge (x = 30) and
			// inputs on the left edge (x = 0). On each side they sit at y = 5 and y = 20.
			Bounds = new SMRect(Left, Top, 30f, 30f);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Array positions follow Item0..Item3. So 0 is "min(x,y)" at the lower right and 1 is
            // "max(x,y)" at the upper right. 2 is "y" at the lower left and 3 is "x" at the upper
            // left.
            terminals[0].Hotspot = new SMPoint(30f, 20f);
            terminals[1].Hotspot = new SMPoint(30f, 5f);
            terminals[2].Hotspot = new SMPoint(0f, 20f);
            terminals[3].Hotspot = new SMPoint(0f, 5f);
		}
		#endregion
		
		#region IDfirBuilder Members
		
		/// <summary>
		/// This method builds the DFIR <see cref="Node" /> object for this element
		/// and returns it back to the caller.
		/// </summary>
		/// <param name="terminalInfo"><see cref="PluginNodeTerminalInfo" /> object supplying information on
		///		input and output terminals.</param>
		/// <param name="helper"><see cref="IPluginNodeDfirBuilderHelper" /> object supplying useful methods
		///		used during the code path building and combination.</param>
		/// <returns>Newly created <see cref="Node" /> object.</returns>
		public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The terminal info and helper are not used, and the plugin node is created from null.
			return WaveformMaxAndMinPluginNode.Create(null);
		}
		#endregion
    }
}
