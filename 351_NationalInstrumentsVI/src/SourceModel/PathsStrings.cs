using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Node to convert a string to a path.
    /// </summary>
    public class StringToPath : Node, IDfirBuilderNodeProvider
    {
        private StringToPath()
        {
            NodeTerminal pathOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Path, "path");
            NodeTerminal stringInTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "string");
            
            // The order of this list is the terminal index order. PathOutTerminal reads index 0
            // and StringInTerminal reads index 1, and SetIconViewGeometry sets hotspots by the
            // same positions.
            _terminals = ReadOnlyList.Create(pathOutTerminal, stringInTerminal);

            // Icon geometry is set here so a newly built node already has bounds and hotspots
            // before Initialize or any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the string to convert to path terminal.
        /// </summary>
        public NodeTerminal StringInTerminal
        {
            get
            {
                // Index 1 is the string input because the output was placed first in the
                // constructor. Reordering the list breaks this accessor.
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the output path terminal.
        /// </summary>
        public NodeTerminal PathOutTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="StringToPath"/> from XML. This method
        /// is invoked by reflection from the compiler plug-in model.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static StringToPath Create(IElementCreateInfo elementCreateInfo)
        {
            StringToPath stringToPath = new StringToPath();
            // Initialize runs after the constructor, so the terminals already exist when the saved
            // data is applied to this node.
            stringToPath.Initialize(elementCreateInfo);
            return stringToPath;
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// StringToPath Node Terminals.
        /// </summary>
        public new static readonly NationalInstruments.DynamicProperties.PropertySymbol
            NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<StringToPath>(
                NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint triggers a full relayout for the chosen view. A bounds hint alone
            // only rearranges the list view outputs, and the icon layout is left unchanged.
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
            // The icon is a fixed 30 by 30 square. Only Left and Top keep their current values,
            // and any earlier width or height is replaced.
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at mid height (30, 15), and the input sits on the
            // left edge at (0, 15). Both rely on the index order set in the constructor.
            terminals[0].Hotspot = new SMPoint(30.0f, 15.0f);
            terminals[1].Hotspot = new SMPoint(0.0f, 15.0f);
        }

        /// <summary>
        /// Builds the DFIR node for this node, that encapsulates its functionality.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        public NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo, 
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The built node takes no information from terminalInfo or helper, so every
            // StringToPath compiles to the same primitive.
            return NationalInstruments.VI.Dfir.StringToPathPrimitive.Create(null);
        }

        private const string ElementName = "StringToPath";

        private readonly IReadOnlyList<NodeTerminal> _terminals;
    }

    /// <summary>
    /// Node to split a path into a path containing the remaining components
    /// of the path and a string to extract the last path component.
    /// </summary>
    public class StripPath : Node, IDfirBuilderNodeProvider
    {
        private StripPath()
        {
            NodeTerminal pathInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Path, "path");
            NodeTerminal pathOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Path, "stripped path");
            NodeTerminal nameTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "name");

            // Indexes are path in 0, stripped path 1 and name 2. The accessors and the hotspot
            // code depend on this order. Unlike the other nodes here, the input comes first.
            _terminals = ReadOnlyList.Create(pathInTerminal, pathOutTerminal, nameTerminal);

            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the path in terminal.
        /// </summary>
        public NodeTerminal PathInTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the stripped path out terminal.
        /// </summary>
        public NodeTerminal PathOutTerminal
        {
            get
            {
                return _terminals[1];
            }
        }


        /// <summary>
        /// Gets the name terminal.
        /// </summary>
        public NodeTerminal NameTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="StripPath"/> from XML. This method
        /// is invoked by reflection from the compiler plug-in model.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static StripPath Create(IElementCreateInfo elementCreateInfo)
        {
            StripPath stripPath = new StripPath();
            stripPath.Initialize(elementCreateInfo);
            return stripPath;
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// StripPath Node Terminals.
        /// </summary>
        public new static readonly NationalInstruments.DynamicProperties.PropertySymbol
            NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<StripPath>(
                NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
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
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The input is on the left at mid height. The two outputs share the right edge, with
            // the stripped path above at y 5 and the name below at y 20.
            terminals[0].Hotspot = new SMPoint(0.0f, 15.0f);
            terminals[1].Hotspot = new SMPoint(30.0f, 5.0f);
            terminals[2].Hotspot = new SMPoint(30.0f, 20.0f);
        }

        /// <summary>
        /// Builds the DFIR node for this node, that encapsulates its functionality.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        public NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo, 
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // As with StringToPath, the terminal info and helper are not passed on, and the
            // primitive is created the same way every time.
            return NationalInstruments.VI.Dfir.StripPathPrimitive.Create(null);
        }

        private const string ElementName = "StripPath";

        private readonly IReadOnlyList<NodeTerminal> _terminals;
    }
}
