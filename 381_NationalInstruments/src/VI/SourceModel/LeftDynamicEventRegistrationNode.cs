/*
 * Models user events for event structures. LeftDynamicEventRegistrationNode is a left-docked
 * border node whose DynamicEventType decides which events exist. DiagramEvents turns each
 * registered event into a UserDefinedDiagramEvent and rebuilds that cached list only when
 * DynamicEventType differs from the type last used. Each UserDefinedDiagramEvent supplies the data
 * item names offered by default, and EventDataNode, an output-only property node, collects those
 * names from its events. The registration node stores its type through EventTypeSymbol and also
 * through the IDataTypeReferenceOwner methods, which ignore their symbol argument.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// One dynamically registered event, created by LeftDynamicEventRegistrationNode for each event
   /// its DynamicEventType yields.
   /// </summary>
   public class UserDefinedDiagramEvent : DiagramEvent

   {

      /// <summary>
      /// The identifier is "UE" followed by the index, so index 2 gives "UE2". The source type is
      /// always EventSourceType.DynamicGeneric.
      /// </summary>
      public UserDefinedDiagramEvent(LeftDynamicEventRegistrationNode owner, uint index, string name, ValriTor dataType)

         :base(EventSourceType.DynamicGeneric, owner, "UE" + index, index, name, dataType, PFTypes.EmptyCluster, false, false)

      {

      }

      public override IEnumerable<string> DefaultEventDataNodeProperties

      {

            get

            {

               // An unset or empty-cluster data type has no items of its own, so the base default
               // list is returned.
               if(this.EventDataType.IsUnset() || this.EventDataType.IsEmptyCluster())

               {

                   return base.DefaultEventDataNodeProperties;

               }

               List<string> properties = new List<string>();

               // A cluster with members yields one name per field, so fields A and B give A and B.
               // Any non-cluster type yields a single item named after the event.
               if (EventDataType.IsCluster() && EventDataType.GetMembers().Any())

               {

                   foreach (var clusterItem in EventDataType.GetFields())

                   {

                        properties.Add(clusterItem.GetName());

                   }

               }

               else

               {

                    properties.Add(this.EventName);

               }



               // Where is deferred, so ShouldExposeProperty runs each time the result is
               // enumerated, not when the getter returns.
               return properties.Where(n => this.ShouldExposeProperty(n));

            }

      }

   }

    public sealed class LeftDynamicEventRegistrationNode : DynamicEventRegistrationNode, IProvideDiagramEvents, IDataTypeReferenceOwner
   {
       #region Constructor
       public LeftDynamicEventRegistrationNode()
       {
           // The constructor builds the primary outer terminal itself, as an input carrying the
           // default event registration refnum type.
           NationalInstruments.SourceModel.Terminal term = (NationalInstruments.SourceModel.Terminal)MakePrimaryOuterTerminal(null);
           term.Direction = NationalInstruments.SourceModel.Direction.Input;
           term.DataType = EventDataTypes.DefaultEventRegistrationRefnum;
           term.Hotspot = NationalInstruments.SourceModel.TerminalHotspots.Input1;
           Docking = BorderNodeDocking.Left;
           _diagramEvents = new List<DiagramEvent>();
           // Void starts the node with no registration type; the cache marker starts at Unknown,
           // so the first read of DiagramEvents compares unequal and builds the list.
           DynamicEventType = PFTypes.Void;
       }

       #endregion

       #region Properties

       public ValriTor DynamicEventType { get; set; }
       public override bool CanDelete
       {
           // The registration node cannot be deleted on its own.
           get { return false; }
       }
       public string EventSourceName
       {
           get { return LocalizedStrings.EventStructureDynamicEventSourceName; }
       }

       public IEnumerable<IDiagramEvent> DiagramEvents 
       {
           get
           {
               ValriTor registrationSourceAndType = DynamicEventType;

               // The list is rebuilt only when the type changed. The same list object is returned
               // every time, so a caller holding it sees it cleared and refilled in place.
               if (_lastDiagramEventType != registrationSourceAndType)
               {
                   _diagramEvents.Clear();
                   _lastDiagramEventType = registrationSourceAndType;

                   // Indices count up from 0 in the order GetDynamicallyRegisteredEvents yields
                   // events, giving UE0, UE1 and so on. Each event's data type is its event
                   // parameter cluster.
                   uint index = 0;
                   foreach(ValriTor eventType in EventDataTypes.GetDynamicallyRegisteredEvents(registrationSourceAndType))
                   {
                        UserDefinedDiagramEvent diagramEvent = new UserDefinedDiagramEvent(this, index, eventType.GetName(), eventType.GetEventParameterCluster());
                       _diagramEvents.Add(diagramEvent);
                       index++;
                   }
               }

               return _diagramEvents;
           }
       }

       public bool CanDescendantsProvideDiagramEvents
       {
           get { return false; }
       }

       #endregion

       #region NodeOverrides
       public override void AcceptVisitor(IElementVisitor visitor)
       {
           IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
           if (virtualInstrumentVisitor != null)
           {
               // BaseCalling decides whether the base visit runs before or after
               // VisitLeftDynamicEventRegistration; other visitors get only the base visit.
               if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeElementSpecific)
                   base.AcceptVisitor(visitor);

               virtualInstrumentVisitor.VisitLeftDynamicEventRegistration(this);

               if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterElementSpecific)
                   base.AcceptVisitor(visitor);
           }
           else
           {
               base.AcceptVisitor(visitor);
           }
       }
       public override XName XmlElementName
       {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
       }

       /// <summary>
       /// The attribute string matches the private ElementName used by XmlElementName.
       /// </summary>
       [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("EventStructure.LeftDynamicEventRegistration", "http://www.ni.com/LabVIEW.VI")]
       public static LeftDynamicEventRegistrationNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
       {
           LeftDynamicEventRegistrationNode leftDynamicEventRegistrationNode = new LeftDynamicEventRegistrationNode();
           leftDynamicEventRegistrationNode.Init(elementCreateInfo);
           return leftDynamicEventRegistrationNode;
       }

       #endregion

       public void SetOwnedDataType (ValriTor dataType, PropertySymbol symbol)
       {
           // The symbol is ignored, so every symbol maps to DynamicEventType. The write goes
           // straight to the auto-property with no transaction item, and the cached events rebuild
           // on the next DiagramEvents read.
           DynamicEventType = dataType;
       }

       public ValriTor GetOwnedDataType (PropertySymbol symbol)
       {
           return DynamicEventType;
       }

       #region PropertySymbol
       /// <summary>
       /// Serialized under the name DynamicEventsType with a Void default. The setter casts, so a
       /// value of another type throws InvalidCastException.
       /// </summary>
       public static readonly PropertySymbol EventTypeSymbol = ExposeStaticProperty<LeftDynamicEventRegistrationNode> (
            "DynamicEventsType",
            obj => obj.DynamicEventType,
            (obj, value) => 
            {
               obj.DynamicEventType = (ValriTor)value;
            },
            PropertySerializers.DataTypeSerializer,
            PFTypes.Void);
       #endregion

       #region StateVariables

       /// <summary>
       /// Cleared and refilled on each rebuild rather than replaced, so the reference can stay
       /// readonly.
       /// </summary>
       readonly List<DiagramEvent> _diagramEvents;
       /// <summary>
       /// Holds the type the current list was built from, for the change check in DiagramEvents.
       /// </summary>
       ValriTor _lastDiagramEventType = PFTypes.Unknown;
       const string ElementName = "EventStructure.LeftDynamicEventRegistration";
       #endregion

   }

   /// <summary>
   /// An event property node whose terminals are all outputs and whose default items come from each
   /// event's DefaultEventDataNodeProperties.
   /// </summary>
   public sealed class EventDataNode : EventPropertyNode
   {
      #region Private Constants

      private const string DataItemTerminalBaseIdentifier = "item";
      #endregion

      #region Node overrides

      public override System.Xml.Linq.XName XmlElementName
      {
         get
         {
            return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
         }
      }

      #endregion

      #region Unwrapped Node Overrides

      protected override IEnumerable<string> GetDefaultEventProperties(IEnumerable<IDiagramEvent> diagramEvents)
      {
         // The selector feeds each event's data item names to the helper, so a
         // UserDefinedDiagramEvent with cluster fields A and B contributes A and B.
         return GetDefaultEventPropertiesHelper(diagramEvents, n => n.DefaultEventDataNodeProperties);
      }

      #endregion

      #region Public Properties

      protected override Direction TerminalDirection
      {
         get { return Direction.Output; }
      }

      #endregion

      #region Constants

      public const string ElementName = "EventStructure.EventData";

      #endregion

      #region Private Methods

      [XmlParserFactoryMethod("EventStructure.EventData", "http://www.ni.com/LabVIEW.VI")]
      public static EventDataNode Create(IElementCreateInfo elementCreateInfo)
      {
         EventDataNode eventDataNode = new EventDataNode();
         eventDataNode.Init(elementCreateInfo);
         return eventDataNode;
      }

      protected override void VisitEventPropertyNode(IVirtualInstrumentVisitor visitor)
      {
         visitor.VisitEventDataNode(this);
      }
      #endregion

      #region Public Methods
      public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
      {
         // Each chunk gets one terminal built from the base identifier "item" at offset x equal to
         // Width and y 5. The offset is the same whatever chunkIndex is.
         SMPoint initialOffset = new SMPoint(Width, 5);
         EventPropertyItemTerminal terminal = EventPropertyItemTerminal.Create(DataItemTerminalBaseIdentifier, initialOffset);
         return new List<WireableTerminal> { terminal };
      }

      protected override string NodeName
      {
         get { return LocalizedStrings.EventDataNodeName; }
      }      

      #endregion

   }
}
