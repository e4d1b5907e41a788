/*
 * Defines a 40 by 40 node with six fixed terminals: four inputs and two outputs, built in Init,
 * which Create runs as the XML parser factory. Components yields the terminal fields in a fixed
 * order, and Init calls insertion handling in that same order. EnsureView restores the Init size
 * and hotspots for the base template, otherwise it falls back to list-view arrangement. Accepting
 * a visitor dispatches to VisitGenerateUserEvent.
 */
using System.Collections.Generic;
using NationalInstruments.VI.CompilerInterfaces;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// GenerateUserEvent node
    /// </summary>
    public sealed class GenerateUserEventNode : Node
    {
        /// <summary>Name of the element when serialized</summary>
        public const string ElementName = "GenerateUserEvent";

        #region Constructor and Parser

        /// <summary>
        /// The constructor is private, so instances from outside the class come only from Create,
        /// which always initialises the terminals.
        /// </summary>
        private GenerateUserEventNode()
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
        public static GenerateUserEventNode Create(IElementCreateInfo elementCreateInfo)
        {
            GenerateUserEventNode node = new GenerateUserEventNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initialize the GenerateUserEvent
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            // Width and Height are set before the terminals, because output hotspots are placed
            // from Width. Reordering these steps would put the outputs at the old width.
            base.Init(info);
            base.Width = 40;
            base.Height = 40;
            _eventRefTerminal =
                new NodeTerminal(Direction.Input, EventDataTypes.DefaultEvent, "user event",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0));
            // The event data input starts with an empty cluster type.
            _eventDataTerminal =
                new NodeTerminal(Direction.Input, PFTypes.EmptyCluster, "event data",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1));
            // Priority takes input slot 2 and error in takes slot 3. The outputs use right-side
            // slots 0 and 3, leaving right slots 1 and 2 empty.
            _priorityTerminal =
                new NodeTerminal(Direction.Input, EventDataTypes.EventPriority, "priority",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2));
            _errorInTerminal =
                new NodeTerminal(Direction.Input, PFTypes.Error, "error in",
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3));
            _eventRefOutTerminal =
                new NodeTerminal(Direction.Output, EventDataTypes.DefaultEvent, "user event out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0));
            _errorOutTerminal =
                new NodeTerminal(Direction.Output, PFTypes.Error, "error out",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3));
            // Insertion handling runs with error in before priority, following the Components
            // order rather than the hotspot slot order.
            OnComponentInserted(_eventRefTerminal);
            OnComponentInserted(_eventDataTerminal);
            OnComponentInserted(_errorInTerminal);
            OnComponentInserted(_priorityTerminal);
            OnComponentInserted(_eventRefOutTerminal);
            OnComponentInserted(_errorOutTerminal);
        }

        #endregion

        #region Components

        /// <summary>
        /// These fields stay null until Init assigns them. Components yields them as they are,
        /// including nulls before initialisation.
        /// </summary>
        private Terminal _errorInTerminal;
        private Terminal _priorityTerminal;
        private Terminal _errorOutTerminal;
        private Terminal _eventRefTerminal;
        private Terminal _eventDataTerminal;
        private Terminal _eventRefOutTerminal;
        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                // The four inputs come first, then the two outputs. Error in comes before priority
                // here, although priority sits higher on the node.
                yield return _eventRefTerminal;
                yield return _eventDataTerminal;
                yield return _errorInTerminal;
                yield return _priorityTerminal;
                yield return _eventRefOutTerminal;
                yield return _errorOutTerminal;
            }
        }
        #endregion

        #region View API

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint for the base template resets the Init layout, and any other template
            // is arranged as a list. A bounds hint alone only re-arranges the outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Base)
                {
                    base.Width = 40;
                    base.Height = 40;
                    // The check uses _eventRefTerminal for all six fields, since Init sets them
                    // together, and it skips the hotspot reset when Init has not run.
                    if (_eventRefTerminal != null)
                    {
                        _eventRefTerminal.Hotspot =
                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                        _eventDataTerminal.Hotspot =
                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
                        _priorityTerminal.Hotspot =
                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
                        _errorInTerminal.Hotspot =
                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
                        _eventRefOutTerminal.Hotspot =
                            TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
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
            // Virtual-instrument visitors get VisitGenerateUserEvent, with the base visit before
            // or after it as BaseCalling asks. Any other BaseCalling value skips the base visit,
            // and non-VI visitors get only the base visit.
            var vVisitor = visitor as IVirtualInstrumentVisitor;
            if (vVisitor != null)
            {
                if (vVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                vVisitor.VisitGenerateUserEvent(this);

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
    }
}
