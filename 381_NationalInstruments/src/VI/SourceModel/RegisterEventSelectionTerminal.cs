/*
 * Holds the event chosen on a register event callback node as an event type, an event name and a
 * flag for locking the panel until the handler finishes. The type is resolved lazily from the name
 * on first read: when the terminal's data type is a class, its events are searched for one whose
 * name matches, otherwise Void is used. Each setter changes its field, then enlists the change
 * with the transaction recruiter along with a lambda that writes the field back directly. Only the
 * name and lock flag are exposed as property symbols, so the type is rebuilt from the name rather
 * than stored. Both factory methods construct the terminal and then call Init.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The terminal of a register event callback node that holds the selected event.
    /// </summary>
    public sealed class RegisterEventSelectionTerminal : NodeTerminal
    {
        private const string RegisterEventSelectionTerminalName = "RegisterEventSelectionTerminal";
        private const string SelectedEventTypePropertyName = "SelectedEventType";
        private const string SelectedEventNamePropertyName = "SelectedEventName";
        private const string LockPanelUntilHandlerFinishPropertyName = "LockPanelUntilHandlerFinish";

        /// <summary>
        /// Null means the type has not been resolved yet; the getter fills it on demand.
        /// </summary>
        private ValriTor? _selectedEventType;
        /// <summary>
        /// Until a name is set, event lookup compares event names against this localized default
        /// text.
        /// </summary>
        private string _selectedEventName = LocalizedStrings.RegisterEventCallback_Event;
        private bool _lockPanelUntilHandlerFinish = true;

        private RegisterEventSelectionTerminal()
        {
        }

        private RegisterEventSelectionTerminal(Direction dir, ValriTor type, string identifier, SMPoint hotspot)
            : base(dir, type, identifier, hotspot)
        {
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(RegisterEventSelectionTerminalName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected event.
        /// </summary>
        public ValriTor SelectedEventType
        {
            get
            {
                if (!_selectedEventType.HasValue)
                {
                    // If no event matches, FirstOrDefault yields the default value, which is
                    // cached like any other, so the search is not repeated while the field holds a
                    // value.
                    _selectedEventType = DataType.IsClass()
                        ? DataType.GetEvents().FirstOrDefault(e => e.GetName().Equals(_selectedEventName))
                        : PFTypes.Void;
                }
                return _selectedEventType.Value;
            }
            set
            {
                // An unresolved (null) field never equals a value, so the first assignment always
                // enlists a change.
                if (_selectedEventType != value)
                {
                    ValriTor? oldValue = _selectedEventType;
                    _selectedEventType = value;
                    // The lambda writes the field without enlisting again; restoring an old value
                    // of null makes the next read resolve the type from the name once more.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        SelectedEventTypePropertyName,
                        oldValue,
                        _selectedEventType,
                        (newValue, reason) => _selectedEventType = newValue,
                        TransactionHints.Semantic);
                    // Going through the name property enlists a second item, keeping the name
                    // consistent with the new type; when the name is unchanged the name setter
                    // does nothing.
                    SelectedEventName = SelectedEventType.GetName();
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the selected event.
        /// </summary>
        public string SelectedEventName
        {
            get
            {
                return _selectedEventName;
            }
            set
            {
                if (value != _selectedEventName)
                {
                    string oldValue = _selectedEventName;
                    _selectedEventName = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        SelectedEventNamePropertyName,
                        oldValue,
                        _selectedEventName,
                        (newValue, reason) => _selectedEventName = newValue,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the panel stays locked until the event handler finishes.
        /// </summary>
        public bool LockPanelUntilHandlerFinish
        {
            get
            {
                return _lockPanelUntilHandlerFinish;
            }
            set
            {
                if (value != _lockPanelUntilHandlerFinish)
                {
                    bool oldValue = _lockPanelUntilHandlerFinish;
                    _lockPanelUntilHandlerFinish = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        LockPanelUntilHandlerFinishPropertyName,
                        oldValue,
                        _lockPanelUntilHandlerFinish,
                        (newValue, reason) => _lockPanelUntilHandlerFinish = newValue,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the register event callback node that owns this terminal.
        /// </summary>
        public RegisterEventCallback RegisterEventCallbackModel
        {
            get
            {
                // Yields null when the owner is not a RegisterEventCallback.
                return Owner as RegisterEventCallback;
            }
        }

        /// <summary>
        /// Used by the XML parser; the parameterless constructor leaves direction, type and hotspot
        /// to be filled from the create info.
        /// </summary>
        [XmlParserFactoryMethod(RegisterEventSelectionTerminalName, "http://www.ni.com/LabVIEW.VI")]
        public static RegisterEventSelectionTerminal CreateRegisterEventSelectionTerminal(IElementCreateInfo elementCreateInfo)
        {
            RegisterEventSelectionTerminal terminal = new RegisterEventSelectionTerminal();
            terminal.Init(elementCreateInfo);
            return terminal;
        }

        public static RegisterEventSelectionTerminal CreateRegisterEventSelectionTerminal(Direction direction, ValriTor type, string identifier, SMPoint hotspot)
        {
            RegisterEventSelectionTerminal terminal = new RegisterEventSelectionTerminal(direction, type, identifier, hotspot);
            // ForNew marks the terminal as freshly created rather than loaded from a file.
            terminal.Init(ElementCreateInfo.ForNew);
            return terminal;
        }

        public static readonly PropertySymbol SelectedEventNamePropertySymbol =
            ExposeStaticProperty<RegisterEventSelectionTerminal>(
                SelectedEventNamePropertyName,
                owner => owner.SelectedEventName,
                (owner, value) =>
                {
                    // A null value is ignored, leaving the current name in place.
                    if (value != null)
                    {
                        owner.SelectedEventName = (string)value;
                    }
                },
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// The default of true matches the field's initial value, whereas the name symbol's empty
        /// default differs from the localized initial name.
        /// </summary>
        public static readonly PropertySymbol LockPanelUntilHandlerFinishPropertySymbol =
            ExposeStaticProperty<RegisterEventSelectionTerminal>(
                LockPanelUntilHandlerFinishPropertyName,
                owner => owner.LockPanelUntilHandlerFinish,
                (owner, value) =>
                {
                    if (value != null)
                    {
                        owner.LockPanelUntilHandlerFinish = (bool)value;
                    }
                },
                PropertySerializers.BooleanSerializer,
                true);
    }
}
