using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a property item for an event property node, encapsulating attributes for the underlying
    /// property, visibility, creating a terminal proto. Also, includes convenience methods for showing and hiding
    /// property items and moving the underlying terminal in the event's terminal order.
    /// </summary>
    public class EventPropertyItem
    {
        private readonly EventPropertyNodeViewModel _eventPropertyNodeViewModel;
        private PropertyItem _property;

        /// <summary>Construct a new EventPropertyItem.</summary>
        /// <param name="property">Property to construct new instance with.</param>
        /// <param name="eventPropertyNodeViewModel">Parent EventPropertyNodeViewModel instance.</param>
        public EventPropertyItem(
            PropertyItem property,
            EventPropertyNodeViewModel eventPropertyNodeViewModel)
        {
            _property = property;
            _eventPropertyNodeViewModel = eventPropertyNodeViewModel;
        }

        /// <summary>Gets the underlying property item.</summary>
        public PropertyItem Property =>_property;

        /// <summary>Gets the path to the property item.</summary>
        public string PropertyPath => _property.Path.ToString();

        /// <summary>Gets the DataType of the underlying property.</summary>
        public ValriTor DataType => Terminal != null ? Terminal.DataType : _property.GetMember(_eventPropertyNodeViewModel.Model.OwnerDeclaringType);

        /// <summary>Gets the command for creating a terminal proto for the property item.</summary>
        public ICommandEx DataTypeCommand
        {
            get
            {
                // When no terminal is shown for this property, a fresh unattached terminal is
                // built only to render the data type image; it is never added to the node.
                PropertyItemTerminal terminalObject = Terminal;
                if (terminalObject == null)
                {
                    terminalObject = EventPropertyItemTerminal.Create(ElementCreateInfo.ForNew);
                    terminalObject.DataType = DataType;
                }
                return new TerminalImageCommand
                {
                    Terminal = (WireableTerminal) terminalObject
                };
            }
        }

        /// <summary>Gets the tooltip for this item.</summary>
        public string ToolTip
        {
            get
            {
                if (IsMinimumVisibleItems)
                {
                    return LocalizedStrings.CaseEventData_CannotChangeVisibilityMinimum;
                }
                if (IsConnected)
                {
                    return LocalizedStrings.CaseEventData_CannotChangeVisibilityConnected;
                }
                return LocalizedStrings.CaseEventData_CanChangeVisibility;
            }
        }

        /// <summary>Gets or sets a value indicating whether this instance is visible.</summary>
        public bool Visible
        {
            // Visibility is derived from whether a terminal on the node currently carries this
            // property's path, so there is no separate flag to keep in sync.
            get => Terminal != null;
            set
            {
                // Setting the current value does nothing, so no empty transaction is opened.
                if (Visible == value)
                {
                    return;
                }
                
                if (value)
                {
                    Show();
                }
                else
                {
                    Hide();
                }
            }
        }

        /// <summary>Gets a value indicating whether the visibility of this property is able to be modified.</summary>
        public bool CanChangeVisibility => !(IsConnected || IsMinimumVisibleItems);

        /// <summary>Gets a value indicating whether this instance is connected.</summary>
        public bool IsConnected => Visible && Terminal.Connected;

        /// <summary>Gets a value indicating whether this instance is one of the minimum visible property items.</summary>
        public bool IsMinimumVisibleItems
        {
            get
            {
                if(!Visible)
                {
                    return false;
                }
                var model = _eventPropertyNodeViewModel.Model;
                // True when the node already shows only its minimum number of terminals; hiding
                // one more would go below that count.
                return model.PropertyItemTerminalsInSourceModelOrder.Count() == model.MinimumVerticalChunkCount;
            }
        }

        /// <summary>Gets the property item terminal.</summary>
        public PropertyItemTerminal Terminal
        {
            get
            {
                // Terminals are matched by property path string, so two items with the same path
                // would resolve to the same terminal.
                return _eventPropertyNodeViewModel.Model.PropertyItemTerminalsInSourceModelOrder
                            .FirstOrDefault(t => t.Property.OrInvalidProperty().Path.ToString().Equals(PropertyPath));
            }
        }

        /// <summary>
        /// Move the underlying property and terminal to the provided index in the node's terminal order
        /// </summary>
        /// <param name="index">Index in terminal order to move terminal to</param>
        public void MoveTo(int index)
        {
            _eventPropertyNodeViewModel.MoveItemToIndex(this, index);
        }

        private void Show()
        {
            EventPropertyNode eventPropertyNode = _eventPropertyNodeViewModel.Model;
            using (IActiveTransaction activeTransaction = eventPropertyNode.TransactionManager.BeginTransaction("show/hide terminal"))
            {
                // Snapshot of the paths visible before the chunk count grows, used to find the one
                // terminal added by the increase.
                var visibleItems = new HashSet<string>(_eventPropertyNodeViewModel.EventPropertyItems.Where(item => item.Visible).Select(item => item.PropertyPath));
                // Raising the chunk count by one adds a new terminal whose property is not in the
                // snapshot; that terminal is then given this item's property.
                eventPropertyNode.SetVerticalChunkCount(eventPropertyNode.VerticalChunkCount + 1);
                // First throws if no newly visible terminal is found, which would abort the
                // transaction without committing.
                _eventPropertyNodeViewModel.EventPropertyItems.First(item => item.Visible && !visibleItems.Contains(item.PropertyPath)).Terminal.Property = Property;

                // Hotspots are reassigned in view model item order so visible terminals keep the
                // item ordering rather than the order they were added.
                var hotspots = eventPropertyNode.PropertyItemTerminalsInSemanticOrder.Select(terminal => terminal.Hotspot).ToList();
                foreach (var pair in EnumerableHelper.Zip(_eventPropertyNodeViewModel.EventPropertyItems.Where(item => item.Visible)
                                                                .Select(item => item.Terminal), hotspots))
                {
                    pair.Key.Hotspot = pair.Value;
                }
                activeTransaction.Commit();
            }
        }

        private void Hide()
        {
            EventPropertyNode eventPropertyNode = _eventPropertyNodeViewModel.Model;
            using (IActiveTransaction activeTransaction = eventPropertyNode.TransactionManager.BeginTransaction("show/hide terminal"))
            {
                // The terminal is first moved to the end of the semantic order so that reducing
                // the chunk count removes this terminal and not another.
                eventPropertyNode.MoveTerminal(Terminal, eventPropertyNode.PropertyItemTerminalsInSemanticOrder.Count());

                SMPoint toSwap = eventPropertyNode.PropertyItemTerminalsInSemanticOrder.Last().Hotspot;
                // Hotspots rotate down from this terminal onward: each takes the next one's
                // position and the last takes this one's, so the remaining terminals keep a
                // gapless layout.
                foreach (PropertyItemTerminal terminal in eventPropertyNode.PropertyItemTerminalsInSemanticOrder.SkipTo(Terminal))
                {
                    var temp = terminal.Hotspot;
                    terminal.Hotspot = toSwap;
                    toSwap = temp;
                }
                // Shrinking the chunk count drops the last terminal, which is this one after the
                // move above.
                eventPropertyNode.SetVerticalChunkCount(eventPropertyNode.VerticalChunkCount - 1);
                activeTransaction.Commit();
            }
        }
    }
}
