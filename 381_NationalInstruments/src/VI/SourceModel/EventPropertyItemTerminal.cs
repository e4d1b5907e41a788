/*
 * Supplies the event-structure terminal that is read from VI XML or created new, and works out the
 * merge script for its event data property. Both Create paths build the terminal through a private
 * constructor and then call Init. GetMergeScript first checks the owning event structure's left
 * dynamic event registration terminal. If it exists, the dynamic events attached to the event
 * diagram are checked in order. The first one whose event type is user-defined and resolves in a
 * rooted service scope supplies the script through its type assets. In every other case the base
 * class script is used.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using EventSourceType = NationalInstruments.SourceModel.EventSourceType;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an event input or output terminal of a LabVIEW event structure
    /// </summary>
    [DebuggerDisplay("EventPropertyItemTerminal, Id = {TerminalIdentifier}, Hotspot = [{Hotspot.X}, {Hotspot.Y}], DataType = {DataType}, Property = {Property}")]
    public class EventPropertyItemTerminal : PropertyItemTerminal
    {
        #region Construction

        /// <summary>
        /// Used by both XmlElementName and the parser factory attribute, so the element name that
        /// is written matches the one the parser looks for.
        /// </summary>
        private const string PropertyItemTerminalName = "EventPropertyItemTerminal";
        
        /// <summary>
        /// Gets the XName of the XmlElementName
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(PropertyItemTerminalName, "http://www.ni.com/LabVIEW.VI"); }
        }
        
        /// <summary>
        /// Creates an <see cref="EventPropertyItemTerminal"/> from the LabVIEW VI XML represenration
        /// </summary>
        [XmlParserFactoryMethod(PropertyItemTerminalName, "http://www.ni.com/LabVIEW.VI")]
        public static EventPropertyItemTerminal Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new EventPropertyItemTerminal();
            // Init must follow construction on every path; this path passes the create info
            // supplied by the XML parser.
            element.Init(elementCreateInfo);
            return element;
        }
        
        /// <summary>
        /// Create a new <see cref="EventPropertyItemTerminal"/>
        /// </summary>
        /// <param name="identifier">Identifier</param>
        /// <param name="hotspot">Hot spot</param>
        public static EventPropertyItemTerminal Create(string identifier, SMPoint hotspot)
        {
            var element = new EventPropertyItemTerminal(identifier, hotspot);
            // Unlike the XML path, this path passes ElementCreateInfo.ForNew.
            element.Init(ElementCreateInfo.ForNew);
            return element;
        }

        /// <summary>
        /// The constructors are private, so outside code must go through Create and Init is never
        /// skipped.
        /// </summary>
        private EventPropertyItemTerminal()
        {
        }

        private EventPropertyItemTerminal(string identifier, SMPoint hotspot)
            : base(identifier, hotspot)
        {
        }
        #endregion

        /// <summary>
        /// Gets the merge script for the PropertyItemTerminal.
        /// </summary>
        /// <param name="paletteIdentifier">Unique identifier for the palette containing a TypeDefEditBuilder object (e.g. an efg terminal)</param>
        /// <returns>The merge script.</returns>
        protected override string GetMergeScript(string paletteIdentifier)
        {
            string mergeScript = null;
            // The casts here and below assume the node's diagram is an EventDiagram owned by an
            // EventStructure; any other owner throws InvalidCastException.
            var registrationRefnum = ((EventStructure)Node.Diagram.Owner).LeftDynamicEventRegistrationTerminal;
            if (registrationRefnum != null)
            {
                var registrationType = registrationRefnum.DataType;
                // Static events are filtered out. The query is deferred and only runs when the
                // helper enumerates it.
                var dynamicAttachedEvents =
                    from e in ((EventDiagram)Node.Diagram).AttachedEvents
                    where e.EventSourceType == EventSourceType.Dynamic
                    select e;

                mergeScript = GetMergeScriptForDynamicAttachedEvents(paletteIdentifier, registrationType, dynamicAttachedEvents);
            }
            // Without a registration terminal, or when no dynamic event yields a script, the base
            // script is returned.
            return mergeScript ?? base.GetMergeScript(paletteIdentifier);
        }

        private string GetMergeScriptForDynamicAttachedEvents(string paletteIdentifier, ValriTor registrationRefnum, IEnumerable<AttachedEvent> attachedEvents)
        {
            foreach (var attachedEvent in attachedEvents)
            {
                // EventIndex is a position into the registration type's FindAllEvents sequence; an
                // index past its end makes ElementAt throw.
                int eventIndex = (int)attachedEvent.EventIndex;

                ValriTor eventType = registrationRefnum.FindAllEvents().ElementAt(eventIndex);

                if (eventType.IsUdrEventType())
                {
                    var udrQn = eventType.GetUdrEventQualifiedName();

                    var serviceEnvoy = Node.Diagram.ServiceScopingEnvoy;

                    // When the scoping envoy is not rooted, this event is skipped and the loop
                    // goes on to the next one.
                    if (serviceEnvoy.Rooted)
                    {
                        // resolve UDR immediately
                        Envoy resolvedEnvoy = serviceEnvoy.Target.TargetScope.Resolve(udrQn).FirstOrDefault();

                        // Only the first resolved envoy is used.
                        if (resolvedEnvoy != null)
                        {
                            ValriTor resolvedType = resolvedEnvoy.GetTypeFromSignatureCache();

                            // An unset signature type gives no script, so the loop continues.
                            if (!resolvedType.IsUnset())
                            {
                                var provider = StockTypeAssets.GetTypeAssets(resolvedType, Host);
                                var udrEventQn = eventType.GetUserDefinedName();

                                // Returns on the first success, so later attached events are never
                                // examined.
                                return provider.GetMergeScriptForEventParameter(udrEventQn, ((Dfir.PropertyItem)Property).Path.ToString(), paletteIdentifier);
                            }
                        }
                    }
                }
            }

            // Null tells GetMergeScript to use the base class script.
            return null;
        }

    }
}
