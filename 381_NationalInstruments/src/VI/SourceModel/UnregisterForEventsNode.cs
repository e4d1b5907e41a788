/*
 * Builds a diagram node that unregisters for events. It has three terminals: an event registration
 * refnum input, an error in and an error out. Create makes the node, and Init sizes it to 40 by 40
 * and creates the terminals with their hotspots. EnsureView rebuilds that layout when the view
 * template or the bounds change. TerminalSpecificKind gives the refnum terminal its own kind
 * string, and the other terminals fall back to the base class.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;

using NationalInstruments;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    ///   A node to unregister for events.
    /// </summary>
    public sealed class UnregisterForEventsNode : Node
    {
        #region Domain members

        /// <summary>
        ///   Holds the element name for this class.
        /// </summary>
        public const string ElementName = "UnregisterForEvents";

        /// <summary>
        /// These stay null until Init runs; EnsureView checks _eventTerminal before it touches the
        /// hotspots.
        /// </summary>
        private Terminal _errorInTerminal;
        private Terminal _errorOutTerminal;
        private Terminal _eventTerminal;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespace.VI);

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                // Components yields the terminals in the same order in which Init inserts them.
                yield return _eventTerminal;
                yield return _errorInTerminal;
                yield return _errorOutTerminal;
            }
        }
        #endregion

        #region Factory

        /// <summary>
        ///   Creates an <see cref="NationalInstruments.VI.SourceModel.UnregisterForEventsNode"/> instance.
        /// </summary>
        /// <param name="elementCreateInfo">
        ///   A <see cref="IElementCreateInfo"/> instance that defines the state of the new
        ///   <see cref="NationalInstruments.VI.SourceModel.UnregisterForEventsNode"/> instance.
        /// </param>
        [XmlParserFactoryMethod(ElementName, XmlNamespace.VI)]
        public static UnregisterForEventsNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new UnregisterForEventsNode();
            // Init sets the size and creates the terminals, so a node is only complete after this
            // call.
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion

        /// <summary>
        /// The private constructor makes Create the only way to build the node.
        /// </summary>
        private UnregisterForEventsNode() { }

        #region Overrides

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            // The base Init runs first, so the size and terminals set below apply on top of the
            // base state.
            base.Init(info);

            // Width must be set before the terminals are created, because the error out hotspot is
            // placed using Width.
            this.Width = (float)40;
            this.Height = (float)40;

            _eventTerminal = new NodeTerminal(
                Direction.Input,
                EventDataTypes.DefaultEventRegistrationRefnum,
                "event registration refnum",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, 0));

            _errorInTerminal = new NodeTerminal(
                Direction.Input,
                PFTypes.Error,
                "error in",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, 3));

            // The output hotspot is offset by Width (40 here), which puts it on the opposite edge
            // from the inputs.
            _errorOutTerminal = new NodeTerminal(
                Direction.Output,
                PFTypes.Error,
                "error out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width, 3));

            // Each terminal is registered as a component so the node owns it.
            OnComponentInserted(_eventTerminal);
            OnComponentInserted(_errorInTerminal);
            OnComponentInserted(_errorOutTerminal);
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority over a bounds hint. With a template hint, the default
            // template restores the fixed 40 by 40 layout, and any other template is laid out as a
            // list view.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Default)
                {
                    Width = (float)40;
                    Height = (float)40;
                    // Only the event terminal is checked, since Init creates all three terminals
                    // together.
                    if (_eventTerminal != null)
                    {
                        _eventTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, 0);
                        _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, 3);
                        // This recomputes from the Width just reset to 40, so the output hotspot
                        // returns to the right edge.
                        _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width, 3);
                    }
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change re-lays out just the list view outputs.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        ///   Accepts an <see cref="NationalInstruments.SourceModel.IElementVisitor"/> instance,
        ///   optionally handling the event.
        /// </summary>
        /// <param name="visitor">
        ///   An <see cref="NationalInstruments.SourceModel.IElementVisitor"/> instance to accept.
        /// </param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A VI visitor gets VisitUnregisterForEvents, with base traversal before or after it
            // depending on BaseCalling; other visitors only get the base traversal.
            if (visitor is IVirtualInstrumentVisitor ivi)
            {
                if (ivi.BaseCalling == ElementVisitorBaseCalling.BeforeCall)
                {
                    base.AcceptVisitor(visitor);
                }

                ivi.VisitUnregisterForEvents(this);

                if (ivi.BaseCalling == ElementVisitorBaseCalling.AfterCall)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // This identifier must match the name given to the refnum terminal in Init, or the
            // terminal falls back to the base kind.
            if (terminal.TerminalIdentifier == "event registration refnum")
            {
                return SpecificKind + ".event registration refnum in";
            }
            else
            {
                return base.TerminalSpecificKind(terminal);
            }
        }
        #endregion
    }
}
