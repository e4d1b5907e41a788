/*
 * Lists the events held in an EventContainer and lets the user add, edit and delete them for the
 * element currently selected in the designer. Each change copies the current list, alters the copy
 * and wraps it in a new EventContainer assigned to EventProperties. The property callback then
 * rebinds the list display, and UpdateModel writes the same list into that element's design model.
 * Add and Edit open an EventPropertyDialog modally. Its close callback either commits the dialog's
 * EventInfo or, for an add, removes the entry that was appended before the dialog opened. IsMixed
 * switches between showing the Add button and a mixed-values message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.Core.Platform;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.VI.Design
{
    public partial class EventPropertiesPropertyEditorUI : UserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public EventPropertiesPropertyEditorUI()
        {
            // InitializeComponent creates the named parts _addButton, _mixedMessage and
            // _propertyListing that the other methods use, so it must run before any property
            // callback touches them.
            InitializeComponent();
        }

        /// <summary>
        /// Identifies the IsMixed dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMixedProperty = DependencyProperty.Register(
            "IsMixed",
            typeof(bool),
            typeof(EventPropertiesPropertyEditorUI),
            new PropertyMetadata(false, OnIsMixedChanged));

        /// <summary>
        /// Gets or sets a value that indicates whether the EventProperties is mixed.
        /// </summary>
        public bool IsMixed
        {
            get
            {
                return (bool)GetValue(IsMixedProperty);
            }
            set
            {
                SetValue(IsMixedProperty, value);
            }
        }

        /// <summary>
        /// Static method to deal with changes to IsMixed property. Simply forwards call
        /// to instance method.
        /// </summary>
        public static void OnIsMixedChanged(
            object sender,
            DependencyPropertyChangedEventArgs args)
        {
            // The property system passes the object whose value changed, and the registration is
            // on this control type, so the cast holds for callbacks raised through
            // IsMixedProperty.
            EventPropertiesPropertyEditorUI control = (EventPropertiesPropertyEditorUI)sender;
            control.IsMixedChanged();
        }

        /// <summary>
        /// Method to update the UI when IsMixed changes.
        /// </summary>
        public void IsMixedChanged()
        {
            // Exactly one of the Add button and the mixed message is visible at any time, so no
            // event can be added while the value is mixed.
            if (IsMixed)
            {
                _addButton.Visibility = Visibility.Collapsed;
                _mixedMessage.Visibility = Visibility.Visible;
            }
            else
            {
                _addButton.Visibility = Visibility.Visible;
                _mixedMessage.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Identifies the EventProperties dependency property.
        /// </summary>
        public static readonly DependencyProperty EventPropertiesProperty = DependencyProperty.Register(
            "EventProperties",
            typeof(EventContainer),
            typeof(EventPropertiesPropertyEditorUI),
            new PropertyMetadata((sender, e) =>
                {
                    // Each edit below assigns a newly created EventContainer, so the displayed
                    // list is rebound with the edited copy after every change.
                    EventPropertiesPropertyEditorUI editor = (EventPropertiesPropertyEditorUI)sender;
                    editor.OnEventPropertiesChanged();
                }));

        /// <summary>
        /// Gets or sets a value that is event info that represents all the events supported.
        /// </summary>
        public EventContainer EventProperties
        {
            get
            {
                return (EventContainer)GetValue(EventPropertiesProperty);
            }
            set
            {
                SetValue(EventPropertiesProperty, value);
            }
        }

        private void OnEventPropertiesChanged()
        {
            // A null container clears the list instead of leaving the previous element's events on
            // screen.
            if (EventProperties != null)
            {
                // ItemsSource is the container's own Events list, not a copy; the editing methods
                // in this class leave it untouched and work on lists built by
                // CreateCollectionForEditing.
                _propertyListing.ItemsSource = EventProperties.Events;
            }
            else
            {
                _propertyListing.ItemsSource = null;
            }
        }

        // update when OK clicked
        internal void HandleOK(EventInfo newInfo, EventInfo info)
        {
            // The entry is matched by the EventName of the original info, and only the first match
            // is replaced. For example, with Event1 and Event2 and info named Event2, index 1
            // becomes newInfo. If nothing matches, the list is unchanged but is still reassigned
            // and written to the model.
            List<EventInfo> collection = CreateCollectionForEditing();
            for (int i = 0; i < collection.Count; i++)
            {
                if (collection[i].EventName == info.EventName)
                {
                    collection[i] = newInfo;
                    break;
                }
            }

            EventContainer container = new EventContainer();
            container.Events = collection;

            // Assigning the container refreshes the display; UpdateModel then persists the same
            // list to the design model.
            EventProperties = container;
            UpdateModel(collection);
        }

        // Method that will be called back on close
        internal void CloseHandler(BaseWindow who, object userState)
        {
            EventPropertyDialog eventPropertyDialog = (EventPropertyDialog)who;
            EventInfo info = (EventInfo)userState;
            // Commits only when the dialog closed with OK and its EventInfo is not Equal to the
            // one passed in as userState; Cancel or an equal result leaves the list and the model
            // as they were.
            if (eventPropertyDialog.DialogOK && !eventPropertyDialog.GetNewEventInfo().Equals(info))
            {
                HandleOK(eventPropertyDialog.GetNewEventInfo(), info);
            }
        }

        // Method that will be called back on Add's close
        internal void AddCloseHandler(BaseWindow who, object userState)
        {
            EventPropertyDialog eventPropertyDialog = (EventPropertyDialog)who;
            EventInfo info = (EventInfo)userState;
            // Uses the same commit test as CloseHandler. Otherwise the entry that HandleAddClick
            // appended before opening the dialog is removed by name, and the shorter list is
            // assigned and persisted.
            if (eventPropertyDialog.DialogOK && !eventPropertyDialog.GetNewEventInfo().Equals(info))
            {
                HandleOK(eventPropertyDialog.GetNewEventInfo(), info);
            }
            else
            {
                List<EventInfo> collection = CreateCollectionForEditing();
                RemoveEventInfo(collection, info);

                EventContainer container = new EventContainer();
                container.Events = collection;

                EventProperties = container;
                UpdateModel(collection);
            }
        }

        // delete when the user hits cancel
        private static void RemoveEventInfo(IList<EventInfo> collection, EventInfo info)
        {
            // The index is counted during the scan and the removal is done after the loop, because
            // removing from a List while enumerating it with foreach throws. Only the first entry
            // with a matching name is removed, and no match leaves the list unchanged.
            int index = 0;
            bool found = false;
            foreach (EventInfo eventInfo in collection)
            {
                if (eventInfo.EventName == info.EventName)
                {
                    found = true;
                    break;
                }

                index++;
            }

            if (found)
            {
                collection.RemoveAt(index);
            }
        }

        private void OnAddClick(object sender, RoutedEventArgs e)
        {
            // The dialog returned by HandleAddClick is not needed by the click handler.
            HandleAddClick(false);
        }

        internal EventPropertyDialog HandleAddClick(bool isTest)
        {
            // find unique name
            int count = 1;
            EventPropertyDialog eventPropertyDialog = null;
            string candidateName = "Event";
            // Tries Event1, Event2 and so on, rescanning the whole list for each candidate until a
            // name is unused. With Event1 and Event2 present, count goes 1, 2, 3 and the name is
            // Event3; with only Event2 present it stays Event1. An empty or null container keeps
            // Event1.
            if (EventProperties != null && EventProperties.Events.Count > 0)
            {
                bool duplicate = true;
                while (duplicate)
                {
                    duplicate = false;
                    for (int i = 0; i < EventProperties.Events.Count; i++)
                    {
                        if (EventProperties.Events[i].EventName == candidateName + count)
                        {
                            duplicate = true;
                            break;
                        }
                    }

                    if (duplicate)
                    {
                        count++;
                    }
                }
            }

            // If nothing is selected, no event is added and null is returned.
            FrameworkElement referencedElement = GetReferencedElement();
            if (referencedElement != null)
            {
                List<EventInfo> collection = CreateCollectionForEditing();
                EventInfo eventInfo = new EventInfo();
                // Restricts the event choices to those that fit the selected element's type.
                eventInfo.FilterEventList(referencedElement.GetType());
                eventInfo.EventType = EventInfoEventType.LVEvent;
                eventInfo.EventActionType = EventInfoActionType.RunAnimation;
                eventInfo.PanelEventHelpers = new PanelEventHelpers();
                eventInfo.EventName = candidateName + count;
                // The new entry is added and persisted before the dialog opens, so it shows in the
                // list at once; AddCloseHandler removes it again if it is not committed.
                collection.Add(eventInfo);

                EventContainer container = new EventContainer();
                container.Events = collection;

                EventProperties = container;
                UpdateModel(collection);
                eventPropertyDialog = new EventPropertyDialog(eventInfo, GetReferencedElement());
                // eventInfo is passed as userState so that AddCloseHandler can compare against it
                // and find it by name.
                eventPropertyDialog.ShowModal(this, AddCloseHandler, eventInfo);
            }

            return eventPropertyDialog;
        }

        internal void UpdateModel(List<EventInfo> newCollection)
        {
            // The model of the current selection is updated; with no selection, nothing is
            // persisted.
            FrameworkElement visualRootObject = GetReferencedElement();
            if (visualRootObject != null)
            {
                // A fresh list model element is filled with one model node per EventInfo, in list
                // order, so the whole events list in the model is replaced rather than patched.
                var node = DesignerNodeHelpers.GetModelForVisual(visualRootObject) as XamlElement;
                var list = node.Host.GetExportedValue<XamlElementFactory>().FromType(typeof(List<EventInfo>)) as ListModelElement;
                foreach (EventInfo eventInfo in newCollection)
                {
                    var eventInfoModel = CreateModelForEventInfo(eventInfo, node.Host);
                    list.Add(eventInfoModel);
                }
                {
                    // The Events value is set on the node's events reference property inside one
                    // transaction named "Update events", and the change takes effect when Commit
                    // is called.
                    XamlElement p = node.GetReferenceProperty(EventPropertiesWrapper.EventsIdentifier);
                    using (var t = node.TransactionManager.BeginTransaction("Update events"))
                    {
                        p.SetValueProperty(new PropertyIdentifier("Events"), list);
                        t.Commit();
                    }
                }
            }
        }

        private FrameworkElement GetReferencedElement()
        {
            FrameworkElement referencedElement = null;
            // The referenced element is the view of the first item in the shell's active
            // selection; FirstOrDefault yields null when nothing is selected.
            DocumentEditSite editSite = DocumentEditSite.GetEditSite(this);
            IUserInterface ui = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();

            IEnumerable<FrameworkElement> selectItem = from item in ui.ActiveSelection select item.View;
            referencedElement = selectItem.FirstOrDefault();

            // check if this is a panel. If it is get the child out of it
            if (referencedElement is Grid)
            {
                var grid = referencedElement as Grid;
                if (grid.Children.Count == 1)
                {
                    referencedElement = (FrameworkElement)(grid.Children[0]);
                }
            }

            return referencedElement;
        }

        private void OnEditClick(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = (FrameworkElement)sender;
            // Each row's button inherits the EventInfo of that row as its DataContext, because the
            // list is bound to Events.
            EventInfo info = (EventInfo)element.DataContext;
            HandleEditClick(info);
        }

        internal void HandleEditClick(EventInfo info)
        {
            FrameworkElement referencedElement = GetReferencedElement();
            // The event filter is refreshed for the current selection's type before the dialog
            // opens.
            info.FilterEventList(referencedElement.GetType());
            EventPropertyDialog eventPropertyDialog = new EventPropertyDialog(info, referencedElement);
            // info is passed as userState so CloseHandler can compare against it and locate the
            // entry by name.
            eventPropertyDialog.ShowModal(this, CloseHandler, info);
        }

        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = (FrameworkElement)sender;
            EventInfo info = (EventInfo)element.DataContext;
            HandleDeleteClick(info);
        }

        internal void HandleDeleteClick(EventInfo info)
        {
            List<EventInfo> collection = CreateCollectionForEditing();
            // List.Remove drops the first entry that Equals info, unlike RemoveEventInfo, which
            // matches by name; if nothing is equal, the unchanged list is still reassigned and
            // persisted.
            collection.Remove(info);

            EventContainer container = new EventContainer();
            container.Events = collection;

            EventProperties = container;
            UpdateModel(collection);
        }

        private List<EventInfo> CreateCollectionForEditing()
        {
            // A shallow copy: the new list holds the same EventInfo objects, so only list
            // membership is isolated from the bound list, not the items themselves.
            var collection = new List<EventInfo>();
            if (EventProperties != null)
            {
                foreach (EventInfo eventInfo in EventProperties.Events)
                {
                    collection.Add(eventInfo);
                }
            }

            return collection;
        }

        private XamlElement CreateModelForEventInfo(EventInfo info, ICompositionHost host)
        {
            // Builds a model node that mirrors the EventInfo. Name, type, action type and hidden
            // flag are always written, while EventData and each nested action info are written
            // only when present.
            var f = host.GetExportedValue<XamlElementFactory>();
            XamlElement node = f.FromType(typeof(EventInfo));
            node.SetValueProperty(new PropertyIdentifier("EventName"), info.EventName);
            if (info.EventData != null)
            {
                node.SetValueProperty(new PropertyIdentifier("EventData"), info.EventData);
            }
            node.SetValueProperty(new PropertyIdentifier("EventType"), info.EventType);
            node.SetValueProperty(new PropertyIdentifier("EventActionType"), info.EventActionType);
            node.SetValueProperty(new PropertyIdentifier("HiddenEvent"), info.HiddenEvent);
            // Each non-null action info gets its own child node; optional string fields such as
            // AnimationName are skipped when null or empty.
            if (info.EventAnimationActionInfo != null)
            {
                XamlElement animNode = f.FromType(typeof(EventAnimationActionInfo));
                animNode.SetValueProperty(new PropertyIdentifier("ControlName"), info.EventAnimationActionInfo.ControlName);
                if (!String.IsNullOrEmpty(info.EventAnimationActionInfo.AnimationName))
                {
                    animNode.SetValueProperty(new PropertyIdentifier("AnimationName"), info.EventAnimationActionInfo.AnimationName);
                }
                animNode.SetValueProperty(new PropertyIdentifier("AnimOp"), info.EventAnimationActionInfo.AnimOp);
                node.SetValueProperty(new PropertyIdentifier("EventAnimationActionInfo"), animNode);
            }
            if (info.EventSetPropertyActionInfo != null)
            {
                XamlElement setPropNode = f.FromType(typeof(EventSetPropertyActionInfo));
                setPropNode.SetValueProperty(new PropertyIdentifier("ControlName"), info.EventSetPropertyActionInfo.ControlName);
                setPropNode.SetValueProperty(new PropertyIdentifier("PropertyName"), info.EventSetPropertyActionInfo.PropertyName);
                setPropNode.SetValueProperty(new PropertyIdentifier("PropertyValueBehavior"), info.EventSetPropertyActionInfo.PropertyValueBehavior);
                if (!String.IsNullOrEmpty(info.EventSetPropertyActionInfo.PropertyValue))
                {
                    setPropNode.SetValueProperty(new PropertyIdentifier("PropertyValue"), info.EventSetPropertyActionInfo.PropertyValue);
                }
                node.SetValueProperty(new PropertyIdentifier("EventSetPropertyActionInfo"), setPropNode);
            }
            if (info.EventScriptActionInfo != null)
            {
                XamlElement scriptNode = f.FromType(typeof(EventScriptActionInfo));
                if (!String.IsNullOrEmpty(info.EventScriptActionInfo.Script))
                {
                    scriptNode.SetValueProperty(new PropertyIdentifier("Script"), info.EventScriptActionInfo.Script);
                }
                node.SetValueProperty(new PropertyIdentifier("EventScriptActionInfo"), scriptNode);
            }

            return node;
        }
    }
}
