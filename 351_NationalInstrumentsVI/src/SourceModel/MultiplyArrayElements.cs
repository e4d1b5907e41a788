/*
 * Models a diagram node whose output is a Double terminal labelled product and whose input is a
 * DoubleArray1D terminal labelled numeric array. Create builds the two terminals and the icon
 * geometry, then calls Initialize. AcceptVisitor sends VI-specific visitors to
 * VisitMultiplyArrayElements. EnsureView switches between the fixed 30 by 30 icon and the base
 * list-view layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Multiply Array Elements as a VI structure member. The associated XElement name is
    /// <see cref="ElementName">"MultiplyArrayElements"</see>.
    /// </summary>
    [ExportOverloadInformation("NI:MultiplyArrayElements")]
    public class MultiplyArrayElements : Primitive
    {
        /// <summary>
        /// The name of the source model element.
        /// </summary>
        internal const string ElementName = "MultiplyArrayElements";
        /// <summary>
        /// This is a fixed two-entry list: index 0 is the output and index 1 the input; the getters
        /// and SetIconViewGeometry depend on that order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private MultiplyArrayElements()
        {
            var outputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output,
                SolvaNia.Double, "product");
            var inputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input,
                SolvaNia.DoubleArray1D, "numeric array");
            // The list is exposed only as IReadOnlyList, so this class offers no way to add or
            // remove terminals after construction.
            _terminals =
                ReadOnlyList.Create(outputTerminal, inputTerminal);
            // A new node starts in icon geometry, before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[1]; }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components 
        { 
            // Returns the terminal list itself, so the components are exactly these two terminals.
            get { return _terminals;}
        }
        
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                // Matches the ElementName and namespace in the XmlParserFactoryMethod attribute on
                // Create, so saved elements are parsed back through that factory.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        /// <summary>
        /// Parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Object containing create information about this model element.</param>
        /// <returns>The newly created model element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static MultiplyArrayElements Create(IElementCreateInfo elementCreateInfo)
        {
            MultiplyArrayElements node = new MultiplyArrayElements();
            node.Initialize(elementCreateInfo);
            return node;
        }
        
        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that implement IVirtualInstrumentVisitor get the type-specific callback;
            // all others fall back to the base visit.
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitMultiplyArrayElements(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Default values for the precompiler.
        /// </summary>
        /// <param name="hints">Hints for ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint wins over the bounds hint when both are present.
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
                // A bounds-only hint rearranges just the output side.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and sizes the icon to 30 by 30.
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge and the input on the left, both at mid-height (y =
            // 15) of the 30-unit icon.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }
    }
}
