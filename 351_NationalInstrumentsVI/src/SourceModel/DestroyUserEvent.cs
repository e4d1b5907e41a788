using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;

using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;



namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model for the Destroy User Event element.
    /// </summary>
    public sealed class DestroyUserEvent : NationalInstruments.SourceModel.Node
    {
        /// <summary>
        /// This elements name as it appears in the serialized format.
        /// </summary>
        private const string ElementName = "DestroyUserEvent";

        /// <summary>
        /// Default constructor 
        /// </summary>
        private DestroyUserEvent()
        {
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        /// <value>The error in terminal.</value>
        public NodeTerminal ErrorInTerminal { get; private set; }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        /// <value>The error out terminal.</value>
        public NodeTerminal ErrorOutTerminal { get; private set; }

        /// <summary>
        /// Gets the Reference Terminal.
        /// </summary>
        /// <value>ReferenceTerminal represents a reference to "user event" Terminal.</value>
        public NodeTerminal ReferenceInTerminal { get; private set; }

        /// <summary>
        /// Gets the components of this destroy user event element.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get
            {
                // The terminal properties are null until Initialize runs. Enumerating Components
                // before then yields three nulls.
                yield return ReferenceInTerminal;
                yield return ErrorInTerminal;
                yield return ErrorOutTerminal;
            }
        }

        /// <summary>
        /// Gets the XmlElementName, this typically corresponds to the serialized format.
        /// </summary>
        /// <value>The xml element name.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates a new instance of <see cref="DestroyUserEvent"/> in response to creating this element from
        /// the serialized format.
        /// </summary>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns>Returns the newly created <see cref="DestroyUserEvent"/></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static DestroyUserEvent Create(IElementCreateInfo elementCreateInfo)
        {
            DestroyUserEvent destroyUserEvent = new DestroyUserEvent();
            destroyUserEvent.Initialize(elementCreateInfo);
            return destroyUserEvent;
        }
        
        /// <summary>
        /// This method is called to initialize the <see cref="DestroyUserEvent"/> after it has been serialized.
        /// </summary>
        /// <param name="info">The information used to create this element.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Width must be set before the error out hotspot is computed, because that hotspot
            // uses this.Width to place it on the right edge.
            this.Width = 40;
            this.Height = 40;

            // Reference and error in take input slots 0 and 3, and error out takes output slot 3,
            // so the error pair share a row.
            this.ReferenceInTerminal = new NodeTerminal(Direction.Input, EventDataTypes.DefaultEvent, "user event", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0));
            this.ErrorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in", TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3));
            this.ErrorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out", TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, this.Width, 3));

            // Each terminal is registered as a component of this node in the same order that
            // Components yields them.
            this.OnComponentInserted(ReferenceInTerminal);
            this.OnComponentInserted(ErrorInTerminal);
            this.OnComponentInserted(ErrorOutTerminal);
        }
        /// <summary>
        /// Populates the view for this element.
        /// <para/>EnsureView is called whenever the view element for this element is created or
        /// when INotifyEnsureView has invalidated the view.
        /// </summary>
        /// <param name="hints">Describes why the EnsureView call was made.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    Width = 40;
                    Height = 40;
                    
                    // This check covers EnsureView running before Initialize has created the
                    // terminals. Checking one terminal is enough because Initialize sets all three
                    // together.
                    if (this.ReferenceInTerminal != null)
                    {
                        this.ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                        this.ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
                        this.ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, this.Width, 3);
                    }
                }
                else
                {
                    // The base code for Node implements ListView layout
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }
        
        /// <summary>
        /// Accepts the visitor that visits the destroy user event
        /// </summary>
        /// <param name="visitor">Visitor being accepted</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors of the VI kind get the dedicated callback, and the base visit is then
            // skipped.
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                vivisitor.VisitDestroyUserEvent(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }
    }
}
