using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using LocalizedStrings = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a selectable property value inside an event structure.
    /// Also acts as view model for an event data item list box item.
    /// </summary>
    public class EventPropertyItem
    {
        private readonly EventPropertyNodeViewModel _eventPropertyNodeViewModel;
        private PropertyItem _property;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventPropertyItem"/> class.
        /// </summary>
        /// <param name="property">The property to represent.</param>
        /// <param name="eventPropertyNodeViewModel">The event data node view model.</param>
        public EventPropertyItem(PropertyItem property, EventPropertyNodeViewModel eventPropertyNodeViewModel)
        {
            _property = property;
            _eventPropertyNodeViewModel = eventPropertyNodeViewModel;
        }

        /// <summary>
        /// Gets the value of the property item.
        /// </summary>
        public PropertyItem Property => _property;

        /// <summary>
        /// Gets the path of the property item.
        /// </summary>
        public string PropertyPath => _property.Path.ToString();

        /// <summary>
        /// Gets the datatype of the <see cref="Terminal"/> associated with this property item.
        /// </summary>
        public ValriTor DataType => Terminal is null
                                            ? _property.GetMember(_eventPropertyNodeViewModel.Model.OwnerDeclaringType)
                                            : Terminal.DataType;

        /// <summary>
        /// Gets the command to change the <see cref="DataType"/>.
        /// </summary>
        public ICommandEx DataTypeCommand
        {
            get
            {
                var term = Terminal;

                //Create a new guid so the type can be showed in the dialog even when the terminal does not exist
                //anymore. For example: after a item is hide and the type is updated, then the user opens the type
                //chooser again even if it does not exist anymore we should be able to create a terminal with this
                //hidden type.
                if (term == null)
                {
                    term = EventPropertyItemTerminal.Create(ElementCreateInfo.ForNew);
                    term.DataType = DataType;
                }

                return new TerminalImageCommand { Terminal = (WireableTerminal)term };
            }
        }

        /// <summary>
        /// gets the Tooltip text based on whether the visibility can be changed
        /// </summary>
        public string ToolTip
        {
            get
            {
                // A minimum-count message takes precedence over the connected message.
                if (!IsMinimumVisibleItems)
                {
                    if (!IsConnected)
                    {
                        return LocalizedStrings.CaseEventData_CanChangeVisibility;
                    }
                    else
                    {
                        return LocalizedStrings.CaseEventData_CannotChangeVisibilityConnected;
                    }
                }
                else
                {
                    return LocalizedStrings.CaseEventData_CannotChangeVisibilityMinimum;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the property paths is shown or not.
        /// </summary>
        public bool Visible
        {
            get
            {
                // An item is visible exactly when the node has a terminal bound to its path.
                return Terminal != null;
            }

            set
            {
                if (Visible != value)
                {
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
        }

        /// <summary>
        /// Gets a value indicating whether to allow changing the visibility of a termianl.
        /// </summary>
        public bool CanChangeVisibility => !IsConnected && !IsMinimumVisibleItems;
        
        /// <summary>
        /// Gets a value indicating whether the corresponding terminal for this property is connected or not.
        /// </summary>
        public bool IsConnected => Visible && Terminal.Connected;

        /// <summary>
        /// Gets a value indicating whether the corresponding terminal for this property is min. or not.
        /// </summary>
        public bool IsMinimumVisibleItems
        {
            get
            {
                if (!Visible)
                {
                    return false;
                }

                EventPropertyNode propAccessor = _eventPropertyNodeViewModel.Model;

                // True when the visible terminal count equals the node's minimum, so hiding one
                // more is not allowed.
                return propAccessor.PropertyItemTerminalsInSourceModelOrder.Count()
                    == propAccessor.MinimumVerticalChunkCount;
            }
        }

        /// <summary>
        /// Gets the corresponding terminal for this property.
        /// </summary>
        public PropertyItemTerminal Terminal => _eventPropertyNodeViewModel.Model.PropertyItemTerminalsInSourceModelOrder.FirstOrDefault(t =>
        {
            // Terminals with no property are compared through an invalid property instead of
            // failing.
            PropertyItem p = t.Property.OrInvalidProperty();
            return p.Path.ToString().Equals(PropertyPath);
        });

        /// <summary>
        /// Moves the current item to a new index.
        /// </summary>
        /// <param name="index">The new index.</param>
        public void MoveTo(int index)
        {
            _eventPropertyNodeViewModel.MoveItemToIndex(this, index);
        }

        private void Show()
        {
            EventPropertyNode node = _eventPropertyNodeViewModel.Model;

            using (IActiveTransaction ti = node.TransactionManager.BeginTransaction("show/hide terminal", TransactionPurpose.User))
            {
                // Remembers which paths were visible so the terminal added by the count increase
                // can be found afterwards.
                var visibleItems = new HashSet<string>(_eventPropertyNodeViewModel.EventPropertyItems.Where(item => item.Visible).Select(item => item.PropertyPath));

                // increment VCC by 1
                node.SetVerticalChunkCount(node.VerticalChunkCount + 1);
                // Identifiers must be fixed before binding, so the new terminal is found among the
                // visible items.
                node.FixTerminalIdentifiersAfterReorder();

                //set a new property on the newly created and appended to the bottom terminal
                _eventPropertyNodeViewModel.EventPropertyItems.First(item => item.Visible && !visibleItems.Contains(item.PropertyPath)).Terminal.Property = Property;

                // fix positions
                var hotspots = node.PropertyItemTerminalsInSemanticOrder
                                   .Select(terminal => terminal.Hotspot)
                                   .ToList();

                // use zip to set the position of the items in the visible list AND their new location
                foreach (var tuple in
                    _eventPropertyNodeViewModel.EventPropertyItems.Where(item => item.Visible)
                                               .Select(item => item.Terminal)
                                               .Zip(hotspots))
                {
                    // Visible items and hotspots are paired in order; Zip stops at the shorter
                    // list.
                    var t = tuple.Key;
                    var p = tuple.Value;

                    t.Hotspot = p;
                }
                
                // Count change, binding and positions commit as one undoable step.
                ti.Commit();
            }
        }

        private void Hide()
        {
            EventPropertyNode node = _eventPropertyNodeViewModel.Model;

            using (IActiveTransaction ti = node.TransactionManager.BeginTransaction("show/hide terminal", TransactionPurpose.User))
            {
                // move hidden item to the end
                node.MoveTerminal(Terminal, node.PropertyItemTerminalsInSemanticOrder.Count());

                // swap hotspots
                SMPoint previousHotspotLocation = node.PropertyItemTerminalsInSemanticOrder.Last().Hotspot;
                // Every terminal from the hidden one onward takes the hotspot of the one before,
                // closing the gap it leaves.
                foreach (WireableTerminal swapTerm in node.PropertyItemTerminalsInSemanticOrder.SkipTo(Terminal).ToList())
                {
                    SMPoint tempHotspotHolder = swapTerm.Hotspot;
                    swapTerm.Hotspot = previousHotspotLocation;
                    previousHotspotLocation = tempHotspotHolder;
                }

                // The count is lowered after the move, so the terminal removed is the one now at
                // the end.
                node.SetVerticalChunkCount(node.VerticalChunkCount - 1);
                node.FixTerminalIdentifiersAfterReorder();
                ti.Commit();
            }
        }
    }
}
