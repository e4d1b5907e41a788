using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// PanelEventTable - built up from a FrontPanel's StoryBoards etc. represents all the event handlers in the Panel
    /// </summary>
    public class PanelEventTable
    {
        /// <summary>
        /// Maps a control name and event type to every action registered for that pair. Actions
        /// keep the order in which the walk found them.
        /// </summary>
        private Dictionary<PanelEventTableKey, List<PanelEventTableEntry>> _table;

        /// <summary>
        /// Constructor - builds the table from the FrontPanelCanvas
        /// </summary>
        /// <param name="root">The top-level canvas.</param>
        public PanelEventTable(Panel root)
        {
            _table = new Dictionary<PanelEventTableKey, List<PanelEventTableEntry>>();
            // The snapshot is taken before the walk so the walk works on a fixed list.
            Collection<UIElement> c = new Collection<UIElement>();
            
            // problem with just passing root.Children here, we lose track of it when we start adding children to the clone
            foreach (UIElement child in root.Children)
            {
                c.Add(child);
            }
            PopulateTable(c);
        }

        private void PopulateTableFromElement(FrameworkElement f, EventContainer ec)
        {
            foreach (EventInfo e in ec.Events)
            {
                // Elements with the same Name, unnamed ones included, share one key per event
                // type, so their actions land in the same list.
                PanelEventTableKey k = new PanelEventTableKey(f.Name, e.EventType);
                PanelEventTableEntry t = new PanelEventTableEntry(f.Name, e.EventData, e.EventType, e.EventActionType,e.EventAnimationActionInfo,e.EventSetPropertyActionInfo,e.EventScriptActionInfo);

                // A repeated key appends rather than replaces, so several actions for one control
                // and event are all kept.
                if (_table.ContainsKey(k))
                {
                    List<PanelEventTableEntry> te = _table[k];
                    te.Add(t);
                }
                else
                {
                    List<PanelEventTableEntry> es = new List<PanelEventTableEntry>();
                    es.Add(t);
                    _table.Add(k, es);
                }
            }
        }

        private void PopulateTable(IEnumerable<UIElement> Children)
        {
            // Every child must be a FrameworkElement; the cast in the foreach throws
            // InvalidCastException otherwise.
            foreach (FrameworkElement f in Children)
            {
                EventContainer ec = f.GetValue(EventProperties.EventsProperty) as EventContainer;
                if (ec != null)
                {
                    // An element's own events are added before those of its descendants, giving a
                    // depth-first, parent-first order.
                    PopulateTableFromElement(f, ec);
                }
                Panel p = f as Panel;
                if (p != null)
                {
                    Collection<UIElement> c = new Collection<UIElement>();
                    foreach (UIElement child in p.Children)
                    {
                        c.Add(child);
                    }
                    PopulateTable(c);
                }

                ContentControl cc = f as ContentControl;
                if (cc != null)
                {
                    // Content that is plain data rather than a UIElement is not walked.
                    if (cc.Content is UIElement)
                    {
                        Collection<UIElement> c = new Collection<UIElement>();
                        c.Add(cc.Content as UIElement);
                        PopulateTable(c);
                    }
                }
                Viewbox vb = f as Viewbox;
                if (vb != null)
                {
                    if (vb.Child != null)
                    {
                        Collection<UIElement> c = new Collection<UIElement>();
                        c.Add(vb.Child);
                        PopulateTable(c);
                    }
                }
                ItemsControl ic = f as ItemsControl;
                if (ic != null)
                {
                    // Items that are not UIElements, such as plain data, are not walked.
                    if (ic.Items.Count > 0)
                    {
                        Collection<UIElement> c = new Collection<UIElement>();
                        foreach (UIElement item in ic.Items.OfType<UIElement>())
                        {
                            c.Add(item);
                        }
                        PopulateTable(c);
                    }
                }
            }
        }
        
        /// <summary>
        /// Accessor to obtain the keys to the hash table representation of these events
        /// </summary>
        public Dictionary<PanelEventTableKey, List<PanelEventTableEntry>>.KeyCollection Keys
        {
            // Returns the live key collection of the table, not a copy.
            get { return _table.Keys; }
        }

        /// <summary>
        /// Function to get the event info for a specific control name and event type
        /// </summary>
        /// <param name="controlName">the name of the control to select</param>
        /// <param name="eventType">the event type to select</param>
        /// <returns>a list of entries in the table if the control name and event type are currently registered</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists",
            Justification = "TODO")]
        public List<PanelEventTableEntry> GetEventInfo(string controlName, EventInfoEventType eventType)
        {
            // A freshly built key finds the stored entry because PanelEventTableKey compares and
            // hashes by value.
            PanelEventTableKey k = new PanelEventTableKey(controlName, eventType);
            if (_table.ContainsKey(k))
            {
                // This is the stored list itself; changes made by the caller change the table.
                return _table[k];
            }
            // An unregistered pair yields a new empty list each call, never null.
            return new List<PanelEventTableEntry>();
        }

    }

    /// <summary>
    /// An entry in the PanelEventTable - basically includes the control name and the event data, which indicates what is triggered.
    /// </summary>
    public class PanelEventTableEntry
    {
        private object _eventData;
        private EventInfoEventType _eventType;
        private EventInfoActionType _actionType;
        
        /// <summary>
        /// Constructor - create an entry in the Panel Event Table
        /// </summary>
        /// <param name="name">the name of the control to trigger</param>
        /// <param name="eventData">the transform to animate OR the animation to play OR the property to set.</param>
        /// <param name="eventType">the type of event causing the event</param>
        /// <param name="actionType">the type of action to take</param>
        /// <param name="eventAnimationActionInfo">a separate class for animation information</param>
        /// <param name="eventSetPropertyActionInfo">a separate class for set -property information</param>
        /// <param name="eventScriptActionInfo">a separate class for script information</param>
        public PanelEventTableEntry(string name, object eventData, EventInfoEventType eventType, EventInfoActionType actionType, EventAnimationActionInfo eventAnimationActionInfo, EventSetPropertyActionInfo eventSetPropertyActionInfo, EventScriptActionInfo eventScriptActionInfo)
        {
            ControlName = name;
            // Assigning through the setters means an undefined enum value throws ArgumentException
            // during construction.
            EventType = eventType;
            // The runtime type of EventData depends on the action type; it is stored unchecked.
            EventData = eventData;
            ActionType = actionType;
            EventAnimationActionInfo = eventAnimationActionInfo;
            EventSetPropertyActionInfo = eventSetPropertyActionInfo;
            EventScriptActionInfo = eventScriptActionInfo;
        }

        /// <summary>
        /// Accessor for the name of the control.
        /// </summary>
        public string ControlName { get; set; }

        /// <summary>
        /// Accessor for the data used to perform the action when the event is triggered.
        /// </summary>
        public object EventData
        {
            get { return _eventData; }
            set { _eventData = value; }
        }

        /// <summary>
        /// Accessor for the type of event triggered.
        /// </summary>
        public EventInfoEventType EventType
        {
            get { return _eventType; }
            set
            {
                // Catches integers cast to the enum that name no member, e.g.
                // (EventInfoEventType)42.
                if (!Enum.IsDefined(typeof(EventInfoEventType), value))
                    throw new ArgumentException("Bad value for enum EventInfoEventType");
                _eventType = value;
            }
        }

        /// <summary>
        /// Accessor for the type of action to take when the event is triggered.
        /// </summary>
        public EventInfoActionType ActionType
        {
            get { return _actionType; }
            set
            {
                if (!Enum.IsDefined(typeof(EventInfoActionType), value))
                    throw new ArgumentException("Bad value for enum EventInfoActionType");
                _actionType = value;
            }
        }

        /// <summary>
        /// Accessor for animation info data.
        /// </summary>
        public EventAnimationActionInfo EventAnimationActionInfo { get; set; }

        /// <summary>
        /// Accessor for Set-Property info data.
        /// </summary>
        public EventSetPropertyActionInfo EventSetPropertyActionInfo { get; set; }

        /// <summary>
        /// Accessor for script info data.
        /// </summary>
        public EventScriptActionInfo EventScriptActionInfo { get; set; }

    }

    /// <summary>
    /// Key used for uniquie identification of a trigger / event combination in the PanelEventTable
    /// </summary>
    public class PanelEventTableKey
    {
        private string _keyName;
        private EventInfoEventType _keyType;
        /// <summary>
        /// Constructor - sets the key to use for later lookup.
        /// </summary>
        /// <param name="name">the name of the control to trigger.</param>
        /// <param name="eventType">the name of the event that should do the triggering.</param>
        public PanelEventTableKey(string name, EventInfoEventType eventType)
        {
            // Assigning through the setter rejects an undefined event type at construction.
            KeyName = name;
            KeyType = eventType;
        }

        /// <summary>
        /// Accessor for the name of the control to use in the lookup.
        /// </summary>
        public string KeyName
        {
            get { return _keyName; }
            set         
            { 
                _keyName = value;
            }
        }

        /// <summary>
        /// Accessor for the name of the event to use in the lookup.
        /// </summary>
        public EventInfoEventType KeyType
        {
            get { return _keyType; }
            set
            {
                if (!Enum.IsDefined(typeof(EventInfoEventType), value))
                    throw new ArgumentException("Bad value for enum EventInfoEventType");
                _keyType = value;
            }
        }

        /// <summary>
        /// override GetHashCode so that it creates a unique hash.
        /// </summary>
        /// <returns>The hash of this Key - used in the PanelEventTable.</returns>
        public override int GetHashCode()
        {
            // Equal keys build the same string, so the hash agrees with Equals. Example: "Knob1"
            // with Click hashes "Knob1^Click^".
            string s = _keyName + "^" + _keyType.ToString() + "^";
            return s.GetHashCode();
        }

        /// <summary>
        /// Comparator - used to test a potential key against this existing one for equality.
        /// </summary>
        /// <param name="obj">The key to compare.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            PanelEventTableKey k = obj as PanelEventTableKey;
            // Names compare ordinally and case-sensitively, so "knob1" and "Knob1" are different
            // keys.
            return ((k != null) && (_keyName == k._keyName) && (_keyType == k._keyType));
        }

    }

}
