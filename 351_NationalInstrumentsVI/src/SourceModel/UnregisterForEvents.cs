/*
 * Defines the source-model node that takes an event registration refnum together with error in and
 * yields error out. Instances come only from the XML parser factory Create, which constructs an
 * empty node and then runs Initialize to build the three terminals, size the node at 40 by 40 and
 * register each terminal as a component. EnsureView later re-applies either the icon geometry or a
 * list layout, depending on the view hint. AcceptVisitor routes VI visitors to their dedicated
 * callback, and TerminalSpecificKind gives the refnum input its own kind string.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Node represents the UnregisterForEvents.
    /// </summary>
    public sealed class UnregisterForEvents : Node
    {
        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute, so a saved node is read back
        /// only while the two names agree.
        /// </summary>
        private const string ElementName = "UnregisterForEvents";

        /// <summary>
        /// Private so that every instance goes through Create and therefore Initialize; before
        /// Initialize runs, all three terminal properties are null.
        /// </summary>
        private UnregisterForEvents() { }

        #region Element

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        #endregion // Element

        #region Components

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal { get; private set; }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal { get; private set; }

        /// <summary>
        /// Gets the reference in terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal { get; private set; }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Yields the terminals in the same order that Initialize inserts them: refnum,
                // error in, error out.
                yield return ReferenceInTerminal;
                yield return ErrorInTerminal;
                yield return ErrorOutTerminal;
            }
        }


        #endregion

        #region Create

        /// <summary>
        /// Creates a new <see cref="UnregisterForEvents"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static UnregisterForEvents Create(IElementCreateInfo elementCreateInfo)
        {
            var unregisterForEvents = new UnregisterForEvents();
            unregisterForEvents.Initialize(elementCreateInfo);
            return unregisterForEvents;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Width must be set before the error out hotspot is built, because that hotspot is
            // placed at x = Width on the right edge.
            Width = 40;
            Height = 40;

            ReferenceInTerminal = new NodeTerminal(Direction.Input,
                EventDataTypes.DefaultEventRegistrationReference,
                "event registration refnum",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0));

            // Error in and error out both use slot 3, so they sit level on the left and right
            // edges.
            ErrorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3));

            ErrorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3));

            // Inserting each terminal as a component ties it into the node's model; creating the
            // terminal object alone does not do this.
            this.OnComponentInserted(ReferenceInTerminal);
            this.OnComponentInserted(ErrorInTerminal);
            this.OnComponentInserted(ErrorOutTerminal);
        }
        #endregion // Create

        #region Ensure View

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    Width = 40;
                    Height = 40;

                    // The terminals are created together in Initialize, so checking only the
                    // refnum terminal is enough to tell whether they exist yet.
                    if (ReferenceInTerminal != null)
                    {
                        ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                        ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
                        // Width has just been reset to 40, so this places the output hotspot on
                        // the icon's right edge.
                        ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3);
                    }
                }
                else
                {
                    // Every template other than Icon uses the list-view arrangement.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change rearranges just the output terminals and leaves the inputs
                // in place.
                ArrangeListViewOutputs();
            }
        }

        #endregion

        #region Visitor Helpers

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor vi)
            {
                // A VI visitor gets the type-specific call in place of the base dispatch.
                vi.VisitUnregisterForEvents(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #endregion Visitor Helpers

        #region Specific Kind Helpers

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // This string must match the name given to ReferenceInTerminal in Initialize; for a
            // SpecificKind of "K" the result is "K.event registration refnum in".
            if (terminal.TerminalIdentifier == "event registration refnum")
            {
                return SpecificKind + ".event registration refnum in";
            }
            return base.TerminalSpecificKind(terminal);
        }

        #endregion
    }
}
