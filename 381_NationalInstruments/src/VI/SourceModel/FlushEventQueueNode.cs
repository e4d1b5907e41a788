/*
 * Defines a 40 by 40 node with nine fixed terminals: six inputs and three outputs, built once in
 * Init, which is reached through the XML factory Create. Components yields those same fields in a
 * fixed order, and Init runs insertion handling for each terminal in that order. EnsureView
 * restores the original size and hotspots for the base template, or falls back to list-view
 * arrangement for other templates and for bounds changes. TerminalSpecificKind gives only the
 * input refnum terminal a distinct kind suffix.
 */
using System.Collections.Generic;
using NationalInstruments.VI.CompilerInterfaces;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// FlushEventQueue node
    /// </summary>
    public sealed class FlushEventQueueNode : Node
    {
        /// <summary>
        /// Name of the element when serialized
        /// </summary>
        public const string ElementName = "FlushEventQueue";

        #region Constructor and Parser

        /// <summary>
        /// The constructor is private, so code outside the class must go through Create, which
        /// always runs Init.
        /// </summary>
        private FlushEventQueueNode()
        {
        }

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, VIElement.VINamespace); }
        }

        /// <summary>
        /// Factory XmlParser method
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VIElement.VINamespace)]
        public static FlushEventQueueNode Create(IElementCreateInfo elementCreateInfo)
        {
            FlushEventQueueNode node = new FlushEventQueueNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initialize the FlushEventQueueNode
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            // Width and Height are set before any terminal is built, because the bottom hotspot
            // uses Height and the output hotspots use Width. Building terminals first would place
            // them against the old size.
            base.Init(info);
            base.Width = 40;
            base.Height = 40;
            // The left side takes input slots 0 to 3. The top and bottom slots each hold one
            // input, and the outputs take right-side slots 0, 1 and 3, which leaves right slot 2
            // unused.
            _eventRefTerminal =
                new NodeTerminal(Direction.Input, EventDataTypes.DefaultEventRegistrationRefnum, "event registration refnum",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0));
            _includeStaticEventsTerminal =
                new NodeTerminal(Direction.Input, PFTypes.Boolean, "include static events",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1));
            _eventTypeTerminal =
                new NodeTerminal(Direction.Input, PFTypes.UInt32, "event type or object",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2));
            _errorInTerminal =
                new NodeTerminal(Direction.Input, PFTypes.Error, "error in",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3));
            _oldestEventTimeTerminal =
                new NodeTerminal(Direction.Input, PFTypes.UInt32, "oldest event time",
                TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1));
            _keepMostRecentTerminal = 
                new NodeTerminal(Direction.Input, PFTypes.Int32, "keep most recent events",
                TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, Height));
            _eventRefOutTerminal =
                new NodeTerminal(Direction.Output, EventDataTypes.DefaultEventRegistrationRefnum, "event registration refnum out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0));
            _numDiscardedTerminal =
                new NodeTerminal(Direction.Output, PFTypes.UInt32, "number of events discarded",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1));
            _errorOutTerminal =
                new NodeTerminal(Direction.Output, PFTypes.Error, "error out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3));
            // Each terminal goes through insertion handling in the same order that Components
            // yields them.
            OnComponentInserted(_eventRefTerminal);
            OnComponentInserted(_includeStaticEventsTerminal);
            OnComponentInserted(_eventTypeTerminal);
            OnComponentInserted(_errorInTerminal);
            OnComponentInserted(_oldestEventTimeTerminal);
            OnComponentInserted(_keepMostRecentTerminal);
            OnComponentInserted(_eventRefOutTerminal);
            OnComponentInserted(_numDiscardedTerminal);
            OnComponentInserted(_errorOutTerminal);
        }

        #endregion

        #region Components

        /// <summary>
        /// The terminal fields are assigned only in Init and stay null until then, so Components
        /// yields nulls for a node that was never initialised.
        /// </summary>
        private Terminal _errorInTerminal;
        private Terminal _oldestEventTimeTerminal;
        private Terminal _keepMostRecentTerminal;
        private Terminal _errorOutTerminal;
        private Terminal _eventRefTerminal;
        private Terminal _includeStaticEventsTerminal;
        private Terminal _eventTypeTerminal;
        private Terminal _eventRefOutTerminal;
        private Terminal _numDiscardedTerminal;
        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                // Inputs are listed first and outputs after them. The order matches the
                // OnComponentInserted calls in Init.
                yield return _eventRefTerminal;
                yield return _includeStaticEventsTerminal;
                yield return _eventTypeTerminal;
                yield return _errorInTerminal;
                yield return _oldestEventTimeTerminal;
                yield return _keepMostRecentTerminal;
                yield return _eventRefOutTerminal;
                yield return _numDiscardedTerminal;
                yield return _errorOutTerminal;
            }
        }
        #endregion

        #region View API

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint for the base template restores the Init layout. Any other template
            // is arranged as a list, and a bounds hint without a template hint only re-arranges
            // the outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Base)
                {
                    base.Width = 40;
                    base.Height = 40;
                    if (_eventRefTerminal != null)
                    {
                        _eventRefTerminal.Hotspot =
                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                        _includeStaticEventsTerminal.Hotspot =
                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
                        _eventTypeTerminal.Hotspot =
                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
                        _errorInTerminal.Hotspot =
                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
                        _oldestEventTimeTerminal.Hotspot =
                            TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
                        _keepMostRecentTerminal.Hotspot =
                            TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, Height);
                        _eventRefOutTerminal.Hotspot =
                            TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
                        _numDiscardedTerminal.Hotspot =
                            TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);
                        _errorOutTerminal.Hotspot =
                            TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3);
                    }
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

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Virtual-instrument visitors get VisitFlushEventQueue, with the base visit before or
            // after it as BaseCalling asks. Other visitors get only the base visit.
            var vVisitor = visitor as IVirtualInstrumentVisitor;
            if (vVisitor != null)
            {
                if (vVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                vVisitor.VisitFlushEventQueue(this);

                if (vVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
 
        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only the input terminal's identifier matches, because the output is named "event
            // registration refnum out". That input gets SpecificKind plus the ".event registration
            // refnum in" suffix, and every other terminal uses the base kind.
            if (terminal.TerminalIdentifier == "event registration refnum")
            {
                return SpecificKind + ".event registration refnum in";
            }
            return base.TerminalSpecificKind(terminal);        
        }
    }
}
