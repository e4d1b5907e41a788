/*
 * Defines the Sine node as a configurable primitive with one configurable output terminal and one
 * numeric input terminal. Create runs the constructor, which builds the terminals and the 30 by 30
 * icon layout, and then calls Initialize with the create info. During parsing, an output terminal
 * read from the file with the same identifier replaces the default output, so settings stored on
 * it are kept. The node reports Sine-specific capabilities for its configurable terminal. Visitors
 * for VI elements get a dedicated callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class Sine : ConfigurablePrimitive
    {
       #region Private Variables

        private const string ElementName = nameof(Sine);

        /// <summary>
        /// Not readonly so AddParsedComponent can replace the output. Index 0 stays the output and
        /// index 1 the input, and the accessors and hotspot code depend on that.
        /// </summary>
        private IReadOnlyList<NodeTerminal> _terminals;
        #endregion Private Variables

        #region Private Constructors

        private Sine()
        {
           var outputTerminal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "sin(x)");
           var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
           
           // The explicit NodeTerminal type argument lets the ConfigurableTerminal output and the
           // plain input share one list.
           _terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, inputTerminal);
           
            SetIconViewGeometry();
        }

        #endregion Private Constructors

        #region Public Properties

        /// <summary/>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary/>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[1]; }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        #endregion
         #region Protected Methods

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Accepts only a ConfigurableTerminal whose identifier matches the existing output.
            // Any other component passed in is dropped silently, and the input terminal is reused
            // as is.
            if (component is ConfigurableTerminal outputTerminal && _terminals[0].TerminalIdentifier == outputTerminal.TerminalIdentifier)
            {
                _terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, _terminals[1]);
                // Signals that the swapped-in terminal is now a component of this node.
                OnComponentInserted(outputTerminal);
            }
        }

        #endregion Protected Methods

        /// <summary>
        /// Constructs a new SM object from the specified element create info.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>A new SM object instance.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Sine Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Sine();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors for VI elements get the Sine-specific callback. Any other visitor uses the
            // base dispatch.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitSine(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint redoes the layout for the selected template. A bounds-only hint just
            // rearranges the list-view outputs.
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
            var terminals = Terminals.OfType<NodeTerminal>().ToArray();

            // The output is on the right edge (x = 30) and the input on the left (x = 0), both 5
            // units from the top.
            terminals[0].Hotspot = new SMPoint(30.0f, 5.0f);
            terminals[1].Hotspot = new SMPoint(0, 5.0f);

        }

        /// <inheritdoc/>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Unlike Sign, which returns None, this node returns the Sine capability set for its
            // configurable output.
            return ConfigurableTerminalCapabilities.Sine;
        }
    }
}
