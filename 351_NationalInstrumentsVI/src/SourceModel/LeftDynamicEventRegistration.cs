using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.Restricted.SourceModel;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides the source model implementation of the left dynamic event registration border node in an event structure.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Not the cause")]
    public sealed class LeftDynamicEventRegistration : DynamicEventRegistration, IProvideDiagramEvents, IDataTypeReferenceOwner
    {
        /// <summary>
        /// This name, with the namespace in XmlElementName, must match the factory attribute on
        /// Create so saved files load back into this class.
        /// </summary>
        private const string ElementName =  "EventStructure.LeftDynamicEventRegistration";

        /// <summary>
        /// The propertySymbol for "Event Type" of artificial subroutine vi.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Argument validation occurs in ExposeStaticProperty API")]
        public static readonly PropertySymbol EventTypeSymbol = ExposeStaticProperty<LeftDynamicEventRegistration>(
            "DynamicEventsType",
            obj => obj.DynamicEventType,
            (obj, value) => obj.DynamicEventType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            SolvaNia.Void);

        private readonly List<DiagramEvent> _diagramEvents;
        /// <summary>
        /// Starts as Unknown so the first read of DiagramEvents always builds the list, even when
        /// the event type is still Void.
        /// </summary>
        private ValriTor _lastDiagramEventType = SolvaNia.Unknown;

        /// <summary>
        /// Initializes a new instance of the LeftDynamicEventRegistration class.
        /// </summary>
        public LeftDynamicEventRegistration()
        {
            // The single terminal sits outside the structure and is an input, since it carries
            // the registration reference into the event structure.
            var primaryOuterTerminal = MakePrimaryOuterTerminal(null);
            primaryOuterTerminal.Direction = Direction.Input;
            primaryOuterTerminal.DataType = EventDataTypes.DefaultEventRegistrationReference;
            primaryOuterTerminal.Hotspot = TerminalHotspots.Input1;
            Docking = BorderNodeDocking.Left;
            _diagramEvents = new List<DiagramEvent>();
            // Void means no events are registered, so DiagramEvents yields an empty list until a
            // real type is set.
            DynamicEventType = SolvaNia.Void;
        }

        /// <summary>
        /// Gets or sets the DynamicEventType.
        /// </summary>
        public ValriTor DynamicEventType { get; set; }

        /// <summary>
        /// Overrides Element CanDelete.
        /// </summary>
        public override bool CanDelete => false;

        /// <inheritdoc />
        public string EventSourceName => LocalizedStrings.EventStructureDynamicEventSourceName;

        /// <inheritdoc />
        public IEnumerable<IDiagramEvent> DiagramEvents
        {
            get
            {
                ValriTor eventType = DynamicEventType;
                // The event list is rebuilt only when the type has changed since the last read;
                // otherwise the same list and event objects come back, so callers keep stable
                // references.
                if (_lastDiagramEventType != eventType)
                {
                    _diagramEvents.Clear();
                    _lastDiagramEventType = eventType;
                    // Each event's index is its position in the registered type, so the indices
                    // stay dense from zero.
                    uint currEventIndex = 0;
                    foreach (ValriTor registeredEvent in EventDataTypes.GetDynamicallyRegisteredEvents(eventType))
                    {
                        var diagramEvent = new UserDefinedDiagramEvent(this, currEventIndex, registeredEvent.GetName(), registeredEvent.GetEventParameterCluster());
                        _diagramEvents.Add(diagramEvent);
                        currEventIndex++;
                    }
                }

                return _diagramEvents;
            }
        }

        /// <inheritdoc />
        public bool CanDescendantsProvideDiagramEvents => false;

        /// <inheritdoc />
        public bool IsDescendantEventSupported(IDiagramEvent diagramEvent)
        {
            // No descendant event is ever supported, matching CanDescendantsProvideDiagramEvents.
            return false;
        }

        /// <summary>
        /// Overrides Element AcceptVisitor.
        /// </summary>
        /// <param name="visitor">The visitor that wants to visit this element</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know VI elements get the specific callback; any other visitor falls
            // back to the base handling.
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitLeftDynamicEventRegistration(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Overrides ISourceElement XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Factory method, for use by XmlParsing.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed to create the element.</param>
        /// <returns>New element.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static LeftDynamicEventRegistration Create(IElementCreateInfo elementCreateInfo)
        {
            LeftDynamicEventRegistration result = new LeftDynamicEventRegistration();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Sets the owned data type for the event structure is dynamic event type.
        /// </summary>
        /// <param name="dataType">data type of the event structure is dynamic event type.</param>
        /// <param name="symbol"> PropertySymbol </param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol is ignored because this element owns only one data type.
            DynamicEventType = dataType;
        }

        /// <summary>
        /// Gets the owned data type for the event structure is dynamic event type.
        /// </summary>
        /// <param name="symbol"> PropertySymbol </param>
        /// <returns>the data type of the event structure is dynamic event type.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DynamicEventType;
        }
    }
}
