using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// The event information not specific to the action that takes place as a result of the event.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This may be used in the future")]
    public class EventInfo : INotifyPropertyChanged, IEquatable<EventInfo>
    {
        #region Constructors

        /// <summary>
        /// Create an EventInfo instance
        /// </summary>
        public EventInfo()
        {
            // All three action infos are created up front because the TopLevelCanvas and
            // ControlName setters write into them without null checks.
            this._eventAnimationActionInfo = new EventAnimationActionInfo();
            this._eventSetPropertyActionInfo = new EventSetPropertyActionInfo();
            this._eventScriptActionInfo = new EventScriptActionInfo();
        }

        /// <summary>
        /// Copy an EventInfo instance
        /// </summary>
        /// <param name="orig">The original instance</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "orig", Justification = "TODO")]
        public EventInfo(EventInfo orig)
        {
            // The action infos are copied first because the later TopLevelCanvas, ControlName and
            // PanelEventHelpers assignments forward into them.
            this._eventAnimationActionInfo = new EventAnimationActionInfo(orig.EventAnimationActionInfo);
            this._eventSetPropertyActionInfo = new EventSetPropertyActionInfo(orig.EventSetPropertyActionInfo);
            this._eventScriptActionInfo = new EventScriptActionInfo(orig.EventScriptActionInfo);
            // The set-property copy already holds this canvas, so its setter sees no change and
            // does not rebuild its control list.
            this.TopLevelCanvas = orig.TopLevelCanvas;
            this.ControlName = orig.ControlName;
            // This goes through NameValidator again, so copying throws ArgumentException if the
            // original's name does not pass it.
            this.EventName = orig.EventName;
            // EventData is not copied: the original and the copy share the same object.
            this.EventData = orig.EventData;
            // Changing EventType also rewrites PropertyChangedSelected, so the flag must be copied
            // after this line to keep the original's value.
            this.EventType = orig.EventType;
            this.PropertyChangedSelected = orig.PropertyChangedSelected;
            this.HiddenEvent = orig.HiddenEvent;
            // ControlName above is written into both the animation and set-property infos whatever
            // the action type, so this order does not matter for it.
            this.EventActionType = orig.EventActionType;
            // The helpers are pushed into all three action infos again, replacing the ones their
            // copy constructors took over.
            this.PanelEventHelpers = orig.PanelEventHelpers;
            this.IsButton = orig.IsButton;
            // A null list stays null. Otherwise the copy gets its own list, so adding or removing
            // names does not affect the original.
            if (null != orig.PropertyNameList)
            {
                this.PropertyNameList = new List<string>(orig.PropertyNameList);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Clone this Event
        /// </summary>
        /// <returns>The event</returns>
        public object Clone()
        {
            // The action infos and PropertyNameList are copied. The canvas, the helpers and
            // EventData are shared with this instance.
            return new EventInfo(this);
        }

        /// <summary>
        /// Test for equality with another object
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(EventInfo other)
        {
            if (null == other)
            {
                return false;
            }

            // ControlName, TopLevelCanvas, PanelEventHelpers and PropertyNameList are not compared
            // at this level.
            if (this.EventName != other.EventName)
            {
                return false;
            }

            // Both operands are typed object, so this compares references: two separately boxed
            // equal values count as different.
            if (this.EventData != other.EventData)
            {
                return false;
            }

            if (this.EventType != other.EventType)
            {
                return false;
            }

            if (this.HiddenEvent != other.HiddenEvent)
            {
                return false;
            }

            if (this.IsButton != other.IsButton)
            {
                return false;
            }

            if (this.PropertyChangedSelected != other.PropertyChangedSelected)
            {
                return false;
            }

            if (this.EventActionType != other.EventActionType)
            {
                return false;
            }

            // Only the action info for the selected action type is compared. The other two may
            // differ and the events still count as equal.
            if (EventInfoActionType.RunAnimation == this.EventActionType && !this._eventAnimationActionInfo.Equals(other._eventAnimationActionInfo))
            {
                return false;
            }

            // ControlName takes part in equality only here, inside the set-property comparison.
            if (EventInfoActionType.SetPropertyValue == this.EventActionType && !this._eventSetPropertyActionInfo.Equals(other._eventSetPropertyActionInfo))
            {
                return false;
            }

            if (EventInfoActionType.Script == EventActionType && !this._eventScriptActionInfo.Equals(other._eventScriptActionInfo))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Return event name in string format.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns null until EventName has been set.
            return this._eventName;
        }

        #endregion

        #region Properties

        /// <summary>
        ///  Eventhandlers.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
#pragma warning disable 67
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 67

        /// <summary>
        /// Helpers to deal with events and properties for specific panels
        /// </summary>
        public IPanelEventHelpers PanelEventHelpers
        {
            set
            {
                // The null checks cover action infos that were replaced with null through their
                // public setters.
                if (null != this._eventAnimationActionInfo)
                {
                    this._eventAnimationActionInfo.PanelEventHelpers = value;
                }
                
                if (null != this._eventSetPropertyActionInfo)
                {
                    this._eventSetPropertyActionInfo.PanelEventHelpers = value;
                }

                if (null != this._eventScriptActionInfo)
                {
                    this._eventScriptActionInfo.PanelEventHelpers = value;
                }
            }

            get
            {
                // Reads back from the animation info, which the setter keeps in step with the
                // other two.
                return this._eventAnimationActionInfo.PanelEventHelpers;
            }
        }

        /// <summary>
        /// The top of the tree of controls
        /// </summary>
        public Canvas TopLevelCanvas
        {
            set
            {
                // The set-property info rebuilds its control list and default control name when it
                // gets a different canvas.
                this._topLevelCanvas = value;
                this._eventAnimationActionInfo.TopLevelCanvas = value;
                this._eventSetPropertyActionInfo.TopLevelCanvas = value;
                this._eventScriptActionInfo.TopLevelCanvas = value;
            }

            get
            {
                return this._topLevelCanvas;
            }
        }

        /// <summary>
        ///  Gets or sets the name of the control the action applies to.
        /// </summary>
        public string ControlName
        {
            get
            {
                // The script action has no control, so Script, and any other type, give null.
                switch (this._eventActionType)
                {
                    case EventInfoActionType.RunAnimation:
                        return this._eventAnimationActionInfo.ControlName;
                    case EventInfoActionType.SetPropertyValue:
                        return this._eventSetPropertyActionInfo.ControlName;
                    default:
                        return null;
                }
            }

            set
            {
                // Both infos get the name regardless of EventActionType, so switching between
                // Animation and SetPropertyValue keeps it. A null name is ignored by the
                // set-property info.
                this._eventAnimationActionInfo.ControlName = value;
                this._eventSetPropertyActionInfo.ControlName = value;
            }
        }

        /// <summary>
        /// The EventAnimationActionInfo
        /// </summary>
        public EventAnimationActionInfo EventAnimationActionInfo
        {
            get
            {
                return this._eventAnimationActionInfo;
            }

            set
            {
                // A replacement info does not receive TopLevelCanvas or PanelEventHelpers from
                // here; the caller has to set them.
                this._eventAnimationActionInfo = value;
                this.NotifyPropertyChanged("EventAnimationActionInfo");
            }
        }

        /// <summary>
        /// The EventSetPropertyActionInfo
        /// </summary>
        public EventSetPropertyActionInfo EventSetPropertyActionInfo
        {
            get 
            {
                return this._eventSetPropertyActionInfo;
            }

            set
            {
                this._eventSetPropertyActionInfo = value;
                this.NotifyPropertyChanged("EventSetPropertyActionInfo");
            }
        }

        /// <summary>
        /// The EventScriptActionInfo
        /// </summary>
        public EventScriptActionInfo EventScriptActionInfo
        {
            get
            {
                return this._eventScriptActionInfo;
            }

            set
            {
                this._eventScriptActionInfo = value;
                this.NotifyPropertyChanged("EventScriptActionInfo");
            }
        }

        /// <summary>
        /// Get or set the event action type.
        /// </summary>
        public EventInfoActionType EventActionType
        {
            get
            {
                return this._eventActionType;
            }

            set
            {
                // The enum EventInfoActionType should be defined in order for the value to be valid.
                if (!Enum.IsDefined(typeof(EventInfoActionType), value))
                {
                    // Enum.IsDefined rejects integers cast to the enum that are not declared
                    // members.
                    throw new ArgumentException("Bad value for enum EventInfoActionType");
                }

                // Listeners are notified only on an actual change.
                if (this._eventActionType != value)
                {
                    this._eventActionType = value;
                    this.NotifyPropertyChanged("EventActionType");
                }
            }
        }

        /// <summary>
        /// Get or set the event name.
        /// </summary>
        public string EventName
        {
            get
            {
                return this._eventName;
            }

            set
            {
                // The name should be valid.
                if (!NameValidator.IsValidName(value))
                {
                    throw new System.ArgumentException("bad value for name");
                }

                if (this._eventName != value)
                {
                    this._eventName = value;
                    this.NotifyPropertyChanged("EventName");
                }
            }
        }

        /// <summary>
        /// Gets or Sets additional required data for the event type
        /// </summary>
        public object EventData
        {
            get
            {
                return this._eventData;
            }

            set
            {
                this._eventData = value;
                this.NotifyPropertyChanged("EventData");
            }
        }

        /// <summary>
        /// Get or set the event type.
        /// </summary>
        public EventInfoEventType EventType
        {
            get
            {
                return this._eventType;
            }

            set
            {
                // The enum EventInfoEventType should be defined in order for the value to be valid.
                if (!Enum.IsDefined(typeof(EventInfoEventType), value))
                {
                    throw new ArgumentException("Bad value for enum EventInfoEventType");
                }

                if (this._eventType != value)
                {
                    this._eventType = value;
                    this.NotifyPropertyChanged("EventType");
                    // PropertyChangedSelected is true exactly when the new type is
                    // PropertyChanged. It is recomputed only when the type changes, so a value set
                    // directly lasts until the next change.
                    this.PropertyChangedSelected = EventInfoEventType.PropertyChanged == this._eventType;
                }
            }
        }

        /// <summary>
        /// These strings must match ConvertEventStringToEventType so the values round-trip.
        /// Non-button controls get the left-button events but not Click.
        /// </summary>
        private static string[] _notButtonEventInfoEventTypeStrings = new string[] { "MouseLeftButtonDown",
                                                                                     "MouseLeftButtonUp",
                                                                                     "MouseEnter", 
                                                                                     "MouseLeave", 
                                                                                     "MouseMove", 
                                                                                     "Loaded" ,
                                                                                     "PropertyChanged",
                                                                                     "VIStopped"};

        /// <summary>
        /// Buttons get Click instead of MouseLeftButtonDown and MouseLeftButtonUp.
        /// </summary>
        private static string[] _buttonEventInfoEventTypeStrings = new string[] { "MouseEnter",
                                                                                  "MouseLeave", 
                                                                                  "MouseMove", 
                                                                                  "Click",
                                                                                  "Loaded" ,
                                                                                  "PropertyChanged",
                                                                                  "VIStopped" };

        /// <summary>
        /// Return the eventType in string format.
        /// </summary>
        /// <param name="eventType"></param>
        /// <returns></returns>
        public static string ConvertEventTypeToString(EventInfoEventType eventType)
        {
            // NoEvent and any undeclared value give "NoEvent". That string maps back to NoEvent
            // through the fallback in ConvertEventStringToEventType.
            switch (eventType)
            {
                case EventInfoEventType.MouseLeftButtonDown:
                    {
                        return "MouseLeftButtonDown";
                    }

                case EventInfoEventType.MouseLeftButtonUp:
                    {
                        return "MouseLeftButtonUp";
                    }

                case EventInfoEventType.MouseEnter:
                    {
                        return "MouseEnter";
                    } 

                case EventInfoEventType.MouseLeave:
                    {
                        return "MouseLeave";
                    }

                case EventInfoEventType.MouseMove:
                    {
                        return "MouseMove";
                    }

                case EventInfoEventType.Click:
                    {
                        return "Click";
                    }

                case EventInfoEventType.Loaded:
                    {
                        return "Loaded";
                    }

                case EventInfoEventType.PropertyChanged:
                    {
                        return "PropertyChanged";
                    }

                case EventInfoEventType.VIStopped:
                    {
                        return "VIStopped";
                    }

                case EventInfoEventType.LVEvent:
                    {
                        return "LVEvent";
                    }

                default:
                    {
                        return "NoEvent";
                    }
            }
        }

        /// <summary>
        /// Gets or sets the event type in string format.
        /// </summary>
        public string EventTypeString
        {
            get
            {
                return ConvertEventTypeToString(this.EventType);
            }
            set
            {
                // An unrecognized string becomes NoEvent rather than throwing. "EventTypeString"
                // is raised even when the type did not change.
                this.EventType = ConvertEventStringToEventType(value);
                this.NotifyPropertyChanged("EventTypeString");
            }
        }

        /// <summary>
        /// Get the list of possible event name strings.
        /// </summary>
        public IEnumerable<String> EventTypeStrings
        {
            get
            {
                // The choice follows IsButton, which FilterEventList sets. IsButton raises no
                // change notification, so a bound list is not refreshed when it changes.
                if (this._isButton)
                {
                    return _buttonEventInfoEventTypeStrings;
                }
                else
                {
                    return _notButtonEventInfoEventTypeStrings;
                }
            }
        }

        /// <summary>
        /// Returns true if the event object should not be displayed in the form.
        /// </summary>
        public bool HiddenEvent
        {
            get
            {
                return this._hiddenEvent;
            }

            set
            {
                this._hiddenEvent = value;
            }
        }

        /// <summary>
        /// Returns the list of property names if they are known. We will later use them to set the values of relevent editors.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<string> PropertyNameList
        {
            get
            {
                return this._propertyNameList;
            }
            set
            {
                this._propertyNameList = value;
                this.NotifyPropertyChanged("PropertyNameList");
            }
        }

        /// <summary>
        /// Gets or sets whether the property changed event is selected.
        /// </summary>
        public bool PropertyChangedSelected
        {
            get
            {
                return this._propertyChangedSelected;
            }

            set
            {
                this._propertyChangedSelected = value;
                this.NotifyPropertyChanged("PropertyChangedSelected");
            }
        }

        /// <summary>
        /// If true this event is for a button
        /// </summary>
        public bool IsButton
        {
            get
            {
                return this._isButton;
            }

            set
            {
                this._isButton = value;
            }
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Return the proper eventType based on the given event name string.
        /// </summary>
        /// <param name="eventName"></param>
        /// <returns></returns>
        public static EventInfoEventType ConvertEventStringToEventType(string eventName)
        {
            // The comparison ignores case, so "click" gives Click. Null or an unknown name matches
            // nothing and falls through to NoEvent.
            if (0 == string.Compare(eventName, "MouseLeftButtonDown", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.MouseLeftButtonDown;
            }

            if (0 == string.Compare(eventName, "MouseLeftButtonUp", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.MouseLeftButtonUp;
            }

            if (0 == string.Compare(eventName, "MouseEnter", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.MouseEnter;
            } 
                
            if (0 == string.Compare(eventName, "MouseLeave", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.MouseLeave;
            }

            if (0 == string.Compare(eventName, "MouseMove", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.MouseMove;
            }

            if (0 == string.Compare(eventName, "Click", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.Click;
            }

            if (0 == string.Compare(eventName, "Loaded", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.Loaded;
            }

            if (0 == string.Compare(eventName, "PropertyChanged", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.PropertyChanged;
            }

            if (0 == string.Compare(eventName, "VIStopped", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.VIStopped;
            }

            if (0 == string.Compare(eventName, "LVEvent", StringComparison.OrdinalIgnoreCase))
            {
                return EventInfoEventType.LVEvent;
            }

            return EventInfoEventType.NoEvent;
        }

        /// <summary>
        /// Limit event list to a subclass of the give type
        /// </summary>
        /// <param name="t"></param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        public void FilterEventList(Type t)
        {
            // IsSubclassOf is false for ButtonBase itself, so only types derived from it get the
            // button event list. A null type throws.
            this.IsButton = t.IsSubclassOf(typeof(ButtonBase));
        }
        #endregion

        #region Private helper methods

        /// <summary>
        /// Helper to notify that a property was changed.
        /// </summary>
        /// <param name="propname"></param>
        private void NotifyPropertyChanged(string propname)
        {
            // Without subscribers this does nothing.
            if (null != this.PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propname));
            }
        }

        #endregion

        #region Private attributes

        /// <summary>
        /// The canvase that holds a control that is included in the event mechanism
        /// </summary>
        private Canvas _topLevelCanvas;

        /// <summary>
        /// Event name.
        /// </summary>
        private string _eventName;

        /// <summary>
        /// Data corresponding to edit able part of the event, for example the value for the PropertyChanged event.
        /// </summary>
        private object _eventData;

        /// <summary>
        /// Event type. Default is none.
        /// </summary>
        private EventInfoEventType _eventType;

        /// <summary>
        /// Event action type.
        /// </summary>
        private EventInfoActionType _eventActionType;

        /// <summary>
        /// Reference to animation action info corresponding to this event.
        /// </summary>
        private EventAnimationActionInfo _eventAnimationActionInfo;

        /// <summary>
        /// Reference to set property action info corresponding to this event.
        /// </summary>
        private EventSetPropertyActionInfo _eventSetPropertyActionInfo;

        /// <summary>
        /// Reference to script action info corresponding to this event.
        /// </summary>
        private EventScriptActionInfo _eventScriptActionInfo;

        /// <summary>
        /// Information part of event to be hidden or not.
        /// </summary>
        private bool _hiddenEvent;

        /// <summary>
        /// List of property names.
        /// </summary>
        private List<string> _propertyNameList;

        /// <summary>
        /// Flag to determine whether property changed event is selected or not.
        /// </summary>
        private bool _propertyChangedSelected;

        /// <summary>
        /// If true this event info instance is associated with a button.
        /// </summary>
        private bool _isButton = false;

        #endregion
    }

    /// <summary>
    /// This property can be set on a class to cause its instances to be given context menu items for creating new event actions
    /// </summary>
    public sealed class EventProperties
    {
        /// <summary>
        /// The private constructor leaves only the static attached-property members usable.
        /// </summary>
        private EventProperties()
        {
        }

        /// <summary>Gets the Events property. This dependency property 
        /// indicates the set of events that the instance will provoke actions for.</summary>
        public static readonly DependencyProperty EventsProperty =
            DependencyProperty.RegisterAttached("Events", typeof(EventContainer), typeof(EventProperties), null);

        /// <summary>Gets the value of the Events property. This method is called
        /// by the WPF framework to get the identifier values for this property.</summary>
        /// <param name="obj">Dependency object from which to get the property value.</param>
        /// <returns>Returns value of the Events property.</returns>
        public static EventContainer GetEvents(DependencyObject obj)
        {
            // Returns null when the property was never set on obj, since it is registered without
            // a default value.
            return (EventContainer)obj.GetValue(EventsProperty);
        }
        /// <summary>Sets the value of the Events attached property. This method is called
        /// by the WPF framework to set the identifier values for this property.</summary>
        /// <param name="obj">Dependency object on which to set the property value.</param>
        /// <param name="value">New value of the Events property.</param>
        public static void SetEvents(DependencyObject obj, object value)
        {
            obj.SetValue(EventsProperty, value);
        }

    }
}
