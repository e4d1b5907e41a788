using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    ///<summary>
    /// A SetControlValue node
    ///</summary>
    public class SetControlValue : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        ///<summary> The name of the XML element for this element. </summary>
        public const string ElementName = "SetControlValue";

        private readonly SixItemEnumerable<Element> _terminals;
        
        /// <summary>
        /// The constructor for the SetControlValue class.
        /// </summary>
        protected SetControlValue() 
        {
            // The item order fixes the terminal order that SetIconViewGeometry indexes by position
            // and that the fixed terminal serializer persists, so reordering items changes both
            // hotspots and saved connections.
            _terminals = new SixItemEnumerable<Element> {
                Item0 = (Element)(new NodeTerminal(Direction.Out, PFTypes.Error, "error out")),
                Item1 = (Element)(new NodeTerminal(Direction.Out, DfirTypes.VIRefnum, "reference out")),
                Item2 = (Element)(new NodeTerminal(Direction.In, PFTypes.Error, "error in")),
                Item3 = (Element)(new NodeTerminal(Direction.In, PFTypes.String, "control name")),
                Item4 = (Element)(new NodeTerminal(Direction.In, PFTypes.Variant, "control value")),
                Item5 = (Element)(new NodeTerminal(Direction.In, DfirTypes.VIRefnum, "reference in"))
                };
            SetIconViewGeometry();
        }

        ///<summary>
        /// An enumeration across the SetControlValue's terminals.
        ///</summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }
        
        /// <summary> The XML element name for this element. </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, LVDtd.Constants.LVNamespaceUri); }
        }
        
        ///<summary>
        /// Factory method for SetControlValue nodes.
        ///</summary>
        /// <returns>A new SetControlValue node.</returns>
        [XmlParserFactoryMethod(ElementName, LVDtd.Constants.LVNamespaceUri)]
        public static SetControlValue Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor only builds terminals; Init must run before the node is handed out.
            var element = new SetControlValue();
            element.Init(elementCreateInfo);
            return element;
        }
        
        ///<summary>
        /// Ensures a valid view geometry for this element. If the passed in hints contain a template hint, we set the icon view geometry
        /// or arrange the list view. Otherwise, we arrange the list view outputs if the bounds of the element have changed.
        ///</summary>
        ///<param name="hints"> The hints by which to ensure the view</param>
        ///<seealso cref="EnsureViewHints"/>
        ///<seealso cref="EnsureViewHintsExtensions.HasTemplateHint"/>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // Only the standard template uses fixed icon hotspots; any other template is laid
                // out as a list.
                if (Template == ViewElementTemplate.Standard)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
                ArrangeListViewOutputs();
        }

        // sets the icon view geometry for the SetControlValue terminals
        private void SetIconViewGeometry()
        {
            // The icon is a 40 by 40 square; outputs sit on the right edge at x 40 and inputs on
            // the left at x 0, with the two error terminals at y 35 and the references at y 5.
            Bounds = new SMRect(Left, Top, 40, 40);
            // Positions 0 to 5 follow the item order given in the constructor, so this array must
            // stay in step with it.
            var terms = _terminals.OfType<NodeTerminal>().ToArray();
            terms[0].Hotspot = new SMPoint(40, 35);
            terms[1].Hotspot = new SMPoint(40, 5);
            terms[2].Hotspot = new SMPoint(0, 35);
            terms[3].Hotspot = new SMPoint(0, 25);
            terms[4].Hotspot = new SMPoint(0, 15);
            terms[5].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Builds the Dfir node for the Set Control Value node
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The Dfir node is built the same way regardless of the terminal info or helper passed
            // in.
            return SetControlValueNode.Create(null);
        }
  
        /// <summary>
        /// The terminal ordering for the SetControlValue nodes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<SetControlValue>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
